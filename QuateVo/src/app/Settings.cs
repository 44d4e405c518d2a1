/*
 * Builds a settings form with version and build labels, a list panel of setting pages and a Close
 * button in the form menu. The constructor runs the designer layout, then SetupScreen, then
 * AddItems, which fills the list and localises the text. The Language page's LanguageChanged event
 * calls ResetText. ResetText relocalises the base form, each setting page found in the list panel,
 * and the Close button.
 */
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Controls;
using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.app.UserControls.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.ralletro.sw.elmelin.app
{
    /// <summary>
    /// Settings screen with version and build labels above a list of setting pages, each of which
    /// is an ISettingUserControl.
    /// </summary>
    public class Settings : QuateVoForm
    {
        private System.ComponentModel.IContainer components;
        private ListPanel lpSettings;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblDivider;
        private System.Windows.Forms.Label buildLbl;
        private System.Windows.Forms.Button btnClose;

        /// <summary>
        /// Holds the pages in the order they are created, which is also the order they are added to
        /// lpSettings.
        /// </summary>
        private List<ISettingUserControl> settingControls = new List<ISettingUserControl>();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer code

        /// <summary>
        /// Creates only the list panel and the three labels; btnClose is assigned later, in
        /// SetupScreen.
        /// </summary>
        private void InitializeComponent()
        {
            this.lpSettings = new ListPanel();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblDivider = new System.Windows.Forms.Label();
            this.buildLbl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lpSettings
            // 
            this.lpSettings.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lpSettings.ItemHeight = 50;
            this.lpSettings.Location = new System.Drawing.Point(0, 67);
            this.lpSettings.Name = "lpSettings";
            this.lpSettings.Size = new System.Drawing.Size(240, 227);
            // 
            // lblVersion
            // 
            this.lblVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblVersion.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblVersion.Location = new System.Drawing.Point(0, 30);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(240, 17);
            this.lblVersion.Text = "Version:";
            // 
            // lblDivider
            // 
            this.lblDivider.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDivider.Location = new System.Drawing.Point(0, 47);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new System.Drawing.Size(240, 2);
            // 
            // buildLbl
            // 
            this.buildLbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.buildLbl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.buildLbl.Location = new System.Drawing.Point(0, 49);
            this.buildLbl.Name = "buildLbl";
            this.buildLbl.Size = new System.Drawing.Size(240, 17);
            this.buildLbl.Text = "Build:";
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.buildLbl);
            this.Controls.Add(this.lpSettings);
            this.Controls.Add(this.lblDivider);
            this.Controls.Add(this.lblVersion);
            this.Name = "Settings";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.lblVersion, 0);
            this.Controls.SetChildIndex(this.lblDivider, 0);
            this.Controls.SetChildIndex(this.lpSettings, 0);
            this.Controls.SetChildIndex(this.buildLbl, 0);
            this.ResumeLayout(false);

        }

        #endregion

        public Settings()
        {
            InitializeComponent();
            // SetupScreen must run before AddItems. AddItems ends in ResetText, which sets the
            // text of btnClose, and btnClose is created only in SetupScreen.
            this.SetupScreen();
            this.AddItems();
        }

        /// <summary>
        /// Wired only to btnClose, in SetupScreen.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void l_LanguageChanged(object sender, EventArgs e)
        {
            this.ResetText();
        }

        private void SetupScreen()
        {
            FormMenu.DisplaySettings = false;

            // Added to the form menu docked at the bottom with index 0; its text is set again in
            // each ResetText call.
            btnClose = FormMenu.AddButton(this.GetLocalisedText("Standard_Close"), DockStyle.Bottom, 0);
            btnClose.Click += new EventHandler(this.btn_Click);

            // These prefixes are fixed strings, not localised ones, and ResetText does not reset
            // these labels.
            lblVersion.Text = string.Format("Version {0}", AppVersion.Version);
            buildLbl.Text = string.Format("Build {0}", FormHelper.GetLocalVersion());

            lblVersion.BackColor = Colour.PaleBlue;
            buildLbl.BackColor = Colour.PaleBlue;

            lblDivider.BackColor = Colour.LightGrey;

            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
        }

        private void AddItems()
        {
            // Replaces the designer height of 50 with 31 scaled for screen density, so a factor of
            // 2 gives 62.
            this.lpSettings.ItemHeight = (int)(31f * DPISizeFactor);

            // The order of these calls sets the order of the pages in the list.
            settingControls.Add(new TaskDisplay());
            settingControls.Add(new Language());
            settingControls.Add(new SettingsTest());
            settingControls.Add(new SSL());
            settingControls.Add(new ProbePort());
            settingControls.Add(new TORLANORProbeSetup());
            settingControls.Add(new TORLANORProbeInfo());
            settingControls.Add(new ProbeCalibration());

            foreach (ISettingUserControl control in settingControls)
            {
                // The cast throws InvalidCastException for any page that is not a Control.
                this.lpSettings.AddListItem((Control)control);

                // Only the Language page raises LanguageChanged. It relocalises the whole screen,
                // including the other pages.
                Language l = control as Language;
                if (l != null)
                {
                    l.LanguageChanged += new EventHandler(this.l_LanguageChanged);
                }
            }

            this.ResetText();
        }

        /// <summary>
        /// Runs base.ResetText first, then the setting pages found in lpSettings.Controls, and then
        /// btnClose, which must already exist.
        /// </summary>
        protected override void ResetText()
        {
            base.ResetText();

            foreach(Control c in lpSettings.Controls)
            {
                // Controls in the list that are not setting pages are skipped.
                ISettingUserControl uc = c as ISettingUserControl;
                
                if(uc != null)
                {
                    uc.ResetText();
                }
            }

            // Relocalised here because the language can change while this screen is open.
            btnClose.Text = this.GetLocalisedText("Standard_Close");
        }
    }
}
