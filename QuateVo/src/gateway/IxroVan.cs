/*
 * A client for a server's JSON-over-HTTP POST interface that registers a handheld, uploads test,
 * location and asset data, and downloads a database package. Register serialises its arguments and
 * posts them through ServerRequest(function, payload), while the upload methods post the contents
 * of the local file "\jsonreq" through ServerRequest(function). Replies are parsed as JSON with
 * "response" and "message" fields; an unexpected code raises a typed exception, and a successful
 * upload marks the matching local records as synchronised. Sync posts the handheld ID to the
 * download function, streams the reply to "\downloadeddata.zip" and then calls
 * ApplicationData.SaveNewDatabase. Errors raised while getting and reading a response are rethrown
 * as GatewayException.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using com.ralletro.sw.elmelin.data;
using com.ralletro.sw.elmelin.text;
using Newtonsoft.Json.Linq;
using com.ralletro.sw.elmelin.gateway.exceptions;
using Newtonsoft.Json;

namespace com.ralletro.sw.elmelin.gateway
{
    public class IxroVan
    {
        /// <summary>
        /// Passed to ConnectionConfig.ServerUrl by both ServerRequest overloads; SaveFileFromURL
        /// passes true and ignores this setting.
        /// </summary>
        public bool UseSSL { get; set; }

        #region Constructors
        public IxroVan(bool useSSL)
        {
            this.UseSSL = useSSL;
        }
        #endregion

        #region Registration
        public string Register(string handheldID, string handheldFriendlyName, string registrationCode, string userName, string password)
        {
            string resultPayload = string.Empty;

            // Anonymous-type property names become the JSON keys, in the order declared, for
            // example
            // {"registrationCode":...,"handheldID":...,"userName":...,"password":...,"handheldFriendlyName":...}.
            var registerDevice = new
                                      {
                                          registrationCode,
                                          handheldID,
                                          userName,
                                          password,
                                          handheldFriendlyName
                                      };

            string requestPayload = JsonConvert.SerializeObject(registerDevice);

            resultPayload = this.ServerRequest(ConnectionConfig.SERVER_FUNCTION_REGISTER, requestPayload);

            // Throws on any code other than success, so the caller receives the raw reply only
            // after a successful registration.
            this.ProcessRegistrationResponse(resultPayload);

            return resultPayload;
        }

        #endregion

        #region Upload
        /// <summary>
        /// The request body is read from "\jsonreq", so that file must exist first; on success the
        /// local results are marked as synchronised.
        /// </summary>
        public void UploadTestData()
        {
            var resultPayload = string.Empty;

            resultPayload = this.ServerRequest(ConnectionConfig.SERVER_FUNCTION_UPLOAD_TEST);

            this.ProcessUploadTestResponse(resultPayload);
        }

        /// <summary>
        /// Same flow as UploadTestData, but a success marks local locations as synchronised.
        /// </summary>
        public void UploadLocationData()
        {
            var resultPayload = string.Empty;

            resultPayload = this.ServerRequest(ConnectionConfig.SERVER_FUNCTION_UPLOAD_LOCATION);

            this.ProcessUploadLocationResponse(resultPayload);
        }

        /// <summary>
        /// Same flow as UploadTestData, but a success marks local assets as synchronised.
        /// </summary>
        public void UploadAssetData()
        {
            var resultPayload = string.Empty;

            resultPayload = this.ServerRequest(ConnectionConfig.SERVER_FUNCTION_UPLOAD_ASSET);

            this.ProcessUploadAssetResponse(resultPayload);
        }

        #endregion

        #region Sync
        public string Sync(string handheldID)
        {
            // A clientId of 0 means no client id is sent.
            return this.Sync(handheldID, 0);
        }

        public string Sync(string handheldID, long clientId)
        {
            string requestPayload;
            // Example: clientId 0 sends {"handheldID":"H1"}, while clientId 7 sends
            // {"handheldID":"H1","clientId":7}.
            if (clientId == 0)
            {
                requestPayload = JsonConvert.SerializeObject(new
                {
                    handheldID
                });
            }
            else
            {
                requestPayload = JsonConvert.SerializeObject(new
                {
                    handheldID,
                    clientId
                });
            }
            // The bool result is ignored; SaveFileFromURL throws on failure, so SaveNewDatabase
            // runs only after the whole file has been written.
            this.SaveFileFromURL(ConnectionConfig.SERVER_FUNCTION_DOWNLOAD, "downloadeddata.zip", requestPayload);
            ApplicationData.SaveNewDatabase();


            // Returns null on every path that completes; failures surface as exceptions.
            return null;
        }
        #endregion

        #region Response Processing
        private void ProcessRegistrationResponse(string serverResponse)
        {
            // JObject.Parse throws on a reply that is not a JSON object.
            JObject obj = JObject.Parse(serverResponse);

            string code = (string)obj["response"];
            string message = (string)obj["message"];

            // ALREADY_REGISTERED is checked first so it gets its own exception type; any other
            // code except REGISTRATION_OK becomes a RegistrationException carrying the server's
            // message and code.
            if (code == ServerResponses.ALREADY_REGISTERED)
            {
                throw new DuplicateRegistrationException();
            }
            else
            {
                if (code != ServerResponses.REGISTRATION_OK)
                {
                    throw new RegistrationException(message, code);
                }
            }
        }

        private void ProcessSynchronisationResponse(string serverResponse)
        {

            JObject obj = JObject.Parse(serverResponse);

            string code = (string)obj["response"];
            string message = (string)obj["message"];
            
            // Both SYNC_OK and CHOOSE_CL_DS count as success; INVALID_HIDREG gets its own
            // exception, and every other code becomes a SynchronisationException.
            if (code != ServerResponses.SYNC_OK && code!=ServerResponses.CHOOSE_CL_DS)
            {
                if (code == ServerResponses.INVALID_HIDREG)
                {
                    throw new HandsetNotRegisteredException();
                }
                else
                {
                    throw new SynchronisationException(message, code);
                }
            }
        }

        private void ProcessUploadLocationResponse(string serverResponse)
        {
            JObject obj = JObject.Parse(serverResponse);

            string code = (string)obj["response"];
            string message = (string)obj["message"];

            // INVALID_HIDREG becomes HandsetNotRegisteredException, and any other code except
            // DATA_UPLOAD_OK becomes UploadException with the server's message and code.
            if (code != ServerResponses.DATA_UPLOAD_OK)
            {
                if (code == ServerResponses.INVALID_HIDREG)
                {
                    throw new HandsetNotRegisteredException();
                }
                else
                {
                    throw new UploadException(message, code);
                }
            }

            // Mark the results as uploaded.
            HandHeldLocation locationData = new HandHeldLocation();
            // Reached only after the code check passes, so a rejected upload leaves the local
            // locations unmarked.
            locationData.MarkLocationsAsSynchronised();
        }

        /// <summary>
        /// Same checks as the other upload handlers; on success the local results are marked as
        /// synchronised.
        /// </summary>
        private void ProcessUploadResultResponse(string serverResponse)
        {
            JObject obj = JObject.Parse(serverResponse);

            string code = (string)obj["response"];
            string message = (string)obj["message"];

            if (code != ServerResponses.DATA_UPLOAD_OK)
            {
                if (code == ServerResponses.INVALID_HIDREG)
                {
                    throw new HandsetNotRegisteredException();
                }
                else
                {
                    throw new UploadException(message, code);
                }
            }

            // Mark the results as uploaded.
            HandHeldResult resultData = new HandHeldResult();
            resultData.MarkResultsAsSynchronised();
        }

        private void ProcessUploadAssetResponse(string serverResponse)
        {
            JObject obj = JObject.Parse(serverResponse);

            string code = (string)obj["response"];
            string message = (string)obj["message"];

            if (code != ServerResponses.DATA_UPLOAD_OK)
            {
                if (code == ServerResponses.INVALID_HIDREG)
                {
                    throw new HandsetNotRegisteredException();
                }
                else
                {
                    throw new UploadException(message, code);
                }
            }

            // Mark the results as uploaded.
            HandHeldAsset assetsData = new HandHeldAsset();
            // Reached only after DATA_UPLOAD_OK, so rejected asset uploads stay unmarked.
            assetsData.MarkAssetsAsSynchronised();
        }

        private void ProcessUploadTestResponse(string serverResponse)
        {
            JObject obj = JObject.Parse(serverResponse);

            string code = (string)obj["response"];
            string message = (string)obj["message"];

            if (code != ServerResponses.DATA_UPLOAD_OK)
            {
                if (code == ServerResponses.INVALID_HIDREG)
                {
                    throw new HandsetNotRegisteredException();
                }
                else
                {
                    throw new UploadException(message, code);
                }
            }

            // Mark the results as uploaded.
            HandHeldResult resultData = new HandHeldResult();
            // Reached only after DATA_UPLOAD_OK, so rejected test uploads leave the results
            // unmarked.
            resultData.MarkResultsAsSynchronised();
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Main method for sending and getting results from the server.
        /// </summary>
        /// <param name="function">the module to target at the server.</param>
        /// <param name="payload">the 'data' (JSON string) to send to the server.</param>
        /// <returns>response from server.</returns>
        private string ServerRequest(string function, string payload)
        {
            // Installs a MyPolicy instance as the process-wide ServicePointManager certificate
            // policy before each request.
            ServicePointManager.CertificatePolicy = new MyPolicy();
            string resultPayload = string.Empty;

            string servUrl = ConnectionConfig.ServerUrl(function, this.UseSSL).ToString();
            HttpWebRequest req =
                    (HttpWebRequest)HttpWebRequest.Create(servUrl);
            // Timeout is in milliseconds: 60,000,000 ms is 60,000 seconds, about 16.7 hours.
            req.Timeout = 60000000;

            req.Credentials = CredentialCache.DefaultCredentials;

            req.ContentType = "application/json";
            req.Accept = "application/json";

            // Request body length 
            req.Method = "POST";
            // ContentLength must match the bytes written; the StreamWriter in AddPostData encodes
            // as UTF-8, so counting UTF-8 bytes keeps them equal, for example "é" counts as 2.
            req.ContentLength = Encoding.UTF8.GetByteCount(payload);


            // The body is written before the try block, so errors while opening or writing the
            // request stream are thrown as they are, not as GatewayException.
            AddPostData(req, payload);


            try
            {
                // Execute the HTTP POST
                HttpWebResponse resp = (HttpWebResponse)req.GetResponse();

                if (resp.StatusCode != HttpStatusCode.OK)
                {
                    throw new GatewayException(string.Format(GlobalTextHelper.GetString("Gateway_IxroVan_ServerError"), resp.StatusCode, resp.StatusDescription));
                }

                // A case-insensitive comparison of the final response URI with the requested URL,
                // so a reply that arrived through a redirect is rejected.
                if (string.Compare(resp.ResponseUri.OriginalString, servUrl, true) != 0)
                {
                    throw new GatewayException(string.Format(GlobalTextHelper.GetString("Gateway_IxroVan_ServerRedirect"), resp.ResponseUri.OriginalString));
                }

                resultPayload = GetPostData(resp);


            }
            catch (Exception err)
            {
                // Also catches the GatewayExceptions thrown above, so those arrive wrapped in an
                // outer GatewayException with the same message.
                throw new GatewayException(err.Message, err);
            }

            return resultPayload;
        }

        /// <summary>
        /// Downloads a file from the server and saves it in the root folder.
        /// </summary>
        /// <param name="function">the module to target at the server.</param>
        /// <param name="destinationFileName">the name of the file to save.</param>
        /// <param name="payload">the 'data' (JSON string) to send to the server.</param>
        /// <returns>true when the file was saved.</returns>
        public bool SaveFileFromURL(string function, string destinationFileName, string payload)
        {
            // The leading backslash places the file at the file-system root, for example
            // "downloadeddata.zip" becomes "\downloadeddata.zip".
            destinationFileName = "\\" + destinationFileName;
            ServicePointManager.CertificatePolicy = new MyPolicy();

            string servUrl = ConnectionConfig.ServerUrl(function, true).ToString();

            HttpWebRequest req =
                    (HttpWebRequest)HttpWebRequest.Create(servUrl);
            req.Timeout = 60000000;
            req.Credentials = CredentialCache.DefaultCredentials;

            req.ContentType = "application/json";
            // The reply is expected as binary data and is copied to the file unchanged.
            req.Accept = "application/octet-stream";
            
            // Request body length 
            req.Method = "POST";
            req.ContentLength = Encoding.UTF8.GetByteCount(payload);
            AddPostData(req, payload);


            try
            {
                // Execute the HTTP POST
                HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
                
                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream input = resp.GetResponseStream())
                    {
                        // FileMode.Create overwrites any existing file with the same name.
                        using (Stream output = File.Open(destinationFileName, FileMode.Create, FileAccess.Write))
                        {
                            byte[] buffer = new byte[4096];
                            int bytesread;
                            // Copies in 4096-byte chunks until Read returns 0 at the end of the
                            // response.
                            while (0 < (bytesread = input.Read(buffer, 0, buffer.Length)))
                            {
                                output.Write(buffer, 0, bytesread);
                            }
                        }
                    }
                }
                else
                {
                    throw new GatewayException(string.Format(GlobalTextHelper.GetString("Gateway_IxroVan_ServerError"), resp.StatusCode, resp.StatusDescription));
                }

               
            }
            catch (Exception err)
            {
                throw new GatewayException(err.Message, err);
            }

            // Returns true only; every failure inside the try block ends in a GatewayException.
            return true;

        }

        
        /// <summary>
        /// Like ServerRequest(function, payload), but streams the body from the local file
        /// "\jsonreq" instead of a string.
        /// </summary>
        private string ServerRequest(string function)
        {
            ServicePointManager.CertificatePolicy = new MyPolicy();
            string resultPayload = string.Empty;

            string servUrl = ConnectionConfig.ServerUrl(function, this.UseSSL).ToString();
            HttpWebRequest req =
                    (HttpWebRequest)HttpWebRequest.Create(servUrl);
            req.Timeout = 60000000;
            req.Credentials = CredentialCache.DefaultCredentials;

            req.ContentType = "application/json";
            req.Accept = "application/json";

            // Request body length 
            req.Method = "POST";

            // The file is opened once only to read its length, and is closed before the body is
            // streamed.
            FileStream fileRead = File.Open("\\jsonreq", FileMode.Open);
            
            long len = fileRead.Length;
            fileRead.Close();
            // With AllowWriteStreamBuffering false, ContentLength must be set before
            // GetRequestStream and must equal the number of bytes written, which is the file
            // length.
            req.ContentLength = len;
            // ReadWriteTimeout is in milliseconds: 90,000,000 ms is 25 hours.
            req.ReadWriteTimeout = 90000000;
            req.AllowWriteStreamBuffering = false;
            req.KeepAlive = true;
            using (Stream input = File.OpenRead("\\jsonreq"))
            {
                using (Stream output = req.GetRequestStream())
                {
                    int bufferSize = 1024;
                    byte[] buffer = new byte[bufferSize];
                    int bytesread = 0;
                    // Copies the file in 1024-byte chunks until Read returns 0.
                    while ((bytesread = input.Read(buffer, 0, bufferSize)) != 0)
                    {
                        output.Write(buffer, 0, bytesread);
                    }

                    output.Flush();
                    output.Close();
                    input.Close();
                
            }               
            }
     

            try
            {

                
                // Execute the HTTP POST
                HttpWebResponse resp = (HttpWebResponse)req.GetResponse();

                if (resp.StatusCode != HttpStatusCode.OK)
                {
                    throw new GatewayException(string.Format(GlobalTextHelper.GetString("Gateway_IxroVan_ServerError"), resp.StatusCode, resp.StatusDescription));
                }

                if (string.Compare(resp.ResponseUri.OriginalString, servUrl, true) != 0)
                {
                    throw new GatewayException(string.Format(GlobalTextHelper.GetString("Gateway_IxroVan_ServerRedirect"), resp.ResponseUri.OriginalString));
                }

                resultPayload = GetPostData(resp);


            }
            catch (Exception err)
            {
                throw new GatewayException(err.Message, err);
            }
                     
            return resultPayload;
        }



        /// <summary>
        /// Closing the writer also closes the request stream, which completes the body before
        /// GetResponse is called.
        /// </summary>
        private void AddPostData(HttpWebRequest req, string postData)
        {
            using (StreamWriter sw = new StreamWriter(req.GetRequestStream()))
            {
                try
                {
                    sw.Write(postData);
                    sw.Flush();
                }
                finally
                {
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Reads the whole response body into one string; StreamReader decodes it as UTF-8 unless a
        /// byte-order mark says otherwise.
        /// </summary>
        private string GetPostData(HttpWebResponse resp)
        {
            Stream PostData = resp.GetResponseStream();

            string returnValues = string.Empty;

            using (StreamReader sr = new StreamReader(PostData))
            {
                try
                {
                    returnValues = sr.ReadToEnd();
                }
                finally
                {
                    sr.Close();
                }

            }

            return returnValues;
        }



        #endregion
    }
}
