/*
 * Opens the application database file and installs a new copy of it from a fixed archive. At
 * runtime the constructor throws when the file is missing; outside runtime Exists always returns
 * true. SaveNewDatabase runs its steps in order: it makes the folder, extracts the archive over it
 * and then adds extra columns to the freshly extracted file.
 */
using System;

namespace com.ralletro.sw.elmelin.data
{
    public class ApplicationData : DataAccessBase
    {
        protected override string DatabaseFilePath { get { return DataConfig.ApplicationDataFilePath; } }

        public ApplicationData()
        {
            if (!Exists())
            {
                 throw new data.exceptions.DatabaseNotFoundException();
            }
        }

        // Check if data exists
        public static bool Exists()
        {
            if (SettingsData.IsRuntime)
            {
                return System.IO.File.Exists(DataConfig.ApplicationDataFilePath);
            }
            return true;
        }

        public static void SaveNewDatabase()
        {
            DataConfig.EnsureApplicationDataFolder();
            UnzipFile();
            ProcessNewDatabase();
        }

        private static void UnzipFile()
        {
            try
            {
                // Reads a fixed archive at the device root and overwrites existing files.
                using (var zip = Ionic.Zip.ZipFile.Read(@"\downloadeddata.zip"))
                {
                    zip.ExtractAll(DataConfig.ApplicationDataPath, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                }
            }
            catch (Exception)
            {
                // A failure is passed on, so no column is added to an old or missing file.
                throw;
            }
        }

        private static void ProcessNewDatabase()
        {
            ApplicationData data = new ApplicationData();
            ClientData cdata = new ClientData();

            // Columns are added only when exactly one client is present; with none or several, the
            // extracted schema is left as it is. Each ALTER throws if its column already exists,
            // and the statements after it then do not run.
            if (cdata.ClientCount() == 1)
            {
                // is_new and upload_ref are the asset columns that Asset.FromId reads; upload_ref
                // on location is read whenever an asset's location is set.
                data.ExecuteNonQuery("alter table asset add column 'is_new' INT NOT NULL DEFAULT(0)");
                data.ExecuteNonQuery("alter table asset add column 'upload_ref' VARCHAR");
                data.ExecuteNonQuery("alter table asset add column 'oldassetid' INT");

                data.ExecuteNonQuery("alter table location add column 'is_new' INT NOT NULL DEFAULT(0)");
                data.ExecuteNonQuery("alter table location add column 'upload_ref' VARCHAR");
                data.ExecuteNonQuery("alter table location add column 'toplevel' INT NOT NULL DEFAULT(0)");
                data.ExecuteNonQuery("alter table location add column 'available' INT NOT NULL DEFAULT(0)");

                data.ExecuteNonQuery("alter table assetattributedetail add column 'is_new' INT NOT NULL DEFAULT(0)");
                data.ExecuteNonQuery("alter table assetattributedetail add column 'upload_ref' VARCHAR");
            }
        }
    }
}
