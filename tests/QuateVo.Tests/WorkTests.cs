/*
 * Drives the inspection app's forms end to end from a reset, logged-in device at the barcode
 * screen: keying barcodes, opening tests, entering results, and checking the messages shown, the
 * forms left on top and the rows written. Private handlers are called by name through Ui.Call, and
 * private controls are read or set through Ui.Field inside Ui.Run. Device.Top gives the form of a
 * type the test goes on with, or null. The ui collection keeps these tests from running alongside
 * the others in it, and the tests depend on seeded barcodes, the Main Site and Cold Store
 * locations, and a second user tied to a location.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Controls;
using com.ralletro.sw.elmelin.app.UserControls;
using com.ralletro.sw.elmelin.data;
using Xunit;

namespace QuateVo.Tests
{
    /// <summary>Finding assets and recording results, on a synced device with the inspector logged in.</summary>
    [Collection("ui")]
    public class WorkTests
    {
        private readonly ScanAsset scan;

        public WorkTests()
        {
            Device.Fresh();
            // Environment variables are process-wide, so the OEM info set by the scanner test is
            // cleared here, and later tests do not start as that device.
            Environment.SetEnvironmentVariable("QUATEVO_OEM_INFO", null);
            // Every test begins from the ScanAsset screen this returns. Tests that need another
            // user or device call Device.Fresh again and log in anew.
            scan = Steps.LoggedIn();
        }

        [Fact]
        public void AKeyedBarcodeOpensItsAssetWithItsTests()
        {
            Steps.GoTo(scan, "HF0001");
            Asset asset = Device.Top<Asset>();
            var tests = Ui.Run(() => Ui.Field<List<SingleTest>>(asset, "_testList").Select(t => t.Test.TestName).ToList());
            Assert.Equal(6, tests.Count);
            Assert.Contains("Core temperature", tests);

            // A computation test whose details did not come down leaves the asset open.
            Ui.Call(asset, "btnCancel_Click", null, EventArgs.Empty);
            Device.Query("delete from computationtesttype");
            Steps.GoTo(scan, "HF0001");
            // Device.Message is null when the form shows no message, so the asset opened without
            // an error.
            Assert.Null(Device.Message(Device.Top<Asset>()));
        }

        [Fact]
        public void EmptyUnknownInactiveAndNotAllowedBarcodesAreRefused()
        {
            // An empty barcode is refused with the required-field message; its title and body are
            // both formatted with the barcode field's label and joined by a colon.
            Steps.GoTo(scan, "");
            Assert.Equal(string.Format(Device.Text("QuateVoForm_Required_Title"), Device.Text("DataField_Asset_Barcode")) + ": "
                + string.Format(Device.Text("QuateVoForm_Required_Message"), Device.Text("DataField_Asset_Barcode")), Device.Message(scan));
            Steps.Ok(scan);

            Steps.GoTo(scan, "HF0003");
            // HF0003 is inactive, and the placeholder in the message is filled with the status
            // name Inactive.
            Assert.Equal(Device.Text("ScanAsset_AssetNotActive_Title") + ": " + string.Format(Device.Text("ScanAsset_AssetNotActive_Message"), "Inactive"), Device.Message(scan));
            Steps.Ok(scan);

            Steps.GoTo(scan, "NOSUCHBARCODE");
            // The two-key form of Device.Text is compared with the whole message, so it stands for
            // title and body together.
            Assert.Equal(Device.Text("ScanAsset_BarcodeNotFound_Title", "ScanAsset_BarcodeNotFound_Message"), Device.Message(scan));
            // No Asset form is open while the not-found message waits; pressing OK on it is what
            // offers a new asset, as the next test shows.
            Assert.Null(Device.Top<Asset>());

            // The site user is limited to a location: HF0002 lies outside it and is refused, while
            // HF0001 lies inside it and opens.
            Device.Fresh();
            ScanAsset siteScan = Steps.LoggedIn("site@harbour.example", "site1");
            Steps.GoTo(siteScan, "HF0002");
            Assert.Equal(Device.Text("ScanAsset_AssetNotInLocationTitle", "ScanAsset_AssetNotInLocation_Message"), Device.Message(siteScan));
            Steps.Ok(siteScan);
            Steps.GoTo(siteScan, "HF0001");
            Assert.NotNull(Device.Top<Asset>());
        }

        [Fact]
        public void AnUnknownBarcodeOffersANewAssetWithThatBarcode()
        {
            Steps.GoTo(scan, "HF7777");
            // Accepting the not-found message opens AssetInfo with the keyed barcode already in
            // its barcode field.
            Steps.Ok(scan);
            AssetInfo info = Device.Top<AssetInfo>();
            // The barcode control sits two private fields deep, inside the form's asset detail
            // control.
            var barcode = Ui.Run(() => Ui.Field<object>(Ui.Field<object>(info, "ucAssetDetail"), "_ctrlBarcode"));
            Assert.Equal("HF7777", Ui.Run(() => ((com.ralletro.sw.elmelin.app.UserControls.SingleDataItems.DataItem)barcode).DataValue));
        }

        [Fact]
        public void FindAssetListsTheAssetsOfATypeUnderALocation()
        {
            Ui.Call(scan, "picFindAsset_Click", null, EventArgs.Empty);
            FindAsset find = Device.Top<FindAsset>();
            Ui.Run(() =>
            {
                ComboBox types = Ui.Field<ComboBox>(find, "cboAssetType");
                types.SelectedItem = types.Items.Cast<ComboItem>().First(i => i.Name == "Fridge");
                // The first tier of the location filter is set to location 1. The type and
                // location stay on this FindAsset form, so the second search below changes only
                // the type.
                var tiers = Ui.Field<ListPanel>(Ui.Field<object>(find, "selectLocationControl1"), "lpFilters");
                ((FindAssetTier)tiers.Controls[0]).SelectedValue = "1";
            });
            Ui.Call(find, "btnFind_Click", null, EventArgs.Empty);
            FindAssetResults results = Device.Top<FindAssetResults>();
            var found = Ui.Run(() => Ui.Field<ListPanel>(results, "lpAssets").Controls.Cast<SingleAsset>().ToList());
            Assert.Contains(found, a => a.AssetId == 1);
            Assert.Contains(found, a => a.AssetId == 3);
            Assert.All(found, a => Assert.Equal("Fridge", a.AssetType));

            // Selecting a row raises SelectAsset with the asset id, and that opens the asset.
            Ui.Call(results, "assetItem_SelectAsset", null, new SingleAsset.SelectAssetEventArgs { AssetId = 1 });
            Assert.NotNull(Device.Top<Asset>());

            // No fire door stands on the Main Site: an empty list that cannot be paged.
            Ui.Call(Device.Top<Asset>(), "btnCancel_Click", null, EventArgs.Empty);
            // Cancelling the asset and then the results returns to the same FindAsset form, which
            // keeps the location chosen above.
            Ui.Call(results, "btnCancel_Click", null, EventArgs.Empty);
            Ui.Run(() =>
            {
                ComboBox types = Ui.Field<ComboBox>(find, "cboAssetType");
                types.SelectedItem = types.Items.Cast<ComboItem>().First(i => i.Name == "Fire Door");
            });
            Ui.Call(find, "btnFind_Click", null, EventArgs.Empty);
            results = Device.Top<FindAssetResults>();
            Assert.Equal(0, Ui.Run(() => Ui.Field<ListPanel>(results, "lpAssets").Controls.Count));
            Assert.False(Ui.Run(() => Ui.Field<Button>(results, "btnPrevious").Enabled || Ui.Field<Button>(results, "btnNext").Enabled));
        }

        [Fact]
        public void TheScheduleShowsTodaysDueWorkAndGoesToItsAsset()
        {
            Ui.Call(scan, "picViewSchedule_Click", null, EventArgs.Empty);
            Schedule schedule = Device.Top<Schedule>();
            // Picks today's entry from the list of dates; its click handler opens the results for
            // that day.
            var today = Ui.Run(() => Ui.Field<ListPanel>(schedule, "dateList").Controls.Cast<SingleDateScheduleSelect>().First(d => d.DisplayDate.Date == DateTime.Today));
            Ui.Call(today, "dateString_click", null, EventArgs.Empty);
            ScheduleResult result = Device.Top<ScheduleResult>();

            // The result tree nests location, then sub-location, then asset, and asset node text
            // starts with the barcode. Each level is expanded before its children are searched.
            TreeNode assetNode = Ui.Run(() =>
            {
                TreeView tree = Ui.Field<TreeView>(result, "tvAssets");
                TreeNode site = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "Main Site");
                site.Expand();
                TreeNode store = site.Nodes.Cast<TreeNode>().First(n => n.Text == "Cold Store");
                store.Expand();
                return store.Nodes.Cast<TreeNode>().First(n => n.Text.StartsWith("HF0001"));
            });
            // Viewing an asset from the tree returns to the barcode screen with that barcode
            // filled in.
            Ui.Call(result, "ViewAsset", assetNode);
            Assert.Equal("HF0001", Ui.Run(() => Ui.Field<TextBox>(Device.Top<ScanAsset>(), "txtBarcode").Text));

            // View Schedule again reopens the saved day, with no date list left behind it.
            Ui.Call(Device.Top<ScanAsset>(), "picViewSchedule_Click", null, EventArgs.Empty);
            List<QuateVoForm> forms = Device.Forms;
            Assert.IsType<ScheduleResult>(forms[forms.Count - 1]);
            Assert.IsType<ScanAsset>(forms[forms.Count - 2]);
            // Cancelling the reopened day brings a Schedule form to the top, though none stood
            // directly under the result.
            Ui.Call(forms.Last(), "btnCancel_Click", null, EventArgs.Empty);
            Assert.IsType<Schedule>(Device.Forms.Last());
        }

        [Fact]
        public void ALocationUsersScheduleStartsAtTheirLocation()
        {
            Device.Fresh();
            ScanAsset siteScan = Steps.LoggedIn("site@harbour.example", "site1");
            Ui.Call(siteScan, "picViewSchedule_Click", null, EventArgs.Empty);
            var today = Ui.Run(() => Ui.Field<ListPanel>(Device.Top<Schedule>(), "dateList").Controls.Cast<SingleDateScheduleSelect>().First(d => d.DisplayDate.Date == DateTime.Today));
            Ui.Call(today, "dateString_click", null, EventArgs.Empty);
            var top = Ui.Run(() => Ui.Field<TreeView>(Device.Top<ScheduleResult>(), "tvAssets").Nodes.Cast<TreeNode>().Select(n => n.Text).ToList());
            // The tree's only top-level node is the user's own location, Cold Store, not the Main
            // Site that holds it.
            Assert.Equal(new[] { "Cold Store" }, top);
        }

        [Fact]
        public void ResultsAreSavedAndTheirSchedulesRemoved()
        {
            Steps.GoTo(scan, "HF0001");
            Asset asset = Device.Top<Asset>();
            // Opening a test and cancelling it returns to the asset, and cancelling the asset
            // returns to the barcode screen.
            Ui.Call(Steps.OpenTest(asset, "Core temperature"), "btnCancel_Click", null, EventArgs.Empty);
            Assert.Same(asset, Device.Forms.Last());
            Ui.Call(asset, "btnCancel_Click", null, EventArgs.Empty);
            Assert.Same(scan, Device.Forms.Last());

            Steps.GoTo(scan, "HF0001");
            asset = Device.Top<Asset>();
            TestForm number = Steps.OpenTest(asset, "Core temperature");
            // A lone minus sign is not a number and is refused with the validation message, and
            // the form stays open for a new value.
            Ui.Run(() => Ui.Field<TextBox>(number, "txtResult").Text = "-");
            Steps.Save(number);
            Assert.Equal(Device.Text("Standard_ValidationFail", "InvalidNumber"), Device.Message(number));
            Steps.Ok(number);
            Ui.Run(() => Ui.Field<TextBox>(number, "txtResult").Text = "3.0");
            Steps.Save(number);
            // After 3.0 is saved, the asset shows a message containing 37.4, the value checked
            // below as stored for test 5 of asset 1.
            Assert.Contains("37.4", Device.Message(asset));
            Steps.Ok(asset);

            TestForm option = Steps.OpenTest(asset, "Seal condition");
            Ui.Run(() => Ui.Field<ListPanel>(option, "lpOptions").Controls.Cast<SimpleListItem>().First(o => o.ItemText == "Good").IsSelected = true);
            Steps.Save(option);

            TestForm date = Steps.OpenTest(asset, "Next service");
            // The date test is saved without its field being touched.
            Steps.Save(date);

            TestForm text = Steps.OpenTest(asset, "Engineer notes");
            // The Print key is the Honeywell trigger; this device has no Honeywell scanner.
            Ui.Call(text, "FreeTextTest_KeyDown", text, new KeyEventArgs(Keys.Print));
            // Key down and key up go straight to the handlers, with the form as sender, before the
            // text is typed.
            Ui.Call(text, "FreeTextTest_KeyUp", text, new KeyEventArgs(Keys.Print));
            Ui.Run(() => Ui.Field<TextBox>(text, "txtResult").Text = "Fan noisy");
            Steps.Save(text);

            // The results rows are checked only after the asset is saved, together with the
            // removal of the scheduled work for tests 1 and 2 of the asset.
            Steps.Save(asset);
            Assert.Equal(5, Device.Saved("select * from handheldresult where assetId = 1"));
            Assert.Equal(1, Device.Saved("select * from handheldresult where assetId = 1 and testId = 5 and resultNumber = 37.4"));
            Assert.Empty(Device.Query("select * from testschedule where asset_id = 1 and test_id in (1, 2)").Rows);
            // With new results written, rechecking the sync status turns on the top menu's
            // warning.
            Ui.Call(scan, "CheckSyncStatus"); // as on returning to the screen
            Assert.True(Ui.Run(() => Ui.Field<TopMenu>(scan, "_topMenu").DisplaySyncWarning));
        }

        [Fact]
        public void AResultOutsideItsLimitsNeedsANote()
        {
            Steps.GoTo(scan, "HF0001");
            TestForm number = Steps.OpenTest(Device.Top<Asset>(), "Core temperature");
            // 12 lies outside the test's limits, so saving asks for a note and the test form stays
            // open.
            Ui.Run(() => Ui.Field<TextBox>(number, "txtResult").Text = "12");
            Steps.Save(number);
            Assert.StartsWith(Device.Text("TestForm_NotesRequired_Title"), Device.Message(number));
            Assert.Contains(number, Device.Forms);
        }

        [Fact]
        public void ScansAreAddedToABarcodeTextResult()
        {
            Device.Fresh();
            // The Symbol OEM info makes this a Symbol device, and the scanner variable lists the
            // barcodes it reads in turn. HF0001 opens the asset with no GoTo, then LBL-1 and LBL-2
            // go to the label test.
            Environment.SetEnvironmentVariable("QUATEVO_OEM_INFO", "Symbol MC3190");
            Environment.SetEnvironmentVariable("QUATEVO_SCANNER_BARCODES", "HF0001;LBL-1;LBL-2");
            ScanAsset symbolScan = Steps.LoggedIn();
            Assert.True(Ui.WaitFor(() => Device.Top<Asset>() != null));
            TestForm label = Steps.OpenTest(Device.Top<Asset>(), "Door label");
            Assert.True(Ui.WaitFor(() => Ui.Field<TextBox>(label, "txtResult").Text == "LBL-1"));
            // Starting the scanner again appends the next scan on a new line instead of replacing
            // the text.
            Ui.Call(label, "startSymbolScanner");
            Assert.True(Ui.WaitFor(() => Ui.Field<TextBox>(label, "txtResult").Text == "LBL-1" + Environment.NewLine + "LBL-2"));
        }

        [Fact]
        public void ANoteWithWatchUsersAndCannedTextIsSavedWithTheResult()
        {
            Steps.GoTo(scan, "HF0004");
            Asset asset = Device.Top<Asset>();
            TestForm test = Steps.OpenTest(asset, "Door closes fully");
            Ui.Call(test, "_picNotes_Click", null, EventArgs.Empty);
            TestNote note = Device.Top<TestNote>();
            Ui.Run(() => Ui.Field<TextBox>(note, "txtNewNote").Text = "Hinge stiff");
            Ui.Run(() => Ui.Field<CheckBox>(note, "chkImedAction").Checked = true);

            Ui.Call(note, "picAutoNote_Click", null, EventArgs.Empty);
            AutoNotes canned = Device.Top<AutoNotes>();
            // Saving the chosen canned note appends it to the typed text on a new line.
            Ui.Run(() => Ui.Field<ListPanel>(canned, "lpOptions").Controls.Cast<SimpleListItem>().First(o => o.ItemText == "Needs an engineer visit").IsSelected = true);
            Steps.Save(canned);
            Assert.Equal("Hinge stiff" + Environment.NewLine + "Needs an engineer visit", Ui.Run(() => Ui.Field<TextBox>(note, "txtNewNote").Text));

            Ui.Call(note, "picUsers_Click", null, EventArgs.Empty);
            TestNoteUsers users = Device.Top<TestNoteUsers>();
            // Site, Sam is the watch user that appears as 3 in the saved note's watch user list.
            Ui.Run(() => Ui.Field<ListPanel>(users, "lpOptions").Controls.Cast<SimpleListItem>().First(u => u.ItemText == "Site, Sam").IsSelected = true);
            Steps.Save(users);

            // Saving runs from the inside out: users, then note, then test, then asset. The note
            // row is checked only after the last of these.
            Steps.Save(note);
            Ui.Run(() => Ui.Field<ListPanel>(test, "lpOptions").Controls.Cast<SimpleListItem>().First(o => o.ItemText == "Sticks").IsSelected = true);
            Steps.Save(test);
            Steps.Save(asset);

            // The query checks the immediate-action flag and the watch user list, and that the
            // canned text follows the typed text.
            Assert.Equal(1, Device.Saved("select * from handheldresultnote where watchUserList = '3' and immediateActionRequired = 1 and text like '%Hinge stiff%engineer visit'"));
        }

        [Fact]
        public void AttachingAFileIsRefusedWithoutTheClientsLicenceOrWhenTheTestCannotBeDone()
        {
            Steps.GoTo(scan, "HF0004");
            TestForm test = Steps.OpenTest(Device.Top<Asset>(), "Door closes fully");
            Ui.Call(test, "_picNotes_Click", null, EventArgs.Empty);
            TestNote note = Device.Top<TestNote>();

            // The note form's own attach handler is refused with the licence-exceeded message.
            Ui.Call(note, "_picNotes_Click", null, EventArgs.Empty);
            Assert.Equal(Device.Text("LicenceExceeded_Title", "UploadDocument_LicenceExceeded_Message"), Device.Message(note));
            Steps.Ok(note);

            Ui.Run(() => Ui.Field<CheckBox>(note, "chkCannotTest").Checked = true);
            // With cannot-test ticked, the could-not-complete message shows instead of the licence
            // one, and no AttachFile form opens.
            Ui.Call(note, "_picNotes_Click", null, EventArgs.Empty);
            Assert.Equal(Device.Text("CannotAddDocument_CouldNotComplete_Title", "CannotAddDocument_CouldNotComplete"), Device.Message(note));
            Assert.Null(Device.Top<AttachFile>());
        }

        [Fact]
        public void TheInfoIconShowsTheTestsDescription()
        {
            Steps.GoTo(scan, "HF0001");
            TestForm test = Steps.OpenTest(Device.Top<Asset>(), "Seal condition");
            Ui.Call(test, "_picDescription_Click", null, EventArgs.Empty);
            TestDescription description = Device.Top<TestDescription>();
            // The description is shown in a TextBox, though its name marks it as a label.
            Assert.Equal("Look along the whole door seal", Ui.Run(() => Ui.Field<TextBox>(description, "lblTestDescription").Text));
        }
    }
}
