/*
 * Binds data access to the settings database file. The constructor calls the virtual
 * EnsureSettings, which at runtime creates the folder and an empty file when none exists;
 * subclasses override it to add their own tables. Outside runtime the path is null.
 */
using System.Data.SqlClient;
using System.IO;

namespace com.ralletro.sw.elmelin.data
{
    public class SettingsAccessBase : DataAccessBase
    {
        #region Constructors

        public SettingsAccessBase()
        {
            this.EnsureSettings();
        }

        #endregion

        #region Implementation

        protected override string DatabaseFilePath { get { return SettingsData.IsRuntime ? DataConfig.SettingsDataFilePath : null; } }

        protected virtual void EnsureSettings()
        {
            if (SettingsData.IsRuntime)
            {
                if (!File.Exists(this.DatabaseFilePath))
                {
                    // If settings data does not exist, create it 
                    DataConfig.EnsureApplicationDataFolder();
                    // SQLite opens a zero-length file as an empty database.
                    FileHelper.SaveAsFile(this.DatabaseFilePath, string.Empty);
                }
            }
        }

        // Check if data exists
        public static bool Exists()
        {
            return File.Exists(DataConfig.SettingsDataFilePath);
        }

        #endregion
    }
}
