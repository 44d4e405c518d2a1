/*
 * Holds one asset record in memory and moves it between the database and HandHeldAsset. FromId
 * fills a new instance from a row through the same setters a caller uses, so setting LocationId
 * looks up the location's upload reference and setting AssetTypeId clears the cached type name.
 * The type name and attribute list load lazily on first read. Save chooses insert or update from
 * the long.MinValue Id sentinel set by the constructor, then writes the same values through
 * HandHeldAsset.
 */
using System;
using System.Collections.Generic;
using com.ralletro.sw.elmelin.data;
using com.ralletro.sw.elmelin.app.Code;

namespace com.ralletro.sw.elmelin.app.Models
{
    public class Asset
    {
        #region Member Variables

        /// <summary>
        /// Cache for AssetTypeName, emptied whenever AssetTypeId changes so the next read queries
        /// again.
        /// </summary>
        private string _assetTypeName;
        private long _assetTypeID;
        private long _locationId;
        /// <summary>
        /// Loaded on the first Attributes read; nothing in this class resets it, so it keeps the
        /// list built for the Id current at that time.
        /// </summary>
        private List<AssetAttr> _attributes;

        #endregion

        #region Implementation

        public bool IsDirty { get; set; }
        public Guid UploadId { get; private set; }
        public long Id { get; set; }
        public string Name { get; set; }
        public string GroupCode1 { get; set; }
        public string GroupCode2 { get; set; }
        public int RiskRating { get; set; }
        public string Identifier { get; set; }
        public long AssetTypeId 
        { 
            get
            {
                return _assetTypeID;
            }

            set
            {
                // Only a real change clears the cached name; assigning the same id again keeps it.
                if (_assetTypeID != value)
                {
                    _assetTypeID = value;
                    _assetTypeName = string.Empty;
                }
            }
        }
        public long LocationId
        {
            get { return _locationId; }
            set 
            { 
                _locationId = value;
                // Every set queries the location table. An unknown id or an empty upload_ref
                // leaves Guid.Empty, which Save reads as a request to send the numeric location
                // id.
                LocationUploadId = this.GetLocationUploadId(value);
            }
        }
        public Guid LocationUploadId { get; set; }
        public Int32 Oldassetid { get; set; }
        public string Barcode { get; set; }
        public string AssetStatus { get; set; }
        public string AssetTypeName
        {
            get
            {
                // An empty name is not remembered, so such a type is queried again on every read.
                if (string.IsNullOrEmpty(_assetTypeName))
                {
                    _assetTypeName = this.GetAssetTypeName();
                }
                return _assetTypeName;
            }
        }
        public List<AssetAttr> Attributes
        {
            get
            {
                if (_attributes == null)
                    _attributes = AssetAttr.FromAsset(this);

                return _attributes;
            }
        }
        public bool IsNew { get; set; }
        
        #endregion
    
        #region Constructors

        public Asset()
        {
            // long.MinValue marks a record not yet in the database; Save uses it to choose AddNew
            // over Edit.
            this.Id = long.MinValue;
            this.UploadId = Guid.NewGuid();
            this.IsNew = true;
            this.IsDirty = false;
            this.RiskRating = 1;
            this.AssetStatus = "Active";
        }

        #endregion

        #region Implementation

        public void Save()
        {
            AssetData data = new AssetData();

            if (this.Id == long.MinValue)
            {
                // AddNew returns the new row id, which replaces the sentinel, so a second Save on
                // the same object edits instead of inserting.
                this.Id = data.AddNew(this.Name, this.AssetStatus, this.Barcode, this.Identifier, this.AssetTypeId,
                        this.LocationId, this.UploadId, this.RiskRating, this.GroupCode1, this.GroupCode2, 0);
            }
            else
            {
                data.Edit(this.Id, this.Name, this.AssetStatus, this.Barcode, this.Identifier,
                            this.LocationId, this.UploadId, this.RiskRating, this.GroupCode1, this.GroupCode2);
            }

            com.ralletro.sw.elmelin.data.HandHeldAsset ha = new com.ralletro.sw.elmelin.data.HandHeldAsset();

            // The id is negated while IsNew is set, so Id 42 is sent as -42. The numeric location
            // id is sent only when there is no location upload reference; otherwise long.MinValue
            // is sent.
            ha.Save(this.UploadId, this.LocationUploadId, (this.IsNew ? (this.Id * (-1)) : this.Id), this.Name, this.AssetStatus,
                        this.Barcode, this.Identifier, this.AssetTypeId, (this.LocationUploadId == Guid.Empty ? this.LocationId : long.MinValue), 
                        this.RiskRating, this.GroupCode1, this.GroupCode2, FormHelper.UserId, this.Oldassetid);
        }

        private string GetAssetTypeName()
        {
            AssetData data = new AssetData();
            return data.GetAssetType(this.AssetTypeId);
        }

        private Guid GetLocationUploadId(long locId)
        {
            LocationData data = new LocationData();
            System.Data.DataRow row = data.GetLocation(locId);

            if (row != null)
            {
                return DataAccessBase.DataGuid(row["upload_ref"]);
            }

            return Guid.Empty;
        }

        public static Asset FromId(long assetId)
        {
            AssetData data = new AssetData();
            System.Data.DataRow row = data.GetAssetbyId(assetId);
            Asset asset = null;
            if (row != null)
            {
                asset = new Asset();
                asset.Id = assetId;
                asset.Identifier = DataAccessBase.DataString(row["assetIdentifier"]);
                asset.Name = DataAccessBase.DataString(row["name"]);
                // DataInt maps a null column to long.MinValue, and the location lookup in the
                // setter still runs with that value.
                asset.LocationId = DataAccessBase.DataInt(row["location_id"]);
                asset.AssetTypeId = DataAccessBase.DataInt(row["assetType_id"]);
                asset.GroupCode1 = DataAccessBase.DataString(row["groupcode1"]);
                asset.GroupCode2 = DataAccessBase.DataString(row["groupcode2"]);
                asset.Barcode = DataAccessBase.DataString(row["barcode"]);
                asset.RiskRating = DataAccessBase.DataInt32(row["riskRating"]);
                asset.AssetStatus = DataAccessBase.DataString(row["assetStatus"]);

                asset.UploadId = DataAccessBase.DataGuid(row["upload_ref"], asset.UploadId);
                // A null is_new reads as false; any nonzero integer reads as true.
                asset.IsNew = DataAccessBase.DataBoolean(row["is_new"], false);
            }

            return asset;
        }

        #endregion
    }
}
