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
            Environment.SetEnvironmentVariable("QUATEVO_VERSID_PORTS", "COM3:,3.298,563.716,2000.000;COM5:");
        }

        [Fact]
        public void Sensor1GivesTheColdJunctionCompensatedTemperature()
        {
            Versid versid = new Versid();
            Assert.Equal(1, versid.VersidOpenPort("COM3:"));
            double degC = 0;
            Assert.Equal(1, versid.VersidGetSensor1(ref degC));
            Assert.Equal(100.0, degC, 1);
            Assert.Equal(1, versid.VersidClosePort());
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
