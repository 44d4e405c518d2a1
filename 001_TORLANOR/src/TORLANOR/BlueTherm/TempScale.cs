namespace TORLANOR.BlueTherm
{
	enum SensorTypes
	{
		NotPresent,
		TemperatureThermocouple,
		TemperatureThermistor,
		TemperaturePT100,
		/// <summary>
		/// Humidity shares value 2 with TemperatureThermistor, so the two cannot be told apart.
		/// </summary>
		Humidity = TemperatureThermistor,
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
