using System;
using System.Runtime.InteropServices;

namespace BlueTherm_Library
{
	/// <summary>
	/// The object used to pass information to the application about a probe and its current state
	/// </summary>
	[Guid("0C1F3A8C-C87B-4E0B-9758-231F2BD81220")]
	[ComVisible(false)]
	public class ProbeResultEventArgs : EventArgs, TORLANOR.BlueTherm.IProbeResultEventArgs
	{
		/// <summary>
		/// This is a plain value holder that Probe fills per reading. Probe rounds readings, limits
		/// and trims to one decimal place. BatteryLevel is a whole percentage from 0 to 100,
		/// truncated, not rounded. Names and the serial number are passed through as received and
		/// may be null. CalibrationDate is the probe's date, not the time the event was raised.
		/// Setting properties here has no effect on the probe; use the Set methods on IProbe
		/// instead.
		/// </summary>
		private string _serialNumber;

		/// <summary>
		/// Gets or sets the serial number of the probe that generated the event
		/// </summary>
		/// <value>The serial number.</value>
		public string SerialNumber
		{
			get { return _serialNumber; }
			set { _serialNumber = value; }
		}

		private string _sensor1Name;

		/// <summary>
		/// Gets or sets the name assigned to sensor 1
		/// </summary>
		/// <value>The name of the probe 1.</value>
		public string Probe1Name
		{
			get { return _sensor1Name; }
			set { _sensor1Name = value; }
		}

		private string _sensor2Name;

		/// <summary>
		/// Gets or sets the name assigned to sensor 2
		/// </summary>
		/// <value>The name of the probe 2.</value>
		public string Probe2Name
		{
			get { return _sensor2Name; }
			set { _sensor2Name = value; }
		}

		private int _numberInputsValid;

		/// <summary>
		/// Gets or sets the number of valid inputs on the probe
		/// </summary>
		/// <value>The number input sensors on the probe.</value>
		public int NumberInputsValid
		{
			get { return _numberInputsValid; }
			set { _numberInputsValid = value; }
		}

		private decimal _sensor1HighLimit;

		/// <summary>
		/// Gets or sets the high limit set for sensor 1
		/// </summary>
		/// <value>The high limit for probe 1.</value>
		public decimal Probe1HighLimit
		{
			get { return _sensor1HighLimit; }
			set { _sensor1HighLimit = value; }
		}

		private decimal _sensor1LowLimit;

		/// <summary>
		/// Gets or sets the low limit set for sensor 1
		/// </summary>
		/// <value>The low limit for probe 1.</value>
		public decimal Probe1LowLimit
		{
			get { return _sensor1LowLimit; }
			set { _sensor1LowLimit = value; }
		}

		private decimal _sensor1Trim;

		/// <summary>
		/// Gets or sets the trim (offset) for sensor 1
		/// </summary>
		/// <value>The trim for probe 1.</value>
		public decimal Probe1Trim
		{
			get { return _sensor1Trim; }
			set { _sensor1Trim = value; }
		}

		private decimal _sensor2HighLimit;

		/// <summary>
		/// Gets or sets the high limit set for sensor 2
		/// </summary>
		/// <value>The high limit for probe 2.</value>
		public decimal Probe2HighLimit
		{
			get { return _sensor2HighLimit; }
			set { _sensor2HighLimit = value; }
		}

		private decimal _sensor2LowLimit;

		/// <summary>
		/// Gets or sets the low limit set for sensor 2
		/// </summary>
		/// <value>The low limit for probe 2.</value>
		public decimal Probe2LowLimit
		{
			get { return _sensor2LowLimit; }
			set { _sensor2LowLimit = value; }
		}

		private decimal _sensor2Trim;

		/// <summary>
		/// Gets or sets the trim (offset) for sensor 2
		/// </summary>
		/// <value>The trim for probe 2.</value>
		public decimal Probe2Trim
		{
			get { return _sensor2Trim; }
			set { _sensor2Trim = value; }
		}

		private int _batteryLevel;

		/// <summary>
		/// Gets or sets the battery level estimate (always 100% when connected to a battery charger or serial port)
		/// </summary>
		/// <value>The battery level.</value>
		public int BatteryLevel
		{
			get { return _batteryLevel; }
			set { _batteryLevel = value; }
		}

		private decimal _sensor1Reading;

		/// <summary>
		/// Gets or sets the latest reading from sensor 1
		/// </summary>
		/// <value>The probe 1 reading.</value>
		public decimal Probe1Reading
		{
			get { return _sensor1Reading; }
			set { _sensor1Reading = value; }
		}

		private decimal _sensor2Reading;

		/// <summary>
		/// Gets or sets the latest reading from sensor 2
		/// </summary>
		/// <value>The probe 2 reading.</value>
		public decimal Probe2Reading
		{
			get { return _sensor2Reading; }
			set { _sensor2Reading = value; }
		}

		private DateTime _calibrationDate;

		/// <summary>
		/// Gets or sets the calibration date.
		/// </summary>
		/// <value>The calibration date.</value>
		public DateTime CalibrationDate
		{
			get { return _calibrationDate; }
			set { _calibrationDate = value; }
		}
	}
}
