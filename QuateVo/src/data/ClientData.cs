using System;
using System.Data;

namespace com.ralletro.sw.elmelin.data
{
    /// <summary>
    /// The client (or, before one is chosen, the clients) whose data the device holds.
    /// </summary>
    public class ClientData : ApplicationData
    {
        public ClientData()
        {
            CheckTableExists("client");
        }

        public int ClientCount()
        {
            return DataInt32(ExecuteScalar("select count(*) from client"), 0);
        }

        public string GetClientName()
        {
            return DataString(ExecuteScalar("select name from client limit 1"));
        }

        public IDataReader GetClients()
        {
            return ExecuteReader("select id, name from client order by lower(name)");
        }

        public long GetClientId()
        {
            return DataInt(ExecuteScalar("select id from client limit 1"));
        }

        /// <summary>
        /// The client's licence allows assets to be added on the device. A client row without the
        /// licence column allows none.
        /// </summary>
        public bool isAssetAdditionAllowed()
        {
            return DataBoolean(ExecuteScalar("select assetAdditionAllowed from client limit 1"), false);
        }

        /// <summary>
        /// The client's licence allows documents to be attached to results on the device.
        /// </summary>
        public bool isDocumentAdditionAllowed()
        {
            return DataBoolean(ExecuteScalar("select documentAdditionAllowed from client limit 1"), false);
        }

        /// <summary>
        /// The earliest scheduled test date; today when nothing is scheduled.
        /// </summary>
        public DateTime getFirstScheduleDate()
        {
            return ScheduleDate("select min(testDateString) from testschedule");
        }

        /// <summary>
        /// The latest scheduled test date; today when nothing is scheduled.
        /// </summary>
        public DateTime getLastScheduleDate()
        {
            return ScheduleDate("select max(testDateString) from testschedule");
        }

        private DateTime ScheduleDate(string sql)
        {
            string date = DataString(ExecuteScalar(sql));
            return string.IsNullOrEmpty(date) ? DateTime.Today : DateHelper.ConvertStringToDateTime(date);
        }
    }
}
