/*
 * Exception whose message quotes the rejected computation test field name, passed to the
 * QuateVoException base constructor.
 */
namespace com.ralletro.sw.elmelin.app.exceptions
{
    public class InvalidComputationFieldException : QuateVoException
    {
        public InvalidComputationFieldException(string field)
            : base(string.Format("Invalid compuation test field '{0}'", field))
        {
        }
    }
}
