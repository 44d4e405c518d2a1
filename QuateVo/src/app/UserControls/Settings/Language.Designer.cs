namespace com.ralletro.sw.elmelin.app.UserControls.Settings
{
    partial class Language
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Language));
            this.lblDivider = new System.Windows.Forms.Label();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblText = new System.Windows.Forms.Label();
            this.pnlSpaceHelp = new System.Windows.Forms.Panel();
            this.cboLanguages = new System.Windows.Forms.ComboBox();
            this.lblSpacer = new System.Windows.Forms.Label();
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
            // picIcon
            // 
            this.picIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
            this.picIcon.Location = new System.Drawing.Point(0, 0);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(30, 30);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lblText
            // 
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblText.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lblText.Location = new System.Drawing.Point(0, 5);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(56, 25);
            this.lblText.Text = "Lang";
            // 
            // pnlSpaceHelp
            // 
            this.pnlSpaceHelp.Controls.Add(this.cboLanguages);
            this.pnlSpaceHelp.Controls.Add(this.lblText);
            this.pnlSpaceHelp.Controls.Add(this.lblSpacer);
            this.pnlSpaceHelp.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSpaceHelp.Location = new System.Drawing.Point(30, 0);
            this.pnlSpaceHelp.Name = "pnlSpaceHelp";
            this.pnlSpaceHelp.Size = new System.Drawing.Size(210, 30);
            // 
            // cboLanguages
            // 
            this.cboLanguages.Dock = System.Windows.Forms.DockStyle.Right;
            this.cboLanguages.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.cboLanguages.Location = new System.Drawing.Point(56, 5);
            this.cboLanguages.Name = "cboLanguages";
            this.cboLanguages.Size = new System.Drawing.Size(154, 25);
            this.cboLanguages.TabIndex = 2;
            this.cboLanguages.SelectedIndexChanged += new System.EventHandler(this.cboLanguages_SelectedIndexChanged);
            // 
            // lblSpacer
            // 
            this.lblSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSpacer.Location = new System.Drawing.Point(0, 0);
            this.lblSpacer.Name = "lblSpacer";
            this.lblSpacer.Size = new System.Drawing.Size(210, 5);
            // 
            // Language
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlSpaceHelp);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.lblDivider);
            this.Name = "Language";
            this.Size = new System.Drawing.Size(240, 31);
            this.pnlSpaceHelp.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblDivider;
        private System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Panel pnlSpaceHelp;
        private System.Windows.Forms.Label lblSpacer;
        private System.Windows.Forms.ComboBox cboLanguages;
    }
}
