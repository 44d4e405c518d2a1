/*
 * Base class for SQLite access, in which each subclass names its database file through
 * DatabaseFilePath. A static cache keeps one connection object per file path, shared by all
 * instances. Every Execute method opens that connection, runs the command and closes it again,
 * except ExecuteReader, where the returned reader closes it. When SettingsData.IsRuntime is false
 * no connection is made, commands and parameters come back null, and the Execute methods return
 * null or 0. The static Data helpers turn raw column values into typed ones, using a default for
 * null or DBNull.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace com.ralletro.sw.elmelin.data
{
    public abstract class DataAccessBase : IDisposable
    {
        #region Constants And Variables

        private const string CONNECTION_STRING_FORMAT = "Data Source={0};Version=3;";
        /// <summary>
        /// Keyed by DatabaseFilePath, and holds null entries outside runtime. Because it is static,
        /// it is shared by every subclass and instance, and Dispose on any instance empties it.
        /// </summary>
        private static Dictionary<string, IDbConnection> _conn = new Dictionary<string, IDbConnection>();

        #endregion

        #region Constructor

        public DataAccessBase()
        {
        }

        #endregion

        #region Implementation

        public static string DataString(object rawData)
        {
            // Null and DBNull both become the empty string.
            return DataString(rawData, string.Empty);
        }

        public static string DataString(object rawData, string defaultValue)
        {
            if (rawData is DBNull || rawData == null)
                return defaultValue;
            else
                return rawData.ToString();
        }

        public static long DataInt(object rawData)
        {
            // long.MinValue is the fallback, the same value Asset uses to mark a record not yet
            // saved.
            return DataInt(rawData, long.MinValue);
        }

        public static int DataInt32(object rawData)
        {
            return DataInt32(rawData, Int32.MinValue);
        }

        public static double DataDouble(object rawData)
        {
            return DataDouble(rawData, double.MinValue);
        }

        public static double DataDouble(object rawData, double defaultValue)
        {
            if (rawData is DBNull || rawData == null)
                return defaultValue;
            else
                return Convert.ToDouble(rawData);
        }

        public static int DataInt32(object rawData, int defaultValue)
        {
            // Convert.ToInt32 throws OverflowException when a stored 64-bit value does not fit,
            // for example 3000000000.
            if (rawData is DBNull || rawData == null)
                return defaultValue;
            else
                return Convert.ToInt32(rawData);
        }

        public static long DataInt(object rawData, long defaultValue)
        {
            if (rawData is DBNull || rawData == null)
                return defaultValue;
            else
                return Convert.ToInt64(rawData);
        }

        public static long DataLong(object rawData)
        {
            return DataLong(rawData, long.MinValue);
        }

        public static long DataLong(object rawData, long defaultValue)
        {
            if (rawData is DBNull || rawData == null)
                return defaultValue;
            else
                return Convert.ToInt64(rawData);
        }

        public static DateTime DataDateTime(object rawData)
        {
            return DataDateTime(rawData, DateTime.MinValue);
        }

        public static DateTime DataDateTime(object rawData, DateTime defaultValue)
        {
            // Strings are parsed by Convert.ToDateTime with the current culture.
            if (rawData is DBNull || rawData == null)
                return defaultValue;
            else
                return Convert.ToDateTime(rawData);
        }

        public static bool DataBoolean(object rawData, bool defaultValue)
        {
            // Numbers convert as zero to false and nonzero to true; the strings "True" and "False"
            // also parse.
            if (rawData is DBNull || rawData == null)
                return defaultValue;
            else
                return Convert.ToBoolean(rawData);
        }

        public static Guid DataGuid(object rawData)
        {
            return DataGuid(rawData, Guid.Empty);
        }

        public static Guid DataGuid(object rawData, Guid defaultValue)
        {
            // An empty string also counts as missing, so it yields the default instead of reaching
            // the Guid constructor.
            if (rawData is DBNull || rawData == null || string.IsNullOrEmpty(rawData.ToString()))
                return defaultValue;
            else
                return new Guid(rawData.ToString());
        }

        /// <summary>
        /// Both the connection string and the cache key come from this path, so two subclasses
        /// returning the same path share one connection.
        /// </summary>
        protected abstract string DatabaseFilePath { get; }

        protected void CheckTableExists(string tableName)
        {
            // Skipped outside runtime, so the check can only fail against a real file.
            if (SettingsData.IsRuntime && !TableExists(tableName))
            {
                throw new data.exceptions.TableDoesNotExistException(tableName);
            }
        }

        protected bool TableExists(string tableName)
        {
            bool exists = true;
            IDbCommand cmd = GetCommand("SELECT name FROM sqlite_master WHERE type='table' AND name=@tableName");
            if (cmd != null)
                cmd.Parameters.Add(GetParameter("@tableName", tableName));
            // ExecuteScalar swallows query errors and returns null, so a failed lookup also
            // reports the table as missing.
            object obj = ExecuteScalar(cmd);

            if (obj == null || obj is DBNull)
                exists = false;

            return exists;
        }


        // Return a DB Command, adding a new connection if specified
        protected IDbCommand GetCommand(string cmdText, bool newConnection)
        {
            // Builds the command on a separate connection object that is not put in the cache, so
            // its open state is independent of the cached one.
            if (SettingsData.IsRuntime)
            {
                IDbConnection conn = new SQLiteConnection(string.Format(CONNECTION_STRING_FORMAT, this.DatabaseFilePath));
                return GetCommand(cmdText, conn);
            }
            return null;
        }

        // Return a DB Command, using the current connection if existing
        protected IDbCommand GetCommand(string cmdText)
        {
            // All commands built this way share one connection per file, so a reader from
            // ExecuteReader must be closed before another command on the same file runs.
            return GetCommand(cmdText, CachedConnection);
        }

        // Return a DB Command
        protected IDbCommand GetCommand(string cmdText, IDbConnection conn)
        {
            if (SettingsData.IsRuntime)
            {
                // The cast requires conn to be a SQLiteConnection.
                IDbCommand cmd = new SQLiteCommand(cmdText, (SQLiteConnection)conn);
                cmd.CommandType = CommandType.Text;
                return cmd;
            }
            return null;
        }

        // Get the cached connection, or create a new one
        private IDbConnection CachedConnection { 
            get {
                // The connection object is created once per path and is not opened here; each
                // Execute method opens and closes it per call.
                if (!_conn.ContainsKey(this.DatabaseFilePath))
                {
                    if (SettingsData.IsRuntime)
                    {
                        _conn[DatabaseFilePath] = new SQLiteConnection(string.Format(CONNECTION_STRING_FORMAT, this.DatabaseFilePath));
                    }
                    else
                    {
                        // Outside runtime a null entry is stored, so later reads hit the cache and
                        // return null.
                        _conn[DatabaseFilePath] = null;
                    }
                }
                return _conn[DatabaseFilePath];
            } 
        }

        // Execute SQL text which returns a reader
        protected IDataReader ExecuteReader(string sql)
        {
            if (SettingsData.IsRuntime)
            {
                IDbCommand cmd = GetCommand(sql);
                return ExecuteReader(cmd);
            }
            return null;
        }

        // Execute a command which returns a reader
        protected IDataReader ExecuteReader(IDbCommand cmd)
        {
            if (SettingsData.IsRuntime)
            {
                // The connection is opened here and closed only when the reader closes, so callers
                // must dispose every reader they get. A query that fails closes it again.
                cmd.Connection.Open();

                // Important: the connection stays open until the reader is closed.
                IDataReader reader;
                try
                {
                    reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                }
                catch (Exception)
                {
                    cmd.Connection.Close();
                    throw;
                }
                return reader;
            }
            return null;
        }

        // Execute SQL Text which produces data from a reader in csv format
        protected string ExecuteCSV(string sql)
        {
            if (SettingsData.IsRuntime)
            {
                IDbCommand cmd = GetCommand(sql);
                return ExecuteCSV(cmd);
            }
            return null;
        }

        // Execute a command which produces data from a reader in csv format
        protected string ExecuteCSV(IDbCommand cmd)
        {
            if (SettingsData.IsRuntime)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Values are wrapped in quotes and inner quotes are doubled.
                string format = "\"{0}\"";
                IDataReader reader;

                // ExecuteReader leaves the connection open until this reader is closed, which the
                // finally block does even if writing fails.
                using (reader = ExecuteReader(cmd))
                {
                    try
                    {
                        // Write header
                        for (int c = 0; c <= reader.FieldCount - 1; c++)
                        {
                            if (c != 0)
                                sb.Append(",");

                            sb.Append(string.Format(format, reader.GetName(c).Replace("\"", "\"\"")));
                        }
                        sb.AppendLine();

                        // Write data
                        while (reader.Read())
                        {
                            // Each row ends with a line break, including the last one; with no
                            // rows the text is just the header line.
                            for (int c = 0; c <= reader.FieldCount - 1; c++)
                            {
                                if (c != 0)
                                    sb.Append(",");

                                sb.Append(string.Format(format, reader[c].ToString().Replace("\"", "\"\"")));
                            }
                            sb.AppendLine();
                        }
                    }
                    finally
                    {
                        // Closing the reader also closes the connection through
                        // CommandBehavior.CloseConnection.
                        reader.Close();
                        GC.Collect();
                    }
                }

                return sb.ToString();
            }
            return null;
        }
        
        // Execute SQL Text which returns a scalar 
        protected object ExecuteScalar(string sql)
        {
            if (SettingsData.IsRuntime)
            {
                IDbCommand cmd = GetCommand(sql);
                return ExecuteScalar(cmd);
            }
            return null;
        }

        // Execute a command which returns a scalar
        protected object ExecuteScalar(IDbCommand cmd)
        {
            if (SettingsData.IsRuntime)
            {
                object obj = null;
                try
                {
                    cmd.Connection.Open();
                    // Returns null when the query fails or yields no row; errors are not passed
                    // on.
                    obj = cmd.ExecuteScalar();
                }
                catch (Exception) { }
                finally
                {
                    // The connection is closed and the command disposed after each call, while the
                    // connection object itself stays in the cache for reuse.
                    if (cmd.Connection != null)
                    {
                        cmd.Connection.Close();
                        cmd.Dispose();
                        GC.Collect();
                    }
                }

                return obj;
            }
            return null;
        }

        // Execute SQL Text
        protected int ExecuteNonQuery(string sql)
        {
            if (SettingsData.IsRuntime)
            {
                IDbCommand cmd = GetCommand(sql);
                return ExecuteNonQuery(cmd);
            }
            return 0;
        }

        // Execute a command 
        protected int ExecuteNonQuery(IDbCommand cmd)
        {
            if (SettingsData.IsRuntime)
            {
                int count = 0;

                try
                {
                    cmd.Connection.Open();
                    // Unlike ExecuteScalar, errors here propagate once the finally block has
                    // closed the connection.
                    count = cmd.ExecuteNonQuery();
                }
                finally
                {
                    if (cmd.Connection != null)
                    {
                        cmd.Connection.Close();
                        cmd.Dispose();
                        GC.Collect();
                    }
                }

                return count;
            }
            return 0;
        }

        // Execute SQL Text which returns a data set containing one table
        protected DataTable ExecuteQuery(string sql)
        {
            if (SettingsData.IsRuntime)
            {
                IDbCommand cmd = GetCommand(sql);
                return ExecuteQuery(cmd);
            }
            return null;
        }

        // Execute a command which returns a one-table data set
        protected DataTable ExecuteQuery(IDbCommand cmd)
        {
            if (SettingsData.IsRuntime)
            {
                DataSet ds = new DataSet();
                IDbDataAdapter da = new SQLiteDataAdapter((SQLiteCommand)cmd);

                try
                {
                    cmd.Connection.Open();
                    // Fill puts each result set in its own table; only the first one is returned.
                    da.Fill(ds);
                }
                finally
                {
                    if (cmd.Connection != null)
                    {
                        cmd.Connection.Close();
                        cmd.Dispose();
                        GC.Collect();
                    }
                }
                return ds.Tables[0];
            }
            return null;
        }

        // Create and return a data parameter
        protected IDbDataParameter GetParameter(string name, object value)
        {
            IDbDataParameter p = null;
            // Returns null outside runtime; TableExists and Logger.InsertLog add parameters only
            // when their command is non-null.
            if (SettingsData.IsRuntime)
            {
                // Note: By default SqlParameter will assume the DbType based on the value
                p = new SQLiteParameter(name, value);
            }
            return p;
        }

        // Create and return a data parameter
        protected IDbDataParameter GetParameter(string name, DbType pType, object value)
        {
            IDbDataParameter p = null;
            if (SettingsData.IsRuntime)
            {
                p = new SQLiteParameter(name, pType);
                p.Value = value;
            }
            return p;
        }

        // Create and return a data parameter
        protected IDbDataParameter GetParameter(string name, DbType pType, object value, int size)
        {
            IDbDataParameter p = null;
            if (SettingsData.IsRuntime)
            {
                p = new SQLiteParameter(name, pType);
                p.Size = size;
                p.Value = value;
            }
            return p;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Perform any necessary disposal tasks
        /// </summary>
        public void Dispose()
        {
            // Close any open connections; the emptied cache stays for the other instances.
            foreach (string k in _conn.Keys)
            {
                // Acts on the connections of every file path, because the cache is shared; the
                // next CachedConnection read for a path builds a new connection.
                _conn[k].Close();
                _conn[k].Dispose();
            }
            _conn.Clear();

            GC.Collect();
        }

        #endregion
    }
}
