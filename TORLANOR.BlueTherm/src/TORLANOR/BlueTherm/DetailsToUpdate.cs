using System;

namespace TORLANOR.BlueTherm
{
	/// <summary>
	/// A flags enum used to identify which properties on a probe object have been updated
	/// </summary>
	[Flags]
	internal enum DetailsToUpdate : ulong
	{
		None = 0x0,
		ProbeName = 0x1,
		SerialNumber = 0x2,
		HighLimit1 = 0x4,
		LowLimit1 = 0x8,
		Trim1 = 0x10,
		HighLimit2 = 0x20,
		LowLimit2 = 0x40,
		Trim2 = 0x80,
		Cal1 = 0x100,
		Cal2 = 0x200,
		Cal3 = 0x400,
		CalDate = 0x800,
		BatteryCondition = 0x1000,
		ProbeType = 0x2000,
		FirmwareVersion = 0x4000,
		Readings = 0x8000,
		/// <summary>
		/// 0xF8FF clears only the Cal1, Cal2 and Cal3 bits (0x0700). The CalDate bit stays set.
		/// </summary>
		AllBarCal = 0xF8FF, // everything but calibration - used to repackage back ready to send to the probe
		All = 0xFFFF // all details, as is received from the probe
	}
}
