/*
 * Shows a settings row with an icon that opens the ConnectionTest form through FormHelper;
 * SetupScreen colours the row and ResetText loads its label from localised text.
 */
using System;
using System.Windows.Forms;

using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Extentions;

namespace com.ralletro.sw.elmelin.app.UserControls.Settings
{
    public partial class SettingsTest : QuateVoUserControl, ISettingUserControl
    {
        public SettingsTest()
        {
            this.InitializeComponent();
            this.SetupScreen();
        }

        #region Events

        private void picIcon_Click(object sender, EventArgs e)
        {
            // The icon is the only click target wired in this control; clicking the label or panel
            // does nothing.
            FormHelper.OpenForm<ConnectionTest>();
        }

        #endregion

        #region Set Screen Elements

        private void SetupScreen()
        {
            this.lblDivider.BackColor = Colour.LightGrey;
            this.lblText.BackColor = Colour.PaleBlue;
            this.pnlSpaceHelp.BackColor = Colour.PaleBlue;
        }

        #endregion

        #region Public Methods

        public void ResetText()
        {            
            // The text comes from the key SettingsTest_lblText.
            this.lblText.Text = ExtentionMethods.GetLocalisedText(this, "SettingsTest_lblText");            
        }

        #endregion
    }
}
