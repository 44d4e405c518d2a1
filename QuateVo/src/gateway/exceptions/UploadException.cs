/*
 * Gateway exception whose message joins both server texts: "Denied" and "403" give "Denied (403)".
 */
using System;

namespace com.ralletro.sw.elmelin.gateway.exceptions
{
    public class UploadException : GatewayException
    {
        public UploadException(String serverMessage, String serverResponse)
            : base(String.Format("{0} ({1})", serverMessage, serverResponse))
        {
        }
    }
}
