using System;
using System.Runtime.InteropServices;

namespace TORLANOR.BlueTherm
{
    /// <summary>
    /// The event arguments for the ButtonPressed event @see Library.ButtonPressed.
    /// This contains details about when the button was pressed.
    /// </summary>
    [Guid("CEFA870D-B3E2-4DD8-AC44-ECED54077315")]
    [ComVisible(false)]
    public class ButtonPressedEventArgs : EventArgs, IButtonPressedEventArgs
    {
        /// <summary>
        /// Stays DateTime.MinValue until a value is assigned, so an unset press time is earlier
        /// than any real one.
        /// </summary>
        private DateTime whenPressed = DateTime.MinValue;

        /// <summary>
        /// The date and time that the button was pressed.  The date and time is
        /// initialised to read the date and time of the pressing, but it may be
        /// changed so that calculations can be made about use of the button using
        /// the now known to be accurate time by the Probe.
        /// </summary>
        public DateTime WhenPressed
        {
            get { return whenPressed; }
            // Settable so handlers can replace the recorded time with one corrected against the
            // probe's clock.
            set { whenPressed = value; }
        }
    }
}
