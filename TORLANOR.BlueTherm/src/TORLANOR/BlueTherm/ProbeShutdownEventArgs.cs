using System;
using System.Runtime.InteropServices;

namespace TORLANOR.BlueTherm
{
    /// <summary>
    /// The event arguments that describe the shutdown of a
    /// probe.  This determines whether the shutdown is unexpected or whether
    /// the user or application has requested this shutdown.
    /// </summary>
    [Guid("F411335B-C7F5-4BC9-85ED-358EDE37F16C")]
    [ComVisible(false)]
    public class ProbeShutdownEventArgs : EventArgs, IProbeShutdownEventArgs
    {
        /// <summary>
        /// False until set, so the shutdown counts as unexpected unless the sender marks it user
        /// initiated.
        /// </summary>
        private bool isUserInitiatedShutdown;

        /// <summary>
        /// Determines whether the shutdown was as a result
        /// of a user initiated shutdown, or whether the shutdown is unexpected
        /// (that is the Bluetooth connection was prematurely stopped).
        /// </summary>
        public bool IsUserInitiatedShutdown
        {
            get { return isUserInitiatedShutdown; }
            set { isUserInitiatedShutdown = value; }
        }
    }
}
