using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.data;
using Xunit;

namespace QuateVo.Tests
{
    /// <summary>Registration, download, upload and log-in against the stand-in sync server.</summary>
    public class SyncTests
    {
        public SyncTests()
        {
            Device.Fresh();
        }

        /// <summary>A query on the stand-in server's own data.</summary>
        internal static DataTable Server(string sql)
        {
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
            Steps.RegisterWith(Steps.Inspector, "inspect1", "QV-7781");
            Assert.True(Ui.Run(() => SettingsData.Default().IsRegistered));
            Assert.NotNull(Device.Top<Synchronise>());

            Ui.Run(() => SettingsData.Default().IsRegistered = false);
            Register again = Steps.RegisterWith(Steps.Inspector, "inspect1", "QV-7781");
            Assert.Equal(Device.Text("Register_DuplicateReg_Title", "Register_DuplicateReg_Body"), Device.Message(again));
        }

        [Fact]
        public void AWrongCodeOrPasswordIsRefusedWithTheServersMessage()
        {
            Register register = Steps.RegisterWith(Steps.Inspector, "inspect1", "QV-0000");
            Assert.Contains("registration code is not known", Device.Message(register));
            Assert.False(Ui.Run(() => SettingsData.Default().IsRegistered));

            Device.Fresh();
            register = Steps.RegisterWith(Steps.Inspector, "wrong", "QV-7781");
            Assert.Contains("user name or password is wrong", Device.Message(register));
        }

        [Fact]
        public void LoadNewClientListsTheClientsOfTheRegistration()
        {
            Steps.RegisterWith(Steps.Inspector, "inspect1", "QV-7781");
            Synchronise sync = Device.Top<Synchronise>();
            Ui.Call(sync, "picNewClient_Click", null, EventArgs.Empty);

            Assert.Equal(2, Ui.Run(() => Ui.Field<ComboBox>(sync, "cboClients").Items.Count));
            Assert.False(Ui.Run(() => Ui.Field<Panel>(sync, "pnlOpen").Visible));
        }

        [Fact]
        public void SyncingAClientShowsTheOpenRowAndItsUsersCanLogIn()
        {
            Synchronise sync = Steps.Synced();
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
            Ui.Call(Ui.Field<object>(sync, "_message"), "btnOk_Click", null, EventArgs.Empty);

            Steps.LogIn(sync, "viewer@harbour.example", "view1");
            Assert.Equal(Device.Text("Synchronise_ROLogon_Title", "Synchronise_ROLogon_Body"), Device.Message(sync));
            Ui.Call(Ui.Field<object>(sync, "_message"), "btnOk_Click", null, EventArgs.Empty);

            Steps.LogIn(sync, Steps.Inspector, "");
            Assert.NotNull(Device.Message(sync));
            Assert.Null(Device.Top<ScanAsset>());
        }
    }
}
