namespace com.ralletro.sw.elmelin.app.UserControls.Settings
{
    partial class ProbePort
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProbePort));
            this.lblDivider = new System.Windows.Forms.Label();
            this.picIconProbe = new System.Windows.Forms.PictureBox();
            this.lblText = new System.Windows.Forms.Label();
            this.pnlSpaceHelp = new System.Windows.Forms.Panel();
            this.cboProbePortList = new System.Windows.Forms.ComboBox();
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
            // picIconProbe
            // 
            this.picIconProbe.Dock = System.Windows.Forms.DockStyle.Left;
            this.picIconProbe.Image = ((System.Drawing.Image)(resources.GetObject("picIconProbe.Image")));
            this.picIconProbe.Location = new System.Drawing.Point(0, 0);
            this.picIconProbe.Name = "picIconProbe";
            this.picIconProbe.Size = new System.Drawing.Size(30, 30);
            this.picIconProbe.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lblText
            // 
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblText.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lblText.Location = new System.Drawing.Point(0, 5);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(56, 25);
            this.lblText.Text = "Port";
            // 
            // pnlSpaceHelp
            // 
            this.pnlSpaceHelp.Controls.Add(this.cboProbePortList);
            this.pnlSpaceHelp.Controls.Add(this.lblText);
            this.pnlSpaceHelp.Controls.Add(this.lblSpacer);
            this.pnlSpaceHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSpaceHelp.Location = new System.Drawing.Point(30, 0);
            this.pnlSpaceHelp.Name = "pnlSpaceHelp";
            this.pnlSpaceHelp.Size = new System.Drawing.Size(210, 30);
            // 
            // cboProbePortList
            // 
            this.cboProbePortList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboProbePortList.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.cboProbePortList.Location = new System.Drawing.Point(56, 5);
            this.cboProbePortList.Name = "cboProbePortList";
            this.cboProbePortList.Size = new System.Drawing.Size(154, 25);
            this.cboProbePortList.TabIndex = 2;
            this.cboProbePortList.SelectedIndexChanged += new System.EventHandler(this.cboProbePortList_SelectedIndexChanged);
            // 
            // lblSpacer
            // 
            this.lblSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSpacer.Location = new System.Drawing.Point(0, 0);
            this.lblSpacer.Name = "lblSpacer";
            this.lblSpacer.Size = new System.Drawing.Size(210, 5);
            // 
            // ProbePort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlSpaceHelp);
            this.Controls.Add(this.picIconProbe);
            this.Controls.Add(this.lblDivider);
            this.Name = "ProbePort";
            this.Size = new System.Drawing.Size(240, 31);
            this.pnlSpaceHelp.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblDivider;
        private System.Windows.Forms.PictureBox picIconProbe;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Panel pnlSpaceHelp;
        private System.Windows.Forms.Label lblSpacer;
        private System.Windows.Forms.ComboBox cboProbePortList;
    }
}
