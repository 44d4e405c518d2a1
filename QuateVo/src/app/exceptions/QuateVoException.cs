/*
 * An ApplicationException subclass whose constructors forward an optional message and inner
 * exception unchanged to the base class.
 */
using System;

namespace com.ralletro.sw.elmelin.app.exceptions
{
    public class QuateVoException : ApplicationException
    {
        public QuateVoException() { }
        public QuateVoException( string message ) : base( message ) { }
        public QuateVoException( string message, Exception innerException ) : base( message, innerException ) { }
    }
}
