using System;
using System.Data;

namespace com.ralletro.sw.elmelin.data.exceptions
{
    /// <summary>
    /// Exception thrown by SQLite operation when trying
    /// to delete records from / drop a non-existent table
    /// </summary>
    public class TableDoesNotExistException : DataException
    {
        /// <summary>
        /// The table name is put in quotes, for example: Table "asset" does not exist.
        /// </summary>
        public TableDoesNotExistException(string tableName) : base(string.Format("Table \"{0}\" does not exist", tableName))
        {
        }
    }
}
