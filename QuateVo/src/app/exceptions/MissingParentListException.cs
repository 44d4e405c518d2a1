namespace com.ralletro.sw.elmelin.app.exceptions
{
    /// <summary>
    /// Raised when a computation test has no list of the asset's tests to find its fields in.
    /// </summary>
    public class MissingParentListException : QuateVoException
    {
        public MissingParentListException()
            : base("A computation test needs the list of the asset's tests") { }
    }
}
