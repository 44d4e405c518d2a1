using System;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace com.ralletro.sw.elmelin.data
{
    /// <summary>
    /// Builds and serves a per-date schedule tree held in two scratch tables, schedulelocations and
    /// scheduleassets, which BuildTree drops and rebuilds on each call.
    /// </summary>
    public class TestScheduleData : ApplicationData
    {
        public TestScheduleData()
            : base()
        {
            CheckTableExists("testschedule");
        }

        /// <summary>
        /// Order matters: the scratch tables must be recreated first, assets must exist before
        /// their locations can be gathered, and direct locations must exist before
        /// CompleteLocations walks up to their parents.
        /// </summary>
        public void BuildTree(DateTime scheduleDate, long userid, bool includetolerance)
        {
            PrepareTreeTables();
            PopulateAssetsAndTests(scheduleDate, userid, includetolerance);
            PrefillLocations();
            CompleteLocations();
        }

        /// <summary>
        /// Grab assets and tests from test schedules table and insert into scheduleassets
        /// based on the date the user has selected 
        /// </summary>
        /// <param name="scheduleDate"> The date to create scheduled assets for </param>
        private void PopulateAssetsAndTests(DateTime scheduleDate, long userid, bool includetolerance)
        {
            var userData = new UserData();
            // The compliance join adds its own WHERE, and the location join needs the date filter
            // to follow with AND, so the keyword for the date condition switches from WHERE to AND
            // once either join is added.
            string wh = "WHERE";
            string locationclause = "";
            var sql = new StringBuilder();

            sql.AppendLine(" INSERT INTO scheduleassets (id, assetIdentifier, barcode, aname, location_id, test_Id, testDateString, testName, mintolerancedate, maxtolerancedate) ");
            sql.AppendLine(" SELECT s.asset_id, a.assetIdentifier, a.barcode, at.aname, a.location_id, s.test_id, s.testDateString, t.name, s.mintolerancedate, s.maxtolerancedate ");
            sql.AppendLine(" FROM testschedule s ");
            sql.AppendLine(" INNER JOIN asset a ON s.asset_id = a.id ");
            sql.AppendLine(" INNER JOIN assettype at ON a.assettype_id = at.id ");
            sql.AppendLine(" INNER JOIN test t ON s.test_id = t.id ");

            if (userData.HasLocationFilter(userid))
            {
                sql.AppendLine(" INNER JOIN location loc ON a.location_id = loc.id ");
                // The location join adds no WHERE itself; its availability test is appended after
                // the date condition instead.
                locationclause = " AND loc.available = 1 ";
                wh = "AND";
            }

            if (userData.HasComplianceFilter(userid))
            {
                // Only schedules whose test's masterComplianceScheme is linked to this user in
                // userrolemcs survive this inner join.
                sql.AppendLine( string.Format(" INNER JOIN userrolemcs u on t.masterComplianceScheme = u.mcs_id WHERE u.user_id ={0} ", userid));
                wh = "AND";
            }


            // With tolerance, a schedule qualifies when the chosen date falls inside its min/max
            // tolerance window, inclusive at both ends; without it, only an exact match on the due
            // date qualifies.
            if (includetolerance)
            {
                sql.Append(wh);
                sql.Append(" date(mintolerancedate) <= date('");
                sql.Append(DateHelper.ConvertDateTimeToString(scheduleDate));
                sql.Append("')");
                sql.Append(" AND date(maxtolerancedate) >= date('");
                sql.Append(DateHelper.ConvertDateTimeToString(scheduleDate));
                sql.Append("')");
                sql.Append(locationclause);                
            }
            else
            {
                sql.Append(wh);
                sql.Append(" date(testdatestring) = date('");
                sql.Append(DateHelper.ConvertDateTimeToString(scheduleDate));
                sql.Append("')");
                sql.Append(locationclause);       
            }

            ExecuteNonQuery(sql.ToString());
        }

        /// <summary>
        /// Grab all locations involved in the tests scheduled
        /// </summary>
        private void PrefillLocations()
        {
            var sql = new StringBuilder();

            sql.AppendLine(" INSERT INTO schedulelocations (id, name, parentLocation_id, locationOrder) ");
            sql.AppendLine(" SELECT DISTINCT l.id, l.name, l.parentLocation_id, l.locationOrder ");
            sql.AppendLine(" FROM location l ");
            // The unqualified location_id resolves to scheduleassets, since location has no column
            // of that name; DISTINCT stops a location with several assets from being inserted
            // twice.
            sql.AppendLine(" INNER JOIN scheduleassets s on l.id = location_id ");

            ExecuteNonQuery(sql.ToString());
        }

        /// <summary>
        /// Go through the created locations and get the locations they are linked to.
        /// Repeat until all base locations are retrieved.
        /// </summary>
        private void CompleteLocations()
        {
            var userData = new UserData();
            var sql = new StringBuilder();
            sql.AppendLine(" INSERT INTO schedulelocations (id, name, parentLocation_id, locationOrder) ");
            sql.AppendLine(" SELECT l.id, l.name, l.parentLocation_id, l.locationOrder ");
            
            // Each pass inserts parents referenced by existing rows that are not yet in the table
            // themselves, so one level of ancestry is added per pass.
            sql.AppendLine(" FROM (SELECT DISTINCT parentLocation_id FROM  schedulelocations) sl1 ");
            sql.AppendLine(" LEFT JOIN schedulelocations sl2 ON sl1.parentLocation_id = sl2.id ");
            sql.AppendLine(" INNER JOIN location l ON sl1.parentLocation_id = l.id ");
            //Find the locations we need
            sql.AppendLine(" WHERE sl2.id IS NULL ");
            // For location users, an unavailable parent is never inserted, so the climb stops
            // below it and its descendants are left without that parent in the tree.
            if (SettingsData.Default().IsLocationUser)
            {
                sql.AppendLine(" AND l.available = 1 ");
            }
            // The loop repeats until an insert adds no rows, which happens once every referenced
            // parent is present or cannot be found in location; a null parentLocation_id never
            // joins, so top-level locations end the walk.
            do
            {
                //carry on until we get to the toplevel parents
            } while (ExecuteNonQuery(sql.ToString()) != 0);

        }

        /// <summary>
        /// This will drop and create all tables for the tree data
        /// </summary>
        private void PrepareTreeTables()
        {
            ExecuteNonQuery("DROP TABLE IF EXISTS 'schedulelocations'");
            ExecuteNonQuery("CREATE TABLE 'schedulelocations' (id BIGINT PRIMARY KEY, name VARCHAR, parentLocation_id BIGINT, locationOrder INTEGER)");

            ExecuteNonQuery("DROP TABLE IF EXISTS 'scheduleassets'");
            // key_id is the row key because the same asset can appear once per scheduled test and
            // date, so id is not unique here.
            ExecuteNonQuery("CREATE TABLE 'scheduleassets' (key_id INTEGER PRIMARY KEY, id BIGINT, assetIdentifier VARCHAR, barcode VARCHAR, aname VARCHAR, location_id BIGINT, test_Id BIGINT, testDateString VARCHAR, testName VARCHAR, mintolerancedate VARCHAR, maxtolerancedate VARCHAR)");
        }


        /// <summary>
        /// Retrieve all locations with null or empty string parentLocationId is its a top level location.
        /// If parentLocationId is min value then limit the locations to those that have a null or empty string parentLocationId
        /// (or, for location users, to top level locations).
        /// Otherwise limit the locations to those that have a parentLocationId that is equal to the passed in parentLocationId.
        /// </summary>
        /// <param name="parentLocationId"> 
        /// Equal to long.MinValue if you want the top level locations
        /// </param>
        /// <exception cref="DbException">DbException</exception>
        public DataTable GetLocations(long parentLocationId)
        {
            var sql = new StringBuilder();

            sql.AppendLine(" SELECT * FROM schedulelocations ");
            // long.MinValue asks for top-level locations; any other value returns the direct
            // children of that location.
            if (parentLocationId != long.MinValue)
            {
                sql.AppendLine(string.Format("WHERE parentLocation_id = {0}", parentLocationId));
            }
            else if (SettingsData.Default().IsLocationUser)
            {
                // For location users, top level is taken from the location table's toplevel flag
                // rather than from an empty parent, so a location with a parent can still appear
                // as a root.
                sql.AppendLine(" sc JOIN location loc on sc.id = loc.id WHERE loc.toplevel = 1");
            }
            else
            {
                // Covers parents stored either as null or as an empty value.
                sql.AppendLine("WHERE parentLocation_id is null OR length(parentLocation_id) = 0");
            }
            sql.AppendLine(" ORDER BY locationOrder DESC");
            return ExecuteQuery(sql.ToString());
        }


        /// <summary>
        /// Gets the distinct assets for a given location
        /// </summary>
        /// <param name="locationId">ID of the location</param>
        /// <returns>DataTable containing the Assets</returns>
        /// <exception cref="DbException">DbException</exception>
        public DataTable GetAssets(int locationId)
        {
            return ExecuteQuery(string.Format("SELECT DISTINCT id, assetIdentifier, barcode, aname FROM scheduleassets WHERE location_Id = {0} ", locationId));
        }


        /// <summary>
        /// Retrieve the distinct tests for a given asset
        /// </summary>
        /// <param name="assetId">ID of the asset</param>
        /// <returns>DataTable containing the tests</returns>
        /// <exception cref="DbException">DbException</exception>
        public DataTable GetTests(int assetId)
        {
            return ExecuteQuery(string.Format("SELECT DISTINCT test_Id, testName FROM scheduleassets WHERE id = {0} order by testName, test_Id, testDateString", assetId));
        }

        public DataTable GetAssetsDueOnADate()
        {
            var today = DateTime.Now.Date;
            // An asset counts only when its due date is on or before today and today also lies
            // inside its tolerance window.
            return ExecuteQuery(string.Format("SELECT DISTINCT id FROM scheduleassets WHERE date(testdatestring) <= date('{0}') AND date(mintolerancedate) <= date('{0}') AND date(maxtolerancedate) >= date('{0}')", DateHelper.ConvertDateTimeToString(today)));
        }

        public DataTable GetTestsWithDueOnTheDate()
        {
            var today = DateTime.Now.Date;
            return ExecuteQuery(string.Format("SELECT DISTINCT test_Id FROM scheduleassets WHERE date(testdatestring) <= date('{0}') AND date(mintolerancedate) <= date('{0}') AND date(maxtolerancedate) >= date('{0}')", DateHelper.ConvertDateTimeToString(today)));
        }


        public DataTable GetAssetsWithTestsInToleranceToday()
        {            
            var today = DateTime.Now.Date;
            return ExecuteQuery(string.Format("SELECT DISTINCT id FROM scheduleassets WHERE date(mintolerancedate) <= date('{0}') AND date(maxtolerancedate) >= date('{0}')", DateHelper.ConvertDateTimeToString(today)));
        }


        /// <summary>
        /// Retrieve the distinct tests whose tolerance window has not started yet today.
        /// </summary>
        public DataTable GetTestsNotInToleranceOnTheDate()
        {
            var today = DateTime.Now.Date;
            return ExecuteQuery(string.Format("SELECT DISTINCT test_Id FROM scheduleassets WHERE date(mintolerancedate) > date('{0}')", DateHelper.ConvertDateTimeToString(today)));
        }


        /// <summary>
        /// Retrieve the distinct dates for a given asset and test.
        /// </summary>
        /// <param name="assetId">ID of the asset</param>
        /// <param name="testId">ID of the Test</param>
        /// <returns>DataTable containing the dates</returns>
        /// <exception cref="DbException">DbException</exception>
        public DataTable GetTestDates(int assetId, int testId)
        {
            return ExecuteQuery(string.Format("SELECT test_Id, testDateString FROM scheduleassets WHERE id = {0} AND test_id = {1} order by testName, test_Id, testDateString", assetId, testId));
        }

        public void RemoveSchedules(long assetId, long testId, DateTime scheduledDate)
        {
            // Deletes from the persistent testschedule table, not the scratch tables, so the
            // scratch tree keeps the removed rows until BuildTree is run again.
            ExecuteNonQuery(string.Format("delete from testschedule where asset_id = {0} and test_id = {1} and date(testdatestring) = date('{2}')", assetId, testId, DateHelper.ConvertDateTimeToString(scheduledDate)));
        }
    }
}
