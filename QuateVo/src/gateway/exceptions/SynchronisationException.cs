/*
 * A gateway error whose message is the server message followed by the server response in
 * parentheses.
 */
namespace com.ralletro.sw.elmelin.gateway.exceptions
{
    public class SynchronisationException : GatewayException
    {
        public SynchronisationException(string serverMessage, string serverResponse) : base(string.Format("{0} ({1})", serverMessage, serverResponse))
        { }
    }
}
