/*
 * Shows a probe setup row. Clicking its icon opens a probe scan dialog and stores the chosen
 * probe's address in TORLANORProbeAddress.
 */
using System;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.data;
using com.ralletro.sw.elmelin.app.Extentions;


namespace com.ralletro.sw.elmelin.app.UserControls.Settings
{
    public partial class TORLANORProbeSetup : QuateVoUserControl, ISettingUserControl
    {        
		public TORLANORProbeSetup()
        {
            InitializeComponent();
            SetupScreen();
        }
		
		private void picIcon_Click(object sender, EventArgs e)
        {
            using (ScanForProbes f = new ScanForProbes())
            {
                // If the dialog is not confirmed with OK, or no probe was chosen, long.MaxValue is
                // stored instead of an address.
                if(f.ShowDialog() == DialogResult.OK)
                {
                    if (f.SelectedProbe != null)
                        SettingsData.Default().TORLANORProbeAddress = f.SelectedProbe.DeviceAddress.ToInt64();
                    else
                        SettingsData.Default().TORLANORProbeAddress = long.MaxValue;
                }
                else
                    SettingsData.Default().TORLANORProbeAddress = long.MaxValue;
            }
        }

        private void SetupScreen()
        {
            lblDivider.BackColor = Colour.LightGrey;
            lblText.BackColor = Colour.PaleBlue;
            pnlSpaceHelp.BackColor = Colour.PaleBlue;
        }

        public void ResetText()
        {
            lblText.Text = this.GetLocalisedText("TORLANORProbeConfig_lblText");
        }
	}
}
