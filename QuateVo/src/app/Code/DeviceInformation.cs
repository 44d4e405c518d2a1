/*
 * Identifies the handheld's maker family by reading the OEM information string from the Windows CE
 * system parameters and matching keywords in it. GetPlatformName makes the native call and falls
 * back to a fixed placeholder when the call fails. getDeviceType lowercases that text, tests
 * keywords in a fixed order and returns the DeviceType of the first match, or OTH when none match.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace com.ralletro.sw.elmelin.app.Code
{
    class DeviceInformation
    {

        public enum DeviceType
        {
            SYMBOL,
            OPTICON,
            HONEYWELL,
            OTH,
            INTERMEC
        }

        private const int SPI_GETPLATFORMTYPE = 257;
        private const int SPI_GETOEMINFO = 258;  // 0x0102
        /// <summary>
        /// Binds to SystemParametersInfo in coredll. This string variant lets the OEM text be
        /// written straight into a StringBuilder.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SystemParametersInfo",
            SetLastError = true)]
        private static extern int SystemParametersInfoString(int uiAction,
            int uiParam, System.Text.StringBuilder pvParam, int fWinIni);

        /// <summary>
        /// Gets the name of the platform from a Windows device and returns it as a string.
        /// </summary>
        public static string GetPlatformName()
        {
            try
            {
                System.Text.StringBuilder platformNameFromWindowsDevice =
                    new System.Text.StringBuilder(256);

                // A nonzero result means success. The builder's capacity, 256, is passed as the
                // buffer size.
                if (SystemParametersInfoString(SPI_GETOEMINFO,
                    platformNameFromWindowsDevice.Capacity,
                    platformNameFromWindowsDevice, 0) != 0)
                {
                    return platformNameFromWindowsDevice.ToString();
                }
            }
            catch
            {
            }
            // A zero result or any exception from the native call ends here. The placeholder
            // contains no keyword, so getDeviceType maps it to OTH.
            return "<Unknown platform>";
        }

        public static DeviceType getDeviceType()
        {
            
            string platform = GetPlatformName().ToString().ToLower();

            // When the text holds several keywords, the earliest check wins: text containing both
            // "opticon" and "intermec" maps to OPTICON.
            if (platform.Contains("opticon"))
                return DeviceType.OPTICON ;

            if (platform.Contains("inventec"))
                return DeviceType.OPTICON;

            if (platform.Contains("symbol"))
                return DeviceType.SYMBOL;

            if (platform.Contains("motorola"))
                return DeviceType.SYMBOL;

            if (platform.Contains("intermec"))
                return DeviceType.INTERMEC;

            if (platform.ToString().Contains("honeywell"))
                return DeviceType.HONEYWELL;

            return DeviceType.OTH;
        }
    }
}
