namespace com.ralletro.sw.elmelin.app.UserControls
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using com.ralletro.sw.elmelin.app.Code;
	using com.ralletro.sw.elmelin.app.Controls;
	using com.ralletro.sw.elmelin.app.Extentions;
	using com.ralletro.sw.elmelin.app.Models;
	using com.ralletro.sw.elmelin.app.UserControls.SingleDataItems;
	using com.ralletro.sw.elmelin.data;

	/// <summary>
	/// The asset's own details. One asset is held at a time; Save writes back to the asset given to
	/// the last Populate call, as AssetAttributes does for the attributes.
	/// </summary>
	public class AssetDetails : QuateVoUserControl
	{
#region Fields

		/// <summary>
		/// Default minimum ItemHeight for the items
		/// </summary>
		private const int MIN_ITEM_HEIGHT = 38;

		private System.ComponentModel.IContainer components;
		private Asset _asset;
		private ListPanel lpAssetDetail;
		private VScrollBar vScrollBar1;

		private FreeTextDataItem _ctrlName;
		private FreeTextDataItem _ctrlBarcode;
		private FreeTextDataItem _ctrlIdentifier;
		private DataItem _ctrlAssetType;
		private AssetLocation _ctrlLocation;
		private ReadOnly _ctrlStatus;
		private FreeTextDataItem _ctrlGroupCode1;
		private FreeTextDataItem _ctrlGroupCode2;

#endregion Fields

#region Constructors

		public AssetDetails()
		{
			this.InitializeComponent();
		}

#endregion Constructors

#region Methods

		/// <summary>
		/// Show the asset's details. A new asset picks its type from a list; an existing one shows
		/// its type with the link to change it.
		/// </summary>
		public void Populate(Asset asset)
		{
			this._asset = asset;
			this.lpAssetDetail.Clear();
			int itemHeight = Convert.ToInt32(MIN_ITEM_HEIGHT * DPISizeFactor);

			this._ctrlName = this.AddText("DataField_Asset_Name", asset.Name, 100);
			this._ctrlName.Required = true;
			this._ctrlBarcode = this.AddText("DataField_Asset_Barcode", asset.Barcode, 100);
			this._ctrlIdentifier = this.AddText("DataField_Asset_Identifier", asset.Identifier, 100);

			if (asset.Id == long.MinValue)
			{
				// A new asset defaults to the type last given to a new asset, while that type
				// still exists.
				long typeId = asset.AssetTypeId;
				if (typeId == 0 && SettingsData.Default().DoesAssetTypeExist)
					typeId = SettingsData.Default().LastAssetTypeID;
				SelectDataItem type = new SelectDataItem();
				type.Items = GetAssetTypes();
				type.DataValue = typeId.ToString();
				this._ctrlAssetType = type;
			}
			else
			{
				AssetTypeDescriptionCRTL type = new AssetTypeDescriptionCRTL();
				type.AssetID = asset.Id;
				type.AssetTypeID = asset.AssetTypeId;
				type.DataValue = asset.AssetTypeName;
				this._ctrlAssetType = type;
			}
			this._ctrlAssetType.DataLabel = this.GetLocalisedText("DataField_Asset_AssetType");
			this._ctrlAssetType.Required = true;
			this.lpAssetDetail.AddListItem(this._ctrlAssetType, itemHeight);

			this._ctrlLocation = new AssetLocation();
			this._ctrlLocation.DataLabel = this.GetLocalisedText("DataField_Asset_Location");
			this._ctrlLocation.DataValue = asset.LocationId == long.MinValue ? "0" : asset.LocationId.ToString();
			this._ctrlLocation.Required = true;
			this.lpAssetDetail.AddListItem(this._ctrlLocation, this._ctrlLocation.SetHeight(new Size(this.lpAssetDetail.Width, MIN_ITEM_HEIGHT)));

			this._ctrlStatus = new ReadOnly();
			this._ctrlStatus.DataLabel = this.GetLocalisedText("DataField_Asset_Status");
			this._ctrlStatus.DataValue = asset.AssetStatus;
			this.lpAssetDetail.AddListItem(this._ctrlStatus, itemHeight);

			this._ctrlGroupCode1 = this.AddText("DataField_Asset_GroupCode1", asset.GroupCode1, 100);
			this._ctrlGroupCode2 = this.AddText("DataField_Asset_GroupCode2", asset.GroupCode2, 100);

			// Filling the items marks them dirty; only the user's edits should count.
			foreach (DataItem item in this.lpAssetDetail.Controls)
				item.IsDirty = false;

			this.UpdateScrollBar();
		}

		/// <summary>
		/// The details count as edited when an item was changed or the asset was changed for this
		/// screen, as a scanned barcode for a new asset is.
		/// </summary>
		public bool AssetEdited()
		{
			if (this._asset != null && this._asset.IsDirty)
				return true;

			foreach (DataItem item in this.lpAssetDetail.Controls)
			{
				if (item.IsDirty)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Validates the details and writes them into the asset. With nothing edited, Save reports
		/// success without validating.
		/// </summary>
		public bool Save(out string validationMessage)
		{
			validationMessage = string.Empty;

			if (!this.AssetEdited())
				return true;

			foreach (DataItem item in this.lpAssetDetail.Controls)
			{
				if (!item.Validate(out validationMessage))
					return false;
			}

			if (!this.BarcodeUnique())
			{
				validationMessage = this.GetLocalisedText("AssetDetail_BarcodeUnique_ValidationMessage");
				return false;
			}

			this._asset.Name = this._ctrlName.DataValue;
			this._asset.Barcode = this._ctrlBarcode.DataValue;
			this._asset.Identifier = this._ctrlIdentifier.DataValue;
			if (this._asset.Id == long.MinValue)
			{
				this._asset.AssetTypeId = Convert.ToInt64(this._ctrlAssetType.DataValue);
				SettingsData.Default().LastAssetTypeID = this._asset.AssetTypeId;
				SettingsData.Default().DoesAssetTypeExist = true;
			}
			this._asset.LocationId = Convert.ToInt64(this._ctrlLocation.DataValue);
			this._asset.GroupCode1 = this._ctrlGroupCode1.DataValue;
			this._asset.GroupCode2 = this._ctrlGroupCode2.DataValue;
			this._asset.IsDirty = true;

			// The location (and, above, the type) is remembered as the default for the next new asset.
			SettingsData.Default().LastLocationIDForAsset = this._asset.LocationId;
			SettingsData.Default().DoesLocationIDForAssetExist = true;

			return true;
		}

		/// <summary>
		/// A barcode may be left empty; one that is given must belong to no other asset.
		/// </summary>
		private bool BarcodeUnique()
		{
			string barcode = this._ctrlBarcode.DataValue;
			if (string.IsNullOrEmpty(barcode))
				return true;

			DataRow other = new AssetData().GetAsset(barcode);
			return other == null || DataAccessBase.DataInt(other["id"]) == this._asset.Id;
		}

		private FreeTextDataItem AddText(string labelKey, string value, int maxLength)
		{
			FreeTextDataItem dataItem = new FreeTextDataItem();
			dataItem.DataLabel = this.GetLocalisedText(labelKey);
			dataItem.MaxLength = maxLength;
			dataItem.Validation = FreeTextDataItem.ValidationType.Length;
			dataItem.DataValue = value;
			this.lpAssetDetail.AddListItem(dataItem, Convert.ToInt32(MIN_ITEM_HEIGHT * DPISizeFactor));
			return dataItem;
		}

		/// <summary>
		/// The asset types to pick from, by name.
		/// </summary>
		internal static List<ComboItem> GetAssetTypes()
		{
			List<ComboItem> items = new List<ComboItem>();
			using (IDataReader reader = new AssetData().GetAssetTypes())
			{
				while (reader.Read())
					items.Add(new ComboItem() { Name = DataAccessBase.DataString(reader["aname"]), Value = DataAccessBase.DataString(reader["id"]) });
				reader.Close();
			}
			return items;
		}

		private void UpdateScrollBar()
		{
			this.vScrollBar1.Maximum = this.lpAssetDetail.TotalHeight();
			this.vScrollBar1.Value = 0;
		}

		private void vScrollBar1_ValueChanged(object sender, EventArgs e)
		{
			this.lpAssetDetail.SetVerticalScrollPosition(this.vScrollBar1.Value);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
				this.components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lpAssetDetail = new com.ralletro.sw.elmelin.app.Controls.ListPanel();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.SuspendLayout();
			// 
			// lpAssetDetail
			// 
			this.lpAssetDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lpAssetDetail.ItemHeight = 50;
			this.lpAssetDetail.Location = new System.Drawing.Point(0, 0);
			this.lpAssetDetail.Name = "lpAssetDetail";
			this.lpAssetDetail.Size = new System.Drawing.Size(205, 180);
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar1.LargeChange = 50;
			this.vScrollBar1.Location = new System.Drawing.Point(205, 0);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(35, 180);
			this.vScrollBar1.SmallChange = 20;
			this.vScrollBar1.TabIndex = 2;
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			// 
			// AssetDetails
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Controls.Add(this.lpAssetDetail);
			this.Controls.Add(this.vScrollBar1);
			this.Name = "AssetDetails";
			this.Size = new System.Drawing.Size(240, 180);
			this.ResumeLayout(false);
		}

#endregion Methods
	}
}
