namespace com.ralletro.sw.elmelin.app.UserControls
{
    partial class SingleNumericResult
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SingleNumericResult));
            this.lblDivider = new System.Windows.Forms.Label();
            this.picDelete = new System.Windows.Forms.PictureBox();
            this.lblResult = new System.Windows.Forms.Label();
            this.pnlSpaceHelp = new System.Windows.Forms.Panel();
            this.pnlSpaceHelp.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDivider
            // 
            this.lblDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblDivider.Location = new System.Drawing.Point(0, 30);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new System.Drawing.Size(240, 1);
            this.lblDivider.Text = "label1";
            // 
            // picDelete
            // 
            this.picDelete.Dock = System.Windows.Forms.DockStyle.Left;
            this.picDelete.Image = ((System.Drawing.Image)(resources.GetObject("picDelete.Image")));
            this.picDelete.Location = new System.Drawing.Point(0, 0);
            this.picDelete.Name = "picDelete";
            this.picDelete.Size = new System.Drawing.Size(30, 30);
            this.picDelete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDelete.Click += new System.EventHandler(this.picDelete_Click);
            // 
            // lblResult
            // 
            this.lblResult.BackColor = System.Drawing.Color.Transparent;
            this.lblResult.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblResult.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lblResult.Location = new System.Drawing.Point(0, 5);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(210, 25);
            this.lblResult.Text = "Temp Text";
            // 
            // pnlSpaceHelp
            // 
            this.pnlSpaceHelp.Controls.Add(this.lblResult);
            this.pnlSpaceHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSpaceHelp.Location = new System.Drawing.Point(30, 0);
            this.pnlSpaceHelp.Name = "pnlSpaceHelp";
            this.pnlSpaceHelp.Size = new System.Drawing.Size(210, 30);
            // 
            // SingleNumericResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlSpaceHelp);
            this.Controls.Add(this.picDelete);
            this.Controls.Add(this.lblDivider);
            this.Name = "SingleNumericResult";
            this.Size = new System.Drawing.Size(240, 31);
            this.pnlSpaceHelp.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblDivider;
        private System.Windows.Forms.PictureBox picDelete;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.Panel pnlSpaceHelp;
    }
}
