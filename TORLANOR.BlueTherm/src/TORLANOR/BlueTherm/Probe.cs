using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using InTheHand.Net;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Sockets;

using BlueTherm_Library;

namespace TORLANOR.BlueTherm
{
	/// <summary>
	/// The probe object used to connect to, disconnect from, and communicate with BlueTherm probes
	/// </summary>
	public class Probe : IProbe
	{
		BluetoothClient _client;
		BluetoothNetworkStream _stream;
		readonly Queue<byte[]> _queuePacketsToSend = new Queue<byte[]>();
		BluetoothProbeObject _lastPacketReceived;
		Timer _timer;
		TimeSpan _updateInterval = new TimeSpan(0, 0, 1);
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Probe"/> class.
		/// </summary>
		public Probe()
		{
			// The timer is created stopped, with both due time and period infinite. Only a
			// successful Connect starts polling.
			_timer = new Timer(TimerElapsed, this, Timeout.Infinite, Timeout.Infinite);
		}

		/// <summary>
		/// Attempt to connect to a BlueTherm probe
		/// </summary>
		/// <param name="portName">The communications port to use to communicate with the probe</param>
		/// <returns>Returns a Results enum value indicating the result of the function</returns>
		/// <remarks>When connecting to a probe using the serial port, the communications port required is</remarks>
		public FullResult Connect(string portName)
		{
			try
			{

				// The port name is opened as a file, so on this path no BluetoothClient is created
				// and _client stays null.
				_stream = new BluetoothNetworkStream(new FileStream(portName, FileMode.Open));

				if (_stream != null)
					_stream.Flush();

				if (_stream.CanRead)
				{
					_stream.ReceivedPacket += StreamReceivedPacket;
					// The first poll fires one interval after connecting and then repeats every
					// interval. The default interval is one second.
					_timer.Change((int)_updateInterval.TotalMilliseconds, (int)_updateInterval.TotalMilliseconds);

					return new FullResult()
					{
						result = Result.OK,
						TheException = null
					};
				}

				return new FullResult()
			   		{
			   			result = Result.Failed,
						TheException = null
			   		};
			}
			catch (Exception exc)
			{
				return new FullResult()
				{
					result = Result.Failed,
					TheException = exc
				};
			}
		}

		/// <summary>
		/// Attempt to connect to a BlueTherm probe
		/// </summary>
		/// <param name="address">The bluetooth address of the probe</param>
		/// <returns>Returns a Results enum value indicating the result of the function</returns>
		/// <remarks>When connecting to a probe using a bluetooth address, use the unique number identifying the probe's bluetooth address</remarks>
		public FullResult Connect(long address)
		{
			try
			{
				BluetoothAddress bluetoothAddress = new BluetoothAddress(address);
				_client = new BluetoothClient();

				// Up to five attempts. Pairing and PIN errors are swallowed, so each attempt still
				// goes on to try the connect.
				int maxRetryCount = 5;

				while (maxRetryCount > 0)
				{
					try
					{
						
						BluetoothSecurity.PairRequest(bluetoothAddress, "1234");
					}
					catch (Exception)
					{
						
					}
					try
					{
						
						_client.SetPin(bluetoothAddress, "1234");
					}
					catch (Exception)
					{
						
					}
					try
					{
						
						_client.Connect(bluetoothAddress, BluetoothService.SerialPort);
						// Setting the count to zero ends the loop after a successful connect.
						maxRetryCount = 0;
					}
					catch (Exception exc)
					{
						maxRetryCount--;

						// After the fifth failure, the client is closed and the exception from
						// that last attempt is returned.
						if (maxRetryCount == 0)
						{
							_client.Close();
							return new FullResult()
							{
								result = Result.Failed,
								TheException = exc
							};
						}
					}
				}

				if (_client.Connected)
				{
					// Update the buffer size (was having issues with disconnection events).
					FieldInfo fi = _client.GetType().GetField("m_impl", BindingFlags.Instance | BindingFlags.NonPublic);
					if (fi != null)
					{
						object impl = fi.GetValue(_client);
						if (impl.GetType().Name.IndexOf("SocketBluetoothClient", StringComparison.Ordinal) != -1)
						{
							PropertyInfo pi = impl.GetType().GetProperty("Client", BindingFlags.Instance | BindingFlags.Public);
							if (pi != null)
							{
								object value = pi.GetValue(impl, null);
								Socket socket = value as Socket;
								// The send buffer is sized to exactly one packet.
								if (socket != null)
									socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, BluetoothProbeObject.packetSize);
							}
						}
					}
					_stream = new BluetoothNetworkStream(_client.GetStream());

					if (_stream != null)
						_stream.Flush();
				}

				if (_stream.CanRead)
				{
					_stream.ReceivedPacket += StreamReceivedPacket;
					_timer.Change((int)_updateInterval.TotalMilliseconds, (int)_updateInterval.TotalMilliseconds);

					return new FullResult()
					{
						result = Result.OK,
						TheException = null
					};
				}

				return new FullResult()
				{
					result = Result.Failed,
					TheException = null
				};
			}
			catch (Exception exc)
			{
				// This exception type is reported as NoSupportedStack, so callers can tell a
				// missing stack from a failed connect.
				if (exc is PlatformNotSupportedException)
				{
					return new FullResult()
					{
						result = Result.NoSupportedStack,
						TheException = exc
					};
				}

				return new FullResult() // not ideal, but need to handle connection failure
				{
					result = Result.Failed,
					TheException = exc
				};
			}
		}

		/// <summary>
		/// Disconnects from the probe.
		/// </summary>
		/// <returns>Returns a Results enum value indicating the result of the function</returns>
		public Result Disconnect()
		{
			try
			{
				// stop the polling timer
				_timer.Change(Timeout.Infinite, Timeout.Infinite);

				// Any exception from closing is reported as Failed, including when the stream was
				// never created. A probe connected through a serial port has no client.
				_stream.Close();
				if (_client != null)
					_client.Close();

				return Result.OK;
			}
			catch (Exception)
			{
				return Result.Failed;
			}
		}

		/// <summary>
		/// Determines whether this instance is connected.
		/// </summary>
		/// <returns><c>true</c> if this instance is connected; otherwise, <c>false</c>.</returns>
		public bool IsConnected()
		{
			try
			{
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// The 'NewReading' event is raised whenever a probe sends an update to the host (regular event interval as well as buttons pressed on the probe)
		/// </summary>
		public event ProbeResultDelegate newReading;

		/// <summary>
		/// The 'ButtonPressed' event is raised whenever a button press occurs on the probe
		/// </summary>
		public event ButtonPressedDelegate buttonPressed;

		/// <summary>
		/// The 'ProbeShuttingDown' event is raised when the probe is about to shut down as a result of user interaction (powering down the probe) or timeout
		/// </summary>
		public event ProbeShutdownDelegate probeShuttingDown;

		/// <summary>
		/// Sets the name for Probe 1.
		/// </summary>
		/// <param name="value">The value for the name.</param>
		/// <returns></returns>
		public Result SetProbe1Name(string value)
		{
			try
			{
				// This takes a reference to the last received object, not a copy, so the change
				// shows in the cached state until the next reading replaces it. Before the first
				// reading this is null, and the method returns Failed.
				BluetoothProbeObject newConfig = _lastPacketReceived;
				newConfig.Sensor1Name = value;

				// The packet is only queued. A later timer tick sends it in place of that tick's
				// poll, one queued packet per tick.
				_queuePacketsToSend.Enqueue(newConfig.GetSetInformationStructure(DetailsToUpdate.ProbeName, 0));
				
				return Result.OK;
			}
			catch (Exception)
			{
				return Result.Failed;
			}
		}

		/// <summary>
		/// Sets the name for Probe 2.
		/// </summary>
		/// <param name="value">The value for the name.</param>
		/// <returns></returns>
		public Result SetProbe2Name(string value)
		{
			try
			{
				BluetoothProbeObject newConfig = _lastPacketReceived;
				newConfig.Sensor2Name = value;

				_queuePacketsToSend.Enqueue(newConfig.GetSetInformationStructure(DetailsToUpdate.ProbeName, 0));
				
				return Result.OK;
			}
			catch (Exception)
			{
				return Result.Failed;
			}
		}

		/// <summary>
		/// Sets the trim for Probe 1.
		/// </summary>
		/// <param name="value">The trim offset value</param>
		/// <returns></returns>
		public Result SetProbe1Trim(decimal value)
		{
			try
			{
				BluetoothProbeObject newConfig = _lastPacketReceived;
				newConfig.Sensor1Trim = value;
				// The trim date is stamped with the handheld's local time, not the probe's.
				newConfig.Sensor1TrimDate = DateTime.Now;

				_queuePacketsToSend.Enqueue(newConfig.GetSetInformationStructure(DetailsToUpdate.Trim1, 0));
				
				return Result.OK;
			}
			catch (Exception)
			{
				return Result.Failed;
			}
		}
		
		/// <summary>
		/// Sets the trim for Probe 2.
		/// </summary>
		/// <param name="value">The trim offset value</param>
		/// <returns></returns>
		public Result SetProbe2Trim(decimal value)
		{
			try
			{
				BluetoothProbeObject newConfig = _lastPacketReceived;
				newConfig.Sensor2Trim = value;
				newConfig.Sensor2TrimDate = DateTime.Now;

				_queuePacketsToSend.Enqueue(newConfig.GetSetInformationStructure(DetailsToUpdate.Trim2, 0));
				
				return Result.OK;
			}
			catch (Exception)
			{
				return Result.Failed;
			}
		}

		/// <summary>
		/// Sets the high limit for Probe 1.
		/// </summary>
		/// <param name="value">The high limit value</param>
		/// <returns></returns>
		public Result SetProbe1HighLimit(decimal value)
		{
			try
			{
				BluetoothProbeObject newConfig = _lastPacketReceived;
				newConfig.Sensor1HighLimit = value;

				_queuePacketsToSend.Enqueue(newConfig.GetSetInformationStructure(DetailsToUpdate.HighLimit1, 0));
				
				return Result.OK;
			}
			catch (Exception)
			{
				return Result.Failed;
			}
		}

		/// <summary>
		/// Sets the low limit for Probe 1.
		/// </summary>
		/// <param name="value">The low limit value</param>
		/// <returns></returns>
		public Result SetProbe1LowLimit(decimal value)
		{
			try
			{
				BluetoothProbeObject newConfig = _lastPacketReceived;
				newConfig.Sensor1LowLimit = value;

				_queuePacketsToSend.Enqueue(newConfig.GetSetInformationStructure(DetailsToUpdate.LowLimit1, 0));
				
				return Result.OK;
			}
			catch (Exception)
			{
				return Result.Failed;
			}
		}

		/// <summary>
		/// Sets the high limit for Probe 2.
		/// </summary>
		/// <param name="value">The high limit value</param>
		/// <returns></returns>
		public Result SetProbe2HighLimit(decimal value)
		{
			try
			{
				BluetoothProbeObject newConfig = _lastPacketReceived;
				newConfig.Sensor2HighLimit = value;

				_queuePacketsToSend.Enqueue(newConfig.GetSetInformationStructure(DetailsToUpdate.HighLimit2, 0));
				
				return Result.OK;
			}
			catch (Exception)
			{
				return Result.Failed;
			}
		}

		/// <summary>
		/// Sets the low limit for Probe 2.
		/// </summary>
		/// <param name="value">The low limit value</param>
		/// <returns></returns>
		public Result SetProbe2LowLimit(decimal value)
		{
			try
			{
				BluetoothProbeObject newConfig = _lastPacketReceived;
				newConfig.Sensor2LowLimit = value;

				_queuePacketsToSend.Enqueue(newConfig.GetSetInformationStructure(DetailsToUpdate.LowLimit2, 0));
				
				return Result.OK;
			}
			catch (Exception)
			{
				return Result.Failed;
			}
		}

		/// <summary>
		/// Sets the rate upon which the dispatcher timer fires to read from the probe.
		/// </summary>
		/// <param name="value">The update interval.</param>
		/// <returns></returns>
		public Result SetUpdateInterval(TimeSpan value)
		{
			// Values under 300 ms throw instead of returning Failed, because the check sits
			// outside the try.
			if (value.TotalMilliseconds < 300)
				throw new ArgumentOutOfRangeException("value", "minimum update interval is 300ms");

			try
			{
				_updateInterval = value;

				if (_timer != null)
					_timer.Change(_updateInterval, _updateInterval);

				return Result.OK;
			}
			catch (Exception)
			{
				return Result.Failed;
			}
		}

		/// <summary>
		/// Identifies the probe (causes red diode to flash).
		/// </summary>
		/// <returns></returns>
		public Result IdentifyProbe()
		{
			try
			{
				// The packet is command type 0x07. The checksum goes into the last two bytes.
				// BitConverter writes it in the platform's byte order.
				byte[] commandPacket = new byte[BluetoothProbeObject.packetSize];

				// first byte = 0x07, second byte = 0x01
				commandPacket[0] = 0x07;
				commandPacket[1] = 0x01;

				// checksum = two special bytes at tail end
				Array.Copy(BitConverter.GetBytes(BluetoothProbeObject.GetChecksum(commandPacket)), 0, commandPacket, (int)BluetoothProbeObject.PacketOffsets.Checksum, 2);
	
				_queuePacketsToSend.Enqueue(commandPacket);
	
				// This sends the head of the queue at once. If settings were queued earlier, one
				// of those goes out first and this command waits for a tick.
				SendNextPacket();

				return Result.OK;
			}
			catch (Exception)
			{
				return Result.Failed;
			}
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// The timer is stopped first so that no tick writes to a stream being torn down. The
			// handler is unhooked before the stream is disposed.
			if (_timer != null)
			{
				_timer.Dispose();
				_timer = null;
			}

			if (_stream != null)
			{
				_stream.ReceivedPacket -= StreamReceivedPacket;
				_stream.Dispose();
				_stream = null;
			}

			if (_client != null)
			{
				try
				{
					// Exceptions from disposing the client are ignored so that Dispose always
					// completes.
					_client.Dispose();
				}
				catch (Exception)
				{
				}

				_client = null;
			}
		}

		/// <summary>
		/// Fires when the timer elapses.
		/// </summary>
		/// <param name="e"></param>
		private void TimerElapsed(object e)
		{
			SendNextPacket();
		}

		/// <summary>
		/// Interprets the battery voltage.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		private static decimal InterpretBatteryLevel(decimal value)
		{
			// Below 1.1 V the level is 0. At 1.15 V it is (0.05 × 250) = 12.5, which becomes 12
			// after the int cast. At 1.2 V it is 25. At 1.25 V or above it is clamped to 100.
			decimal interpreted;

			if (value >= 1.2m) // charging
			{
				interpreted = 25m + (value - 1.2m) * 1500.0m;
				if (interpreted > 100)
					interpreted = 100;
			}
			else if (value >= 1.1m) // not charging
			{
				interpreted = (value - 1.1m) * 250.0m;
				if (interpreted > 25)
					interpreted = 25;
			}
			else
				interpreted = 0;

			return interpreted;
		}
		
		/// <summary>
		/// Fires when a packet is received.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="BluetoothPacketReceivedEventArgs"/> instance containing the event data.</param>
		private void StreamReceivedPacket(object sender, BluetoothPacketReceivedEventArgs e)
		{
			if (e.ProbeObject != null)
			{
				// Only type 0x01 packets update the cache and raise newReading. Type 0x02 packets
				// are parsed but ignored here.
				if (e.internalBytes[0] == 0x01) // the probe is sending through a normal recording packet
				{
					_lastPacketReceived = e.ProbeObject;

					ProbeResultEventArgs pe = new ProbeResultEventArgs();

					pe.BatteryLevel = (int) InterpretBatteryLevel(e.ProbeObject.BatteryVoltage);
					pe.CalibrationDate = e.ProbeObject.CalibratedAt;
					pe.NumberInputsValid = e.ProbeObject.Sensor2Type == SensorTypes.NotPresent ? 1 : 2;
					pe.Probe1HighLimit = Math.Round(e.ProbeObject.Sensor1HighLimit, 1);
					pe.Probe1LowLimit = Math.Round(e.ProbeObject.Sensor1LowLimit, 1);
					pe.Probe1Name = e.ProbeObject.Sensor1Name;
					pe.Probe1Reading = Math.Round(e.ProbeObject.Sensor1Reading, 1);
					pe.Probe1Trim = Math.Round(e.ProbeObject.Sensor1Trim, 1);
					pe.Probe2HighLimit = Math.Round(e.ProbeObject.Sensor2HighLimit, 1);
					pe.Probe2LowLimit = Math.Round(e.ProbeObject.Sensor2LowLimit, 1);
					pe.Probe2Name = e.ProbeObject.Sensor2Name;
					pe.Probe2Reading = Math.Round(e.ProbeObject.Sensor2Reading, 1);
					pe.Probe2Trim = Math.Round(e.ProbeObject.Sensor2Trim, 1);
					pe.SerialNumber = e.ProbeObject.SerialNumber;

					// The handler is copied to a local so that an unsubscribe between check and
					// call cannot null it. All events are raised on the stream's read thread.
					ProbeResultDelegate handler = newReading;
					if (handler != null)
						handler(this, pe);
				}
			}
			else
			{
				// Packets that were not parsed are dispatched by their first byte. Unknown types
				// are dropped.
				if (e.internalBytes[0] == 0x05) // shutdown
				{
					ProbeShutdownDelegate shutdownHandler = probeShuttingDown;
					if (shutdownHandler != null)
						shutdownHandler(this, new ProbeShutdownEventArgs());
				}

				if (e.internalBytes[0] == 0x03) // button press
				{
					ButtonPressedDelegate buttonHandler = buttonPressed;
					if (buttonHandler != null)
						buttonHandler(this, new ButtonPressedEventArgs());
				}
			}
		}

		/// <summary>
		/// Sends the next packet.
		/// </summary>
		private void SendNextPacket()
		{
			// When nothing is queued, each tick sends the fixed poll packet with its own preset
			// checksum bytes.
			if (_queuePacketsToSend.Count == 0)
			{
				// default packet is to read the latest values
				byte[] retrievePacket = new byte[BluetoothProbeObject.packetSize];

				retrievePacket[0] = 0x01;
				retrievePacket[1] = 0x01;

				retrievePacket[2] = 0xFF;
				retrievePacket[3] = 0xFF;

				retrievePacket[126] = 0xA5;
				retrievePacket[127] = 0x88;

				SendPacket(retrievePacket);
			}
			else
			{
				// check queued packets (first byte indicates type of settings being sent)
				// configuration packets = 0x06
				// command packets = 0x07
				try
				{
					// Dequeue runs on timer and caller threads. If the queue empties in between,
					// the InvalidOperationException is swallowed and nothing is sent.
					byte[] newPacket = _queuePacketsToSend.Dequeue();
					SendPacket(newPacket);
				}
				catch (InvalidOperationException)
				{
					
				}
			}
		}

		/// <summary>
		/// Sends the packet.
		/// </summary>
		/// <param name="value">The value.</param>
		private void SendPacket(byte[] value)
		{
			// With no stream, or one that cannot write, the packet is dropped silently.
			if (_stream != null)
			{
				if (_stream.CanWrite)
				{
					_stream.SendPacket(value);
				}
			}
		}
	}
}
