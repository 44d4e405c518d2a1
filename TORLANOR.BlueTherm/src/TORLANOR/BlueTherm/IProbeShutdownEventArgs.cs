namespace TORLANOR.BlueTherm
{
	/// <summary>
	/// An interface used to define the behaviour of a probe shutdown event argument object
	/// </summary>
	public interface IProbeShutdownEventArgs
	{
		/// <summary>
		/// Gets or sets a value indicating whether the shutdown was initiated by the user.
		/// </summary>
		/// <value><c>true</c> if the user initiated the shutdown; otherwise, <c>false</c>.</value>
		bool IsUserInitiatedShutdown { get; set; }
	}
}
