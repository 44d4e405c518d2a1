using System;
using System.Data;

namespace com.ralletro.sw.elmelin.data
{
    /// <summary>
    /// Saved data for an asset added or edited on this device, waiting to be uploaded.
    /// </summary>
    public class HandHeldAsset : SavedDataAccessBase
    {
        #region Constructors

        public HandHeldAsset()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Saves an asset for upload. A locationUploadId of Guid.Empty and a locationId of
        /// long.MinValue are written as null.
        /// </summary>
        public void Save(Guid uploadId, Guid locationUploadId, long id, string name, string status, string barcode,
                            string identifier, long typeId, long locationId, int riskRating, string groupCode1,
                            string groupCode2, long userId, long oldAssetId)
        {
            // REPLACE INTO overwrites an earlier save of the same asset and resets uploaded to
            // 'false'.
            IDbCommand cmd = GetCommand("REPLACE INTO handheldassetv2 (" +
                                                "uuid, oldassetid, addedByUserId, newLocationUUID, id, name, assetStatus, barcode, " +
                                                "assetIdentifier, assettype_id, location_id, riskRating, groupcode1, groupcode2, uploaded) " +
                                                "VALUES (" +
                                                "@uuid, @oldassetid, @addedByUserId, @newLocationUUID, @id, @name, @assetStatus, @barcode, " +
                                                "@assetIdentifier, @assettype_id, @location_id, @riskRating, @groupcode1, @groupcode2, 'false')");

            cmd.Parameters.Add(GetParameter("@uuid", uploadId.ToString()));
            cmd.Parameters.Add(GetParameter("@oldassetid", oldAssetId));
            cmd.Parameters.Add(GetParameter("@addedByUserId", userId));
            cmd.Parameters.Add(GetParameter("@newLocationUUID", locationUploadId != Guid.Empty ? locationUploadId.ToString() : null));
            cmd.Parameters.Add(GetParameter("@id", id));
            cmd.Parameters.Add(GetParameter("@name", name));
            cmd.Parameters.Add(GetParameter("@assetStatus", status));
            cmd.Parameters.Add(GetParameter("@barcode", barcode));
            cmd.Parameters.Add(GetParameter("@assetIdentifier", identifier));
            cmd.Parameters.Add(GetParameter("@assettype_id", typeId));
            cmd.Parameters.Add(GetParameter("@location_id", locationId != long.MinValue ? (object)locationId : null));
            cmd.Parameters.Add(GetParameter("@riskRating", riskRating));
            cmd.Parameters.Add(GetParameter("@groupcode1", groupCode1));
            cmd.Parameters.Add(GetParameter("@groupcode2", groupCode2));

            ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Flags every asset as uploaded, with the same 'true' text that Save's 'false' pairs with.
        /// </summary>
        public void MarkAssetsAsSynchronised()
        {
            ExecuteNonQuery("UPDATE 'handheldassetv2' SET uploaded = 'true'");
        }

        public int AssetsAwaitingSync()
        {
            return DataInt32(ExecuteScalar("SELECT COUNT(*) FROM handheldassetv2 WHERE uploaded = 'false'"));
        }

        /// <summary>
        /// Attribute details have no uploaded flag: every one saved is sent with the assets.
        /// </summary>
        public int AssetAttributesAwaitingSync()
        {
            return DataInt32(ExecuteScalar("SELECT COUNT(*) FROM handheldassetattributedetail"));
        }

        #endregion
    }
}
