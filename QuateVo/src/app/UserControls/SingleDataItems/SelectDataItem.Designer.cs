namespace com.ralletro.sw.elmelin.app.UserControls.SingleDataItems
{
    partial class SelectDataItem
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDivider = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.cboValues = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblDivider
            // 
            this.lblDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblDivider.Location = new System.Drawing.Point(0, 37);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new System.Drawing.Size(240, 1);
            this.lblDivider.Text = "label1";
            // 
            // lblText
            // 
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblText.Location = new System.Drawing.Point(0, 0);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(240, 15);
            // 
            // cboValues
            // 
            this.cboValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboValues.Location = new System.Drawing.Point(0, 15);
            this.cboValues.Name = "cboValues";
            this.cboValues.Size = new System.Drawing.Size(240, 22);
            this.cboValues.TabIndex = 9;
            this.cboValues.SelectedIndexChanged += new System.EventHandler(this.cboValues_SelectedIndexChanged);
            // 
            // SelectDataItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.cboValues);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblDivider);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Name = "SelectDataItem";
            this.Size = new System.Drawing.Size(240, 38);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblDivider;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.ComboBox cboValues;
    }
}
