/*
 * Reads test definitions and schedules for assets from the application database. The constructor
 * checks that six tables exist and throws at runtime if one is absent. Most methods return open
 * readers whose connection closes only when the caller disposes them.
 * GetNearestToleranceScheduleDate reads today's schedules for one test and asset, picks the date
 * nearest to now, and for hourly tests also checks that date against the test's minute tolerances.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SQLite;


namespace com.ralletro.sw.elmelin.data
{
    public class TestData : ApplicationData
    {
         public TestData() : base() 
        {
            CheckTableExists("test");
            CheckTableExists("computationtesttype");
            CheckTableExists("numbertesttype");
            CheckTableExists("texttesttype");
            CheckTableExists("optiongroup");
            CheckTableExists("testschedule");
        }

        // Return Tests
        public IDataReader GetTests(long assetTypeId, long assetId)
        {
            // Returns the tests of the asset type, highest testOrder first.
            return this.ExecuteReader(string.Format("select t.* from test t where t.assettype_id = {1} ORDER BY t.testOrder DESC", assetId, assetTypeId));
        }

        // Return Tests based on user's assignments
        public IDataReader GetTests(long assetTypeId, long assetId, long userId)
        {
            // Keeps only tests whose masterComplianceScheme is linked to the user in userrolemcs.
            return this.ExecuteReader(
                string.Format("select t.* from test t inner join userrolemcs u on t.masterComplianceScheme = u.mcs_id where t.assetType_id = {1} and u.user_id ={2} ORDER BY t.testOrder DESC", assetId, assetTypeId, userId));
        }

        public DateTime GetNearestToleranceScheduleDate(long testId, long assetId)
        {
            System.GC.Collect();
            IDataReader reader = GetToleranceSchedules(testId, assetId);
            double closestDate = 0;
            // The starting bound is 10000 days, so a schedule farther than that from now is never
            // chosen.
            double tolerance = 10000; ;
            double diffFromNow, currentDateTime, today;
            today = DateTime.Now.ToOADate();

            using (reader)
            {
                try
                {
                    while (reader.Read())
                    {
                        currentDateTime = DateHelper.ConvertStringToDateTime(DataString(reader["testdatestring"])).ToOADate();
                        // Differences are in days as OLE Automation dates. For example, schedules
                        // at now+0.25 and now-2 give 0.25 and 2, so the first one wins. On equal
                        // distance the earlier row stays.
                        diffFromNow = currentDateTime - today;

                        if (diffFromNow < 0.0)
                        {
                            diffFromNow *= (-1.0);
                        }

                        if (diffFromNow < tolerance)
                        {
                            closestDate = currentDateTime;
                            tolerance = diffFromNow;
                        }
                    }
                }
                finally
                {
                    // Closing the reader also closes the shared connection, which the
                    // ExecuteScalar calls below then open again.
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                    System.GC.Collect();
                }
            }

            // Zero means that no schedule row fell within the bound.
            if (closestDate == 0)
            {
                return DateTime.MinValue;
            }

            // A failed query gives null, which Convert.ToBoolean turns into false, so the date is
            // then returned without the hourly check.
            bool isHourly = System.Convert.ToBoolean(this.ExecuteScalar(string.Format("select isHourlySchedule from test where id = {0}", testId)));

            if (isHourly)
            {
                return isHourlyDateInTolerance(DateTime.FromOADate(closestDate), testId);
            }

            return DateTime.FromOADate(closestDate);
        }

        private DateTime isHourlyDateInTolerance(DateTime date, long testId)
        {
            double minTolerance = System.Convert.ToDouble(this.ExecuteScalar(string.Format("select minTolerance from test where id = {0}", testId)));
            double maxTolerance = System.Convert.ToDouble(this.ExecuteScalar(string.Format("select maxTolerance from test where id = {0}", testId)));

            DateTime today = System.DateTime.Now;
            DateTime minDate = today.Subtract(TimeSpan.FromMinutes(minTolerance));
            DateTime maxDate = today.AddMinutes(maxTolerance);

            // The window runs from now minus minTolerance minutes to now plus maxTolerance
            // minutes. With 30 and 60, a date six hours ahead falls outside and yields
            // DateTime.MinValue.
            if (date < minDate || date > maxDate)
            {
                return DateTime.MinValue;
            }

            return date;
        }

        private IDataReader GetToleranceSchedules(long testId, long assetId)
        {
            DateTime startTime = DateTime.Now.Date.AddHours(00).AddMinutes(00).AddSeconds(00);
            DateTime fromTime = startTime;

            DateTime endTime = DateTime.Now.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
            DateTime toTime = endTime;

            // Selects schedules whose tolerance window overlaps today, meaning it starts on or
            // before the end of today ({3}) and ends on or after its start ({2}); date() compares
            // whole days only.
            return this.ExecuteReader(string.Format("select * from testschedule where test_id = {0} AND asset_id = {1} AND (date(mintolerancedate) <= date('{3}') AND date(maxtolerancedate) >= date('{2}'))",
                testId, assetId, DateHelper.ConvertDateTimeToString(fromTime), DateHelper.ConvertDateTimeToString(toTime)));
        }

        private IDataReader GetLastTestResult(long testId, long assetId)
        {
            DateTime startTime = DateTime.Now.Date.AddHours(00).AddMinutes(00).AddSeconds(00);
            DateTime fromTime = startTime;

            // Keeps the last results whose tolerance window contains today's date.
            return this.ExecuteReader(string.Format("select * from lasttestresult where test_id = {0} AND asset_id = {1} AND (date(mintolerancedate) <= date('{2}') AND date(maxtolerancedate) >= date('{2}'))",
                  testId, assetId, DateHelper.ConvertDateTimeToString(fromTime)));
        }

        public IDataReader GetComputationTest(long id)
        {
            return this.ExecuteReader(string.Format("select * from computationtesttype where id = {0}", id));
        }

         public IDataReader GetNumberTest(long id)
        {
            return this.ExecuteReader(string.Format("select * from numbertesttype where id = {0}", id));
        }

        public IDataReader GetTextTest(long id)
        {
            return this.ExecuteReader(string.Format("select * from texttesttype where id = {0}", id));
        }

        public IDataReader GetOptionGroupTest(long testid)
        {
            // Filters on test_id, unlike the three lookups above, which match the row id.
            return this.ExecuteReader(string.Format("select * from optiongroup where test_id = {0}", testid));
        }
    }
}
