namespace com.ralletro.sw.elmelin.data
{
    /// <summary>
    /// Names of the tables that hold the users who may log on.
    /// </summary>
    public static class AuthDatabaseTablesLibrary
    {
        public const string user = "user";
    }
}
