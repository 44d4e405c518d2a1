/*
 * Lets the user pick an asset type and a location, then hands both to a FindAssetResults form that
 * runs the search. The constructor builds the designer controls and adds Find and Cancel buttons
 * to the form menu. It then fills the type list with an All entry plus the types read from
 * AssetData, and restores the last search from SettingsData. SearchAssets checks both choices, and
 * before opening the results SaveSearchData writes them back to SettingsData, so the next
 * FindAsset opens with the same choices. Both persist as strings: the type as its combo value, and
 * the location path as comma-joined ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.data;
using System.Text;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Extentions;

namespace com.ralletro.sw.elmelin.app
{
    public partial class FindAsset : QuateVoForm
    {
        public FindAsset()
        {
            InitializeComponent();
            // SetupScreen uses the designer controls, so it must run after InitializeComponent.
            SetupScreen();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            SearchAssets();
        }

        private void SetupScreen()
        {
            // btnFind and btnCancel are declared in the designer part but are not created in
            // InitializeComponent; they are created here on the shared form menu, docked right.
            btnFind = FormMenu.AddButton(this.GetLocalisedText("Standard_Find"), DockStyle.Right, 0);
            btnFind.Click += new EventHandler(btnFind_Click);

            btnCancel = FormMenu.AddButton(this.GetLocalisedText("Standard_Cancel"), DockStyle.Right, 1);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            lblSpacer.BackColor = Colour.PaleBlue;
            lblName.BackColor = Colour.PaleBlue;

            // Order matters: the type list must hold its items before PopulateLastSearch looks for
            // the saved value among them, and ResetText needs the buttons created above.
            PopulateAssetType();
            ResetText();
            PopulateLastSearch();
        }

        /// <summary>
        /// Refreshes every localised caption; the null checks let it run before SetupScreen has
        /// created the buttons.
        /// </summary>
        protected override void ResetText()
        {
            base.ResetText();

            lblName.Text = this.GetLocalisedText("FindAsset_atAssetType");

            if (btnFind != null)
            {
                btnFind.Text = this.GetLocalisedText("Standard_Find");
            }

            if (btnCancel != null)
            {
                btnCancel.Text = this.GetLocalisedText("Standard_Cancel");
            }
        }

        /// <summary>
        /// DisplayMember and ValueMember name the Name and Value properties of the ComboItem
        /// objects added below.
        /// </summary>
        private void PopulateAssetType()
        {
            AssetData assetData = new AssetData();
            cboAssetType.DisplayMember = "Name";
            cboAssetType.ValueMember = "Value";

            // The All entry has value "0", which SearchAssets turns into type id 0 and which
            // PopulateLastSearch keeps as the default.
            ComboItem Item = new ComboItem();
            Item.Name = this.GetLocalisedText("Standard_All");
            Item.Value = "0";
            cboAssetType.Items.Add(Item);

            // Each reader row adds one item whose id is kept as a string, so later lookups compare
            // strings, not numbers.
            using (IDataReader dr = assetData.GetAssetTypes())
            {
                while (dr.Read())
                {
                    cboAssetType.Items.Add(new ComboItem()
                    {
                        Name = DataAccessBase.DataString(dr["aname"]),
                        Value = DataAccessBase.DataString(dr["id"])
                    });
                }

                dr.Close();
            }
            // All is selected by default; PopulateLastSearch may replace it.
            cboAssetType.SelectedItem = Item;
        }

        private void SearchAssets()
        {
            // SelectedItem can be null, for example after PopulateLastSearch found no item for a
            // saved type.
            if (cboAssetType.SelectedItem == null)
            {
                this.ShowMessage(this.GetLocalisedText("FindAsset_ValidationFail_Title"), this.GetLocalisedText("FindAsset_ValidationFailAssetType"));
            }
            else
            {
                // For All, "0" gives 0; an item with value "12" gives 12.
                long assetTypeId = Convert.ToInt64(((ComboItem)cboAssetType.SelectedItem).Value);

                // long.MinValue from SelectedLocationId is taken to mean no location was chosen.
                if (selectLocationControl1.SelectedLocationId != long.MinValue)
                {
                    // Settings are written only once both the type and the location checks have
                    // passed.
                    SaveSearchData();

                    FindAssetResults results = FormHelper.OpenForm<FindAssetResults>();

                    Cursor.Current = Cursors.WaitCursor;

                    results.SearchAssets(assetTypeId, selectLocationControl1.SelectedLocationId, selectLocationControl1.GetSearchLocationFullName());
                }
                else
                {
                    this.ShowMessage(this.GetLocalisedText("FindAsset_ValidationFail_Title"), this.GetLocalisedText("FindAsset_ValidationFail"));
                }
            }
            // Runs on every path, including both validation failures, so the cursor is always
            // restored.
            Cursor.Current = Cursors.Default;
        }

        private void SaveSearchData()
        {
            StringBuilder locations = new StringBuilder();

            SettingsData.Default().FindAssetAssetType = ((ComboItem)cboAssetType.SelectedItem).Value;

            List<long> locationSearch = selectLocationControl1.LocationHierarchy();

            // Joins the hierarchy ids with commas and no spaces, so [3, 17, 42] gives "3,17,42";
            // an empty hierarchy stores an empty string, which PopulateLastSearch skips.
            for (int i = 0; i < locationSearch.Count; i++)
            {
                if (i != 0) locations.Append(",");
                locations.Append(locationSearch[i]);
            }

            SettingsData.Default().FindAssetLocations = locations.ToString();
        }

        private void PopulateLastSearch()
        {
            // Reads the two values that SaveSearchData wrote.
            string findAssetType = SettingsData.Default().FindAssetAssetType;
            string findLocation = SettingsData.Default().FindAssetLocations;

            //cboAssetType       
            if (findAssetType != "0")
            {
                // Any saved value other than "0", null included, first clears the selection; if no
                // item matches, nothing stays selected and SearchAssets will show the asset type
                // message.
                cboAssetType.SelectedItem = null;
                foreach (ComboItem item in cboAssetType.Items)
                {
                    if (item.Value == findAssetType)
                    {
                        cboAssetType.SelectedItem = item;
                        break;
                    }
                }
            }

            if (!String.IsNullOrEmpty(findLocation))
            {
                // Reverses SaveSearchData: "3,17,42" becomes [3, 17, 42]; a part that is not a
                // number makes Convert.ToInt64 throw.
                string[] findLocationLines = findLocation.Split(',');
                List<long> locationSearch = new List<long>();
                for (int i = 0; i < findLocationLines.Length; i++)
                {
                    locationSearch.Add(Convert.ToInt64(findLocationLines[i]));
                }
                // PopulateLocation receives the ids in their stored order.
                selectLocationControl1.PopulateLocation(locationSearch);
            }
        }
    }
}
