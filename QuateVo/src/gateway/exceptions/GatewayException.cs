/*
 * Gateway exception type derived from ApplicationException, built from a message and optionally a
 * wrapped cause.
 */
namespace com.ralletro.sw.elmelin.gateway.exceptions
{
    public class GatewayException : System.ApplicationException
    {
        public GatewayException(string message) : base(message) { }
        public GatewayException(string message, System.Exception innerException) : base(message, innerException) { }
    }
}
