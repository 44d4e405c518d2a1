/*
 * Shows the UseSSL setting as an On/Off radio pair and writes it back when the user changes either
 * button, keeping both buttons in step with the stored value.
 */
using System;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.data;
using com.ralletro.sw.elmelin.app.Extentions;

namespace com.ralletro.sw.elmelin.app.UserControls.Settings
{
    public partial class SSL : QuateVoUserControl, ISettingUserControl
	{
        /// <summary>
        /// While true, the CheckedChanged handlers do nothing. This lets the constructor and
        /// ChangeSetting set the buttons in code without re-entering ChangeSetting.
        /// </summary>
        private bool _isLoading;

		public SSL()
		{
            _isLoading = true;
			InitializeComponent();
			SetupScreen();
            _isLoading = false;
		}

	    private void rbOn_CheckedChanged(object sender, EventArgs e)
	    {
	        if (!_isLoading)
	            ChangeSetting(rbOn.Checked);
	    }

	    private void rbOff_CheckedChanged(object sender, EventArgs e)
	    {
            if (!_isLoading)
                ChangeSetting(!rbOff.Checked);
	    }

	    private void SetupScreen()
	    {
	        lblDivider.BackColor = Colour.LightGrey;
	        lblText.BackColor = Colour.PaleBlue;
            pnlSpaceHelp.BackColor = Colour.PaleBlue;
	        lblSpacer.BackColor = Colour.PaleBlue;
	        rbOff.BackColor = Colour.PaleBlue;
	        rbOn.BackColor = Colour.PaleBlue;
			
	        SetupDataControls();
		}

	    private void SetupDataControls()
	    {
	        bool sslOn = SettingsData.Default().UseSSL;

	        rbOn.Checked = sslOn;
	        rbOff.Checked = !sslOn;
	    }

	    private void ChangeSetting(bool sslOn)
	    {
            // Both buttons are set under the guard, so the partner button's CheckedChanged does
            // not write the setting again.
            _isLoading = true;
            SettingsData.Default().UseSSL = sslOn;
            rbOff.Checked = !sslOn;
            rbOn.Checked = sslOn;
            _isLoading = false;
        }

        public void ResetText()
        {
            lblText.Text = this.GetLocalisedText("SSL_lblText");
            rbOn.Text = this.GetLocalisedText("SSL_rbOn");
            rbOff.Text = this.GetLocalisedText("SSL_rbOff");
        }
	}
}
