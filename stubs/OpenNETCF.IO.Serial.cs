// Stand-in for OpenNETCF.IO.Serial (the Compact Framework serial port library), with only the
// members that VersidControl's Versid.cs calls. There are no serial ports here: a port that the
// setting QUATEVO_VERSID_PORTS names opens onto a simulated Versid readout; any other port name
// fails to open. The setting lists ports, ';' between them:
//   port[,thermocouple mV,thermistor value,battery value]   e.g. COM3:,3.298,563.716,2000.000
// A port given without readings opens onto a readout that never answers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;

namespace OpenNETCF.IO.Serial
{
    public enum BaudRates
    {
        CBR_9600 = 9600
    }

    public enum Parity
    {
        none
    }

    public enum StopBits
    {
        one
    }

    public class BasicPortSettings
    {
        public BaudRates BaudRate;
        public Parity Parity;
        public StopBits StopBits;
        public byte ByteSize;
    }

    public class Port : IDisposable
    {
        public const string Setting = "QUATEVO_VERSID_PORTS";

        public delegate void CommEvent();

        /// <summary>Raised on another thread once received bytes reach RThreshold.</summary>
        public event CommEvent DataReceived;

        private readonly Queue<byte> received = new Queue<byte>();
        private readonly List<byte> line = new List<byte>();
        private string[] readout;

        public Port(string portName, int rxBufferSize, int txBufferSize)
        {
            PortName = portName;
        }

        public BasicPortSettings Settings { get; set; }
        public int RThreshold { get; set; }
        public int SThreshold { get; set; }
        public string PortName { get; set; }
        public bool DTREnable { get; set; }
        public bool RTSEnable { get; set; }

        public bool IsOpen
        {
            get { return readout != null; }
        }

        public bool Open()
        {
            if (IsOpen)
                return true;
            string setting = Environment.GetEnvironmentVariable(Setting) ?? "";
            readout = setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split(','))
                .FirstOrDefault(p => SamePort(p[0], PortName));
            return IsOpen;
        }

        private static bool SamePort(string a, string b)
        {
            return string.Equals(a.Trim().TrimEnd(':'), (b ?? "").Trim().TrimEnd(':'), StringComparison.OrdinalIgnoreCase);
        }

        public bool Close()
        {
            readout = null;
            lock (received)
                received.Clear();
            line.Clear();
            return true;
        }

        /// <summary>Writes bytes to the readout. Nothing is sent while the port is closed.</summary>
        public byte[] Output
        {
            set
            {
                if (!IsOpen)
                    return;
                foreach (byte b in value)
                {
                    line.Add(b);
                    if (b != 0x0D)
                        continue;
                    string reply = Answer(line.ToArray());
                    line.Clear();
                    if (reply != null)
                        ThreadPool.QueueUserWorkItem(_ => Deliver(reply));
                }
            }
        }

        public int InBufferCount
        {
            get { lock (received) return received.Count; }
        }

        /// <summary>Reads and removes every byte received so far.</summary>
        public byte[] Input
        {
            get
            {
                lock (received)
                {
                    byte[] bytes = received.ToArray();
                    received.Clear();
                    return bytes;
                }
            }
        }

        /// <summary>
        /// The Versid's answer to one command line, or null when it stays silent: it answers only in
        /// remote mode (DTR and RTS raised) and only when the setting gives it readings.
        /// </summary>
        private string Answer(byte[] command)
        {
            string[] device = readout;
            if (device == null || device.Length < 4 || !DTREnable || !RTSEnable)
                return null;
            switch ((char)command[0])
            {
                case 'A':
                    return "A\r";
                case 'D':
                    return "2 - 0004711\r";
                case 'V':
                    return "V1.00\r";
                case 'E':
                    if (command.Length < 3)
                        return null;
                    int mask = command[1];
                    List<string> numbers = new List<string>();
                    for (int channel = 1; channel <= 8; channel <<= 1)
                        if ((mask & channel) != 0)
                            numbers.Add(Reading(device[1]));
                    if ((mask & 16) != 0)
                        numbers.Add(Reading(device[2]));
                    if ((mask & 32) != 0)
                        numbers.Add(Reading(device[3]));
                    return string.Join(" ", numbers) + "\r";
                default:
                    return null;
            }
        }

        private static string Reading(string value)
        {
            return double.Parse(value, CultureInfo.InvariantCulture).ToString("F3", CultureInfo.InvariantCulture);
        }

        private void Deliver(string reply)
        {
            Thread.Sleep(5);
            lock (received)
            {
                if (!IsOpen)
                    return;
                foreach (byte b in Encoding.ASCII.GetBytes(reply))
                    received.Enqueue(b);
            }
            CommEvent handler = DataReceived;
            if (handler != null)
                handler();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
