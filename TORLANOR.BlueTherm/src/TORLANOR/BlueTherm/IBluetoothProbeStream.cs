using System;

namespace TORLANOR.BlueTherm
{
	/// <summary>
	/// An interface to define the behaviour of a stream object that can send packetized data to the Bluetooth module
	/// </summary>
	internal interface IBluetoothProbeStream : IDisposable
	{
		/// <summary>
		/// Gets a value indicating whether this instance can read.
		/// </summary>
		/// <value><c>true</c> if this instance can read; otherwise, <c>false</c>.</value>
		bool CanRead { get; }

		/// <summary>
		/// Gets a value indicating whether this instance can write.
		/// </summary>
		/// <value><c>true</c> if this instance can write; otherwise, <c>false</c>.</value>
		bool CanWrite { get; }

		/// <summary>
		/// When overriden in a derived class, clears all buffers for this stream and causes any buffered data to be written to the underlying device.
		/// </summary>
		void Flush();

		/// <summary>
		/// Closes the current stream and releases any resources (such as sockets and file handles) associated with the current stream.
		/// </summary>
		void Close();

		/// <summary>
		/// Sends the packet.
		/// </summary>
		/// <param name="payload">The payload.</param>
		/// <returns></returns>
		bool SendPacket(byte[] payload);

		/// <summary>
		/// Occurs when a packet is received.
		/// </summary>
		event EventHandler<BluetoothPacketReceivedEventArgs> ReceivedPacket;
	}
}
