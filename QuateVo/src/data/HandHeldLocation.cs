/*
 * Keeps locations pushed from the server in the handheldlocation table, each with a text uploaded
 * flag. Save writes a row with uploaded set to 'false'. LocationsAwaitingSync counts the rows that
 * still hold 'false', and MarkLocationsAsSynchronised sets every row to 'true'. All statements run
 * through helpers inherited from SavedDataAccessBase.
 */
using System;
using System.Data;

namespace com.ralletro.sw.elmelin.data
{
    /// <summary>
    /// Saved data for a location pushed to this device
    /// </summary>
    public class HandHeldLocation : SavedDataAccessBase
    {
        #region Constructors

        public HandHeldLocation()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Saves a new HandHeldLocation (uploaded from the server)
        /// </summary>
        /// <param name="uploadId">Used specifically for marking as 
        /// uploaded (server to app)</param>
        /// <param name="id">Normal 'Id' of the saved  location</param>
        /// <param name="parentLocationId">Normal parent location Id</param>
        /// <param name="parentUploadId">Matching upload Id to find the parent location</param>
        /// <param name="hAndS">Health and safety</param>
        public void Save(Guid uploadId, long id, string name, long parentLocationId, Guid parentUploadId,
                            long clientId, string hAndS,  int riskRating, string locationType)
        {
            // REPLACE INTO overwrites a row that clashes with a unique key of the table instead of
            // failing. The uploaded column is always written as the literal 'false', so saving a
            // location again makes it count as awaiting sync, even if it had been marked
            // synchronised before.
            IDbCommand cmd = GetCommand("REPLACE INTO handheldlocation (" +
                                                "uuid, " +
                                                "id, " +
                                                "name, " +
                                                "parentLocation_id, " +
                                                "newParentLocation, " +
                                                "client_id, " +
                                                "healthAndSafetyRisks, " +
                                                "locationTypeText, " +
                                                "riskRating, " +
                                                "uploaded) " +
                                                "VALUES (" +
                                                "@uuid, " +
                                                "@id, " +
                                                "@name, " +
                                                "@parentLocation_id, " +
                                                "@newParentLocation, " +
                                                "@client_id, " +
                                                "@healthAndSafetyRisks, " +
                                                "@locationTypeText, " +
                                                "@riskRating, " +
                                                "'false')");

            // The Guid is stored in its default hyphenated string form.
            cmd.Parameters.Add(GetParameter("@uuid", uploadId.ToString()));
            cmd.Parameters.Add(GetParameter("@id", id));
            cmd.Parameters.Add(GetParameter("@name", name));
            // long.MinValue means the caller has no parent id. In that case null is passed in its
            // place, so a parentLocationId of 42 is sent as 42 and long.MinValue is sent as null.
            // The parent upload id below follows the same pattern, with Guid.Empty meaning none.
            if (parentLocationId!= long.MinValue)
            {
                cmd.Parameters.Add(GetParameter("@parentLocation_id", parentLocationId));
            }
            else
            {
                cmd.Parameters.Add(GetParameter("@parentLocation_id", null));
            }
            if (parentUploadId != Guid.Empty)
            {
                cmd.Parameters.Add(GetParameter("@newParentLocation", parentUploadId.ToString()));
            }
            else
            {
                cmd.Parameters.Add(GetParameter("@newParentLocation", null));
            }
            
            // Each placeholder named in the statement gets exactly one parameter, including the
            // two that may be null.
            cmd.Parameters.Add(GetParameter("@client_id", clientId));
            cmd.Parameters.Add(GetParameter("@healthAndSafetyRisks", hAndS));
            cmd.Parameters.Add(GetParameter("@locationTypeText", locationType));
            cmd.Parameters.Add(GetParameter("@riskRating", riskRating));

            ExecuteNonQuery(cmd);
        }

        public void MarkLocationsAsSynchronised()
        {
            // There is no WHERE clause, so every row in the table is set to the text 'true', not
            // just the rows counted as awaiting sync.
            ExecuteNonQuery("UPDATE 'handheldlocation' SET uploaded = 'true'");
        }

        public int LocationsAwaitingSync()
        {
            // The match is against the exact text 'false' that Save writes. The count comes back
            // from ExecuteScalar and is converted to an int by DataInt32.
            return DataInt32(ExecuteScalar("SELECT COUNT(*) FROM handheldlocation WHERE uploaded = 'false'"));
        }
        #endregion
    }
}
