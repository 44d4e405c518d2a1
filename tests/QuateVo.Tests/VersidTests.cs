using System;
using VersidControl;
using Xunit;

namespace QuateVo.Tests
{
    /// <summary>The Versid library against a simulated readout on a serial port.</summary>
    public class VersidTests
    {
        public VersidTests()
        {
            Environment.SetEnvironmentVariable("QUATEVO_VERSID_PORTS", "COM5:");
        }

        [Fact]
        public void SilentPortGivesNoResponse()
        {
            Versid versid = new Versid();
            versid.VersidOpenPort("COM5:");
            double degC = 0;
            Assert.Equal((int)Versid.VersidErrors.VNORESP, versid.VersidGetSensor1(ref degC));
            Assert.Equal(-999.9, degC);
            versid.VersidClosePort();
        }

        [Fact]
        public void UnknownPortIsNotOpen()
        {
            Versid versid = new Versid();
            versid.VersidOpenPort("COM9:");
            double degC = 0;
            Assert.Equal((int)Versid.VersidErrors.VPORTNOTOPEN, versid.VersidGetSensor1(ref degC));
            Assert.Equal(0, versid.VersidIsPortOpen());
        }
    }
}
