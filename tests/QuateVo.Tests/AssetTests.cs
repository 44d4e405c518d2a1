/*
 * xUnit tests that each start at the ScanAsset screen of a device set up afresh and logged in,
 * then work the asset, location and attachment screens through their event handlers. Most tests
 * check two effects of a save: rows in the app's own tables, read through Device.Query, and rows
 * for upload, counted through Device.Saved. Being in the ui collection keeps these tests from
 * running in parallel with others in that collection, which matters because they share the device
 * that the constructor sets up again.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app;
using com.ralletro.sw.elmelin.app.Controls;
using com.ralletro.sw.elmelin.app.Models;
using com.ralletro.sw.elmelin.app.UserControls;
using com.ralletro.sw.elmelin.app.UserControls.SingleDataItems;
using com.ralletro.sw.elmelin.data;
using Xunit;
using AssetForm = com.ralletro.sw.elmelin.app.Asset;

namespace QuateVo.Tests
{
    /// <summary>Assets, locations and attachments, on a synced device with the inspector logged in.</summary>
    [Collection("ui")]
    public class AssetTests
    {
        /// <summary>
        /// The ScanAsset screen left open by the login. Tests begin here, and one test checks that
        /// the form stack returns to it.
        /// </summary>
        private readonly ScanAsset scan;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own Device.Fresh and
        /// login rather than the state an earlier test left.
        /// </summary>
        public AssetTests()
        {
            Device.Fresh();
            // Setting the variable to null removes it from this process's environment, so a value
            // set by another test does not carry over.
            Environment.SetEnvironmentVariable("QUATEVO_OEM_INFO", null);
            scan = Steps.LoggedIn();
        }

        /// <summary>
        /// Scans the barcode to reach the Asset screen, then opens its info screen and returns the
        /// form that is then on top.
        /// </summary>
        private AssetInfo OpenInfo(string barcode)
        {
            Steps.GoTo(scan, barcode);
            Ui.Call(Device.Top<AssetForm>(), "picAssetInfo_Click", null, EventArgs.Empty);
            return Device.Top<AssetInfo>();
        }

        [Fact]
        public void EditedDetailsAndAttributesAreSavedForUpload()
        {
            AssetInfo info = OpenInfo("HF0001");
            var details = Ui.Field<AssetDetails>(info, "ucAssetDetail");
            Steps.Enter(details, "_ctrlName", "Walk-in Fridge 2");
            Steps.Enter(details, "_ctrlLocation", "2");
            // The attribute is found by its label, and First throws if no row has that label, so a
            // renamed label fails the test here.
            Ui.Run(() =>
            {
                var attributes = Ui.Field<ListPanel>(Ui.Field<AssetAttributes>(info, "ucAssetAttributes"), "lpAssetAttr");
                var capacity = attributes.Controls.Cast<DataItem>().First(i => i.DataLabel == "Capacity (litres)");
                capacity.DataValue = "1500";
            });
            Steps.Save(info);

            Assert.Equal("Walk-in Fridge 2", Device.Query("select name from asset where id = 1").Rows[0][0]);
            // Convert.ToInt64 lets the check pass whatever integer type the query gives for
            // location_id.
            Assert.Equal(2L, Convert.ToInt64(Device.Query("select location_id from asset where id = 1").Rows[0][0]));
            Assert.Equal("1500", Device.Query("select attributetext from assetattributedetail where asset_id = 1 and assetattributedefinition_id = 1").Rows[0][0]);
            Assert.Equal(1, Device.Saved("select * from handheldassetv2 where id = 1 and name = 'Walk-in Fridge 2' and uploaded = 'false'"));
            Assert.Equal(1, Device.Saved("select * from handheldassetattributedetail where asset_id = 1 and attributeText = '1500'"));
        }

        /// <summary>
        /// Two failed saves in turn: first a barcode that another asset already has, then an empty
        /// name. Ok dismisses each message before the next edit.
        /// </summary>
        [Fact]
        public void DetailsAreCheckedBeforeSaving()
        {
            AssetInfo info = OpenInfo("HF0001");
            var details = Ui.Field<AssetDetails>(info, "ucAssetDetail");
            Steps.Enter(details, "_ctrlBarcode", "HF0002");
            Steps.Save(info);
            Assert.Equal(Device.Text("Standard_ValidationFail", "AssetDetail_BarcodeUnique_ValidationMessage"), Device.Message(info));
            Steps.Ok(info);

            // The barcode is put back first, so the second save fails only on the name.
            Steps.Enter(details, "_ctrlBarcode", "HF0001");
            Steps.Enter(details, "_ctrlName", "");
            Steps.Save(info);
            Assert.Equal(Device.Text("Standard_ValidationFail") + ": " + string.Format(Device.Text("QuateVoForm_Required_Message"), Device.Text("DataField_Asset_Name")), Device.Message(info));
            // Neither failed save changed the stored name.
            Assert.Equal("Walk-in Fridge", Device.Query("select name from asset where id = 1").Rows[0][0]);
        }

        /// <summary>
        /// Adding an asset from the New menu goes through AddNew, where the licence refuses it and
        /// no info screen opens.
        /// </summary>
        [Fact]
        public void AddingAnAssetIsRefusedByTheClientsLicence()
        {
            Ui.Call(scan, "picNew_Click", null, EventArgs.Empty);
            AddNew addNew = Device.Top<AddNew>();
            Ui.Call(addNew, "picAsset_Click", null, EventArgs.Empty);
            Assert.Equal(Device.Text("LicenceExceeded_Title", "AddAsset_LicenceExceeded_Message"), Device.Message(addNew));
            Assert.Null(Device.Top<AssetInfo>());
        }

        [Fact]
        public void ANewAssetBehindTheLicenceCheckIsSavedWithItsTypeAndLocation()
        {
            // Opens AssetInfo directly with an empty Asset model, going round the AddNew check
            // that the previous test shows refusing.
            AssetInfo info = Ui.Run(() => com.ralletro.sw.elmelin.app.Code.FormHelper.OpenForm<AssetInfo>());
            Ui.Run(() => info.Populate(new com.ralletro.sw.elmelin.app.Models.Asset()));
            var details = Ui.Field<AssetDetails>(info, "ucAssetDetail");
            Steps.Save(info);
            Assert.Equal(Device.Text("Standard_ValidationFail") + ": Please Enter Some Information", Device.Message(info));
            Steps.Ok(info);

            Steps.Enter(details, "_ctrlName", "Blast Chiller");
            Steps.Enter(details, "_ctrlBarcode", "HF0500");
            // Type and location are entered as ids, 1 and 2, which the upload check below matches.
            Steps.Enter(details, "_ctrlAssetType", "1");
            Steps.Enter(details, "_ctrlLocation", "2");
            Steps.Save(info);

            var row = Device.Query("select * from asset where barcode = 'HF0500'").Rows[0];
            Assert.Equal("Blast Chiller", row["name"]);
            Assert.Equal(1L, Convert.ToInt64(row["is_new"]));
            // The upload row for a new asset carries a negative id.
            Assert.Equal(1, Device.Saved("select * from handheldassetv2 where barcode = 'HF0500' and id < 0 and assettype_id = 1 and location_id = 2"));
            Assert.NotNull(Device.Top<AssetForm>());
        }

        [Fact]
        public void ChangingTheTypeReplacesTheAssetWithOneOfTheNewType()
        {
            AssetInfo info = OpenInfo("HF0004");
            var details = Ui.Field<AssetDetails>(info, "ucAssetDetail");
            Ui.Call(Ui.Field<object>(details, "_ctrlAssetType"), "picEdit_Click", null, EventArgs.Empty);
            AssetTypeDescription description = Device.Top<AssetTypeDescription>();
            // The change-type button must be enabled for this asset before its click handler is
            // called.
            Assert.True(Ui.Run(() => Ui.Field<Button>(description, "changeTypebtn").Enabled));
            Ui.Call(description, "ChangeAssetType_click", null, EventArgs.Empty);

            ChangeAssetType change = Device.Top<ChangeAssetType>();
            Steps.Enter(change, "_ctrlAssetType", "2");
            Steps.Save(change);

            // The type change keeps exactly one asset with the barcode, now of type 2, and the
            // upload row ties it to asset 4 through oldassetid.
            var row = Device.Query("select * from asset where barcode = 'HF0004'").Rows;
            Assert.Equal(1, row.Count);
            Assert.Equal(2L, Convert.ToInt64(row[0]["assettype_id"]));
            Assert.Equal(1, Device.Saved("select * from handheldassetv2 where barcode = 'HF0004' and oldassetid = 4 and assettype_id = 2"));

            // The replaced asset's screens are gone: Cancel on the new Asset screen goes back to ScanAsset.
            AssetForm replaced = Device.Top<AssetForm>();
            // From scan onward the stack must hold exactly scan and then the new Asset screen, so
            // no info, description or change-type screen is left in between.
            Assert.Equal(new QuateVoForm[] { scan, replaced }, Device.Forms.Skip(Device.Forms.IndexOf(scan)));
            Ui.Call(replaced, "btnCancel_Click", null, EventArgs.Empty);
            Assert.Same(scan, Device.Forms.Last());
        }

        [Fact]
        public void ALocationIsAddedUnderTheParentPickedFromTheTree()
        {
            AddLocation add = Steps.OpenAddLocation(scan);

            // 101 characters is one more than the limit of 100 that the expected message names, so
            // this save fails.
            Steps.Enter(add, "_ctrlName", new string('x', 101));
            Steps.Save(add);
            Assert.Equal(Device.Text("Standard_ValidationFail") + ": " + string.Format(Device.Text("FreeTextDataItem_LengthExceeded"), Device.Text("DataField_Location_Name"), 100), Device.Message(add));
            Steps.Ok(add);

            Ui.Call(Ui.Field<object>(add, "_ctrlParentLocation"), "picEdit_Click", null, EventArgs.Empty);
            SelectLocation select = Device.Top<SelectLocation>();
            Ui.Run(() =>
            {
                // The first tier is set to location 1 and the second to location 3, and Select
                // then carries 3 back as the parent field's value.
                var tiers = Ui.Field<ListPanel>(Ui.Field<object>(select, "selectLocationControl1"), "lpFilters");
                ((FindAssetTier)tiers.Controls[0]).SelectedValue = "1";
                ((FindAssetTier)tiers.Controls[1]).SelectedValue = "3";
            });
            Ui.Call(select, "btnSelect_Click", null, EventArgs.Empty);
            Assert.Equal("3", Ui.Run(() => Ui.Field<DataItem>(add, "_ctrlParentLocation").DataValue));

            Steps.Enter(add, "_ctrlName", "Freezer Bay");
            Steps.Save(add);
            Assert.Equal(3L, Convert.ToInt64(Device.Query("select parentLocation_id from location where name = 'Freezer Bay'").Rows[0][0]));
            Assert.Equal(1, Device.Saved("select * from handheldlocation where name = 'Freezer Bay' and parentLocation_id = 3 and id < 0"));
        }

        [Fact]
        public void FilesAttachedBehindTheLicenceCheckAreSavedWithTheResult()
        {
            Steps.GoTo(scan, "HF0004");
            AssetForm asset = Device.Top<AssetForm>();
            TestForm test = Steps.OpenTest(asset, "Door closes fully");

            // Opens AttachFile directly for the test's Test object, going round the licence check
            // of the normal path.
            AttachFile attach = Ui.Run(() => com.ralletro.sw.elmelin.app.Code.FormHelper.OpenForm<AttachFile>());
            Ui.Run(() => attach.PopulateForm(test.Test));
            // The temporary file holds four bytes, which is the length that the final query
            // checks.
            string photo = Path.GetTempFileName();
            File.WriteAllBytes(photo, new byte[] { 1, 2, 3, 4 });
            // A file that another program is reading can still be attached.
            using (new FileStream(photo, FileMode.Open, FileAccess.Read, FileShare.Read))
                Ui.Call(attach, "AddFile", photo);
            // Single fails the test unless the file was listed exactly once.
            var attachment = Ui.Run(() => Ui.Field<ListPanel>(attach, "lpFiles").Controls.Cast<Attachment>().Single());
            Ui.Call(attachment, "picNote_Click", null, EventArgs.Empty);
            UploadFileNote note = Device.Top<UploadFileNote>();
            Ui.Run(() => Ui.Field<TextBox>(note, "txtComments").Text = "Hinge photo");
            Steps.Save(note);
            Steps.Save(attach);

            // Picks the Closes answer. The attachment is checked only after both the test and the
            // asset have been saved.
            Ui.Run(() => Ui.Field<ListPanel>(test, "lpOptions").Controls.Cast<SimpleListItem>().First(o => o.ItemText == "Closes").IsSelected = true);
            Steps.Save(test);
            Steps.Save(asset);
            // The stored filename is the bare name without the temporary folder, and length(bytes)
            // = 4 matches the four bytes that were written.
            Assert.Equal(1, Device.Saved("select * from handhelddocument where filename = '" + Path.GetFileName(photo) + "' and description = 'Hinge photo' and length(bytes) = 4"));
        }
    }
}
