// Stand-in for BlueTherm Bluetooth temperature probes, the devices that the InTheHand.Net stand-in
// reaches. The setting QUATEVO_BLUETHERM_PROBES lists them, ';' between probes:
//   address,name,temperature °C,battery mV[,calibration date yyyy-MM-dd]
//   e.g. 00:06:7C:00:47:6D,BlueTherm One 476D,21.46,1250,2026-01-15
// A probe speaks the 128-byte packet protocol that TORLANOR's BluetoothProbeObject reads: it
// answers each poll (command 0x01) with a reading packet and applies the names, limits and trims
// of each set packet (command 0x02); a packet whose CRC is wrong is ignored.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace QuateVo.Stubs
{
    internal sealed class SimulatedBlueTherm
    {
        public const string Setting = "QUATEVO_BLUETHERM_PROBES";
        private const int PacketSize = 128;
        private static readonly DateTime Epoch = new DateTime(2005, 1, 1);
        private static readonly object registry = new object();
        private static string loadedSetting;
        private static List<SimulatedBlueTherm> probes = new List<SimulatedBlueTherm>();

        public long Address;
        public string Name;
        private readonly decimal temperature;
        private readonly int batteryMillivolts;
        private readonly DateTime calibrated;
        private string sensor1Name = "Sensor 1", sensor2Name = "";
        private decimal highLimit1 = 100, lowLimit1 = -20, trim1, highLimit2, lowLimit2, trim2;
        private DateTime trim1Date = Epoch, trim2Date = Epoch;

        private SimulatedBlueTherm(string definition)
        {
            string[] f = definition.Split(',');
            Address = long.Parse(f[0].Replace(":", "").Trim(), NumberStyles.HexNumber);
            Name = f[1].Trim();
            temperature = decimal.Parse(f[2], CultureInfo.InvariantCulture);
            batteryMillivolts = int.Parse(f[3], CultureInfo.InvariantCulture);
            calibrated = f.Length > 4 ? DateTime.ParseExact(f[4].Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture) : DateTime.Today;
        }

        public static IEnumerable<SimulatedBlueTherm> All()
        {
            string setting = Environment.GetEnvironmentVariable(Setting) ?? "";
            lock (registry)
            {
                if (setting != loadedSetting)
                {
                    probes = setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(d => new SimulatedBlueTherm(d)).ToList();
                    loadedSetting = setting;
                }
                return probes.ToList();
            }
        }

        public static SimulatedBlueTherm Find(long address)
        {
            return All().FirstOrDefault(p => p.Address == address);
        }

        public Stream OpenStream()
        {
            return new ProbeStream(this);
        }

        private byte[] Answer(byte[] packet)
        {
            if (BitConverter.ToUInt16(packet, 126) != Crc(packet))
                return null;
            lock (this)
            {
                if (packet[0] == 0x01)
                    return ReadingPacket();
                if (packet[0] == 0x02)
                    Apply(packet);
                return null;
            }
        }

        private void Apply(byte[] p)
        {
            if ((p[2] & 2) != 0)
            {
                sensor1Name = Encoding.ASCII.GetString(p, 14, 20).Trim('\0');
                sensor2Name = Encoding.ASCII.GetString(p, 34, 20).Trim('\0');
            }
            if ((p[2] & 8) != 0) highLimit1 = Temperature(p, 58);
            if ((p[2] & 16) != 0) lowLimit1 = Temperature(p, 62);
            if ((p[2] & 32) != 0) { trim1 = Temperature(p, 66); trim1Date = Date(p, 70); }
            if ((p[2] & 128) != 0) highLimit2 = Temperature(p, 78);
            if ((p[3] & 1) != 0) lowLimit2 = Temperature(p, 82);
            if ((p[3] & 2) != 0) { trim2 = Temperature(p, 86); trim2Date = Date(p, 90); }
        }

        private byte[] ReadingPacket()
        {
            byte[] p = new byte[PacketSize];
            p[0] = 0x01;
            p[1] = 0x01;
            p[2] = 0xFF;
            p[3] = 0xFF;
            string serial = Address.ToString("X12").Substring(3);
            Encoding.ASCII.GetBytes(serial, 0, 9, p, 4);
            Encoding.ASCII.GetBytes(sensor1Name, 0, Math.Min(20, sensor1Name.Length), p, 14);
            Encoding.ASCII.GetBytes(sensor2Name, 0, Math.Min(20, sensor2Name.Length), p, 34);
            Put(p, 54, Temperature(temperature + trim1));
            Put(p, 58, Temperature(highLimit1));
            Put(p, 62, Temperature(lowLimit1));
            Put(p, 66, Temperature(trim1));
            Put(p, 70, Date(trim1Date));
            Put(p, 74, Temperature(0));
            Put(p, 78, Temperature(highLimit2));
            Put(p, 82, Temperature(lowLimit2));
            Put(p, 86, Temperature(trim2));
            Put(p, 90, Date(trim2Date));
            Array.Copy(BitConverter.GetBytes((ushort)(batteryMillivolts & 0x1FFF)), 0, p, 94, 2);
            Put(p, 96, Temperature(temperature));
            Put(p, 112, Date(calibrated));
            p[116] = 1;
            p[120] = 0x11; // thermocouple, degrees C
            p[121] = 0x00; // no second sensor
            Array.Copy(BitConverter.GetBytes(Crc(p)), 0, p, 126, 2);
            return p;
        }

        private static void Put(byte[] p, int offset, uint value)
        {
            Array.Copy(BitConverter.GetBytes(value), 0, p, offset, 4);
        }

        private static uint Temperature(decimal celsius)
        {
            return (uint)((celsius + 300m) * 100000m);
        }

        private static decimal Temperature(byte[] p, int offset)
        {
            return BitConverter.ToUInt32(p, offset) / 100000m - 300m;
        }

        private static uint Date(DateTime value)
        {
            return (uint)(value - Epoch).TotalSeconds;
        }

        private static DateTime Date(byte[] p, int offset)
        {
            return Epoch.AddSeconds(BitConverter.ToUInt32(p, offset));
        }

        /// <summary>CRC-16, reflected polynomial 0xA001, initial 0, complemented, over bytes 0-125.</summary>
        private static ushort Crc(byte[] p)
        {
            int crc = 0;
            for (int i = 0; i < PacketSize - 2; i++)
            {
                int b = p[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    bool feedback = ((crc ^ b) & 1) != 0;
                    b >>= 1;
                    crc >>= 1;
                    if (feedback)
                        crc ^= 0xA001;
                }
            }
            return (ushort)~crc;
        }

        /// <summary>The serial link to one probe: writes are packets to it, reads its answers.</summary>
        private sealed class ProbeStream : Stream
        {
            private readonly SimulatedBlueTherm probe;
            private readonly Queue<byte> toHost = new Queue<byte>();
            private readonly List<byte> fromHost = new List<byte>();
            private bool closed;

            public ProbeStream(SimulatedBlueTherm probe)
            {
                this.probe = probe;
            }

            public override bool CanRead { get { return !closed; } }
            public override bool CanWrite { get { return !closed; } }
            public override bool CanSeek { get { return false; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position
            {
                get { throw new NotSupportedException(); }
                set { throw new NotSupportedException(); }
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                // A write after Close throws IOException here, where .NET's NetworkStream throws
                // ObjectDisposedException.
                if (closed)
                    throw new IOException("The connection is closed.");
                for (int i = 0; i < count; i++)
                {
                    fromHost.Add(buffer[offset + i]);
                    if (fromHost.Count < PacketSize)
                        continue;
                    // The answer is queued inside this Write call, so it can be read as soon as
                    // Write returns; a real radio link delivers it only after the packet has
                    // crossed the air. Bytes short of a full 128-byte packet wait in fromHost for
                    // the next Write.
                    byte[] answer = probe.Answer(fromHost.ToArray());
                    fromHost.Clear();
                    if (answer == null)
                        continue;
                    lock (toHost)
                    {
                        foreach (byte b in answer)
                            toHost.Enqueue(b);
                        Monitor.PulseAll(toHost);
                    }
                }
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                lock (toHost)
                {
                    // Read blocks until an answer is queued or the stream is closed. After Close
                    // it returns any bytes still queued and then 0, while .NET's NetworkStream
                    // throws ObjectDisposedException once it has been closed.
                    while (toHost.Count == 0 && !closed)
                        Monitor.Wait(toHost);
                    int n = 0;
                    while (n < count && toHost.Count > 0)
                        buffer[offset + n++] = toHost.Dequeue();
                    return n;
                }
            }

            public override void Close()
            {
                lock (toHost)
                {
                    closed = true;
                    Monitor.PulseAll(toHost);
                }
                base.Close();
            }

            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
        }
    }
}
