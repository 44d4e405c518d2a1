using System;
using System.Data;
using System.Data.SQLite;

namespace com.ralletro.sw.elmelin.data
{
    public class UserData : ApplicationData
    {
        #region Constructors

        public UserData()
        {
            // Runs once per instance, before any query method on it can be called.
            CheckTableExists(AuthDatabaseTablesLibrary.user);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Find a User from the data profile
        /// </summary>
        /// <param name="userName">The username to resolve</param>
        /// <returns>The matching user row, or null if there is no single match</returns>
        public DataRow GetUser(String userName)
        {
            // Fetch the user from the database
            DataTable dt = ExecuteQuery(String.Format("select * from user where lower(userName) = '{0}' limit 11", userName.ToLower().Replace("'", "''")));

            // A name matching several rows case-insensitively is treated like no match, so callers
            // get null rather than an arbitrary user.
            if (dt != null && dt.Rows.Count == 1)
            {
                // Return the matching user row
                return dt.Rows[0];
            }

            // No dice
            return null;
        }

        /// <summary>
        /// Returns all users we need to display on the logon screen
        /// </summary>
        /// <returns></returns>
        public IDataReader GetUsers()
        {
            // Sorted case-insensitively by last name; first name breaks ties, compared
            // case-sensitively.
            return ExecuteReader(String.Format("select * from {0} order by lower(lastName), firstName", AuthDatabaseTablesLibrary.user));
        }

        /// <summary>
        /// Retrieves the first user in the table.
        /// This is used when debug is enabled, to force a user
        /// onto QuateVo's logon screen.
        /// </summary>
        /// <returns>Debug UserId.</returns>
        public Int64 GetDebugUser()
        {
            // With no order by, which row comes first is left to SQLite. A null scalar converts to
            // 0.
            return Convert.ToInt64(ExecuteScalar("select userid from user limit 1"));
        }
        #endregion

        #region User Is Values

        /// <summary>
        /// Checks to see if the user has compliance filter rows.
        /// This effectively tells us if the user needs to apply a compliance
        /// restriction when assets are displayed.
        /// </summary>
        /// <param name="userId">User to apply filter to.</param>
        /// <returns>True if user has compliance filter rows.</returns>
        public Boolean HasComplianceFilter(Int64 userId)
        {
            // Any count above zero means the filter applies; a null scalar converts to 0, meaning
            // no filter.
            Int64 value = Convert.ToInt64(ExecuteScalar(String.Format("select count(*) from userrolemcs where user_id = {0}", userId)));
            return !(value == 0);
        }

        /// <summary>
        /// Checks to see if the user has location filter rows.
        /// This effectively tells us if the user needs to apply a location
        /// restriction when assets are displayed.
        /// </summary>
        /// <param name="userId">User to apply filter to.</param>
        /// <returns>True if user has location filter rows.</returns>
        public Boolean HasLocationFilter(Int64 userId)
        {
            // Same rule as the compliance check: a count of zero means no location filter.
            Int64 value = Convert.ToInt64(ExecuteScalar(String.Format("select count(*) from userrolelocation where user_id = {0}", userId)));
            return !(value == 0);
        }

        /// <summary>
        /// Checks to see if the user is in Read-Only or Email-Only
        /// role within Ralvenor Control.
        /// </summary>
        /// <param name="userId">User to check.</param>
        /// <returns></returns>
        public Boolean IsUserReadOnly(Int64 userId)
        {
            Boolean value = false;
            DataTable dt = ExecuteQuery(String.Format("select * from extrausersyncinfo where user_id = {0}", userId));

            // No rows leaves the result false; any single matching role makes it true.
            foreach (DataRow row in dt.Rows)
            {
                // Case-sensitive substring match, so a role name only needs to contain either
                // phrase.
                if (row["roleName"].ToString().Contains("Read-Only") || row["roleName"].ToString().Contains("Email-Only"))
                    value = true;
            }

            return value;
        }
        #endregion
    }
}
