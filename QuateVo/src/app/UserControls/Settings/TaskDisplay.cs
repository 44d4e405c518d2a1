/*
 * Settings row for the task display mode. Tapping the icon opens the SelectTaskDisplay form, and
 * ResetText reloads the label from localised text.
 */
using System;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.UserControls;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Extentions;

namespace com.ralletro.sw.elmelin.app.UserControls.Settings
{
    /// <summary>
    ///    Displays the Task Display Mode from settings
    /// </summary>
    public partial class TaskDisplay : QuateVoUserControl, ISettingUserControl
    {
        public TaskDisplay()
        {
            InitializeComponent();
            SetupScreen();
        }

        #region ISettingsUserControl Members

        private void picIcon_Click(object sender, EventArgs e)
        {
            FormHelper.OpenForm<SelectTaskDisplay>();
        }

        private void SetupScreen()
        {
            // Colours are applied after InitializeComponent, so the label's background replaces
            // the transparent one set in the designer.
            lblDivider.BackColor = Colour.LightGrey;
            lblText.BackColor = Colour.PaleBlue;
            pnlSpaceHelp.BackColor = Colour.PaleBlue;
        }

        public void ResetText()
        {
            lblText.Text = this.GetLocalisedText("TaskDisplay_lblText");
        }

        #endregion
    }
}
