/*
 * Builds the sync server addresses from a host, read from QUATEVO_SYNC_HOST or a default, plus a
 * fixed REST sync path. ServerUrl adds one of the server function names as the last path segment,
 * and both builders log the address they return.
 */
using System;

using com.ralletro.sw.elmelin.data;

namespace com.ralletro.sw.elmelin.gateway
{
    class ConnectionConfig
    {
        // The setting QUATEVO_SYNC_HOST points the client at another server host, such as this machine.
        internal static string IXROVAN_BASEURL = Environment.GetEnvironmentVariable("QUATEVO_SYNC_HOST") ?? "www.sync-server.example";
        /// <summary>
        /// Static fields are set in text order, so this reads the host above once; changing
        /// IXROVAN_BASEURL later leaves this value as it was.
        /// </summary>
        internal static string IXROVAN_URL = IXROVAN_BASEURL + "/seam/resource/rest/v7/sync";

        internal const string PROTOCOL_STANDARD = "http://";
        internal const string PROTOCOL_SSL = "https://";

		internal const string SERVER_FUNCTION_REGISTER = "registerHandheld";
		internal const string SERVER_FUNCTION_DOWNLOAD = "dataSyncRawZip";
		internal const string SERVER_FUNCTION_UPLOAD_TEST = "dataUpload";
		internal const string SERVER_FUNCTION_UPLOAD_LOCATION = "locationUpload";
		internal const string SERVER_FUNCTION_UPLOAD_ASSET = "assetUpload";

        /// <summary>
        /// useSSL is not read; both builders always use https.
        /// </summary>
        internal static Uri BasicServerUrl(bool useSSL)
        {
			Uri theUrl = new System.Uri(string.Format("{0}{1}", PROTOCOL_SSL, IXROVAN_URL));

			Logger.Log(Logger.LogLevel.Debug, "Basic URL", theUrl.AbsoluteUri.ToString());

			return theUrl;
        }

		internal static Uri ServerUrl(string function, bool useSSL)
		{
			Uri theUrl = new System.Uri(string.Format("{0}{1}/{2}", PROTOCOL_SSL, IXROVAN_URL, function));

			Logger.Log(Logger.LogLevel.Debug, "Synchronising with URI", theUrl.AbsoluteUri.ToString());

			return theUrl;
		}
    }
}
