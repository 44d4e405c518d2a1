/*
 * Tests the Versid serial-port readout: opening a port, reading sensor 1, timing out on a
 * half-received reply, and releasing the port on Dispose. The constructor names COM5: in an
 * environment variable, so COM5: opens and COM9: does not. One test seeds the private receive
 * buffer by reflection and runs the private ReadPort on a thread of its own.
 */
using System;
using System.Reflection;
using System.Threading;
using VersidControl;
using Xunit;

namespace QuateVo.Tests
{
    /// <summary>The Versid library against a simulated readout on a serial port.</summary>
    public class VersidTests
    {
        public VersidTests()
        {
            // xUnit builds a new instance for each test, so this runs before every one of them.
            Environment.SetEnvironmentVariable("QUATEVO_VERSID_PORTS", "COM5:");
        }

        [Fact]
        public void SilentPortGivesNoResponse()
        {
            Versid versid = new Versid();
            versid.VersidOpenPort("COM5:");
            double degC = 0;
            Assert.Equal((int)Versid.VersidErrors.VNORESP, versid.VersidGetSensor1(ref degC));
            // Even when the read fails, the out value is overwritten with -999.9 rather than left
            // at 0.
            Assert.Equal(-999.9, degC);
            versid.VersidClosePort();
        }

        [Fact]
        public void AReplyThatStopsBeforeItsCarriageReturnTimesOut()
        {
            Versid versid = new Versid();
            versid.VersidOpenPort("COM5:");
            // The first byte of a reply has arrived, and no more comes.
            ((byte[])typeof(Versid).GetField("ioBuffer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(versid))[0] = (byte)'3';
            typeof(Versid).GetField("ioCount", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(versid, 1);
            int result = 0;
            // ReadPort runs on its own thread so that, if it never returns, Join below fails after
            // 5000 ms instead of the test hanging. Marking it background keeps a stuck thread from
            // holding the process open.
            Thread read = new Thread(() => result = (int)typeof(Versid).GetMethod("ReadPort", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(versid, null));
            read.IsBackground = true;
            read.Start();
            Assert.True(read.Join(5000));
            Assert.Equal((int)Versid.VersidErrors.VNORESP, result);
        }

        [Fact]
        public void DisposingTheComponentReleasesItsPort()
        {
            // A form or container disposes the components it holds.
            Versid versid = new Versid();
            versid.VersidOpenPort("COM5:");
            versid.Dispose();
            Assert.Equal(0, versid.VersidIsPortOpen());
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
