using System;
using System.Data;
using System.Linq;
using com.ralletro.sw.elmelin.data;
using DBG = System.Diagnostics.Debug;


namespace com.ralletro.sw.elmelin.data
{
    public class HandHeldResult : SavedDataAccessBase
    {
        public HandHeldResult()
        {

        }

        #region accessors

        /// <summary>
        /// Save a results
        /// </summary>
        /// <param name="resultId"></param>
        /// <param name="uploadAssetId"></param>
        /// <param name="assetId"></param>
        /// <param name="testId"></param>
        /// <param name="userId"></param>
        /// <param name="resultCompliance"></param>
        /// <param name="resultNumber"></param>
        /// <param name="resultDate"></param>
        /// <param name="resultText"></param>
        /// <param name="barcodeScanned"></param>
        /// <param name="probeCaptured"></param>
        /// <param name="cannotComplete"></param>
        public void Save(Guid resultId, Guid uploadAssetId, Int64 assetId, Int64 testId, Int64 userId, string resultCompliance,
            double resultNumber, DateTime resultDate, string resultText, bool barcodeScanned, bool probeCaptured, bool cannotComplete)
        {
            IDbCommand cmd;
            // Exactly one of resultNumber, resultDate and resultText is stored, the others are
            // null.
            cmd = cmd = GetCommand("INSERT INTO handheldresult " + 
                "(uuid, assetId, newAssetUUID, testId, takenByUserId, " +
                "resultCompliance, resultNumber, resultDate, resultText, testDate, " + 
                "barcodeScanned, couldNotTest, probeCaptured, testDateString, resultDateString) VALUES " +
                "(@uuid, @assetId, @newAssetUUID, @testId, @takenByUserId, " +
                "@resultCompliance, @resultNumber, @resultDate, @resultText, @testDate, " +
                " @barcodeScanned, @couldNotTest, @probeCaptured, @testDateString, @resultDateString)");

            // Double.MinValue and DateTime.MinValue mean "not set"; a number takes precedence over
            // a date, and a date over text.
            if (resultNumber != Double.MinValue)
            {
                cmd.Parameters.Add(GetParameter("@resultNumber", resultNumber));
                cmd.Parameters.Add(GetParameter("@resultDate", null));
                cmd.Parameters.Add(GetParameter("@resultText", null));
                cmd.Parameters.Add(GetParameter("@resultDateString", null));
            }
            else if (resultDate != DateTime.MinValue)
            {
                cmd.Parameters.Add(GetParameter("@resultNumber", null));
                // Epoch time for queries on the device, and a formatted string for the server,
                // e.g. "2015 03 07".
                cmd.Parameters.Add(GetParameter("@resultDate", DateHelper.ConvertToEpocTime(resultDate)));
                cmd.Parameters.Add(GetParameter("@resultText", null));
                String resultDateString = String.Format("{0:yyyy MM dd}", resultDate);  //we add another component to the server database to store this in a server readable format
                cmd.Parameters.Add(GetParameter("@resultDateString", resultDateString));
            }
            else
            {
                cmd.Parameters.Add(GetParameter("@resultNumber", null));
                cmd.Parameters.Add(GetParameter("@resultDate", null));
                cmd.Parameters.Add(GetParameter("@resultText", resultText));
                cmd.Parameters.Add(GetParameter("@resultDateString", null));
            }
            cmd.Parameters.Add(GetParameter("@uuid", resultId.ToString()));
            cmd.Parameters.Add(GetParameter("@testId", testId));
            cmd.Parameters.Add(GetParameter("@takenByUserId", userId));
            cmd.Parameters.Add(GetParameter("@resultCompliance", resultCompliance));
           
            // The test date is always the time of saving, not the time the result was taken.
            cmd.Parameters.Add(GetParameter("@testDate", DateHelper.ConvertToEpocTime(DateTime.Now.ToLocalTime())));
            cmd.Parameters.Add(GetParameter("@barcodeScanned", barcodeScanned ? 1 : 0));
            cmd.Parameters.Add(GetParameter("@probeCaptured", probeCaptured ? 1 : 0));
            cmd.Parameters.Add(GetParameter("@couldNotTest", cannotComplete ? 1 : 0));
            String testDateString = String.Format("{0:yyyy MM dd HH mm ss}", DateTime.Now);   //we add another component to the server database to store this in a server readable format
            cmd.Parameters.Add(GetParameter("@testDateString", testDateString));

            // Int64.MinValue means no existing asset; the result then links to a new asset by
            // newAssetUUID.
            if (assetId != Int64.MinValue)
            {
                cmd.Parameters.Add(GetParameter("@assetId", assetId));
            }
            else
            {
                cmd.Parameters.Add(GetParameter("@assetId", null));
            }

            if (uploadAssetId != System.Guid.Empty)
            {
                cmd.Parameters.Add(GetParameter("@newAssetUUID", uploadAssetId.ToString()));
            }
            else
            {
                cmd.Parameters.Add(GetParameter("@newAssetUUID", null));
            }

            ExecuteNonQuery(cmd);
        }

        public bool hasAssetGotResults(Int64 assetId)
        {
            // A numeric id put straight into the SQL, which needs no quoting.
            string query = "SELECT COUNT(*) FROM 'handheldresult' WHERE assetId = " + assetId.ToString();
            Object resultSet = ExecuteScalar(query);
            Int64 result = DataInt(resultSet);

            return result != 0;
        }

        /// <summary>
        /// After a successful upload this is called to tag all the results that we have 
        /// just uploaded as being synched
        /// we move all the results from updating to updated and remove the locks
        /// on the other tables that are clean of result data
        /// </summary>
        public void MarkResultsAsSynchronised()
        {
            // First mark all the results we are updating as being uploaded successfully
            ExecuteNonQuery("UPDATE 'handheldresult' SET updated = '1' WHERE updating = '1'");

            // Then remove the lock from the other tables now we have loaded the results into the server
            ExecuteNonQuery("UPDATE 'handhelddocument' SET updating = '0'");
            // Clears updating on all rows of these tables, not only on those that were uploaded.
            ExecuteNonQuery("UPDATE 'handheldresultnote' SET updating = '0'");
        }

        public int ResultsAwaitingSync()
        {
            // Counts rows not yet marked updated, which includes rows currently being uploaded.
            return DataInt32(ExecuteScalar("SELECT COUNT(*) FROM 'handheldresult' WHERE updated = '0'"));
        }

        #endregion
    }
}
