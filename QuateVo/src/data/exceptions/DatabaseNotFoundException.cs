/*
 * A DataException carrying no message or data of its own; only its type identifies the failure.
 */
using System.Windows.Forms;
using System.Data;
using com.ralletro.sw.elmelin.app.Code;

namespace com.ralletro.sw.elmelin.data.exceptions
{
    public class DatabaseNotFoundException : DataException
    {
        public DatabaseNotFoundException() : base()
        {
        }
    }
}
