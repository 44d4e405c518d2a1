namespace com.ralletro.sw.elmelin.app
{
    partial class AddNew
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddNew));
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblLocation = new System.Windows.Forms.Label();
            this.lblLocationSpacer = new System.Windows.Forms.Label();
            this.picLocation = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblAsset = new System.Windows.Forms.Label();
            this.lblAssetSpacer = new System.Windows.Forms.Label();
            this.picAsset = new System.Windows.Forms.PictureBox();
            this.lblDivider = new System.Windows.Forms.Label();
            this.lblDivider2 = new System.Windows.Forms.Label();
            this.lblSpacer = new System.Windows.Forms.Label();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblLocation);
            this.panel3.Controls.Add(this.lblLocationSpacer);
            this.panel3.Controls.Add(this.picLocation);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 40);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(240, 35);
            // 
            // lblLocation
            // 
            this.lblLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLocation.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblLocation.Location = new System.Drawing.Point(35, 10);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(205, 25);
            this.lblLocation.Text = "New Location";
            // 
            // lblLocationSpacer
            // 
            this.lblLocationSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLocationSpacer.Location = new System.Drawing.Point(35, 0);
            this.lblLocationSpacer.Name = "lblLocationSpacer";
            this.lblLocationSpacer.Size = new System.Drawing.Size(205, 10);
            // 
            // picLocation
            // 
            this.picLocation.Dock = System.Windows.Forms.DockStyle.Left;
            this.picLocation.Image = ((System.Drawing.Image)(resources.GetObject("picLocation.Image")));
            this.picLocation.Location = new System.Drawing.Point(0, 0);
            this.picLocation.Name = "picLocation";
            this.picLocation.Size = new System.Drawing.Size(35, 35);
            this.picLocation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLocation.Click += new System.EventHandler(this.picLocation_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblAsset);
            this.panel1.Controls.Add(this.lblAssetSpacer);
            this.panel1.Controls.Add(this.picAsset);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 76);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 35);
            // 
            // lblAsset
            // 
            this.lblAsset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAsset.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblAsset.Location = new System.Drawing.Point(35, 10);
            this.lblAsset.Name = "lblAsset";
            this.lblAsset.Size = new System.Drawing.Size(205, 25);
            this.lblAsset.Text = "New Asset";
            // 
            // lblAssetSpacer
            // 
            this.lblAssetSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAssetSpacer.Location = new System.Drawing.Point(35, 0);
            this.lblAssetSpacer.Name = "lblAssetSpacer";
            this.lblAssetSpacer.Size = new System.Drawing.Size(205, 10);
            // 
            // picAsset
            // 
            this.picAsset.Dock = System.Windows.Forms.DockStyle.Left;
            this.picAsset.Image = ((System.Drawing.Image)(resources.GetObject("picAsset.Image")));
            this.picAsset.Location = new System.Drawing.Point(0, 0);
            this.picAsset.Name = "picAsset";
            this.picAsset.Size = new System.Drawing.Size(35, 35);
            this.picAsset.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAsset.Click += new System.EventHandler(this.picAsset_Click);
            // 
            // lblDivider
            // 
            this.lblDivider.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDivider.Location = new System.Drawing.Point(0, 75);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new System.Drawing.Size(240, 1);
            // 
            // lblDivider2
            // 
            this.lblDivider2.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDivider2.Location = new System.Drawing.Point(0, 111);
            this.lblDivider2.Name = "lblDivider2";
            this.lblDivider2.Size = new System.Drawing.Size(240, 1);
            // 
            // lblSpacer
            // 
            this.lblSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSpacer.Location = new System.Drawing.Point(0, 30);
            this.lblSpacer.Name = "lblSpacer";
            this.lblSpacer.Size = new System.Drawing.Size(240, 10);
            // 
            // AddNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.lblDivider2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblDivider);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.lblSpacer);
            this.Name = "AddNew";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.lblSpacer, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.Controls.SetChildIndex(this.lblDivider, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lblDivider2, 0);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Label lblLocationSpacer;
        private System.Windows.Forms.PictureBox picLocation;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblAsset;
        private System.Windows.Forms.Label lblAssetSpacer;
        private System.Windows.Forms.PictureBox picAsset;
        private System.Windows.Forms.Label lblDivider;
        private System.Windows.Forms.Label lblDivider2;
        private System.Windows.Forms.Label lblSpacer;
        private System.Windows.Forms.Button btnClose;
    }
}
