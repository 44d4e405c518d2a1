using System;

namespace TORLANOR.BlueTherm
{
	/// <summary>
	/// An interface used to define the behaviour of a probe result event argument object
	/// </summary>
	public interface IProbeResultEventArgs
	{
		/// <summary>
		/// Gets or sets the serial number of the probe that generated the event
		/// </summary>
		/// <value>The serial number.</value>
		string SerialNumber { get; set; }

		/// <summary>
		/// Gets or sets the name assigned to sensor 1
		/// </summary>
		/// <value>The name of the probe 1.</value>
		string Probe1Name { get; set; }

		/// <summary>
		/// Gets or sets the name assigned to sensor 2
		/// </summary>
		/// <value>The name of the probe 2.</value>
		string Probe2Name { get; set; }

		/// <summary>
		/// Gets or sets the number of valid inputs on the probe
		/// </summary>
		/// <value>The number input sensors on the probe.</value>
		int NumberInputsValid { get; set; }

		/// <summary>
		/// Gets or sets the high limit set for sensor 1
		/// </summary>
		/// <value>The high limit for probe 1.</value>
		decimal Probe1HighLimit { get; set; }

		/// <summary>
		/// Gets or sets the low limit set for sensor 1
		/// </summary>
		/// <value>The low limit for probe 1.</value>
		decimal Probe1LowLimit { get; set; }

		/// <summary>
		/// Gets or sets the trim (offset) for sensor 1
		/// </summary>
		/// <value>The trim for probe 1.</value>
		decimal Probe1Trim { get; set; }

		/// <summary>
		/// Gets or sets the high limit set for sensor 2
		/// </summary>
		/// <value>The high limit for probe 2.</value>
		decimal Probe2HighLimit { get; set; }

		/// <summary>
		/// Gets or sets the low limit set for sensor 2
		/// </summary>
		/// <value>The low limit for probe 2.</value>
		decimal Probe2LowLimit { get; set; }

		/// <summary>
		/// Gets or sets the trim (offset) for sensor 2
		/// </summary>
		/// <value>The trim for probe 2.</value>
		decimal Probe2Trim { get; set; }

		/// <summary>
		/// Gets or sets the battery level estimate (always 100% when connected to a battery charger or serial port)
		/// </summary>
		/// <value>The battery level.</value>
		int BatteryLevel { get; set; }

		/// <summary>
		/// Gets or sets the latest reading from sensor 1
		/// </summary>
		/// <value>The probe 1 reading.</value>
		decimal Probe1Reading { get; set; }

		/// <summary>
		/// Gets or sets the latest reading from sensor 2
		/// </summary>
		/// <value>The probe 2 reading.</value>
		decimal Probe2Reading { get; set; }

		/// <summary>
		/// Gets or sets the calibration date.
		/// </summary>
		/// <value>The calibration date.</value>
		DateTime CalibrationDate { get; set; }
	}
}
