using System;

namespace TORLANOR.BlueTherm
{
	/// <summary>
	/// An interface used to define the behaviour of a button pressed event argument object
	/// </summary>
	public interface IButtonPressedEventArgs
	{
		/// <summary>
		/// Gets or sets when the button was pressed.
		/// </summary>
		/// <value>The time of the button press.</value>
		DateTime WhenPressed { get; set; }
	}
}
