using System;
using System.Net.Sockets;
using System.Threading;

namespace TORLANOR.BlueTherm
{
	/// <summary>
	/// A network stream that can send/receive bluetooth packets
	/// </summary>
	internal class BluetoothNetworkStream : IBluetoothProbeStream
	{
		System.IO.Stream _ns;
		bool _readThreadToQuit;

		public BluetoothNetworkStream(System.IO.Stream ns)
		{
			_ns = ns;
			// The read thread starts here, before any handler is attached. Packets completed
			// before subscription are lost.
			Thread readThread = new Thread(ReadThread);
			readThread.IsBackground = true;
			readThread.Start();
		}

		public void Flush()
		{
			_ns.Flush();
		}

		public bool CanRead
		{
			get
			{
				if (_ns == null)
					return false;

				return _ns.CanRead;
			}
		}

		public bool CanWrite
		{
			get
			{
				if (_ns == null)
					return false;

				return _ns.CanWrite;
			}
		}

		public void Close()
		{
			if (_ns != null)
			{
				_ns.Close();
				_ns = null;
			}
		}

		private void ReadThread()
		{
			byte[] buffer = new byte[BluetoothProbeObject.packetSize];
			int offset = 0;

			Thread.CurrentThread.IsBackground = true;

			while (!_readThreadToQuit)
			{
				// Close and Dispose may null the field from another thread, so one read of it is
				// used for the whole pass.
				System.IO.Stream ns = _ns;
				if (ns != null)
				{
					try
					{
						// Partial reads accumulate until one full packet of packetSize bytes is
						// held.
						int count = ns.Read(buffer, offset, BluetoothProbeObject.packetSize - offset);
						offset += count;

						// once we have a full packet, pass it on
						if (offset >= BluetoothProbeObject.packetSize)
						{
							offset = 0;

							// The same buffer is reused for every packet. Handlers that keep the
							// bytes must copy them before the next read overwrites them.
							if (ReceivedPacket != null)
								ReceivedPacket(this, new BluetoothPacketReceivedEventArgs(buffer));
						}
					}
					catch (SocketException)
					{
						// After a socket error the stream is dropped, and the loop keeps sleeping
						// without reading until quit is set.
						ns.Close();
						_ns = null;
					}
					catch (System.IO.IOException)
					{
						// A stream wraps its socket's failure in an IOException: dropped the same way.
						ns.Close();
						_ns = null;
					}
					catch (ObjectDisposedException)
					{
					}
				}

				Thread.Sleep(10);
			} 
		}

		/// <summary>
		/// Dispatches a packet.
		/// </summary>
		/// <param name="payload">The payload.</param>
		/// <returns></returns>
		public bool SendPacket(byte[] payload)
		{
			if (payload == null)
				return false;

			try
			{
				_ns.Write(payload, 0, payload.Length);
				_ns.Flush();

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Fires when a packet is received.
		/// </summary>
		public event System.EventHandler<BluetoothPacketReceivedEventArgs> ReceivedPacket;
		
		public void Dispose()
		{
			// The thread sees the flag only after any Read in progress returns.
			_readThreadToQuit = true;

			if (_ns != null)
			{
				_ns.Close();
				_ns = null;
			}
		}
	}
}
