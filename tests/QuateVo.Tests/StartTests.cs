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
            Assert.IsType<Register>(Ui.Run(() => FormHelper.GetStartUpForm()));
            Ui.Run(() => SettingsData.Default().IsRegistered = true);
            Assert.IsType<Synchronise>(Ui.Run(() => FormHelper.GetStartUpForm()));
        }

        [Fact]
        public void SkippingRegistrationMarksTheDeviceRegisteredAndOpensSynchronise()
        {
            Register register = Ui.Run(() => FormHelper.GetStartUpForm()) as Register;
            Ui.Call(register, "picSkip_Click", null, System.EventArgs.Empty);
            Assert.True(Ui.Run(() => SettingsData.Default().IsRegistered));
            Assert.NotNull(Device.Top<Synchronise>());
        }
    }
}
