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
        private const string BlueTherm = "00:06:7C:00:47:6D,BlueTherm One 476D,4.26,1250,2026-01-15";
        private const long BlueThermAddress = 0x00067C00476D;

        public ProbeScreenTests()
        {
            Device.Fresh();
            Environment.SetEnvironmentVariable("QUATEVO_OEM_INFO", null);
            Environment.SetEnvironmentVariable("QUATEVO_VERSID_PORTS", "COM3,3.298,563.716,2000.000");
            Environment.SetEnvironmentVariable("QUATEVO_BLUETHERM_PROBES", BlueTherm);
        }

        private static TestForm CoreTemperature()
        {
            ScanAsset scan = Steps.LoggedIn();
            Steps.GoTo(scan, "HF0001");
            return Steps.OpenTest(Device.Top<Asset>(), "Core temperature");
        }

        private static string Result(TestForm test)
        {
            return Ui.Run(() => Ui.Field<TextBox>(test, "txtResult").Text);
        }

        [Fact]
        public void AVersidProbeFillsTheResultUncalibratedAndWithTheOffset()
        {
            Ui.Run(() => SettingsData.Default().ProbePort = "COM3");
            TestForm test = CoreTemperature();
            Assert.True(Ui.WaitFor(() => Result(test) == "100.0"), Result(test));

            Ui.Call(Ui.Field<ProbeCountdown>(test, "probeCountdown"), "CaptureNow_Button_Click", null, EventArgs.Empty);
            Assert.Equal(100.0, Ui.Run(() => test.Test.ResultNumber), 1);
            Assert.True(Ui.Run(() => test.Test.ProbeCaptured));

            Ui.Call(test, "btnCancel_Click", null, EventArgs.Empty);
            Ui.Run(() => SettingsData.Default().ProbeOffset = -1.5);
            TestForm again = Steps.OpenTest(Device.Top<Asset>(), "Core temperature");
            Assert.True(Ui.WaitFor(() => Result(again) == "98.5"), Result(again));
        }

        [Fact]
        public void APairedBlueThermProbeFillsTheResult()
        {
            Ui.Run(() => SettingsData.Default().TORLANORProbeAddress = BlueThermAddress);
            TestForm test = CoreTemperature();
            Assert.True(Ui.WaitFor(() => Result(test) == "4.3"), Result(test));
        }

        [Fact]
        public void ScanningPairsTheOneProbeFoundOrSaysNoneWasFound()
        {
            SettingsForm settings = Steps.OpenSettings();
            Ui.Post(() => Ui.Call(Steps.SettingsPage<TORLANORProbeSetup>(settings), "picIcon_Click", null, EventArgs.Empty));
            Assert.True(Ui.WaitFor(() => Ui.CloseMessageBoxes().Any(m => m.StartsWith("Probe Success"))));
            Assert.True(Ui.WaitFor(() => SettingsData.Default().TORLANORProbeAddress == BlueThermAddress));

            Environment.SetEnvironmentVariable("QUATEVO_BLUETHERM_PROBES", "");
            Ui.Post(() => Ui.Call(Steps.SettingsPage<TORLANORProbeSetup>(settings), "picIcon_Click", null, EventArgs.Empty));
            Assert.True(Ui.WaitFor(() => Ui.CloseMessageBoxes().Any(m => m.StartsWith("No Probes"))));
            Assert.True(Ui.WaitFor(() => SettingsData.Default().TORLANORProbeAddress == long.MaxValue));
        }

        [Fact]
        public void CalibrationShowsRawAndCalibratedReadingsAndSavesTheOffset()
        {
            Ui.Run(() => SettingsData.Default().ProbePort = "COM3");
            SettingsForm settings = Steps.OpenSettings();
            Ui.Call(Steps.SettingsPage<ProbeCalibration>(settings), "picIcon_Click", null, EventArgs.Empty);
            SetProbeCalibration calibration = Device.Top<SetProbeCalibration>();
            Ui.Run(() => Ui.Field<TextBox>(calibration, "offset_txt").Text = "0.7");
            Assert.True(Ui.WaitFor(() => Ui.Field<TextBox>(calibration, "calibVal_txt").Text == "100.7"));
            Assert.Equal("100.0", Ui.Run(() => Ui.Field<TextBox>(calibration, "uncalibVal_txt").Text));

            Steps.Save(calibration);
            Assert.Equal(0.7, Ui.Run(() => SettingsData.Default().ProbeOffset));
        }

        [Fact]
        public void TheProbeDetailsScreenShowsTheLiveProbe()
        {
            Ui.Run(() => SettingsData.Default().TORLANORProbeAddress = BlueThermAddress);
            SettingsForm settings = Steps.OpenSettings();
            Ui.Call(Steps.SettingsPage<TORLANORProbeInfo>(settings), "picIcon_Click", null, EventArgs.Empty);
            Form1 details = Device.Top<Form1>();
            Assert.True(Ui.WaitFor(() => Ui.Field<TextBox>(details, "probe1ReadingTextBox").Text.StartsWith("4.3")));
            Assert.Equal("100%", Ui.Run(() => Ui.Field<TextBox>(details, "batteryLevelTextBox").Text));
            Assert.Equal(new DateTime(2026, 1, 15), Ui.Run(() => Ui.Field<DateTimePicker>(details, "calibrationDateDateTimePicker").Value.Date));
        }
    }
}
