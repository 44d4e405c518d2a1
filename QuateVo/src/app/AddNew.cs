/*
 * Shows a menu with two tappable icons. One opens the location-entry form; the other opens the
 * asset form with a new Asset, but only once an addition check passes. The constructor must run
 * InitializeComponent before SetupScreen, since SetupScreen colours the labels the designer
 * creates and adds the Close button that ResetText later relabels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.data;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Extentions;

namespace com.ralletro.sw.elmelin.app
{
    public partial class AddNew : QuateVoForm
    {
        public AddNew()
        {
            InitializeComponent();
            SetupScreen();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void picLocation_Click(object sender, EventArgs e)
        {
            FormHelper.OpenForm<AddLocation>();
        }

        private void picAsset_Click(object sender, EventArgs e)
        {
            // The check runs before any form is opened, so when additions are not allowed the user
            // sees only the message and stays on this screen.
            if (!SettingsData.Default().assetAdditionAllowed)
            {
                // Only display an info message rather than an error message because we are doing a pre-emptive check rather than for data integrity
                ShowMessage(this.GetLocalisedText("LicenceExceeded_Title"), this.GetLocalisedText("AddAsset_LicenceExceeded_Message"));
                return;
            }

            // OpenForm returns the AssetInfo instance it opened, which is then handed a newly
            // constructed Asset.
            AssetInfo ai = FormHelper.OpenForm<AssetInfo>();

            ai.Populate(new Models.Asset());
        }

        private void SetupScreen()
        {
            // btnClose is declared in the designer file but is created here on the base form's
            // menu, docked right at tab index 0, so ResetText relies on SetupScreen having run.
            btnClose = FormMenu.AddButton(this.GetLocalisedText("Standard_Close"), DockStyle.Right, 0);
            btnClose.Click += new EventHandler(btnClose_Click);

            lblAsset.BackColor = Colour.PaleBlue;
            lblAssetSpacer.BackColor = Colour.PaleBlue;
            lblLocation.BackColor = Colour.PaleBlue;
            lblLocationSpacer.BackColor = Colour.PaleBlue;
            lblDivider.BackColor = Colour.LightGrey;
            lblDivider2.BackColor = Colour.LightGrey;

            AutoScaleDimensions = new SizeF(96, 96);
            AutoScaleMode = AutoScaleMode.Dpi;
        }

        #region Localisation

        protected override void ResetText()
        {
            base.ResetText();

            lblAsset.Text = this.GetLocalisedText("AddNew_lblAsset");
            lblLocation.Text = this.GetLocalisedText("AddNew_lblLocation");
            btnClose.Text = this.GetLocalisedText("Standard_Close");
        }

        #endregion
    }
}
