namespace com.ralletro.sw.elmelin.app
{
    partial class FindAsset
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cboAssetType = new System.Windows.Forms.ComboBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblSpacer = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.selectLocationControl1 = new com.ralletro.sw.elmelin.app.UserControls.SelectLocationControl();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboAssetType
            // 
            this.cboAssetType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboAssetType.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.cboAssetType.Location = new System.Drawing.Point(0, 25);
            this.cboAssetType.Name = "cboAssetType";
            this.cboAssetType.Size = new System.Drawing.Size(240, 27);
            this.cboAssetType.TabIndex = 6;
            // 
            // lblName
            // 
            this.lblName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblName.Location = new System.Drawing.Point(0, 5);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(240, 20);
            // 
            // lblSpacer
            // 
            this.lblSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSpacer.Location = new System.Drawing.Point(0, 0);
            this.lblSpacer.Name = "lblSpacer";
            this.lblSpacer.Size = new System.Drawing.Size(240, 5);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cboAssetType);
            this.panel2.Controls.Add(this.lblName);
            this.panel2.Controls.Add(this.lblSpacer);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 30);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 56);
            // 
            // selectLocationControl1
            // 
            this.selectLocationControl1.AutoScroll = true;
            this.selectLocationControl1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.selectLocationControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectLocationControl1.Location = new System.Drawing.Point(0, 86);
            this.selectLocationControl1.Name = "selectLocationControl1";
            this.selectLocationControl1.Size = new System.Drawing.Size(240, 208);
            this.selectLocationControl1.TabIndex = 3;
            // 
            // FindAsset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.selectLocationControl1);
            this.Controls.Add(this.panel2);
            this.KeyPreview = true;
            this.Name = "FindAsset";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.selectLocationControl1, 0);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cboAssetType;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblSpacer;
        private System.Windows.Forms.Panel panel2;
        private com.ralletro.sw.elmelin.app.UserControls.SelectLocationControl selectLocationControl1;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Button btnCancel;
    }
}
