using System;
using System.ComponentModel;
using BlueTherm_Library;

namespace TORLANOR.BlueTherm
{
	/// <summary>
	/// An interface to define the behaviour of a BlueTherm bluetooth probe object
	/// </summary>
	internal interface IBluetoothProbeObject : INotifyPropertyChanged
	{
		#region Get and set (state read from / sent to probe)
		/// <summary>
		/// Gets or sets the serial number of this probe instance
		/// </summary>
		/// <value>The serial number.</value>
		[Description("The serial Number of the probe")]
		[Category("Probe Configuration")]
		string SerialNumber { get; set; }

		/// <summary>
		/// Gets or sets the probe 1 name.
		/// </summary>
		/// <value>The name of the probe 1.</value>
		string Sensor1Name { get; set; }

		/// <summary>
		/// Gets or sets the probe 2 name.
		/// </summary>
		/// <value>The name of the probe 2.</value>
		string Sensor2Name { get; set; }

		/// <summary>
		/// Gets or sets the sensor 1 high limit.
		/// </summary>
		/// <value>The sensor 1 high limit.</value>
		[Description("The high limit for sensor 1")]
		[Category("Sensor 1")]
		decimal Sensor1HighLimit { get; set; }

		/// <summary>
		/// Gets or sets the sensor 1 low limit.
		/// </summary>
		/// <value>The sensor 1 low limit.</value>
		[Description("The low limit for sensor 1")]
		[Category("Sensor 1")]
		decimal Sensor1LowLimit { get; set; }

		/// <summary>
		/// Gets or sets the sensor 1 offset/trim.
		/// </summary>
		/// <value>The sensor 1 trim.</value>
		[Description("The trim for sensor 1")]
		[Category("Sensor 1")]
		decimal Sensor1Trim { get; set; }

		/// <summary>
		/// Gets or sets the sensor 2 high limit.
		/// </summary>
		/// <value>The sensor 2 high limit.</value>
		[Description("The high limit for sensor 2")]
		[Category("Sensor 2")]
		decimal Sensor2HighLimit { get; set; }

		/// <summary>
		/// Gets or sets the sensor 2 low limit.
		/// </summary>
		/// <value>The sensor 2 low limit.</value>
		[Category("Sensor 2")]
		[Description("The low limit for sensor 2")]
		decimal Sensor2LowLimit { get; set; }

		/// <summary>
		/// Gets or sets the sensor 2 offset/trim.
		/// </summary>
		/// <value>The sensor 2 trim.</value>
		[Description("The trim for sensor 2")]
		[Category("Sensor 2")]
		decimal Sensor2Trim { get; set; }
		#endregion

		#region Get only (internal state)

		/// <summary>
		/// Gets the firmware version reported by the probe.
		/// </summary>
		/// <value>The firmware version.</value>
		[Description("The version of the firmware in the probe")]
		[Category("Probe Configuration")]
		Version FirmwareVersion { get; }

		/// <summary>
		/// Sets the retrieve information structure, when not sending an information structure to the probe.
		/// </summary>
		/// <param name="value">The value.</param>
		[Browsable(false)]
		void SetRetrieveInformationStructure(byte[] value);

		/// <summary>
		/// Gets the CalibratedAt - date the probe is calibrated until as bytes.
		/// </summary>
		/// <value>The date the probe is calibrated until as bytes.</value>
		[Category("Probe Configuration")]
		[Description("The date and time that the probe was calibrated - as bytes")]
		string CalibratedAtAsBytes { get; }

		/// <summary>
		/// Gets the CalibratedAt - date the probe is calibrated until.
		/// </summary>
		/// <value>The date the probe is calibrated until.</value>
		[Category("Probe Configuration")]
		[Description("The date and time that the probe was calibrated")]
		DateTime CalibratedAt { get; }

		/// <summary>
		/// Gets or sets the minus forty. Cal value at -40'C
		/// </summary>
		/// <value>The zero calibration.</value>
		[Description("The AtoD reading at -40°C")]
		[Category("Probe Configuration")]
		ushort MinusFortyCal { get; set; }

		/// <summary>
		/// Gets or sets one fifty. Cal value at 150'C
		/// </summary>
		/// <value>The over range calibration.</value>
		[Category("Probe Configuration")]
		[Description("The AtoD reading at 150°C")]
		ushort OneFiftyCal { get; set; }

		/// <summary>
		/// Gets or sets the sensor 1 type.
		/// </summary>
		/// <value>The sensor 1 type.</value>
		[Category("Sensor 1")]
		[Description("The type of sensor 1")]
		SensorTypes Sensor1Type { get; }

		/// <summary>
		/// Gets or sets the type of the sensor 2. 
		/// </summary>
		/// <value>The type of the sensor 2.</value>
		[Category("Sensor 2")]
		[Description("The type of sensor 2")]
		SensorTypes Sensor2Type { get; }

		/// <summary>
		/// Gets or sets the sensor 1 units.
		/// </summary>
		/// <value>The sensor 1 units.</value>
		[Category("Sensor 1")]
		[Description("The units for sensor 1")]
		Units Sensor1Units { get; set; }

		/// <summary>
		/// Gets or sets the sensor 2 units.
		/// </summary>
		/// <value>The sensor 2 units.</value>
		[Category("Sensor 2")]
		[Description("The units for sensor 2")]
		Units Sensor2Units { get; set; }

		/// <summary>
		/// Gets or sets probe 1 reading mask (as a visual indication of error).
		/// </summary>
		/// <value>The sensor 1 reading.</value>
		[Category("Sensor 1")]
		[Description("The reading for sensor 1")]
		DecimalReading Sensor1Reading { get; }

		/// <summary>
		/// Gets or sets probe 2 reading mask (as a visual indication of error).
		/// </summary>
		/// <value>The Probe 2 reading.</value>
		[Category("Sensor 2")]
		[Description("The reading for sensor 2")]
		DecimalReading Sensor2Reading { get; }
		#endregion

		/// <summary>
		/// Gets or sets the calibration 1.
		/// </summary>
		/// <value>The calibration 1.</value>
		decimal Cal1 { get; set; }

		/// <summary>
		/// Gets or sets the calibration 2.
		/// </summary>
		/// <value>The calibration 2.</value>
		decimal Cal2 { get; set; }

		/// <summary>
		/// Gets or sets the calibration 3.
		/// </summary>
		/// <value>The calibration 3.</value>
		decimal Cal3 { get; set; }

		/// <summary>
		/// Gets the battery temperature as reported by the probe.
		/// </summary>
		/// <value>The battery temperature.</value>
		decimal BatteryTemperature { get; set; }

		/// <summary>
		/// Gets or sets the battery voltage.
		/// </summary>
		/// <value>The battery voltage.</value>
		decimal BatteryVoltage { get; set; }
		
		/// <summary>
		/// Retrieves an information structure.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="sequenceNumber">The sequence number.</param>
		/// <returns></returns>
		[Browsable(false)]
		byte[] GetRetrieveInformationStructure(DetailsToUpdate value, int sequenceNumber);

		/// <summary>
		/// Gets a new (cached) information structure based on the stored values.
		/// </summary>
		/// <returns></returns>
		[Browsable(false)]
		byte[] GetSetInformationStructure(DetailsToUpdate value, int sequenceNumber);

		/// <summary>
		/// Gets a new (cached) information structure based on the stored values.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="sequenceNumber">The sequence number.</param>
		/// <param name="setReadings">if set to <c>true</c> [set readings].</param>
		/// <returns></returns>
		[Browsable(false)]
		byte[] GetSetInformationStructure(DetailsToUpdate value, int sequenceNumber, bool setReadings);
	}
}
