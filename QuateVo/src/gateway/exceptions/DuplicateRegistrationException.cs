namespace com.ralletro.sw.elmelin.gateway.exceptions
{
    /// <summary>
    /// Thrown when the handset is already registered with IxroVan.
    /// </summary>
    public class DuplicateRegistrationException : GatewayException
    {
        public DuplicateRegistrationException()
            : base("The handset is already registered with IxroVan")
        {
        }
    }
}
