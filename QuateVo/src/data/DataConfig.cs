/*
 * Builds the paths of the application's data files, each a fixed file name inside one folder under
 * SystemFolders.ApplicationData. Each property formats its path again on every read, so nothing is
 * cached. The properties only build strings and never touch the disk. Code that writes these files
 * should call EnsureApplicationDataFolder first.
 */
using System.Windows.Forms;
using System.IO;

namespace com.ralletro.sw.elmelin.data
{
    public class DataConfig
    {
        private const string DATA_PATH = @"PrivaZo\ElmeLin";
        private const string DATA_FILE_NAME = "ixrovan.dat";
        private const string SETTINGS_FILE_NAME = "settings.dat";
        private const string SAVEDDATA_FILE_NAME = "savedata.dat";

        private const string SYNC_LOCATION_DATA_FILE_NAME = "locationsyncdata.dat";
        private const string SYNC_ASSET_DATA_FILE_NAME = "assetsyncdata.dat";

        /// <summary>
        /// As a public const, its value is copied into any other assembly that reads it, so
        /// changing it means rebuilding those assemblies.
        /// </summary>
        public const int RESULTS_TO_SYNC_AT_ONCE = 150;
        private const string SYNC_RESULT_DATA_FILE_NAME = "resultsyncdata.dat";


        internal static string ApplicationDataPath
        {
            // Parts are joined with backslashes, so the paths are Windows-style. DATA_PATH itself
            // contains a backslash, which makes the data folder two levels below the base folder.
            get { return string.Format(@"{0}\{1}", SystemFolders.ApplicationData, DATA_PATH); }
        }

        internal static string ApplicationDataFilePath
        {
            get{ return string.Format(@"{0}\{1}\{2}", SystemFolders.ApplicationData, DATA_PATH, DATA_FILE_NAME);}
        }

        internal static string SettingsDataFilePath
        {
            get { return string.Format(@"{0}\{1}\{2}", SystemFolders.ApplicationData, DATA_PATH, SETTINGS_FILE_NAME); }
        }

        internal static string SavedDataFilePath
        {
            get { return string.Format(@"{0}\{1}\{2}", SystemFolders.ApplicationData, DATA_PATH, SAVEDDATA_FILE_NAME); }
        }

        internal static string SyncLocationDataFilePath
        {
            get { return string.Format(@"{0}\{1}\{2}", SystemFolders.ApplicationData, DATA_PATH, SYNC_LOCATION_DATA_FILE_NAME); }
        }

        internal static string SyncAssetDataFilePath
        {
            get { return string.Format(@"{0}\{1}\{2}", SystemFolders.ApplicationData, DATA_PATH, SYNC_ASSET_DATA_FILE_NAME); }
        }


        internal static string SyncResultDataFilePath
        {
            get { return string.Format(@"{0}\{1}\{2}", SystemFolders.ApplicationData, DATA_PATH, SYNC_RESULT_DATA_FILE_NAME); }
        }

        internal static string SyncInfoFilePath
        {
            // Unlike the other paths, this file name is an inline literal rather than a named
            // constant.
            get { return string.Format(@"{0}\{1}\{2}", SystemFolders.ApplicationData, DATA_PATH, "info.txt"); }
        }

        /// <summary>
        /// CreateDirectory makes every missing folder along the path, so both levels of DATA_PATH
        /// are created in one call.
        /// </summary>
        internal static void EnsureApplicationDataFolder()
        {
            if (!Directory.Exists(ApplicationDataPath))
            {
                Directory.CreateDirectory(ApplicationDataPath);
            }
        }
    }
}
