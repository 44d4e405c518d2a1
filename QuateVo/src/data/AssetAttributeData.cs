using System;
using System.Data;

namespace com.ralletro.sw.elmelin.data
{
    /// <summary>
    /// The attribute values stored for assets.
    /// </summary>
    public class AssetAttributeData : ApplicationData
    {
        public AssetAttributeData()
        {
            CheckTableExists("assetattributedetail");
        }

        /// <summary>
        /// The attributes of the asset's type, with the asset's stored detail where it has one, as
        /// AssetData.GetAssetAttributes gives them, plus the detail's upload reference and new flag.
        /// </summary>
        public IDataReader GetAssetAttributes(long assetId)
        {
            IDbCommand cmd = GetCommand("select ad.id, ad.attributeName, ad.dtype, f.optionsString, s.attrType, d.id as detail_id, d.attributetext, d.upload_ref, d.is_new " +
                                        "from asset a " +
                                        "inner join assetattributedefinition ad  on a.assettype_id = ad.assettype_id " +
                                        "left join fixedchoiceassetattributedef f on ad.id = f.id  " +
                                        "left join simpleassetattributedefnition s on ad.id = s.id  " +
                                        "left join assetattributedetail d on a.id = d.asset_id and ad.id = assetattributedefinition_id " +
                                        "where a.id = @asset_id ");
            cmd.Parameters.Add(GetParameter("@asset_id", assetId));
            return ExecuteReader(cmd);
        }

        /// <summary>
        /// Stores a new attribute value for an asset and returns the new detail's id.
        /// </summary>
        public long AddNewDetail(long assetId, long definitionId, string value, Guid uploadRef)
        {
            // The new id is max(id) + 1, as for assets.
            long newDetailId = DataInt(ExecuteScalar("select max(id) from assetattributedetail"), 0) + 1;

            IDbCommand cmd = GetCommand("insert into assetattributedetail (id, asset_id, assetattributedefinition_id, attributetext, is_new, upload_ref) " +
                                        "values (@id, @asset_id, @definition_id, @attributetext, 1, @upload_ref)");
            cmd.Parameters.Add(GetParameter("@id", newDetailId));
            cmd.Parameters.Add(GetParameter("@asset_id", assetId));
            cmd.Parameters.Add(GetParameter("@definition_id", definitionId));
            cmd.Parameters.Add(GetParameter("@attributetext", value));
            cmd.Parameters.Add(GetParameter("@upload_ref", uploadRef.ToString()));
            ExecuteNonQuery(cmd);

            return newDetailId;
        }

        public void EditDetail(long detailId, string value, Guid uploadRef)
        {
            IDbCommand cmd = GetCommand("update assetattributedetail set attributetext = @attributetext, upload_ref = @upload_ref where id = @id");
            cmd.Parameters.Add(GetParameter("@id", detailId));
            cmd.Parameters.Add(GetParameter("@attributetext", value));
            cmd.Parameters.Add(GetParameter("@upload_ref", uploadRef.ToString()));
            ExecuteNonQuery(cmd);
        }
    }
}
