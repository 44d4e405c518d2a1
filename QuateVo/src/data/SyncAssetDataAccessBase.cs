using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Data.SQLite;
using Ionic.Zip;

namespace com.ralletro.sw.elmelin.data
{
    /// <summary>
    /// Builds a separate database holding the unsent handheld assets and all their attribute
    /// details for upload.
    /// </summary>
    public class SyncAssetDataAccessBase : DataAccessBase
    {
        const string CONNECTION_STRING_FORMAT = "Data Source={0};Version=3;";


        public SyncAssetDataAccessBase()
        {
            // Runs on every construction, so each instance deletes and rebuilds the sync file.
            EnsureSettings();
        }

        protected override string DatabaseFilePath
        {
            get
            {
                if (SettingsData.IsRuntime)
                    return DataConfig.SyncAssetDataFilePath;
                return null;
            }
        }

        protected virtual void EnsureSettings()
        {
            if (SettingsData.IsRuntime)
            {
                // The earlier sync file is removed first, so rows are never imported twice into
                // it.
                File.Delete(DatabaseFilePath);

                // Make sure all the neccessary paths are in place.
                DataConfig.EnsureApplicationDataFolder();

                // Create an empty database file.
                FileHelper.SaveAsFile(DatabaseFilePath, string.Empty);

                // Create default tables.
                EnsureTables();

                //copy in the records from the live db
                importData();
            }
        }

        private void EnsureTables()
        {
            ExecuteNonQuery("CREATE TABLE 'handheldassetattributedetail' ('uuid' VARCHAR UNIQUE , 'newAssetUUID' VARCHAR , 'id' BIGINT , 'asset_id' BIGINT , 'assetAttributeDefinition_id' BIGINT , 'attributeText' VARCHAR , 'updating' BOOLEAN, PRIMARY KEY ('id') )");
            ExecuteNonQuery("CREATE TABLE 'handheldassetv2' ('uuid' VARCHAR UNIQUE , 'oldassetid' BIGINT, 'addedByUserId' BIGINT, 'newLocationUUID' VARCHAR , 'id' BIGINT , 'name' VARCHAR , 'assetStatus' VARCHAR , 'barcode' VARCHAR , 'rfid' VARCHAR , 'assetIdentifier' VARCHAR , 'assettype_id' BIGINT , 'location_id' BIGINT , 'riskRating' INTEGER , 'groupcode1' VARCHAR , 'groupcode2' VARCHAR , 'uploaded' BOOLEAN , PRIMARY KEY ('id') )");
        }

        /// <summary>
        /// Copies the assets not yet uploaded and every attribute detail row from the saved
        /// database; a failing step is passed on, so no incomplete upload is sent.
        /// </summary>
        public void importData()
        {
            SQLiteConnection dbConn = new SQLiteConnection(string.Format(CONNECTION_STRING_FORMAT, DatabaseFilePath));
            SQLiteCommand command = new SQLiteCommand();
            // The connection is opened before the try block, so a failed open skips the finally
            // and its close.
            dbConn.Open();
            try
            {
                // Doubling single quotes keeps a quote in the path from ending the SQL string
                // literal.
                // SQLite opens the file itself, so the path takes this system's separators.
                string sql = "ATTACH 'file:" + DataConfig.SavedDataFilePath.Replace('\\', Path.DirectorySeparatorChar).Replace("'", "''") + "' AS db1";
                command.CommandText = sql;
                command.Connection = dbConn;
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (Exception) { throw; }

                // SELECT * relies on the source table listing its columns in the same order as
                // this column list.
                sql = "INSERT INTO 'handheldassetv2' ('uuid', 'oldassetid', 'addedByUserId', 'newLocationUUID', 'id', 'name', 'assetStatus', 'barcode', 'rfid', 'assetIdentifier', 'assettype_id', 'location_id', 'riskRating', 'groupcode1', 'groupcode2', 'uploaded' ) SELECT * FROM db1.handheldassetv2 WHERE uploaded = 'false';";

                command.CommandText = sql;
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (Exception) { throw; }

                // Attribute details are copied without an uploaded filter, so all of them are sent
                // each time.
                sql = "INSERT INTO 'handheldassetattributedetail' ('uuid', 'newAssetUUID', 'id', 'asset_id', 'assetAttributeDefinition_id', 'attributeText', 'updating') SELECT * FROM db1.handheldassetattributedetail;";

                command.CommandText = sql;
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (Exception) { throw; }

            }
            finally
            {
                command.Connection.Close();
                GC.Collect();
            }
            
        }

        /* returns if there is any unprocessed data */
        public static bool Exists()
        {
            return File.Exists(DataConfig.SyncAssetDataFilePath);
        }

        /// <summary>
        /// Same request layout as the location upload; both write \jsonreq, so one request must be
        /// sent before the other overwrites it.
        /// </summary>
        public static void SerialiseAssetDatabase(string handheldID, long clientId)
        {
            //zip db
            if (File.Exists("\\saveassetdata.zip"))
                File.Delete("\\saveassetdata.zip");

            using (ZipFile zip = new ZipFile())
            {
                zip.AddFile(DataConfig.SyncAssetDataFilePath, "\\"); 
                zip.Save("\\saveassetdata.zip");
            }

            //base64 encode the zip into the json request
            FileStream srcFile = new FileStream("\\saveassetdata.zip", FileMode.Open, FileAccess.Read);

            if (File.Exists("\\jsonreq"))
                File.Delete("\\jsonreq");

            // The file is ASCII, so handheldID must stay ASCII and must not hold quote characters,
            // which are not escaped.
            StreamWriter sw = new StreamWriter("\\jsonreq", false, System.Text.Encoding.ASCII);
            //write json message header
            sw.Write("{ \"handheldID\":\"");
            sw.Write(handheldID);
            sw.Write("\",\"clientID\":\"");
            sw.Write(clientId);
            sw.Write("\",\"codedDBPayload\":{\"dbpayload\":{\"database\":\"");

            //base64 the file directly to the fileand append to file
            Byte[] array = new byte[64 * 60];
            srcFile.Position = 0;
            // The buffer length 3840 is a multiple of 3, so each chunk encodes without padding and
            // the joined chunks form one valid Base64 string.
            int bytesRead;
            while ((bytesRead = srcFile.Read(array, 0, array.Length)) > 0)
            {
                sw.Write(Convert.ToBase64String(array, 0, bytesRead));
            }
            srcFile.Close();

            sw.Write("\"},\"message\":\"OK\",\"response\":\"DATA_UPLOAD\"}}");
            sw.Close();

        }

        /// <summary>
        /// Removes the sync database and its zip; \jsonreq is left in place.
        /// </summary>
        public static void Delete()
        {
            if (SyncAssetDataAccessBase.Exists())
            {
                File.Delete(DataConfig.SyncAssetDataFilePath);
            }
            if (File.Exists("\\saveassetdata.zip"))
                File.Delete("\\saveassetdata.zip");
        }
    }
}
