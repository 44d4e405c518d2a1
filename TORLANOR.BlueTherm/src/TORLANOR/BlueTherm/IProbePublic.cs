using System;
using System.Runtime.InteropServices;

namespace TORLANOR.BlueTherm
{
	/// <summary>
	/// Attempting to connect to a probe has two kinds of results - no bluetooth stack available (not compatible), and failed to connect
	/// </summary>
	public enum Result
	{
		/// <summary>
		/// Connection result is unknown or not possible
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// Operation succeeded
		/// </summary>
		OK = 1,

		/// <summary>
		/// No probe is connected
		/// </summary>
		NotConnected = 2,

		/// <summary>
		/// No bluetooth client library is installed (can happen with HP iPaqs)
		/// </summary>
		NoSupportedStack = 3,

		/// <summary>
		/// The operation failed
		/// </summary>
		Failed = 255
	}

	/// <summary>
	/// A delegate which defines the signature of a <see cref="BlueTherm_Library.ProbeResultEventArgs"/> event
	/// </summary>
	/// <param name="sender">The object which raised the event</param>
	/// <param name="e">The event arguments</param>
	public delegate void ProbeResultDelegate(object sender, BlueTherm_Library.ProbeResultEventArgs e);

	/// <summary>
	/// A delegate which defines the signature of a <see cref="ButtonPressedEventArgs"/> event
	/// </summary>
	/// <param name="sender">The object which raised the event</param>
	/// <param name="e">The event arguments</param>
	public delegate void ButtonPressedDelegate(object sender, ButtonPressedEventArgs e);

	/// <summary>
	/// A delegate which defines the signature of a <see cref="ProbeShutdownEventArgs"/> event
	/// </summary>
	/// <param name="sender">The object which raised the event</param>
	/// <param name="e">The event arguments</param>
	public delegate void ProbeShutdownDelegate(object sender, ProbeShutdownEventArgs e);
	
	/// <summary>
	/// An interface defining the behaviour of a BlueTherm probe
	/// </summary>
	[Guid("BBD4DC9F-1668-412C-B386-D636FF4512CD")]
	[ComVisible(false)]
	public interface IProbe : IDisposable
	{
		/// <summary>
		/// Connects to a probe using the probe's bluetooth address
		/// </summary>
		/// <param name="address">The bluetooth address of the probe, as a unique number</param>
		/// <returns>Returns a Results enum value indicating the result of the function</returns>
		/// <remarks>Example: 00:06:7C:00:47:6D becomes 0x00067C00476D / 7129645729645 (unique number)</remarks>
		FullResult Connect(long address);
		
		/// <summary>
		/// Disconnects the instance from the probe
		/// </summary>
		/// <returns>Returns a Results enum value indicating the result of the function</returns>
		Result Disconnect();

		/// <summary>
		/// Determines whether this instance is connected.
		/// </summary>
		/// <returns><c>true</c> if this instance is connected; otherwise, <c>false</c>.</returns>
		bool IsConnected();

		/// <summary>
		/// The 'NewReading' event is raised whenever a probe sends an update to the host (regular event interval as well as buttons pressed on the probe)
		/// </summary>
		event ProbeResultDelegate newReading;

		/// <summary>
		/// The 'ButtonPressed' event is raised whenever a button press occurs on the probe
		/// </summary>
		event ButtonPressedDelegate buttonPressed;

		/// <summary>
		/// The 'ProbeShuttingDown' event is raised when the probe is about to shut down as a result of user interaction (powering down the probe) or timeout
		/// </summary>
		event ProbeShutdownDelegate probeShuttingDown;

		/// <summary>
		/// Sets the name for Probe 1.
		/// </summary>
		/// <param name="value">The value for the name.</param>
		/// <returns></returns>
		Result SetProbe1Name(string value);

		/// <summary>
		/// Sets the name for Probe 2.
		/// </summary>
		/// <param name="value">The value for the name.</param>
		/// <returns></returns>
		Result SetProbe2Name(string value);

		/// <summary>
		/// Sets the trim for Probe 1.
		/// </summary>
		/// <param name="value">The trim offset value</param>
		/// <returns></returns>
		Result SetProbe1Trim(decimal value);

		/// <summary>
		/// Sets the trim for Probe 2.
		/// </summary>
		/// <param name="value">The trim offset value</param>
		/// <returns></returns>
		Result SetProbe2Trim(decimal value);

		/// <summary>
		/// Sets the high limit for Probe 1.
		/// </summary>
		/// <param name="value">The high limit value</param>
		/// <returns></returns>
		Result SetProbe1HighLimit(decimal value);

		/// <summary>
		/// Sets the low limit for Probe 1.
		/// </summary>
		/// <param name="value">The low limit value</param>
		/// <returns></returns>
		Result SetProbe1LowLimit(decimal value);

		/// <summary>
		/// Sets the high limit for Probe 2.
		/// </summary>
		/// <param name="value">The high limit value</param>
		/// <returns></returns>
		Result SetProbe2HighLimit(decimal value);
		
		/// <summary>
		/// Sets the low limit for Probe 2.
		/// </summary>
		/// <param name="value">The low limit value</param>
		/// <returns></returns>
		Result SetProbe2LowLimit(decimal value);

		/// <summary>
		/// Sets the rate upon which the dispatcher timer fires to read from the probe.
		/// </summary>
		/// <param name="value">The update interval.</param>
		/// <returns></returns>
		Result SetUpdateInterval(TimeSpan value);

		/// <summary>
		/// Identifies the probe (causes red diode to flash).
		/// </summary>
		/// <returns></returns>
		Result IdentifyProbe();
	}
}
