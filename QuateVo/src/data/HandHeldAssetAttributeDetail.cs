/*
 * Writes one asset attribute detail row to handheldassetattributedetail, building, filling and
 * running a single command per call. REPLACE INTO means a row that conflicts on a unique key is
 * replaced rather than rejected, so saving again with a conflicting key overwrites the earlier row
 * instead of failing.
 */
using System;
using System.Data;

namespace com.ralletro.sw.elmelin.data
{
    public class HandHeldAssetAttributeDetail : SavedDataAccessBase
    {
        public HandHeldAssetAttributeDetail() { }

        public void Save(Guid uploadId, Guid assetUploadId, long attDetailId, long assetId, long definitionId, string attribute)
        {
            IDbCommand cmd = GetCommand("REPLACE INTO handheldassetattributedetail (uuid," +
                                                                          " newAssetUUID," +
                                                                          " id," +
                                                                          " asset_id," +
                                                                          " assetAttributeDefinition_id," +
                                                                          " attributeText" +
                                                                          ") VALUES (" +
                                                                          "@uuid," +
                                                                          " @newAssetUUID," +
                                                                          " @id," +
                                                                          " @asset_id," +
                                                                          " @assetAttributeDefinition_id," +
                                                                          " @attributeText)");
            // The Guid is passed as its hyphenated 36-character string form, not as binary.
            cmd.Parameters.Add(GetParameter("@uuid", uploadId.ToString()));
            
            // Guid.Empty means no new-asset id was supplied, so null is passed instead of a
            // string.
            if (assetUploadId != Guid.Empty)
                cmd.Parameters.Add(GetParameter("@newAssetUUID", assetUploadId.ToString()));
            else
                cmd.Parameters.Add(GetParameter("@newAssetUUID", null));
            
            cmd.Parameters.Add(GetParameter("@id", attDetailId));
            
            // long.MinValue marks a missing asset id and is sent as null; every other value,
            // including 0 and negatives, is written as given.
            if (assetId != long.MinValue)
                cmd.Parameters.Add(GetParameter("@asset_id", assetId));
            else
                cmd.Parameters.Add(GetParameter("@asset_id", null));

            // The row id and the definition id have no such marker and are always written as
            // given, and the attribute text is passed unchanged, null included.
            cmd.Parameters.Add(GetParameter("@assetAttributeDefinition_id", definitionId)); 
            cmd.Parameters.Add(GetParameter("@attributeText", attribute));

            ExecuteNonQuery(cmd);           
        }
    }
}
