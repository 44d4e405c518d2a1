/*
 * Data access for the saved-data SQLite file. On construction at runtime, a missing file is
 * created empty and given its full set of tables. Outside runtime the database path is null and no
 * file is touched. Static helpers check for the saved file and delete it, or delete it together
 * with the sync and application files.
 */
using System;
using System.Data.SQLite;
using System.IO;
using Logger = com.ralletro.sw.elmelin.data.Logger;

namespace com.ralletro.sw.elmelin.data
{
    /// <summary>
    /// Extended data access base that is conntected to database store after reset.
    /// This class is extended to the actual database query
    /// </summary>
    public class SavedDataAccessBase : DataAccessBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SavedDataAccessBase()
        {
            // Creating any instance is enough to create the file and tables when they are missing.
            EnsureSettings();
        }

        /// <summary>
        /// Override the database file path to have new path location
        /// </summary>
        protected override string DatabaseFilePath
        {
            get
            {
                // Outside runtime the path is null; EnsureSettings tests IsRuntime first, so
                // File.Exists is never called with it there.
                if (SettingsData.IsRuntime)
                {
                    return DataConfig.SavedDataFilePath;
                }

                return null;
            }
        }

        /// <summary>
        /// Ensure the path to database is present.
        /// </summary>
        protected virtual void EnsureSettings()
        {
            // Tables are created only when the file was missing. A file that already exists is
            // left as it is, so schema changes below reach only newly created files.
            if (SettingsData.IsRuntime && !File.Exists(this.DatabaseFilePath))
            {
                DataConfig.EnsureApplicationDataFolder();
                // The folder and an empty file are made first, and the tables are then created
                // through ExecuteNonQuery using this class's path.
                FileHelper.SaveAsFile(this.DatabaseFilePath, string.Empty);
                EnsureTables();
            }
        }

        /// <summary>
        /// Create all available tables at the time of creation
        /// </summary>
        private void EnsureTables()
        {
            // Six tables hold locally made records waiting for upload: result notes, results,
            // locations, documents, asset attribute details and assets.
            this.ExecuteNonQuery("CREATE TABLE 'handheldresultnote' ('result_id' VARCHAR , 'watchUserList' VARCHAR , 'immediateActionRequired' BOOLEAN , 'text' VARCHAR , 'status' VARCHAR , 'updating' BOOLEAN)");
            this.ExecuteNonQuery("CREATE TABLE 'handheldresult' ('uuid' VARCHAR , 'assetId' BIGINT , 'testId' BIGINT , 'takenByUserId' BIGINT , 'newAssetUUID' VARCHAR , 'resultCompliance' VARCHAR , 'resultNumber' DOUBLE PRECISION , 'resultDate' BIGINT , 'resultText' VARCHAR , 'barcodeScanned' INT, 'probeCaptured' INT, 'couldNotTest' INT, 'testDate' BIGINT , 'testDateString' VARCHAR , 'resultDateString' VARCHAR , 'updating' BOOLEAN  DEFAULT '0', 'updated' BOOLEAN DEFAULT '0', PRIMARY KEY ('uuid') )");
            this.ExecuteNonQuery("CREATE TABLE 'handheldlocation' ('uuid' VARCHAR UNIQUE , 'newParentLocation' VARCHAR , 'locationTypeText' VARCHAR , 'id' BIGINT , 'name' VARCHAR , 'parentLocation_id' BIGINT , 'client_id' BIGINT , 'longitude' VARCHAR , 'latitude' VARCHAR , 'altitude' VARCHAR , 'healthAndSafetyRisks' VARCHAR , 'riskRating' INTEGER , 'uploaded' BOOLEAN , PRIMARY KEY ('id')  )");
            this.ExecuteNonQuery("CREATE TABLE 'handhelddocument' ('submissionUuid' VARCHAR UNIQUE, 'bytes' BLOB , 'result_id' VARCHAR , 'filename' VARCHAR , 'description' VARCHAR , 'keywords' VARCHAR, 'updating' BOOLEAN )");
            this.ExecuteNonQuery("CREATE TABLE 'handheldassetattributedetail' ('uuid' VARCHAR UNIQUE , 'newAssetUUID' VARCHAR , 'id' BIGINT , 'asset_id' BIGINT , 'assetAttributeDefinition_id' BIGINT , 'attributeText' VARCHAR , 'updating' BOOLEAN, PRIMARY KEY ('id') )");
            this.ExecuteNonQuery("CREATE TABLE 'handheldassetv2' ('uuid' VARCHAR UNIQUE , 'oldassetid' BIGINT,  'addedByUserId' BIGINT, 'newLocationUUID' VARCHAR , 'id' BIGINT , 'name' VARCHAR , 'assetStatus' VARCHAR , 'barcode' VARCHAR , 'rfid' VARCHAR , 'assetIdentifier' VARCHAR , 'assettype_id' BIGINT , 'location_id' BIGINT , 'riskRating' INTEGER , 'groupcode1' VARCHAR , 'groupcode2' VARCHAR , 'uploaded' BOOLEAN , PRIMARY KEY ('id') )");
        }

        /// <summary>
        /// Test if database file exist
        /// </summary>
        public static Boolean Exists()
        {
            // Reports only whether the saved-data file exists; the other data files are not
            // checked.
            return File.Exists(DataConfig.SavedDataFilePath);
        }

		/// <summary>
		/// Delete only the saved data file
		/// </summary>
		public static void DeleteSaveDataOnly()
		{
			// Removes only the saved-data file and leaves the sync and application files in place.
			File.Delete(DataConfig.SavedDataFilePath);
		}

        /// <summary>
        /// Delete the database file. Used with clean start
        /// </summary>
        public static void Delete()
        {
			// Each of the four files is deleted only if it exists, so a clean start works
			// whichever of them are present.
			if (File.Exists(DataConfig.SavedDataFilePath))
			{
				File.Delete(DataConfig.SavedDataFilePath);
			}

            if (File.Exists(DataConfig.SyncLocationDataFilePath))
            {
                File.Delete(DataConfig.SyncLocationDataFilePath);
            }

            if (File.Exists(DataConfig.SyncAssetDataFilePath))
            {
                File.Delete(DataConfig.SyncAssetDataFilePath);
            }

            if (File.Exists(DataConfig.ApplicationDataFilePath))
            {
                File.Delete(DataConfig.ApplicationDataFilePath);
            }
        }
    }
}
