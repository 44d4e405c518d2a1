/*
 * Writes log rows to a logs table in the settings database. Constructing a Logger runs the base
 * constructor, whose virtual EnsureSettings call reaches this override, so the file and then the
 * table exist before any insert. The static Log overloads create a new Logger for each call and
 * all end in InsertLog.
 */
using System;
using System.Text;
using System.Data;

namespace com.ralletro.sw.elmelin.data
{
    public class Logger : SettingsAccessBase
    {
        #region Constructors and Static Methods

        public Logger() : base() 
        {
            
        }

        protected override void EnsureSettings()
        {
            // Runs from the base constructor before this class's constructor body, so it must not
            // depend on anything that body sets.
            base.EnsureSettings();
            if (SettingsData.IsRuntime && !TableExists("logs"))
            {
                this.CreateLogTable();
            }
        }

        #endregion

        #region Implementation

        private void CreateLogTable()
        {
            string sql = "CREATE TABLE 'logs' (logdate, level, message, detail)";
            this.ExecuteNonQuery(sql);
        }

        public void InsertLog(LogLevel level, string message, string detail)
        {
            IDbCommand cmd = this.GetCommand("INSERT INTO logs (logdate, level, message, detail) VALUES(@logdate, @level, @message, @detail)");
            // Outside runtime the command is null, and ExecuteNonQuery then returns 0 without
            // using it.
            if (cmd != null)
            {
                cmd.Parameters.Add(GetParameter("@logdate", DateTime.Now.ToString()));
                cmd.Parameters.Add(GetParameter("@level", level.ToString()));
                cmd.Parameters.Add(GetParameter("@message", message));
                cmd.Parameters.Add(GetParameter("@detail", detail));
            }
            this.ExecuteNonQuery(cmd);
        }

        public static void Log(LogLevel level, string message)
        {
            Log(level, message, string.Empty);

        }

        public static void Log(LogLevel level, string message, string detail)
        {
            Logger l = new Logger();
            l.InsertLog(level, message, detail);
        }

        
        public static void Log(Exception ex)
        {
            Log(LogLevel.Error, ex);
        }

        public static void Log(LogLevel level, Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            Exception inner = ex;
            string message;

            // Takes the exception's message, or its type name when the message is null or empty;
            // the loop body is empty and advances at most once.
            for (message = ex.Message; string.IsNullOrEmpty(message); message = ex.GetType().Name) { }

            // The detail holds the message and stack trace of each exception down the
            // InnerException chain, separated by blank lines.
            while (inner != null)
            {
                sb.AppendLine(inner.Message);
                sb.AppendLine(inner.StackTrace);
                sb.AppendLine();

                inner = inner.InnerException;
            }

            Log(level, message, sb.ToString());
        }

        #endregion

        public enum LogLevel
        {
            Debug = 0,
            Warn = 1,
            Error = 2
        }
    }
}
