/*
 * Tests the BlueTherm library directly, without screens, against the probe listed in
 * QUATEVO_BLUETHERM_PROBES. The tests cover a failed connect, sending a trim, and refusing a set
 * before any reading. NextReading subscribes to newReading and blocks for one event, so each check
 * sees a reading that arrived after the step before it. The assembly attribute turns off parallel
 * test runs everywhere, because all tests share one UI thread and process-wide environment
 * variables.
 */
using System;
using System.Threading;
using BlueTherm_Library;
using TORLANOR.BlueTherm;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuateVo.Tests
{
    /// <summary>The BlueTherm library against a simulated probe.</summary>
    public class ProbeTests
    {
        /// <summary>
        /// Same address as the first field of the list below, which writes it without colons.
        /// </summary>
        private const long TrimmedAddress = 0x00067C00476E;

        public ProbeTests()
        {
            // Set in the constructor, so each test sees this one probe whatever an earlier test
            // left in the variable.
            Environment.SetEnvironmentVariable("QUATEVO_BLUETHERM_PROBES", "00067C00476E,BlueTherm One 476E,21.46,1250");
        }

        private static ProbeResultEventArgs NextReading(IProbe probe)
        {
            ProbeResultEventArgs reading = null;
            using (ManualResetEvent arrived = new ManualResetEvent(false))
            {
                // The handler keeps the event's arguments and signals. If nothing arrives within 5
                // seconds, the test fails with the given message.
                ProbeResultDelegate handler = (s, e) => { reading = e; arrived.Set(); };
                probe.newReading += handler;
                Assert.True(arrived.WaitOne(5000), "no reading from the probe");
                // Unsubscribed so that the next NextReading call waits for a new reading of its
                // own.
                probe.newReading -= handler;
            }
            return reading;
        }

        [Fact]
        public void UnknownAddressFailsToConnect()
        {
            using (IProbe probe = BluetoothProbeFactory.GetProbeObject())
            {
                // An address with no probe gives Result.Failed with the exception attached, rather
                // than throwing.
                FullResult result = probe.Connect(0x001122334455);
                Assert.Equal(Result.Failed, result.result);
                Assert.NotNull(result.TheException);
            }
        }

        [Fact]
        public void TrimIsSentToTheProbeInASetPacket()
        {
            using (IProbe probe = BluetoothProbeFactory.GetProbeObject())
            {
                probe.Connect(TrimmedAddress);
                // A probe reports a trim of 0 until one is set.
                Assert.Equal(0m, NextReading(probe).Probe1Trim);

                Assert.Equal(Result.OK, probe.SetProbe1Trim(1.5m));
                ProbeResultEventArgs reading = NextReading(probe);
                if (reading.Probe1Trim == 0m) // a poll answered before the set packet went out
                    reading = NextReading(probe);
                Assert.Equal(1.5m, reading.Probe1Trim);
                // The raw 21.46 plus the trim of 1.5 is 22.96, which the probe reports as 23.0.
                Assert.Equal(23.0m, reading.Probe1Reading);
            }
        }

        [Fact]
        public void SettingBeforeAnyReadingFails()
        {
            // No Connect has run and no reading has arrived, so the set is refused.
            using (IProbe probe = BluetoothProbeFactory.GetProbeObject())
                Assert.Equal(Result.Failed, probe.SetProbe1Trim(1.5m));
        }
    }
}
