/*
 * Builds a fresh SQLite sync database, fills it with one batch of results copied from the saved
 * data, and packs it into an upload request. At runtime each new instance deletes the sync file,
 * recreates it empty and creates three tables; outside runtime the path is null and no file is
 * touched. importData then attaches the saved data, clears the local tables, flags a limited set
 * of results with updated='0' plus their documents and notes, and copies the flagged rows across.
 * The static methods zip the sync file, write it Base64-encoded into a JSON request file, and
 * delete the sync file and zip.
 */
namespace com.ralletro.sw.elmelin.data
{
    using System;
    using System.Data.SQLite;
    using System.IO;
    using System.Text;
    using Ionic.Zip;
    using com.ralletro.sw.elmelin.app.Code;
    using com.ralletro.sw.elmelin.app.Constants;

    public class SyncResultsDataAccessBase : DataAccessBase
    {
        /// <summary>
        /// Filled with the sync database path; Version=3 selects the SQLite 3 file format.
        /// </summary>
        private const string CONNECTION_STRING_FORMAT = "Data Source={0};Version=3;";

        public SyncResultsDataAccessBase() {
            EnsureSettings();
        }

        /// <summary>
        /// Null outside runtime, which is also when EnsureSettings skips all file work.
        /// </summary>
        protected override string DatabaseFilePath {
            get {
                    if (SettingsData.IsRuntime) {
                        return DataConfig.SyncResultDataFilePath;
                    } else {
                        return null;
                    }
            }
        }
        
        /// <summary>
        /// Each runtime construction discards any earlier sync file, so every instance starts with
        /// empty tables; the folder is ensured before the empty file is written into it, and the
        /// tables are created last.
        /// </summary>
        protected virtual void EnsureSettings() {
            if (SettingsData.IsRuntime) {
                File.Delete(this.DatabaseFilePath);
                DataConfig.EnsureApplicationDataFolder();
                FileHelper.SaveAsFile(this.DatabaseFilePath, string.Empty);
                this.EnsureTables();
            }
        }

        #region Schema
        /// <summary>
        /// Column order matters: importData copies with SELECT *, which maps columns by position,
        /// so these tables must list their columns in the same order as the saved data's tables.
        /// </summary>
        private void EnsureTables() {
            this.ExecuteNonQuery(@"CREATE TABLE 'handheldresultnote' ('result_id' VARCHAR , 'watchUserList' VARCHAR , 'immediateActionRequired' BOOLEAN , 'text' VARCHAR , 'status' VARCHAR, 'updating' BOOLEAN )");
            this.ExecuteNonQuery(@"CREATE TABLE 'handheldresult' ('uuid' VARCHAR , 'assetId' BIGINT , 'testId' BIGINT , 'takenByUserId' BIGINT , 'newAssetUUID' VARCHAR , 'resultCompliance' VARCHAR , 'resultNumber' DOUBLE PRECISION , 'resultDate' BIGINT , 'resultText' VARCHAR , 'barcodeScanned' INT, 'probeCaptured' INT, 'couldNotTest' INT, 'testDate' BIGINT , 'testDateString' VARCHAR , 'resultDateString' VARCHAR , 'updating' BOOLEAN, 'updated' BOOLEAN , PRIMARY KEY ('uuid') )");
            this.ExecuteNonQuery(@"CREATE TABLE 'handhelddocument' ('submissionUuid' VARCHAR UNIQUE, 'bytes' BLOB , 'result_id' VARCHAR , 'filename' VARCHAR , 'description' VARCHAR , 'keywords' VARCHAR, 'updating' BOOLEAN )");
        }
        #endregion

        /// <summary>
        /// Copies one batch from the attached saved data. A failed attach is passed on; every later
        /// step swallows its own exception, so a failed step leaves later steps to run on whatever
        /// state it left.
        /// </summary>
        public void importData()
        {
            // A connection of its own is opened because ATTACH applies only to the connection that
            // runs it, so every step below must go through this one connection.
            SQLiteConnection connection = new  SQLiteConnection(String.Format(CONNECTION_STRING_FORMAT, this.DatabaseFilePath));
            connection.Open();
            // attach the saved data so it can be copied across
            // SQLite opens the file itself, so the path takes this system's separators.
            string attachSQL = string.Format("ATTACH 'file:{0}' AS db1", DataConfig.SavedDataFilePath.Replace('\\', Path.DirectorySeparatorChar));
         
            SQLiteCommand attachCommand = new SQLiteCommand();
            attachCommand.CommandText = attachSQL;
            attachCommand.Connection = connection;
            try
            {
                attachCommand.ExecuteNonQuery();
            }
            catch (Exception)
            {
                // Without the saved data nothing can be copied, so no empty batch is sent.
                connection.Close();
                throw;
            }
            

            // now we wipe the old data
            string sql = "DELETE FROM handheldresult";
            // Clearing the local tables keeps a repeated call on the same instance from adding a
            // second batch on top of the first.
            attachCommand.CommandText = sql;
            try
            {
                attachCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }
            sql = "DELETE FROM handheldresultnote"; 
            attachCommand.CommandText = sql;
            try
            {
                attachCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }
            sql = "DELETE FROM handhelddocument";
            attachCommand.CommandText = sql;
            try
            {
                attachCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }

            // flag how many we're going to try this time.
            sql = string.Format("update db1.handheldresult SET updating = '1' WHERE uuid IN (SELECT uuid from db1.handheldresult WHERE updated='0' LIMIT {0})", DataConfig.RESULTS_TO_SYNC_AT_ONCE);
            
            // Only results with updated='0' are candidates, and LIMIT caps how many the subquery
            // picks: with a limit of 50 and 120 candidates, 50 are flagged.
            attachCommand.CommandText = sql;
            try
            {
                attachCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }
            // Documents and notes are flagged through their result_id, so they follow the results
            // just flagged and have no limit of their own; one result may bring many documents.
            sql = "update db1.handhelddocument SET updating = '1' WHERE result_id IN (SELECT uuid from db1.handheldresult WHERE updated='0' AND updating = '1')";
            
            attachCommand.CommandText = sql;
            try
            {
                attachCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }
            sql = "update db1.handheldresultnote SET updating = '1' WHERE result_id IN (SELECT uuid from db1.handheldresult WHERE updated='0' AND updating = '1')";
            attachCommand.CommandText = sql;
            try
            {
                attachCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }

            //bring back the results
            sql = @"INSERT INTO handheldresult (" +
                    "'uuid' " +
                 " , 'assetId' " +
                 " , 'testId' " +
                 " , 'takenByUserId' " +
                 " , 'newAssetUUID' " +
                 " , 'resultCompliance' " +
                 " , 'resultNumber' " +
                 " , 'resultDate' " +
                 " , 'resultText' " +
                 " , 'barcodeScanned' " +
                 " , 'probeCaptured' " +
                 " , 'couldNotTest' " +
                 " , 'testDate' " +
                 " , 'testDateString' " +
                 " , 'resultDateString' " +
                 " , 'updating' " +
                 " , 'updated') " +
              "SELECT * FROM db1.handheldresult " +
                "WHERE updating = '1' AND updated='0'"; 
            
            // The 17 listed columns take the saved row's values by position, so copied results
            // carry their flags as they stand: updating '1' and updated '0'.
            attachCommand.CommandText = sql;
            try
            {

                attachCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }

            // do any synced docs

            sql = @"INSERT INTO handhelddocument (" +
                 "'submissionUuid' "+
                 " , 'bytes' " +
                 " , 'result_id' " +
                 " , 'filename' " +
                 " , 'description' " +
                 " , 'keywords' "+
                 " , 'updating' " +
                 " ) "+
                "SELECT * FROM db1.handhelddocument WHERE updating = '1'"; 
            // Documents are picked by their own flag alone, and submissionUuid is UNIQUE here, so
            // a repeated value aborts the whole insert and, being swallowed, leaves no documents
            // in the batch.
            attachCommand.CommandText = sql;
            try
            {
                attachCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }

            // do any test notes
            sql = @"INSERT INTO 'handheldresultnote' ('result_id' " +
                 " , 'watchUserList' " + 
                 " , 'immediateActionRequired' " +
                 " , 'text' " +
                 " , 'status' "+
                 " , 'updating' " +
                 " ) "+
                "SELECT * FROM db1.handheldresultnote WHERE updating = '1'"; 
            // Notes map by position onto these six columns, the last being the updating flag.
            attachCommand.CommandText = sql;
            
            try
            {

                attachCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }
            attachCommand.Dispose();
            // Closing the connection also ends the attachment of the saved data.
            connection.Close();
            GC.Collect();
        }

        /// <summary>
        /// Checks the runtime sync database path directly, without creating an instance, since
        /// construction would recreate the file.
        /// </summary>
        public static bool Exists() {
            return File.Exists(DataConfig.SyncResultDataFilePath);
        }
            
        /// <summary>
        /// Order matters: the old zip is removed, the info file is made if missing, both files are
        /// zipped, then the zip is streamed into the JSON request file.
        /// </summary>
        public static void SerialiseResultDatabase(string handheldID, long clientId) {
            // Zip database
            if (File.Exists(@"\savedata.zip"))
            {
                File.Delete(@"\savedata.zip");
            }
                    
            try
            {
                // An existing info file is kept as is, so its version lines come from when it was
                // first written; any failure here is ignored.
                if (!File.Exists(DataConfig.SyncInfoFilePath))
                {
                    using (StreamWriter sw = File.CreateText(DataConfig.SyncInfoFilePath))
                    {
                        sw.WriteLine(@"Pocket_PC App Version: " + com.ralletro.sw.elmelin.app.Constants.AppVersion.Version);
                        sw.WriteLine(@"Device Type: " + com.ralletro.sw.elmelin.app.Code.DeviceInformation.getDeviceType());
                    }
                }
            }
            catch (Exception ex)
            {

            }


            using (ZipFile zip = new ZipFile())
            {
                try
                {
                    // The info file is optional and its failure is ignored, while a failure to add
                    // the sync database stops the whole method.
                    zip.AddFile(DataConfig.SyncInfoFilePath, @"\");   
                }
                catch (Exception ex)
                {
                }
                zip.AddFile(DataConfig.SyncResultDataFilePath, @"\");
                zip.Save(@"\savedata.zip");
            }

            // Base 64 encode database, build json and save json file to file

            FileStream fs = new FileStream(@"\savedata.zip", FileMode.Open, FileAccess.Read);
            {
                if (File.Exists(@"\jsonreq"))
                    File.Delete(@"\jsonreq");
                StreamWriter sw = new StreamWriter(@"\jsonreq", false, Encoding.ASCII);
                {
                    sw.Write("{ \"handheldID\":\"");
                    sw.Write(handheldID);
                    sw.Write("\",\"clientID\":\"");
                    // The client id is written inside quotes, so it reaches the JSON as a string.
                    sw.Write(clientId);
                    sw.Write("\",\"codedDBPayload\":{\"dbpayload\":{\"database\":\"");
                    // 3600 is a multiple of three, so each full buffer encodes without '=' padding
                    // and the chunks join into one Base64 string: a 7500-byte zip is read as 3600,
                    // 3600 and 300 bytes, written as 4800, 4800 and 400 characters.
                    byte[] dataArray = new byte[3600];
                    int bytesRead;
                    // Read from file stream and write to the textfile
                    fs.Position = 0;
                    while ((bytesRead = fs.Read(dataArray, 0, dataArray.Length)) > 0)
                    {
                        // Convert to base 64
                        sw.Write(Convert.ToBase64String(dataArray, 0, bytesRead));
                    }
                    fs.Close();
                    // Closes dbpayload, then codedDBPayload, then the root object after its
                    // message and response fields.
                    sw.Write("\"},\"message\":\"OK\",\"response\":\"DATA_UPLOAD\"}}");
                    sw.Close();
                }
             }
        }
        
        /// <summary>
        /// Removes the sync database and the zip; the info file and JSON request are left in place.
        /// </summary>
        public static void Delete() {
            if (Exists()) {
                File.Delete(DataConfig.SyncResultDataFilePath);
            }

            if (File.Exists(@"\savedata.zip"))
            {
                File.Delete(@"\savedata.zip");
            }
        }
    }
}
