/*
 * Inserts one note for a result into the handheldresultnote table, building the command and its
 * five named parameters through base-class helpers and running it at once.
 */
namespace com.ralletro.sw.elmelin.data
{
    using System;
    using System.Data;

    public class HandHeldResultNote : SavedDataAccessBase
    {
        public HandHeldResultNote() { 
        }

        public void Save(Guid resultId, string watchUserList, bool immediateAction, string text, string status) {
            IDbCommand cmd = GetCommand("INSERT INTO handheldresultnote (result_id, watchUserList, immediateActionRequired, text, status)" +
                                "VALUES(@result_id, @watchUserList, @immediateActionRequired, @text, @status)");
            // The Guid is passed in its string form, so result_id is stored as text; updating is
            // not among the columns set.
            cmd.Parameters.Add(GetParameter("@result_id", resultId.ToString()));
            cmd.Parameters.Add(GetParameter("@watchUserList", watchUserList));
            cmd.Parameters.Add(GetParameter("@immediateActionRequired", immediateAction));
            cmd.Parameters.Add(GetParameter("@text", text));
            cmd.Parameters.Add(GetParameter("@status", status));
            ExecuteNonQuery(cmd);
        }
    }
}
