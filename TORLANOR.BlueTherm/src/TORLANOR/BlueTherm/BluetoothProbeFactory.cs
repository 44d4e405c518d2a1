using System.Runtime.InteropServices;

namespace TORLANOR.BlueTherm
{
	/// <summary>
	/// A factory for creating probes.
	/// </summary>
	[ComVisible(false)]
	public static class BluetoothProbeFactory
	{
		/// <summary>
		/// Gets a probe object.
		/// </summary>
		/// <returns></returns>
		public static IProbe GetProbeObject()
		{
			// Each call returns a new, unconnected Probe whose polling timer is stopped.
			return new Probe();
		}
	}
}
