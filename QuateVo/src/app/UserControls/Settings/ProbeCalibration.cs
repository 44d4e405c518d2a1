/*
 * Draws one settings row: a probe icon on the left, a pale blue text panel filling the rest, and a
 * one-pixel grey divider along the bottom. Clicking the icon opens the SetProbeCalibration form
 * through FormHelper.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.app.Constants;

namespace com.ralletro.sw.elmelin.app.UserControls.Settings
{
    [Description("Probe Calibration")]
    public class ProbeCalibration : QuateVoUserControl, ISettingUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblDivider;
        private System.Windows.Forms.PictureBox picIconProbe;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Panel pnlSpaceHelp;

        public ProbeCalibration()
        {
            InitializeComponent();

            SetupScreen();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProbeCalibration));
            this.lblDivider = new System.Windows.Forms.Label();
            this.picIconProbe = new System.Windows.Forms.PictureBox();
            this.lblText = new System.Windows.Forms.Label();
            this.pnlSpaceHelp = new System.Windows.Forms.Panel();
            this.pnlSpaceHelp.SuspendLayout();
            this.SuspendLayout();

            this.lblDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblDivider.Location = new System.Drawing.Point(0, 30);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new System.Drawing.Size(240, 1);
            this.lblDivider.Text = "label1";

            this.picIconProbe.Dock = System.Windows.Forms.DockStyle.Left;
            this.picIconProbe.Image = ((System.Drawing.Image)(resources.GetObject("picIconProbe.Image")));
            this.picIconProbe.Location = new System.Drawing.Point(0, 0);
            this.picIconProbe.Name = "picIconProbe";
            this.picIconProbe.Size = new System.Drawing.Size(30, 30);
            this.picIconProbe.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picIconProbe.Click += new System.EventHandler(this.picIcon_Click);

            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblText.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lblText.Location = new System.Drawing.Point(0, 5);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(210, 25);
            this.lblText.Text = "Probe Calibration";

            this.pnlSpaceHelp.Controls.Add(this.lblText);
            this.pnlSpaceHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSpaceHelp.Location = new System.Drawing.Point(30, 0);
            this.pnlSpaceHelp.Name = "pnlSpaceHelp";
            this.pnlSpaceHelp.Size = new System.Drawing.Size(210, 30);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlSpaceHelp);
            this.Controls.Add(this.picIconProbe);
            this.Controls.Add(this.lblDivider);
            this.Name = "ProbeCalibration";
            this.Size = new System.Drawing.Size(240, 31);
            this.pnlSpaceHelp.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only the icon has a click handler, so clicks on the text or its panel do nothing.
        /// </summary>
        private void picIcon_Click(object sender, EventArgs e)
        {
            FormHelper.OpenForm<SetProbeCalibration>();
        }

        private void SetupScreen()
        {
            lblDivider.BackColor = Colour.LightGrey;
            lblText.BackColor = Colour.PaleBlue;
            pnlSpaceHelp.BackColor = Colour.PaleBlue;
        }

        /// <summary>
        /// Replaces the designer caption with localised text; the constructor does not call it, so
        /// the designer text shows until a caller does.
        /// </summary>
        public void ResetText()
        {
            lblText.Text = this.GetLocalisedText("ProbeCalibration_lblText");
        }
    }
}
