/*
 * Drives the core-temperature test screen, the probe pages of Settings and the BlueTherm details
 * screen through their private handlers on the shared UI thread, then reads back text boxes and
 * SettingsData. Each test starts from Device.Fresh. The constructor then uses environment
 * variables to point the program at a Versid readout on COM3 and at one BlueTherm probe. Tests
 * that change these variables part-way through do so before a port is opened, or close and reopen
 * the port afterwards. Probe readings arrive on their own schedule, so every check on a live value
 * goes through Ui.WaitFor.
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
    /// <summary>Temperature probes: results, pairing, calibration and details, through the program's screens.</summary>
    [Collection("ui")]
    public class ProbeScreenTests
    {
        /// <summary>
        /// Probe list the program scans. Its first field is the address that BlueThermAddress
        /// holds, and its reading of 4.26 shows as "4.3" once written to one decimal. Its last
        /// field is the calibration date that the details screen shows.
        /// </summary>
        private const string BlueTherm = "00:06:7C:00:47:6D,BlueTherm One 476D,4.26,1250,2026-01-15";
        /// <summary>
        /// The first field of BlueTherm read as one hex number. Storing this in
        /// TORLANORProbeAddress is what the tests treat as a paired probe.
        /// </summary>
        private const long BlueThermAddress = 0x00067C00476D;

        public ProbeScreenTests()
        {
            // Runs before the variables are set, so each test gets a new data folder and new
            // SettingsData. No probe port, offset or address from an earlier test carries over.
            Device.Fresh();
            // Cleared so that no OEM info value set elsewhere reaches this test.
            Environment.SetEnvironmentVariable("QUATEVO_OEM_INFO", null);
            // The second field is the readout in millivolts, as the 60 mV comment below shows.
            // With the other fields as given, 3.298 comes out as "100.0" on the test screen.
            Environment.SetEnvironmentVariable("QUATEVO_VERSID_PORTS", "COM3,3.298,563.716,2000.000");
            Environment.SetEnvironmentVariable("QUATEVO_BLUETHERM_PROBES", BlueTherm);
        }

        /// <summary>
        /// Logs in, goes to asset HF0001 and opens its "Core temperature" test, which is the screen
        /// that starts reading from whichever probe the settings name.
        /// </summary>
        private static TestForm CoreTemperature()
        {
            ScanAsset scan = Steps.LoggedIn();
            Steps.GoTo(scan, "HF0001");
            return Steps.OpenTest(Device.Top<Asset>(), "Core temperature");
        }

        /// <summary>
        /// Read inside Ui.Run because the text box belongs to the UI thread; WaitFor calls this
        /// repeatedly until the reading lands.
        /// </summary>
        private static string Result(TestForm test)
        {
            return Ui.Run(() => Ui.Field<TextBox>(test, "txtResult").Text);
        }

        [Fact]
        public void AVersidProbeFillsTheResultUncalibratedAndWithTheOffset()
        {
            // Setting ProbePort before the test screen opens makes that screen read the Versid
            // readout on COM3 rather than a BlueTherm probe.
            Ui.Run(() => SettingsData.Default().ProbePort = "COM3");
            TestForm test = CoreTemperature();
            // The failure message is the last result text seen, so a wrong reading shows up in the
            // test output.
            Assert.True(Ui.WaitFor(() => Result(test) == "100.0"), Result(test));

            // Capture Now stores the live reading as the result. The value is checked to one
            // decimal place, and ProbeCaptured must be set.
            Ui.Call(Ui.Field<ProbeCountdown>(test, "probeCountdown"), "CaptureNow_Button_Click", null, EventArgs.Empty);
            Assert.Equal(100.0, Ui.Run(() => test.Test.ResultNumber), 1);
            Assert.True(Ui.Run(() => test.Test.ProbeCaptured));

            // Cancel closes the screen. The offset is changed before the test is opened again, so
            // the new screen shows 100.0 + (-1.5) = "98.5".
            Ui.Call(test, "btnCancel_Click", null, EventArgs.Empty);
            Ui.Run(() => SettingsData.Default().ProbeOffset = -1.5);
            TestForm again = Steps.OpenTest(Device.Top<Asset>(), "Core temperature");
            Assert.True(Ui.WaitFor(() => Result(again) == "98.5"), Result(again));
        }

        [Fact]
        public void AVersidReadingOutOfRangeGivesTheKeypadBackAndTheFormClosesItsPort()
        {
            // 60 mV reads 1370 °C, what a readout gives with no thermocouple plugged in.
            Environment.SetEnvironmentVariable("QUATEVO_VERSID_PORTS", "COM3,60,563.716,2000.000");
            Ui.Run(() => SettingsData.Default().ProbePort = "COM3");
            TestForm test = CoreTemperature();
            // At 60 mV the reading is out of range, so the screen hands entry back to the user:
            // the result box is enabled and the npInput keypad is visible.
            Assert.True(Ui.WaitFor(() => Ui.Field<TextBox>(test, "txtResult").Enabled && Ui.Field<Control>(test, "npInput").Visible));

            // Taken from the form before Cancel so that the port state can still be checked once
            // the form has closed.
            VersidControl.Versid versid = Ui.Field<VersidControl.Versid>(test, "versidControl");
            Ui.Call(test, "btnCancel_Click", null, EventArgs.Empty);
            // 0 here means that closing the form also closed COM3.
            Assert.Equal(0, Ui.Run(() => versid.VersidIsPortOpen()));
        }

        [Fact]
        public void APairedBlueThermProbeFillsTheResult()
        {
            // With only a stored address and no ProbePort, the test screen reads the BlueTherm
            // probe, whose 4.26 shows as "4.3".
            Ui.Run(() => SettingsData.Default().TORLANORProbeAddress = BlueThermAddress);
            TestForm test = CoreTemperature();
            Assert.True(Ui.WaitFor(() => Result(test) == "4.3"), Result(test));
        }

        [Fact]
        public void ScanningPairsTheOneProbeFoundOrSaysNoneWasFound()
        {
            SettingsForm settings = Steps.OpenSettings();
            // Post rather than Run: the click shows a modal message box, and Invoke would block
            // until that box closed. WaitFor then polls, closing each box it finds until one with
            // the "Probe Success" caption appears.
            Ui.Post(() => Ui.Call(Steps.SettingsPage<TORLANORProbeSetup>(settings), "picIcon_Click", null, EventArgs.Empty));
            Assert.True(Ui.WaitFor(() => Ui.CloseMessageBoxes().Any(m => m.StartsWith("Probe Success"))));
            // A scan that finds exactly one probe saves that probe's address.
            Assert.True(Ui.WaitFor(() => SettingsData.Default().TORLANORProbeAddress == BlueThermAddress));

            // An empty list makes the next scan find no probe.
            Environment.SetEnvironmentVariable("QUATEVO_BLUETHERM_PROBES", "");
            Ui.Post(() => Ui.Call(Steps.SettingsPage<TORLANORProbeSetup>(settings), "picIcon_Click", null, EventArgs.Empty));
            Assert.True(Ui.WaitFor(() => Ui.CloseMessageBoxes().Any(m => m.StartsWith("No Probes"))));
            // After a scan that finds nothing, the address is set to long.MaxValue rather than
            // left at the old probe's address.
            Assert.True(Ui.WaitFor(() => SettingsData.Default().TORLANORProbeAddress == long.MaxValue));
        }

        [Fact]
        public void CalibrationShowsRawAndCalibratedReadingsAndSavesTheOffset()
        {
            // The readout starts with no thermocouple (1370 °C) and gets one while the screen is open.
            Environment.SetEnvironmentVariable("QUATEVO_VERSID_PORTS", "COM3,60,563.716,2000.000");
            Ui.Run(() => SettingsData.Default().ProbePort = "COM3");
            SettingsForm settings = Steps.OpenSettings();
            Ui.Call(Steps.SettingsPage<ProbeCalibration>(settings), "picIcon_Click", null, EventArgs.Empty);
            SetProbeCalibration calibration = Device.Top<SetProbeCalibration>();
            // The port first opens at 60 mV, so the info label shows the program's
            // ProbeNotDetected text.
            Assert.True(Ui.WaitFor(() => Ui.Field<Label>(calibration, "probeInfo_lbl").Text == Device.Text("ProbeNotDetected")));
            Ui.Run(() =>
            {
                VersidControl.Versid versid = Ui.Field<VersidControl.Versid>(calibration, "versidControl");
                // Close, change and reopen all happen in one Ui.Run, so no reading is taken
                // between them. The reopened port reads 3.298 mV, a raw 100.0.
                versid.VersidClosePort();
                Environment.SetEnvironmentVariable("QUATEVO_VERSID_PORTS", "COM3,3.298,563.716,2000.000");
                versid.VersidOpenPort("COM3");
            });
            // Offset 0.7 on a raw 100.0 should give a calibrated 100.7, while the uncalibrated box
            // stays at "100.0".
            Ui.Run(() => Ui.Field<TextBox>(calibration, "offset_txt").Text = "0.7");
            Assert.True(Ui.WaitFor(() => Ui.Field<TextBox>(calibration, "calibVal_txt").Text == "100.7"));
            Assert.Equal("100.0", Ui.Run(() => Ui.Field<TextBox>(calibration, "uncalibVal_txt").Text));

            // The keypad types a period on a device whose culture writes a comma.
            Ui.Run(() =>
            {
                // A comma-decimal culture is set only around the save click and restored in
                // finally, because later tests share this UI thread. The saved offset must still
                // be 0.7, not 7.
                var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try { Ui.Call(calibration, "btnSave_Click", null, EventArgs.Empty); }
                finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
            });
            Assert.Equal(0.7, Ui.Run(() => SettingsData.Default().ProbeOffset));
        }

        [Fact]
        public void TheProbeDetailsScreenShowsTheLiveProbe()
        {
            // Pairs the probe by storing its address directly, without a scan.
            Ui.Run(() => SettingsData.Default().TORLANORProbeAddress = BlueThermAddress);
            SettingsForm settings = Steps.OpenSettings();
            Ui.Call(Steps.SettingsPage<TORLANORProbeInfo>(settings), "picIcon_Click", null, EventArgs.Empty);
            TORLANORProbeDetails details = Device.Top<TORLANORProbeDetails>();
            // The reading appears only after the screen connects, so WaitFor polls. Only the
            // leading "4.3" of the text is checked.
            Assert.True(Ui.WaitFor(() => Ui.Field<TextBox>(details, "probe1ReadingTextBox").Text.StartsWith("4.3")));
            Assert.Equal("100%", Ui.Run(() => Ui.Field<TextBox>(details, "batteryLevelTextBox").Text));
            // The calibration date is the last field of BlueTherm, compared without its time part.
            Assert.Equal(new DateTime(2026, 1, 15), Ui.Run(() => Ui.Field<DateTimePicker>(details, "calibrationDateDateTimePicker").Value.Date));
        }
    }
}
