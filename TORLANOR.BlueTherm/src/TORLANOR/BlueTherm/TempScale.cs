/*
 * Enumerations listing sensor kinds and measurement units.
 */
namespace TORLANOR.BlueTherm
{
	enum SensorTypes
	{
		/// <summary>
		/// Probe counts one valid input when sensor 2 reports this.
		/// </summary>
		NotPresent,
		TemperatureThermocouple,
		TemperatureThermistor,
		TemperaturePT100,
		Humidity,
	}

	enum Units
	{
		Unknown,
		DegreesC,	
		DegreesF,
		Kelvin,
		RH
	}
}
