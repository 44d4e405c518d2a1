/*
 * Supplies the application's version number as a fixed string through a static property.
 */
using System;

namespace com.ralletro.sw.elmelin.app.Constants
{
    class AppVersion
    {
        #region Constants and Fields

       internal static string Version
        {
             get { return "1.6"; }
        }

       #endregion
    }
}
