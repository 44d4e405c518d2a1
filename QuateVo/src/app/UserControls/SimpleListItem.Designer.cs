namespace com.ralletro.sw.elmelin.app.UserControls
{
    partial class SimpleListItem
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox picSel;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblText = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.picSel = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblText.Location = new System.Drawing.Point(30, 0);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(237, 29);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Location = new System.Drawing.Point(30, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(237, 1);
            // 
            // picSel
            // 
            this.picSel.Dock = System.Windows.Forms.DockStyle.Left;
            this.picSel.Location = new System.Drawing.Point(0, 0);
            this.picSel.Name = "picSel";
            this.picSel.Size = new System.Drawing.Size(30, 30);
            this.picSel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picSel.Visible = false;
            this.picSel.Click += new System.EventHandler(this.picSel_Click);
            // 
            // SimpleListItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picSel);
            this.Name = "SimpleListItem";
            this.Size = new System.Drawing.Size(267, 30);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
