/*
 * Converts dates to and from the database string format, to Unix-epoch milliseconds, and to the
 * last second of a day.
 */
using System;
using com.ralletro.sw.elmelin.app.Constants;

namespace com.ralletro.sw.elmelin.data
{
    public static class DateHelper
    {
        public static DateTime ConvertStringToDateTime(string stringDate)
        {
            // With a null provider the current culture is used, and a string that does not match
            // the format exactly throws FormatException.
            return DateTime.ParseExact(stringDate, Constants.DB_DATE_FORMAT, null);
        }

        public static string ConvertDateTimeToString(DateTime dateToConvert)
        {
            return dateToConvert.ToString(Constants.DB_DATE_FORMAT);
        }

        #region Convert to EpocTime

        public static long ConvertToEpocTime(DateTime dt)
        {
            // The constant is the tick count at 1970-01-01, and dividing by 10,000 turns
            // 100-nanosecond ticks into milliseconds. The DateTime's Kind is not checked.
            return (dt.Ticks - 621355968000000000L) / 10000;
        }

        #endregion

        #region EndOfDay

        public static DateTime EndOfDay(this DateTime d)
        {
            // Round-trips through the current culture's short-date text, so the result keeps the
            // date and sets the time to 23:59:59 with zero milliseconds.
            return DateTime.Parse(d.ToShortDateString().Trim() + " 23:59:59");
        }

        #endregion
    }
}
