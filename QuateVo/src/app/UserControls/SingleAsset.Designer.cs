namespace com.ralletro.sw.elmelin.app.UserControls {
	partial class SingleAsset {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SingleAsset));
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.picComplete = new System.Windows.Forms.PictureBox();
			this.pnlContainer = new System.Windows.Forms.Panel();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.lblAssetType = new System.Windows.Forms.Label();
			this.lblLocation = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblAssetName = new System.Windows.Forms.Label();
			this.lblBarcode = new System.Windows.Forms.Label();
			this.lblDivider = new System.Windows.Forms.Label();
			this.pnlButtons.SuspendLayout();
			this.pnlContainer.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
			this.pnlButtons.Controls.Add(this.picComplete);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlButtons.Location = new System.Drawing.Point(0, 0);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(40, 46);
			// 
			// picComplete
			// 
			this.picComplete.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.picComplete.Image = ((System.Drawing.Image)(resources.GetObject("picComplete.Image")));
			this.picComplete.Location = new System.Drawing.Point(0, 3);
			this.picComplete.Name = "picComplete";
			this.picComplete.Size = new System.Drawing.Size(40, 40);
			this.picComplete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picComplete.Click += new System.EventHandler(this.picComplete_Click);
			// 
			// pnlContainer
			// 
			this.pnlContainer.BackColor = System.Drawing.Color.Transparent;
			this.pnlContainer.Controls.Add(this.pnlMain);
			this.pnlContainer.Controls.Add(this.pnlButtons);
			this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlContainer.Location = new System.Drawing.Point(0, 0);
			this.pnlContainer.Name = "pnlContainer";
			this.pnlContainer.Size = new System.Drawing.Size(240, 46);
			// 
			// pnlMain
			// 
			this.pnlMain.BackColor = System.Drawing.Color.Transparent;
			this.pnlMain.Controls.Add(this.lblAssetType);
			this.pnlMain.Controls.Add(this.lblLocation);
			this.pnlMain.Controls.Add(this.panel1);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(40, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(200, 46);
			// 
			// lblAssetType
			// 
			this.lblAssetType.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblAssetType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblAssetType.Location = new System.Drawing.Point(0, 16);
			this.lblAssetType.Name = "lblAssetType";
			this.lblAssetType.Size = new System.Drawing.Size(200, 15);
			// 
			// lblLocation
			// 
			this.lblLocation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblLocation.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblLocation.Location = new System.Drawing.Point(0, 0);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(200, 31);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblAssetName);
			this.panel1.Controls.Add(this.lblBarcode);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 31);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(200, 15);
			// 
			// lblAssetName
			// 
			this.lblAssetName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAssetName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblAssetName.Location = new System.Drawing.Point(0, 0);
			this.lblAssetName.Name = "lblAssetName";
			this.lblAssetName.Size = new System.Drawing.Size(120, 15);
			// 
			// lblBarcode
			// 
			this.lblBarcode.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblBarcode.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblBarcode.Location = new System.Drawing.Point(120, 0);
			this.lblBarcode.Name = "lblBarcode";
			this.lblBarcode.Size = new System.Drawing.Size(80, 15);
			this.lblBarcode.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblDivider
			// 
			this.lblDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblDivider.Location = new System.Drawing.Point(0, 45);
			this.lblDivider.Name = "lblDivider";
			this.lblDivider.Size = new System.Drawing.Size(240, 1);
			// 
			// SingleAsset
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.lblDivider);
			this.Controls.Add(this.pnlContainer);
			this.Name = "SingleAsset";
			this.Size = new System.Drawing.Size(240, 46);
			this.pnlButtons.ResumeLayout(false);
			this.pnlContainer.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.PictureBox picComplete;
		private System.Windows.Forms.Panel pnlContainer;
		private System.Windows.Forms.Label lblDivider;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Label lblAssetType;
		private System.Windows.Forms.Label lblBarcode;
		private System.Windows.Forms.Label lblAssetName;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.Panel panel1;
	}
}
