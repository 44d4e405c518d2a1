/*
 * Lets the user pick a new asset type for the asset given to Populate; Populate must run before
 * Save is clicked, since Save reads _asset. Save only closes the screen when the type is
 * unchanged. Otherwise it copies the old asset's fields into a new Asset with the chosen type and
 * saves it. It then deletes the old asset through AssetData, closes the old asset screens and
 * opens Asset on the reloaded replacement.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Controls;
using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.app.UserControls.SingleDataItems;
using com.ralletro.sw.elmelin.data;

namespace com.ralletro.sw.elmelin.app
{
    /// <summary>
    /// Picks a new type for an asset. The asset is replaced by a new one of that type that keeps
    /// its details and names the old asset in Oldassetid, so the server can retire it.
    /// </summary>
    public class ChangeAssetType : QuateVoForm
    {
        /// <summary>
        /// Row height at 96 DPI; SetupScreen scales it by DPISizeFactor.
        /// </summary>
        private const int MIN_ITEM_HEIGHT = 38;

        private Button btnSave;
        private Button btnCancel;
        private ListPanel lpDataItems;
        private SelectDataItem _ctrlAssetType;
        private Models.Asset _asset;

        public ChangeAssetType()
        {
            InitializeComponent();
            SetupScreen();
        }

        public void Populate(Models.Asset asset)
        {
            _asset = asset;
            _ctrlAssetType.DataValue = asset.AssetTypeId.ToString();
            // Setting the current type is not counted as an edit.
            _ctrlAssetType.IsDirty = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string validationMessage;
            if (!_ctrlAssetType.Validate(out validationMessage))
            {
                ShowMessage(this.GetLocalisedText("Standard_ValidationFail"), validationMessage);
                return;
            }

            long assetTypeId = Convert.ToInt64(_ctrlAssetType.DataValue);
            // Picking the type the asset already has closes the screen without saving anything.
            if (assetTypeId == _asset.AssetTypeId)
            {
                Close();
                return;
            }

            // The replacement gets only the fields listed below; its own Id comes from Save, and
            // the old asset's id goes into Oldassetid.
            Models.Asset replacement = new Models.Asset();
            replacement.Name = _asset.Name;
            replacement.Barcode = _asset.Barcode;
            replacement.Identifier = _asset.Identifier;
            replacement.AssetStatus = _asset.AssetStatus;
            replacement.LocationId = _asset.LocationId;
            replacement.RiskRating = _asset.RiskRating;
            replacement.GroupCode1 = _asset.GroupCode1;
            replacement.GroupCode2 = _asset.GroupCode2;
            replacement.AssetTypeId = assetTypeId;
            replacement.Oldassetid = (int)_asset.Id;

            Cursor.Current = Cursors.WaitCursor;
            // The replacement is stored first, so its new id is never the old asset's.
            replacement.Save();
            AssetData data = new AssetData();
            // The delete uses the old id kept in _asset; the same AssetData is reused below to
            // read the replacement back.
            data.Delete(_asset.Id);
            // The replaced asset's screens close, so Cancel on the new Asset screen goes back to
            // where the user came from.
            FormHelper.CloseForm("AssetInfo");
            FormHelper.CloseForm("Asset");

            var assetForm = FormHelper.OpenForm<Asset>(false);
            // Reads the replacement back by the id Save gave it, so the Asset screen shows the
            // stored row.
            assetForm.DisplayAsset(data.GetAssetbyId(replacement.Id), false);
            assetForm.Show();
            Close();
            Cursor.Current = Cursors.Default;
        }

        private void SetupScreen()
        {
            btnSave = FormMenu.AddButton(this.GetLocalisedText("Standard_Save"), DockStyle.Right, 1);
            btnSave.Click += new EventHandler(btnSave_Click);
            btnCancel = FormMenu.AddButton(this.GetLocalisedText("Standard_Cancel"), DockStyle.Right, 2);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            _ctrlAssetType = new SelectDataItem();
            _ctrlAssetType.DataLabel = this.GetLocalisedText("DataField_Asset_AssetType");
            _ctrlAssetType.Required = true;
            _ctrlAssetType.Items = UserControls.AssetDetails.GetAssetTypes();
            // The single row's height is the scaled MIN_ITEM_HEIGHT, for example 38 at a factor of
            // 1 and 57 at 1.5.
            lpDataItems.AddListItem(_ctrlAssetType, Convert.ToInt32(MIN_ITEM_HEIGHT * DPISizeFactor));
        }

        protected override void ResetText()
        {
            base.ResetText();
            if (btnSave != null) btnSave.Text = this.GetLocalisedText("Standard_Save");
            if (btnCancel != null) btnCancel.Text = this.GetLocalisedText("Standard_Cancel");
            // The guards let this run before SetupScreen has made the buttons and the type row.
            if (_ctrlAssetType != null) _ctrlAssetType.DataLabel = this.GetLocalisedText("DataField_Asset_AssetType");
        }

        protected override void DisplaySyncScreenPrompt()
        {
            ShowMessage(this.GetLocalisedText("NotSyncButton_Title"),
                        string.Format(this.GetLocalisedText("NotSyncButton_Message")));
        }

        private void InitializeComponent()
        {
            this.lpDataItems = new ListPanel();
            this.SuspendLayout();
            // 
            // lpDataItems
            // 
            this.lpDataItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lpDataItems.ItemHeight = 50;
            this.lpDataItems.Location = new System.Drawing.Point(0, 30);
            this.lpDataItems.Name = "lpDataItems";
            this.lpDataItems.Size = new System.Drawing.Size(240, 238);
            // 
            // ChangeAssetType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.lpDataItems);
            this.Name = "ChangeAssetType";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.lpDataItems, 0);
            this.ResumeLayout(false);
        }
    }
}
