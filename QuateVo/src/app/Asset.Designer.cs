using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Controls;
using com.ralletro.sw.elmelin.app.UserControls;
using com.ralletro.sw.elmelin.app.Constants;

namespace com.ralletro.sw.elmelin.app
{
    public partial class Asset
    {
        private IContainer components = null;

        private com.ralletro.sw.elmelin.app.Controls.ListPanel lpTasks;
        private com.ralletro.sw.elmelin.app.UserControls.BottomMenu bmPager;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblAssetIdentifier;
        private System.Windows.Forms.PictureBox picAssetInfo;
        private System.Windows.Forms.Label lblAssetNameSpacer;
        private System.Windows.Forms.Label lblAssetName;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Asset));
            this.lpTasks = new com.ralletro.sw.elmelin.app.Controls.ListPanel();
            this.bmPager = new com.ralletro.sw.elmelin.app.UserControls.BottomMenu();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblAssetIdentifier = new System.Windows.Forms.Label();
            this.lblAssetName = new System.Windows.Forms.Label();
            this.lblAssetNameSpacer = new System.Windows.Forms.Label();
            this.picAssetInfo = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lpTasks
            // 
            this.lpTasks.BackColor = System.Drawing.Color.White;
            this.lpTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lpTasks.ItemHeight = 50;
            this.lpTasks.Location = new System.Drawing.Point(0, 40);
            this.lpTasks.Name = "lpTasks";
            this.lpTasks.Size = new System.Drawing.Size(240, 194);
            // 
            // bmPager
            // 
            this.bmPager.BackColor = System.Drawing.Color.FromArgb(253, 170, 40);
            this.bmPager.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bmPager.ForeColor = System.Drawing.Color.FromArgb(17, 41, 55);
            this.bmPager.Location = new System.Drawing.Point(0, 264);
            this.bmPager.Name = "bmPager";
            this.bmPager.Size = new System.Drawing.Size(240, 30);
            this.bmPager.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lpTasks);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 234);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblAssetIdentifier);
            this.panel2.Controls.Add(this.lblAssetName);
            this.panel2.Controls.Add(this.lblAssetNameSpacer);
            this.panel2.Controls.Add(this.picAssetInfo);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 40);
            // 
            // lblAssetIdentifier
            // 
            this.lblAssetIdentifier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAssetIdentifier.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblAssetIdentifier.Location = new System.Drawing.Point(40, 2);
            this.lblAssetIdentifier.Name = "lblAssetIdentifier";
            this.lblAssetIdentifier.Size = new System.Drawing.Size(200, 19);
            this.lblAssetIdentifier.Text = "Asset Type";
            // 
            // lblAssetName
            // 
            this.lblAssetName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblAssetName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblAssetName.Location = new System.Drawing.Point(40, 21);
            this.lblAssetName.Name = "lblAssetName";
            this.lblAssetName.Size = new System.Drawing.Size(200, 19);
            this.lblAssetName.Text = "Asset Name";
            // 
            // lblAssetNameSpacer
            // 
            this.lblAssetNameSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAssetNameSpacer.Location = new System.Drawing.Point(40, 0);
            this.lblAssetNameSpacer.Name = "lblAssetNameSpacer";
            this.lblAssetNameSpacer.Size = new System.Drawing.Size(200, 2);
            // 
            // picAssetInfo
            // 
            this.picAssetInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.picAssetInfo.Image = ((System.Drawing.Image)(resources.GetObject("picAssetInfo.Image")));
            this.picAssetInfo.Location = new System.Drawing.Point(0, 0);
            this.picAssetInfo.Name = "picAssetInfo";
            this.picAssetInfo.Size = new System.Drawing.Size(40, 40);
            this.picAssetInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAssetInfo.Click += new System.EventHandler(this.picAssetInfo_Click);
            // 
            // Asset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.bmPager);
            this.Name = "Asset";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.bmPager, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
