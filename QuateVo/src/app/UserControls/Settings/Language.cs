/*
 * Settings row that lets the user pick the UI culture from a fixed list. Setup fills the combo and
 * preselects the saved culture under a loading guard. After that, each user selection is written
 * to SettingsData and announced through LanguageChanged, and ResetText reloads the localised
 * label.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using com.ralletro.sw.elmelin.data;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Extentions;

namespace com.ralletro.sw.elmelin.app.UserControls.Settings
{
    public partial class Language : QuateVoUserControl, ISettingUserControl
    {
        #region Events
        public event EventHandler LanguageChanged;
        protected void OnLanguageChanged(EventArgs e)
        {
            if (LanguageChanged != null)
                LanguageChanged(this, e);
        }
        #endregion

        List<ComboItem> _items;

        bool _isLoading;

        public Language():base()
        {
            // Selecting the saved culture in SetupLanguages raises SelectedIndexChanged; the flag
            // stops that from writing the setting back and raising LanguageChanged during
            // construction.
            _isLoading = true; //Don't want the events firing when loading.
            InitializeComponent();
            SetupScreen();
            _isLoading = false;
        }

        #region Events
        private void cboLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                if (this.cboLanguages.SelectedItem != null)
                {
                    // Culture is saved before subscribers hear of the change, so handlers reading
                    // SettingsData see the new value.
                    SettingsData.Default().Culture = ((ComboItem) this.cboLanguages.SelectedItem).Value;

                    OnLanguageChanged(EventArgs.Empty);

                }
            }


        }
        #endregion

        #region Screen Setup

        private void SetupScreen()
        {
            lblDivider.BackColor = Colour.LightGrey;

            this.lblText.BackColor = Colour.PaleBlue;
            this.pnlSpaceHelp.BackColor = Colour.PaleBlue;
            this.lblSpacer.BackColor = Colour.PaleBlue;

            this.SetupLanguages();


        }

        private void SetupLanguages()
        {
            _items = new List<ComboItem>();
            // The combo shows each item's Name while Value holds the culture code.
            this.cboLanguages.ValueMember = "Value";
            this.cboLanguages.DisplayMember = "Name";

            _items.Add(new ComboItem() { Value = @"en-GB", Name = @"English"});
            _items.Add(new ComboItem() { Value = @"fr-FR", Name = @"French" });

            foreach (var item in _items)
            {
                this.cboLanguages.Items.Add(item);
                // If the saved culture matches neither entry, nothing is preselected.
                if (item.Value == SettingsData.Default().Culture)
                    this.cboLanguages.SelectedItem = item;
            }
        }

        public void ResetText()
        {
            this.lblText.Text = this.GetLocalisedText("Language_lblText");
        }
        #endregion
    }
}
