using System.Data;

namespace com.ralletro.sw.elmelin.data
{
    /// <summary>
    /// The client's canned notes, served with its data.
    /// </summary>
    public class AutoNoteData : ApplicationData
    {
        public AutoNoteData()
        {
            CheckTableExists("autonote");
        }

        public IDataReader GetAutoNotes()
        {
            return ExecuteReader("select id, note from autonote order by id");
        }
    }
}
