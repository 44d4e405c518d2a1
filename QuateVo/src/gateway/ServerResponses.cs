/*
 * Groups response codes as string constants; each value equals its constant's name except
 * REGISTRATION_OK, whose value is shortened to REG_OK.
 */
namespace com.ralletro.sw.elmelin.gateway
{
	public class ServerResponses
	{
		public const string REGISTRATION_OK = "REG_OK";
		public const string SYNC_OK = "SYNC_OK";
		public const string CHOOSE_CL_DS = "CHOOSE_CL_DS";
		public const string DATA_UPLOAD_OK = "DATA_UPLOAD_OK";
		public const string INVALID_HIDREG = "INVALID_HIDREG";
		public const string ALREADY_REGISTERED = "ALREADY_REGISTERED";
	}
}
