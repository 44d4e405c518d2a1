/*
 * Runs registration, client download, log-in, upload and the sync warnings through the Register,
 * Synchronise and work screens, against the sync server at localhost set by Device. Server reads
 * the server's SQLite file directly and Device.Query reads the handheld's data file, so a test can
 * compare both sides after a sync. Each test starts on a fresh device with a new device id. Rows
 * sent from the device are found by FormHelper.HandheldId or by names carrying a random suffix.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.data;
using Xunit;

namespace QuateVo.Tests
{
    /// <summary>Registration, download, upload and log-in against the stand-in sync server.</summary>
    [Collection("ui")]
    public class SyncTests
    {
        public SyncTests()
        {
            Device.Fresh();
        }

        /// <summary>A query on the stand-in server's own data.</summary>
        internal static DataTable Server(string sql)
        {
            // IXROVAN_DATA names the server's data folder; when it is unset, the fixed temp path
            // is used.
            string dir = Environment.GetEnvironmentVariable("IXROVAN_DATA") ?? "/tmp/ixrovan-standin";
            using (var conn = new SQLiteConnection("Data Source=" + Path.Combine(dir, "server.db")))
            using (var adapter = new SQLiteDataAdapter(sql, conn))
            {
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        [Fact]
        public void RegisteringOpensSynchroniseAndIsRefusedTheSecondTime()
        {
            // A known code registers the device, sets IsRegistered and opens Synchronise.
            Steps.RegisterWith(Steps.Inspector, "inspect1", "QV-7781");
            Assert.True(Ui.Run(() => SettingsData.Default().IsRegistered));
            Assert.NotNull(Device.Top<Synchronise>());

            // Only the local flag is cleared. The same device id and details are sent again, and
            // the screen shows the duplicate-registration message.
            Ui.Run(() => SettingsData.Default().IsRegistered = false);
            Register again = Steps.RegisterWith(Steps.Inspector, "inspect1", "QV-7781");
            Assert.Equal(Device.Text("Register_DuplicateReg_Title", "Register_DuplicateReg_Body"), Device.Message(again));
        }

        [Fact]
        public void AWrongCodeIsRefusedWithTheServersMessage()
        {
            Register register = Steps.RegisterWith(Steps.Inspector, "inspect1", "QV-0000");
            // This text comes from the server rather than from a text key, so only part of it is
            // checked.
            Assert.Contains("registration code is not known", Device.Message(register));
            // A refused code leaves the device unregistered.
            Assert.False(Ui.Run(() => SettingsData.Default().IsRegistered));
        }

        [Fact]
        public void LoadNewClientListsTheClientsOfTheRegistration()
        {
            Steps.RegisterWith(Steps.Inspector, "inspect1", "QV-7781");
            Synchronise sync = Device.Top<Synchronise>();
            // Downloads the clients of the registration into the cboClients list.
            Ui.Call(sync, "picNewClient_Click", null, EventArgs.Empty);

            Assert.Equal(2, Ui.Run(() => Ui.Field<ComboBox>(sync, "cboClients").Items.Count));
            // The Open row stays hidden until a client has been synced.
            Assert.False(Ui.Run(() => Ui.Field<Panel>(sync, "pnlOpen").Visible));

            // Data that holds no client leaves the list empty when the screen comes back.
            Device.Query("delete from client");
            // Called as if the screen were coming back to the front; it rereads the clients from
            // the emptied table.
            Ui.Call(sync, "Synchronise_Activated", null, EventArgs.Empty);
            Assert.Equal(0, Ui.Run(() => Ui.Field<ComboBox>(sync, "cboClients").Items.Count));
        }

        [Fact]
        public void SyncingAClientShowsTheOpenRowAndItsUsersCanLogIn()
        {
            Synchronise sync = Steps.Synced();
            // After a sync, the Open row shows with the client's name.
            Assert.True(Ui.Run(() => Ui.Field<Panel>(sync, "pnlOpen").Visible));
            Assert.Equal("Harbour Foods", Ui.Run(() => Ui.Field<Label>(sync, "lblClientText").Text));

            Steps.LogIn(sync, Steps.Inspector, "inspect1");
            Assert.NotNull(Device.Top<ScanAsset>());
        }

        [Fact]
        public void AWrongPasswordAReadOnlyUserAndABlankFieldCannotLogIn()
        {
            Synchronise sync = Steps.Synced();

            Steps.LogIn(sync, Steps.Inspector, "wrong");
            Assert.Equal(Device.Text("Synchronise_InvaildLogon_Title", "Synchronise_InvaildLogon_Body"), Device.Message(sync));
            // Each refusal leaves a message up, and it is dismissed with OK before the next
            // attempt.
            Ui.Call(Ui.Field<object>(sync, "_message"), "btnOk_Click", null, EventArgs.Empty);

            Steps.LogIn(sync, "viewer@harbour.example", "view1");
            Assert.Equal(Device.Text("Synchronise_ROLogon_Title", "Synchronise_ROLogon_Body"), Device.Message(sync));
            Ui.Call(Ui.Field<object>(sync, "_message"), "btnOk_Click", null, EventArgs.Empty);

            // A blank password also shows a message, and no ScanAsset screen opens.
            Steps.LogIn(sync, Steps.Inspector, "");
            Assert.NotNull(Device.Message(sync));
            Assert.Null(Device.Top<ScanAsset>());
        }
    
        [Fact]
        public void WorkDoneOnTheDeviceIsUploadedAndComesBackInTheNextDownload()
        {
            ScanAsset scan = Steps.LoggedIn();
            // The random suffix keeps the barcode and room name unique, so the server queries
            // below match only this run's rows.
            string barcode = "NEW" + Guid.NewGuid().ToString("N").Substring(0, 8), room = "Boiler Room " + barcode;

            Steps.GoTo(scan, "HF0001");
            Asset asset = Device.Top<Asset>();
            TestForm test = Steps.OpenTest(asset, "Core temperature");
            // The note is saved first, then the test with result 3.0, then the asset: each save
            // closes the screen that sits on top of the next.
            Ui.Call(test, "_picNotes_Click", null, EventArgs.Empty);
            TestNote note = Device.Top<TestNote>();
            Ui.Run(() => Ui.Field<TextBox>(note, "txtNewNote").Text = "Probed on the middle shelf");
            Steps.Save(note);
            Ui.Run(() => Ui.Field<TextBox>(test, "txtResult").Text = "3.0");
            Steps.Save(test);
            Steps.Save(asset);

            AddLocation addLocation = Steps.OpenAddLocation(scan);
            Steps.Enter(addLocation, "_ctrlName", room);
            // The new location is placed under location id 1, which the server query below expects
            // as parentLocation_id.
            Steps.Enter(addLocation, "_ctrlParentLocation", "1");
            Steps.Save(addLocation);

            // The barcode is new, so going to it shows a message. OK then leads to AssetInfo,
            // where the asset is described.
            Steps.GoTo(scan, barcode);
            Steps.Ok(scan);
            AssetInfo info = Device.Top<AssetInfo>();
            var details = Ui.Field<object>(info, "ucAssetDetail");
            Steps.Enter(details, "_ctrlName", "Chest Freezer");
            Steps.Enter(details, "_ctrlAssetType", "1");
            Steps.Enter(details, "_ctrlLocation", "3");
            Steps.Save(info);

            // One click uploads the saved work and downloads the client's data again.
            Ui.Call(Device.Top<Synchronise>(), "picSync_Click", null, EventArgs.Empty);

            Assert.Equal(1, Server("select * from location where name = '" + room + "' and parentLocation_id = 1").Rows.Count);
            Assert.Equal("Chest Freezer", Server("select name from asset where barcode = '" + barcode + "'").Rows[0][0]);
            // The result is joined to its note by uuid and limited to this device's HandheldId, so
            // results from other tests are not counted.
            DataTable result = Server("select r.resultNumber, n.text from result r join resultnote n on n.result_id = r.uuid where r.handheldID = '" + FormHelper.HandheldId + "' and r.asset_id = 1 and r.test_id = 1");
            Assert.Equal(3.0, Convert.ToDouble(result.Rows[0][0]));
            Assert.Equal("Probed on the middle shelf", result.Rows[0][1]);

            // After the download, the new asset and location come back marked as not new, and the
            // completed test's schedule row is gone.
            Assert.Equal(0L, Convert.ToInt64(Device.Query("select is_new from asset where barcode = '" + barcode + "'").Rows[0][0]));
            Assert.Equal(1, Device.Query("select * from location where name = '" + room + "' and is_new = 0").Rows.Count);
            Assert.Equal(0, Device.Query("select * from testschedule where asset_id = 1 and test_id = 1").Rows.Count);
            // Nothing is left waiting to upload.
            Assert.False(SavedDataAccessBase.Exists());
        }

        [Fact]
        public void AnUploadFromAnUnregisteredHandheldOpensRegisterAgain()
        {
            ScanAsset scan = Steps.LoggedIn();
            AddLocation addLocation = Steps.OpenAddLocation(scan);
            Steps.Enter(addLocation, "_ctrlName", "Loading Bay");
            Steps.Save(addLocation);

            // Gives the device an id the server has no registration for, so the upload with the
            // pending location is refused.
            Ui.SetStatic(typeof(FormHelper), "_deviceId", "UNREGISTERED" + Guid.NewGuid().ToString("N"));
            Synchronise sync = Device.Top<Synchronise>();
            Ui.Call(sync, "picSync_Click", null, EventArgs.Empty);
            Assert.Equal(Device.Text("Synchronise_NotReg_Title", "Synchronise_NotReg_Body"), Device.Message(sync));

            // OK on the not-registered message opens Register.
            Steps.Ok(sync);
            Assert.NotNull(Device.Top<Register>());
        }
    
        [Fact]
        public void TheSpeechIconShowsTheFullSyncStatus()
        {
            Synchronise sync = Steps.Synced();
            // The status label is read before the click so it can be matched against the message
            // box.
            string status = Ui.Run(() => Ui.Field<Label>(sync, "lblPendingText").Text);
            // Posted because the click shows a modal box; WaitFor closes it.
            Ui.Post(() => Ui.Call(sync, "speechIcon_Click", null, EventArgs.Empty));
            // CloseMessageBoxes gives "caption: text", so an exact match on ": " + status means an
            // empty caption and the full status as text.
            Assert.True(Ui.WaitFor(() => Ui.CloseMessageBoxes().Contains(": " + status)));
            Assert.Equal(Device.Text("Synchronise_Sync_Complete"), status);
        }

        [Fact]
        public void ClosingScanAssetLogsOutAndClosingSynchroniseEndsTheProgram()
        {
            ScanAsset scan = Steps.LoggedIn();
            // Closing ScanAsset logs out and leaves Synchronise as the last open screen.
            Ui.Call(scan, "btnClose_Click", null, EventArgs.Empty);
            Synchronise sync = Device.Top<Synchronise>();
            Assert.Same(sync, Device.Forms.Last());

            Ui.Call(sync, "btnClose_Click", null, EventArgs.Empty);
            // Closing Synchronise leaves FormHelper's list of screens empty.
            Assert.Empty(Device.Forms);
        }

        [Fact]
        public void TheRedSyncButtonGoesBackToSynchronise()
        {
            ScanAsset scan = Steps.LoggedIn();
            AddLocation add = Steps.OpenAddLocation(scan);
            Steps.Enter(add, "_ctrlName", "Yard");
            // The saved location waits to upload, which turns on the sync warning.
            Steps.Save(add);

            AddNew addNew = Device.Top<AddNew>();
            // Called directly to refresh the top menu's warning.
            Ui.Call(addNew, "CheckSyncStatus");
            var menu = Ui.Field<com.ralletro.sw.elmelin.app.UserControls.TopMenu>(addNew, "_topMenu");
            Assert.True(Ui.Run(() => menu.DisplaySyncWarning));
            // The sync button first shows a message; OK on it makes Synchronise the last screen.
            Ui.Call(menu, "btnSync_Click", null, EventArgs.Empty);
            Assert.Equal(Device.Text("QuateVoForm_Sync_Title", "QuateVoForm_Sync_Message"), Device.Message(addNew));
            Steps.Ok(addNew);
            Assert.IsType<Synchronise>(Device.Forms.Last());
        }
    }
}
