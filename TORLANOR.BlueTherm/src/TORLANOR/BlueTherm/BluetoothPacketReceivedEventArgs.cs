using System;

namespace TORLANOR.BlueTherm
{
	/// <summary>
	/// Event arguments for packets received
	/// </summary>
	internal class BluetoothPacketReceivedEventArgs : EventArgs
	{
		/// <summary>
		/// The byte array of the raw packet received
		/// </summary>
		public byte[] rawBytes;

		/// <summary>
		/// A utility object to interpret the packet as a BluetoothProbeObject class
		/// </summary>
		public BluetoothProbeObject interpreted;

		/// <summary>
		/// Initializes a new instance of the <see cref="BluetoothPacketReceivedEventArgs"/> class.
		/// </summary>
		/// <param name="value">The byte array received.</param>
		public BluetoothPacketReceivedEventArgs(byte[] value)
		{
			ReceivedAt = DateTime.Now;

			// This holds the reader's shared buffer, not a copy.
			rawBytes = value;

			// Only types 0x01 and 0x02 are parsed. For any other type ProbeObject is null, and
			// callers switch on the raw first byte.
			if ((rawBytes[0] == 0x01) || (rawBytes[0] == 0x02))
			{
				interpreted = new BluetoothProbeObject();
				interpreted.SetRetrieveInformationStructure(value);
			}
		}

		private DateTime _receivedAt;

		/// <summary>
		/// Gets or sets when the packet was received.
		/// </summary>
		/// <value>The received at.</value>
		public DateTime ReceivedAt
		{
			get { return _receivedAt; }
			set { _receivedAt = value; }
		}


		/// <summary>
		/// Interface to internal copy of data packet
		/// </summary>
		/// <value>The internal bytes.</value>
		public byte[] internalBytes
		{
			get { return rawBytes; }	
		}

		/// <summary>
		/// Gets the interpreted probe object.
		/// </summary>
		/// <value>The probe object.</value>
		public BluetoothProbeObject ProbeObject
		{
			get { return interpreted; }
		}
	}
}
