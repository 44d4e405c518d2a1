/*
 * Declares one constant: a year-first, 24-hour date-time format pattern.
 */
namespace com.ralletro.sw.elmelin.app.Constants
{
    public class Constants
    {
        public const string DB_DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";
    }
}
