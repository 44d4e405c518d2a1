/*
 * Gateway exception that always carries the same fixed message about the handset not being
 * registered.
 */
namespace com.ralletro.sw.elmelin.gateway.exceptions
{
    public class HandsetNotRegisteredException : GatewayException
    {
        public HandsetNotRegisteredException()
            : base("Server does not recognise the handset as being registered")
        {
        }
    }
}
