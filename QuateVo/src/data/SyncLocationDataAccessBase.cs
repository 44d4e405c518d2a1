using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Data.SQLite;
using Ionic.Zip;

namespace com.ralletro.sw.elmelin.data
{
    /// <summary>
    /// Builds a separate database holding only the unsent handheld locations, which is then zipped
    /// for upload.
    /// </summary>
    public class SyncLocationDataAccessBase : DataAccessBase
    {
        const string CONNECTION_STRING_FORMAT = "Data Source={0};Version=3;";

        
        public SyncLocationDataAccessBase()
        {
            // Runs on every construction, so each instance rebuilds the file from scratch.
            EnsureSettings();
        }

        protected override string DatabaseFilePath
        {
            get
            {
                if (SettingsData.IsRuntime)
                    return DataConfig.SyncLocationDataFilePath;
                return null;
            }
        }

        protected virtual void EnsureSettings()
        {
            if (SettingsData.IsRuntime)
            {
                // Any earlier sync file is removed first, so rows are never imported twice into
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
            ExecuteNonQuery("CREATE TABLE 'handheldlocation' ('uuid' VARCHAR UNIQUE , 'newParentLocation' VARCHAR , 'locationTypeText' VARCHAR , 'id' BIGINT , 'name' VARCHAR , 'parentLocation_id' BIGINT , 'client_id' BIGINT , 'longitude' VARCHAR , 'latitude' VARCHAR , 'altitude' VARCHAR , 'healthAndSafetyRisks' VARCHAR , 'riskRating' INTEGER , 'uploaded' BOOLEAN , PRIMARY KEY ('id') )");
        }

        /// <summary>
        /// Copies every row not yet uploaded from the saved database into the sync file; errors
        /// from the attach or the copy are passed on, so no empty upload is sent.
        /// </summary>
        public void importData()
        {
            SQLiteConnection dbConn = new SQLiteConnection(string.Format(CONNECTION_STRING_FORMAT, DatabaseFilePath));
            SQLiteCommand command = new SQLiteCommand();
            try
            {
                dbConn.Open();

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
                sql = "INSERT INTO handheldlocation('uuid' , 'newParentLocation', 'locationTypeText', 'id', 'name', 'parentLocation_id', 'client_id', 'longitude', 'latitude', 'altitude', 'healthAndSafetyRisks', 'riskRating', 'uploaded') SELECT * FROM db1.handheldlocation WHERE uploaded = 'false';";

                command.CommandText = sql;
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (Exception) { throw; }
            }
            finally
            {
                dbConn.Close();
                GC.Collect();
            }
        }

        /* returns if there is any unprocessed data */
        public static bool Exists()
        {
            return File.Exists(DataConfig.SyncLocationDataFilePath);
        }

        /// <summary>
        /// Writes a JSON request to \jsonreq whose database field is the zipped sync file encoded
        /// as Base64.
        /// </summary>
        public static void SerialiseLocationDatabase(string handheldID, long clientId)
        {
            //zip db
            if (File.Exists("\\savelocdata.zip"))
                File.Delete("\\savelocdata.zip");

            using (ZipFile zip = new ZipFile())
            {
                zip.AddFile(DataConfig.SyncLocationDataFilePath, "\\");
                zip.Save("\\savelocdata.zip");
            }

            //base64 encode the zip into the json request
            FileStream srcFile = new FileStream("\\savelocdata.zip", FileMode.Open, FileAccess.Read);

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
            // The buffer length 3840 is a multiple of 3, so each full chunk encodes without
            // padding and the joined chunks form one valid Base64 string.
            int bytesRead;
            while ((bytesRead = srcFile.Read(array, 0, array.Length)) > 0)
            {
                sw.Write(Convert.ToBase64String(array, 0, bytesRead));
            }
            srcFile.Close();

            sw.Write("\"},\"message\":\"OK\",\"response\":\"DATA_UPLOAD\"}}");
            sw.Close();

        }

        public static void Delete()
        {
            File.Delete(DataConfig.SyncLocationDataFilePath);
        }
    }
}
