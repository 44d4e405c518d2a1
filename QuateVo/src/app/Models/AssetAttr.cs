/*
 * Holds one attribute value of an asset, loads all attributes of an asset from the data layer, and
 * saves an edited value. Save first adds or edits the detail row, then writes a handheld upload
 * record. Parent-asset fields are used as ids or left empty, depending on whether the parent asset
 * is itself new.
 */
using System;
using System.Collections.Generic;
using com.ralletro.sw.elmelin.data;

namespace com.ralletro.sw.elmelin.app.Models
{
    public class AssetAttr
    {
        public Guid UploadId { get; set; }
        public Asset ParentAsset { get; set; }
        public Int64 DefinitionId { get; set; }
        public Int64 DetailId { get; set; }
        public string Name { get; set; }
        public string AttributeType { get; set; }
        public string Options { get; set; }
        public string TextType { get; set; }
        public string AttributeValue { get; set; }
        public Boolean IsDirty { get; set; }
        public Boolean IsNew { get; set; }

        /// <summary>
        /// Each instance starts clean and with a fresh upload id; FromAsset replaces that id with a
        /// stored one when the row has one.
        /// </summary>
        public AssetAttr()
        {
            IsDirty = false;
            UploadId = Guid.NewGuid();
        }

        public void Save()
        {
            AssetAttributeData assetAttributeData = new AssetAttributeData();

            // A DetailId of Int64.MinValue means no detail row exists yet. The new id returned is
            // stored, so a later Save on the same object edits that row instead of adding another.
            if (this.DetailId == Int64.MinValue)
            {
                DetailId = assetAttributeData.AddNewDetail(ParentAsset.Id, DefinitionId, AttributeValue, UploadId);
            }
            else
            {
                assetAttributeData.EditDetail(DetailId, AttributeValue, UploadId);
            }

            HandHeldAssetAttributeDetail handHeldAssetAttributeDetail = new HandHeldAssetAttributeDetail();

            // For a new parent, the upload record carries the parent's upload id and
            // Int64.MinValue as the asset id; otherwise it carries Guid.Empty and the real id. A
            // new attribute's detail id is negated, so 42 is sent as -42.
            handHeldAssetAttributeDetail.Save(
                UploadId,
                ParentAsset.IsNew ? ParentAsset.UploadId : Guid.Empty,
                IsNew ? DetailId * -1 : DetailId,
                ParentAsset.IsNew ? Int64.MinValue : ParentAsset.Id,
                DefinitionId,
                AttributeValue
            );
        }

        /// <summary>
        /// Load the attributes of the given asset
        /// </summary>
        /// <param name="parentAsset"></param>
        /// <returns></returns>
        public static List<AssetAttr> FromAsset(Asset parentAsset)
        {
            List<AssetAttr> assetAttributeList = new List<AssetAttr>();

            AssetAttributeData assetAttributeData = new AssetAttributeData();

            // The using block disposes the reader even if mapping a row throws; each row becomes
            // one AssetAttr tied to the given parent.
            using (System.Data.IDataReader dr = assetAttributeData.GetAssetAttributes(parentAsset.Id))
            {
                while (dr.Read())
                {
                    AssetAttr assetAttribute = new AssetAttr();
                    // The generated upload id is passed as the fallback, so a row without one
                    // keeps the id made by the constructor.
                    assetAttribute.UploadId = DataAccessBase.DataGuid(dr["upload_ref"], assetAttribute.UploadId);
                    assetAttribute.ParentAsset = parentAsset;
                    assetAttribute.AttributeType = DataAccessBase.DataString(dr["dtype"]);
                    assetAttribute.AttributeValue = DataAccessBase.DataString(dr["attributetext"]);
                    assetAttribute.DefinitionId = DataAccessBase.DataInt(dr["id"]);
                    assetAttribute.DetailId = DataAccessBase.DataInt(dr["detail_id"]);
                    assetAttribute.Options = DataAccessBase.DataString(dr["optionsString"]);
                    assetAttribute.TextType = DataAccessBase.DataString(dr["attrType"]);
                    assetAttribute.Name = DataAccessBase.DataString(dr["attributeName"]);
                    assetAttribute.IsNew = DataAccessBase.DataBoolean(dr["is_new"], true);
                    assetAttributeList.Add(assetAttribute);
                }
                dr.Close();
            }
            return assetAttributeList;
        }
    }
}
