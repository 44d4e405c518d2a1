/*
 * Checks the pages of the Settings screen, each found by its type in the lpSettings list panel.
 * The tests call each page's handlers or set its controls on the UI thread, then read
 * SettingsData.Default(). The constructor gives every test a fresh device and opens Settings from
 * the start screen's top menu. Setting a ComboBox's SelectedItem or a RadioButton's Checked raises
 * that control's own change event, and that event is what writes the setting the assertions read
 * back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Controls;
using com.ralletro.sw.elmelin.app.UserControls;
using com.ralletro.sw.elmelin.app.UserControls.Settings;
using com.ralletro.sw.elmelin.data;
using Xunit;
using SettingsForm = com.ralletro.sw.elmelin.app.Settings;

namespace QuateVo.Tests
{
    /// <summary>The Settings screen, reached from the top menu of every screen.</summary>
    [Collection("ui")]
    public class SettingsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own Settings screen on
        /// a fresh device.
        /// </summary>
        private readonly SettingsForm settings;

        public SettingsTests()
        {
            Device.Fresh();
            settings = Steps.OpenSettings();
        }

        [Fact]
        public void TheTaskDisplayModeIsChosenOnSelectTaskDisplay()
        {
            Ui.Call(Steps.SettingsPage<TaskDisplay>(settings), "picIcon_Click", null, EventArgs.Empty);
            SelectTaskDisplay select = Device.Top<SelectTaskDisplay>();
            // Three-line stores "3" and one-line stores "1". Clicking both shows that each click
            // writes the mode, rather than the default happening to match.
            Ui.Call(select, "sliThreeLine_ItemClicked", null, EventArgs.Empty);
            Assert.Equal("3", Ui.Run(() => SettingsData.Default().TaskDisplayMode));
            Ui.Call(select, "sliOneLine_ItemClicked", null, EventArgs.Empty);
            Assert.Equal("1", Ui.Run(() => SettingsData.Default().TaskDisplayMode));
        }

        [Fact]
        public void ChoosingALanguageRelabelsTheScreens()
        {
            Ui.Run(() =>
            {
                ComboBox languages = Ui.Field<ComboBox>(Steps.SettingsPage<Language>(settings), "cboLanguages");
                // The language is matched by its ComboItem Value; selecting it saves the culture
                // and relabels the open screens.
                languages.SelectedItem = languages.Items.Cast<ComboItem>().First(l => l.Value == "fr-FR");
            });
            Assert.Equal("fr-FR", Ui.Run(() => SettingsData.Default().Culture));
            // No French text exists: the screens fall back to English.
            Assert.Equal(Device.Text("Standard_Close"), Ui.Run(() => Ui.Field<Button>(settings, "btnClose").Text));
            Assert.Equal("Close", Device.Text("Standard_Close"));
        }

        [Fact]
        public void TheDiagnosisStopsAtTheFirstFailingStage()
        {
            Ui.Call(Steps.SettingsPage<SettingsTest>(settings), "picIcon_Click", null, EventArgs.Empty);
            ConnectionTest test = Device.Top<ConnectionTest>();
            // The click runs the whole diagnosis before returning, so the status and progress
            // labels can be read straight away.
            Ui.Call(test, "picStart_Click", null, EventArgs.Empty);
            string status = Ui.Run(() => Ui.Field<Label>(test, "lblStatus").Text);
            // This machine has a network but reaches no public site, so the second stage fails.
            Assert.Equal(Device.Text("Gateway_Connection_Test2"), status);
            // Progress reads 4/4 even though the status names the second stage.
            Assert.Equal("4/4", Ui.Run(() => Ui.Field<Label>(test, "lblProgress").Text));

            // A port that refuses the connection is not reachable.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port. Stopping the listener leaves nothing on
            // that port, so a connection is refused.
            listener.Start();
            int closedPort = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // TestWebPort is private and static, so it is found by reflection and called with a
            // null target.
            var testWebPort = typeof(com.ralletro.sw.elmelin.gateway.Connection).GetMethod("TestWebPort", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            Assert.False((bool)testWebPort.Invoke(null, new object[] { System.Net.IPAddress.Loopback, closedPort }));
        }

        [Fact]
        public void TheVersidProbePortIsChosenFromTheList()
        {
            Ui.Run(() =>
            {
                ComboBox ports = Ui.Field<ComboBox>(Steps.SettingsPage<ProbePort>(settings), "cboProbePortList");
                // The port item is matched by Value, and selecting it writes ProbePort.
                ports.SelectedItem = ports.Items.Cast<ComboItem>().First(p => p.Value == "COM3");
            });
            Assert.Equal("COM3", Ui.Run(() => SettingsData.Default().ProbePort));
        }

        [Fact]
        public void SslIsSwitchedOffAndOnAgain()
        {
            SSL ssl = Steps.SettingsPage<SSL>(settings);
            // Checking one radio button raises its change event, which writes UseSSL. Checking the
            // other writes it back.
            Ui.Run(() => Ui.Field<RadioButton>(ssl, "rbOff").Checked = true);
            Assert.False(Ui.Run(() => SettingsData.Default().UseSSL));
            Ui.Run(() => Ui.Field<RadioButton>(ssl, "rbOn").Checked = true);
            Assert.True(Ui.Run(() => SettingsData.Default().UseSSL));
        }
    }
}
