/*
 * Checks which screen a new or a registered device starts on, and the skip path of registration. A
 * further test starts the real program in its own process under faketime with an early clock and
 * watches for a warning window. Window asks xdotool for visible windows whose title matches
 * exactly, so that test needs an X display with xdotool, faketime and mono on the path.
 */
using System;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.data;
using Xunit;

namespace QuateVo.Tests
{
    /// <summary>The start screen, and the settings screens reached from every screen.</summary>
    [Collection("ui")]
    public class StartTests
    {
        public StartTests()
        {
            Device.Fresh();
        }

        [Fact]
        public void AnUnregisteredDeviceStartsOnRegisterAndARegisteredOneOnSynchronise()
        {
            // A fresh device is not registered, so the start-up form is Register.
            Assert.IsType<Register>(Ui.Run(() => FormHelper.GetStartUpForm()));
            // Only IsRegistered changes; GetStartUpForm reads it again on each call and now
            // returns Synchronise.
            Ui.Run(() => SettingsData.Default().IsRegistered = true);
            Assert.IsType<Synchronise>(Ui.Run(() => FormHelper.GetStartUpForm()));
        }

        [Fact]
        public void SkippingRegistrationMarksTheDeviceRegisteredAndOpensSynchronise()
        {
            Register register = Ui.Run(() => FormHelper.GetStartUpForm()) as Register;
            // Skip marks the device registered without a server call and opens Synchronise.
            Ui.Call(register, "picSkip_Click", null, System.EventArgs.Empty);
            Assert.True(Ui.Run(() => SettingsData.Default().IsRegistered));
            Assert.NotNull(Device.Top<Synchronise>());
        }
    
        private static bool Window(string name)
        {
            // The pattern is anchored with ^ and $, so "OK" matches only a window titled exactly
            // OK, not any title containing it.
            using (var xdotool = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", "search --onlyvisible --name \"^" + name + "$\"") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string found = xdotool.StandardOutput.ReadToEnd();
                xdotool.WaitForExit();
                // xdotool prints one window id per match, so empty output means no such window is
                // visible.
                return found.Trim().Length > 0;
            }
        }

        [Fact]
        public void StartingWithAClockBefore20October2014ShowsAWarningFirst()
        {
            // QuateVo.exe is taken from the folder of the app assembly.
            string exe = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(Register).Assembly.Location), "QuateVo.exe");
            // faketime sets the child's clock to a date before the cutoff in the test name, and
            // mono runs the program under it.
            var start = new System.Diagnostics.ProcessStartInfo("faketime", "\"2014-01-01 10:00:00\" mono \"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            // The child uses this test's fresh data folder.
            start.EnvironmentVariables["QUATEVO_APPDATA"] = Environment.GetEnvironmentVariable("QUATEVO_APPDATA");
            using (var program = System.Diagnostics.Process.Start(start))
            {
                try
                {
                    bool warned = false;
                    // Polls up to 100 times at 100 ms, so the program has about 10 seconds to show
                    // the warning.
                    for (int i = 0; i < 100 && !warned; i++)
                    {
                        System.Threading.Thread.Sleep(100);
                        warned = Window("OK");
                    }
                    Assert.True(warned);
                    // While the warning is up, neither the main window nor Register may be
                    // showing.
                    Assert.False(Window("QuateVo") || Window("Register"));
                }
                finally
                {
                    // The program stays open on its warning, so it is killed in finally whatever
                    // the asserts find.
                    program.Kill();
                }
            }
        }
    }
}
