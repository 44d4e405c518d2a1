/*
 * Stores each file attached to a result as one row of handhelddocument in the saved-data database,
 * keyed by its submission id and linked to the result by the result's id as text.
 */
namespace com.ralletro.sw.elmelin.data
{
    using System;
    using System.Data;

    /// <summary>
    /// Writes the files attached to a result into the saved-data database.
    /// </summary>
    public class HandHeldDocument : SavedDataAccessBase
    {
        public HandHeldDocument() {
        }

        /// <summary>
        /// This is a plain INSERT, unlike HandHeldAsset's REPLACE INTO, so every call adds a row;
        /// the comments argument goes into the description column.
        /// </summary>
        public void Save(Guid fileId, Guid resultId, byte[] bytes, string fileName, string comments, string keywords) {
            IDbCommand cmd = GetCommand("INSERT INTO handhelddocument (submissionUuid, bytes, result_id, filename, description, keywords)" +
                                "VALUES(@submissionUuid, @bytes, @result_id, @filename, @description, @keywords)");
            cmd.Parameters.Add(GetParameter("@submissionUuid", fileId.ToString()));
            // The bytes are the only value given an explicit DbType, Binary; the Guids are written
            // in their string form.
            cmd.Parameters.Add(GetParameter("@bytes", DbType.Binary, bytes));
            cmd.Parameters.Add(GetParameter("@result_id", resultId.ToString()));
            cmd.Parameters.Add(GetParameter("@filename", fileName));
            cmd.Parameters.Add(GetParameter("@description", comments));
            cmd.Parameters.Add(GetParameter("@keywords", keywords));
            ExecuteNonQuery(cmd);
        }
    }
}
