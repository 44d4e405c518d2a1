// Stand-in for InTheHand.Net (the 32feet.NET v3 Bluetooth library of the handheld), with only the
// members that TORLANOR's Probe.cs and the app's ScanForProbes.cs and TORLANORProbeSetup.cs call.
// There is no Bluetooth radio here: discovery and connection reach the simulated BlueTherm probes
// that the setting QUATEVO_BLUETHERM_PROBES names (see SimulatedBlueTherm.cs).
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using InTheHand.Net.Bluetooth;
using QuateVo.Stubs;

namespace InTheHand.Net
{
    public sealed class BluetoothAddress
    {
        private readonly long address;

        public BluetoothAddress(long address)
        {
            this.address = address;
        }

        public long ToInt64()
        {
            return address;
        }

        public override bool Equals(object obj)
        {
            BluetoothAddress other = obj as BluetoothAddress;
            return other != null && other.address == address;
        }

        public override int GetHashCode()
        {
            return address.GetHashCode();
        }

        public override string ToString()
        {
            return address.ToString("X12");
        }
    }
}

namespace InTheHand.Net.Bluetooth
{
    public static class BluetoothService
    {
        /// <summary>The Serial Port Profile, the only service a BlueTherm probe offers.</summary>
        public static readonly Guid SerialPort = new Guid("00001101-0000-1000-8000-00805F9B34FB");
    }

    public static class BluetoothSecurity
    {
        /// <summary>
        /// The pin is ignored in this stub, and pairing succeeds only when a simulated probe has
        /// that address, unlike 32feet.NET, which pairs with the device using the given PIN.
        /// </summary>
        public static bool PairRequest(BluetoothAddress device, string pin)
        {
            return SimulatedBlueTherm.Find(device.ToInt64()) != null;
        }
    }

    public sealed class BluetoothRadio
    {
        private static readonly BluetoothRadio primary = new BluetoothRadio();

        public static BluetoothRadio PrimaryRadio
        {
            get { return primary; }
        }

        public BluetoothFactory StackFactory
        {
            get { return new BluetoothFactory(); }
        }
    }

    public sealed class BluetoothFactory
    {
        public InTheHand.Net.Sockets.BluetoothClient CreateBluetoothClient()
        {
            return new InTheHand.Net.Sockets.BluetoothClient();
        }
    }
}

namespace InTheHand.Net.Sockets
{
    public sealed class BluetoothDeviceInfo
    {
        internal BluetoothDeviceInfo(BluetoothAddress address, string name)
        {
            DeviceAddress = address;
            DeviceName = name;
        }

        public BluetoothAddress DeviceAddress { get; private set; }

        public string DeviceName { get; private set; }
    }

    public class BluetoothClient : IDisposable
    {
        private Stream stream;

        public bool Connected
        {
            get { return stream != null; }
        }

        /// <summary>
        /// This does nothing in this stub, whereas 32feet.NET keeps the PIN to use when connecting
        /// to that device.
        /// </summary>
        public void SetPin(BluetoothAddress device, string pin)
        {
        }

        public void Connect(BluetoothAddress remoteEP, Guid service)
        {
            SimulatedBlueTherm probe = SimulatedBlueTherm.Find(remoteEP.ToInt64());
            if (probe == null || service != BluetoothService.SerialPort)
                throw new SocketException(10060); // timed out: nothing answers at that address
            stream = probe.OpenStream();
        }

        public Stream GetStream()
        {
            if (stream == null)
                throw new InvalidOperationException("The client is not connected.");
            return stream;
        }

        /// <summary>
        /// The four filter flags are ignored in this stub: after a one-second wait it lists every
        /// simulated probe, up to maxDevices, while 32feet.NET filters the inquiry by those flags.
        /// </summary>
        public IAsyncResult BeginDiscoverDevices(int maxDevices, bool authenticated, bool remembered,
            bool unknown, bool discoverableOnly, AsyncCallback callback, object state)
        {
            Task<BluetoothDeviceInfo[]> inquiry = Task.Factory.StartNew(s =>
            {
                Thread.Sleep(1000); // an inquiry takes a while
                return SimulatedBlueTherm.All()
                    .Select(p => new BluetoothDeviceInfo(new BluetoothAddress(p.Address), p.Name))
                    .Take(maxDevices).ToArray();
            }, state);
            if (callback != null)
                inquiry.ContinueWith(t => callback(t));
            return inquiry;
        }

        public BluetoothDeviceInfo[] EndDiscoverDevices(IAsyncResult asyncResult)
        {
            return ((Task<BluetoothDeviceInfo[]>)asyncResult).Result;
        }

        public void Close()
        {
            if (stream != null)
            {
                stream.Close();
                stream = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
