using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Data;

using com.ralletro.sw.elmelin.data.exceptions;

namespace com.ralletro.sw.elmelin.data
{
    /// <summary>
    /// Wraps the native special-folder lookup. Outside runtime every path comes back as an empty
    /// string.
    /// </summary>
    public class SystemFolders
    {
        #region declarations

        /// <summary>
        /// The numbers are passed straight to the native call as folder ids, so they must not be
        /// renumbered.
        /// </summary>
        public enum SpecialFolderType
        {
            CSIDL_DESKTOP = 0,     //Path to the desktop folder.    \Windows\Desktop
            CSIDL_PROGRAMS = 2,    //Path to the Program Files folder.    \Program Files
            CSIDL_PERSONAL = 5,    //Path to the My Documents folder.    \My Documents
            CSIDL_FAVORITES_GRYPHON = 6,       //Path to the Favorites folder.    \Windows\Favorites
            CSIDL_STARTUP = 7,     //Path to the Windows Startup folder.    \Windows\StartUp
            CSIDL_APPDATA = 26,    //Path to application data folder.    \Application Data
        }

        [DllImport("coredll.dll")]
        private static extern int SHGetSpecialFolderPath(IntPtr hwndOwner,
            System.Text.StringBuilder lpszPath,
            int nFolder, int fCreate);

        #endregion

        #region properties

        /// <summary>
        /// Empty when not at runtime. At runtime, if the lookup finds nothing, the folder is
        /// created and looked up again. It throws DataException only if that second lookup is still
        /// empty.
        /// </summary>
        public static string ApplicationData
        {
            get
            {
                string retVal = string.Empty;

                if (SettingsData.IsRuntime)
                {
                    retVal = GetPath(SpecialFolderType.CSIDL_APPDATA);

                    if (string.IsNullOrEmpty(retVal))
                    {
                        //it doesn't already exist so we need to create it.
                        Directory.CreateDirectory("Application Data");

                        retVal = GetPath(SpecialFolderType.CSIDL_APPDATA);

                        if (string.IsNullOrEmpty(retVal))
                        {
                            throw new DataException("Folder Application Data is missing and cannot be created");
                        }
                    }
                }
                
                return retVal;
            }
        }

        #endregion

        #region methods

        public static string GetPath(SpecialFolderType folder)
        {
            // The native call fills this 255-character buffer. Its result code is not checked, so
            // a failed lookup simply returns the empty buffer.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(255);

            if (SettingsData.IsRuntime)
            {
                SHGetSpecialFolderPath(IntPtr.Zero, sb, (int)folder, 0);
            }
            
            return sb.ToString();
        }

        #endregion
    }
}
