/*
 * Joins the two server strings into one exception message, so "A" and "B" become "A (B)".
 */
using System;
using System.Web;

namespace com.ralletro.sw.elmelin.gateway.exceptions
{
	public class RegistrationException : GatewayException
	{
		public RegistrationException(String serverMessage, String serverResponse)
			: base(String.Format("{0} ({1})", serverMessage, serverResponse))
		{
		}
	}
}
