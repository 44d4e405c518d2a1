/*
 * A 31-pixel settings row: the info icon on the left, the localised label in a panel filling the
 * rest, and a one-pixel divider along the bottom. Only a click on the icon opens
 * TORLANORProbeDetails, and the label stays blank until ResetText is called.
 */
using System;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Extentions;

namespace com.ralletro.sw.elmelin.app.UserControls.Settings
{
    /// <summary>
    /// The settings entry that opens TORLANORProbeDetails, the live details of the paired
    /// BlueTherm probe.
    /// </summary>
    public class TORLANORProbeInfo : QuateVoUserControl, ISettingUserControl
    {
        private Label lblDivider;
        private PictureBox picIconProbe;
        private Label lblText;
        private Panel pnlSpaceHelp;

        public TORLANORProbeInfo()
        {
            InitializeComponent();
            // Colours are set after InitializeComponent, from the shared Colour values.
            lblDivider.BackColor = Colour.LightGrey;
            lblText.BackColor = Colour.PaleBlue;
            pnlSpaceHelp.BackColor = Colour.PaleBlue;
        }

        private void picIcon_Click(object sender, EventArgs e)
        {
            FormHelper.OpenForm<TORLANORProbeDetails>();
        }

        public void ResetText()
        {
            lblText.Text = this.GetLocalisedText("TORLANORProbeInfo_lblText");
        }

        private void InitializeComponent()
        {
            this.lblDivider = new Label();
            this.picIconProbe = new PictureBox();
            this.lblText = new Label();
            this.pnlSpaceHelp = new Panel();
            this.pnlSpaceHelp.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDivider
            // 
            this.lblDivider.Dock = DockStyle.Bottom;
            this.lblDivider.Location = new System.Drawing.Point(0, 30);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new System.Drawing.Size(240, 1);
            // 
            // picIconProbe
            // 
            this.picIconProbe.Dock = DockStyle.Left;
            this.picIconProbe.Image = Global.info;
            this.picIconProbe.Location = new System.Drawing.Point(0, 0);
            this.picIconProbe.Name = "picIconProbe";
            this.picIconProbe.Size = new System.Drawing.Size(30, 30);
            this.picIconProbe.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picIconProbe.Click += new EventHandler(this.picIcon_Click);
            // 
            // lblText
            // 
            this.lblText.Dock = DockStyle.Bottom;
            this.lblText.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lblText.Location = new System.Drawing.Point(0, 5);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(210, 25);
            // 
            // pnlSpaceHelp
            // 
            this.pnlSpaceHelp.Controls.Add(this.lblText);
            this.pnlSpaceHelp.Dock = DockStyle.Fill;
            this.pnlSpaceHelp.Location = new System.Drawing.Point(30, 0);
            this.pnlSpaceHelp.Name = "pnlSpaceHelp";
            this.pnlSpaceHelp.Size = new System.Drawing.Size(210, 30);
            // 
            // TORLANORProbeInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlSpaceHelp);
            this.Controls.Add(this.picIconProbe);
            this.Controls.Add(this.lblDivider);
            this.Name = "TORLANORProbeInfo";
            this.Size = new System.Drawing.Size(240, 31);
            this.pnlSpaceHelp.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
