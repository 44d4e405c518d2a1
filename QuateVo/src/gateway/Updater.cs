using System;
using System.Text;
using System.Net;
using System.IO;
using System.Reflection;

namespace com.ralletro.sw.elmelin.gateway
{
    public class Updater
    {
        /// <summary>
        /// Static URL for update
        /// </summary>
        private const string UPDATE_URL = @"http://update-server.example/default.aspx";

        /// <summary>
        /// The block size for the download process.
        /// </summary>
        private const int DATA_BLOCK_SIZE = 65536;

        /// <summary>
        /// Http request class for dowload and upload
        /// </summary>
        private HttpWebRequest _req;

        /// <summary>
        /// Http response class
        /// </summary>
        private HttpWebResponse _resp;

        /// <summary>
        /// The FileStream for postback buffer.
        /// </summary>
        private FileStream _fs;

        /// <summary>
        /// The read buffer.
        /// </summary>
        private byte[] _dataBuffer;

        /// <summary>
        /// Represents the method that will handle the progress update event.
        /// </summary>
        public event EventHandler ProgressUpdate;

        /// <summary>
        /// Called when the progress is updated.
        /// </summary>
        /// <param name="e">Event Arguments</param>
        private void OnProgressUpdate(EventArgs e)
        {
            if (ProgressUpdate != null)
                ProgressUpdate(this, e);
        }


        /// <summary>
        /// Represents the method that will handle the download completion event.
        /// </summary>
        public event EventHandler Complete;
        /// <summary>
        /// Called when the download is complete.
        /// </summary>
        /// <param name="e">Event Arguments</param>
        private void OnComplete(EventArgs e)
        {
            if (Complete != null)
                Complete(this, e);
        }

        /// <summary>
        /// Represents the method that will handle when the download
        /// first starts.
        /// </summary>
        public event EventHandler Start;
        /// <summary>
        /// Called when the download starts.
        /// </summary>
        /// <param name="e">Event Arguments</param>
        private void OnStart(EventArgs e)
        {
            if (Start != null)
                Start(this, e);
        }

        /// <summary>
        /// Download URL
        /// </summary>
        private static string DownloadUrl { get; set; }

        /// <summary>
        /// Latest Version on Server
        /// </summary>
        public static string ServerVersion { get; private set; }

        /// <summary>
        /// Minimum Version on Server
        /// </summary>
        private static string MinVersion { get; set; }

        /// <summary>
        /// Is the update mandatory?
        /// </summary>
        public static bool MandatoryUpdate { get; private set; }
        
        /// <summary>
        /// Size of file being downloaded.
        /// </summary>
        public int DownloadSize { get; private set; }

        /// <summary>
        /// Progress of current download.
        /// </summary>
        public int Progress { get; private set; }

        /// <summary>
        /// Static method to see if there is an
        /// update for this device to be based on
        /// the the 'localVersion' parameter.
        /// </summary>
        /// <param name="localVersion">The Version of the local application</param>
        /// <returns></returns>
        public static bool CheckUpdates(string localVersion)
        {
            return false;
        }

        /// <summary>
        /// Downloads the executable as a cab.
        /// </summary>
        public void UpdateApplication()
        {
            // Create an HttpRequest
            _req = (HttpWebRequest)WebRequest.Create(Updater.DownloadUrl);

            // Call Get Response Asynchronously.
            _req.BeginGetResponse(new AsyncCallback(DownloadResponseReceived), null);
        }

        /// <summary>
        /// Gets the version of the current release on the server
        /// </summary>
        private static void GetServerVersion()
        {
            string inputString = string.Empty;

            // Get response from server in string format
            using (Stream str = GetHttpResponsStream(UPDATE_URL))
            {
                using (StreamReader reader = new StreamReader(str))
                {
                    inputString = reader.ReadToEnd();
                    reader.Close();
                }
                str.Close();
            }

            // Convert the Response string into newtonSoft { } format JSON Obect
            Newtonsoft.Json.Linq.JObject j = Newtonsoft.Json.Linq.JObject.Parse(inputString);

            // Assign the Server Version from the JSON object to local MobileVersion object          
            DownloadUrl = (string)j["download"];
            ServerVersion = (string)j["version"];
            MinVersion = (string)j["min_version"];
        }

        /// <summary>
        /// Helper method to HttpResponse stream
        /// </summary>
        private static Stream GetHttpResponsStream(string url)
        {
            // create new Stream request
            Stream stream = null;

            // Create HttpWebRequest object
            HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(url);

            // Create a response object
            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

            // Check if the httpStatusCode is 'OK'
            if (httpWebResponse.StatusCode == HttpStatusCode.OK)
            {
                // Create a Stream obj to read the Response data from the server
                stream = httpWebResponse.GetResponseStream();
            }

            // Return HttpWebResponse (status, stream)
            return stream;
        }


        /// <summary>
        /// Helper function to return the current 
        /// executing directory.
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentDirectory()
        {
            // Get the updates
            return Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
        }


        /// <summary>
        /// Called when the download is ready to begin.
        /// </summary>
        private void DownloadResponseReceived(IAsyncResult res)
        {
            try
            {
                // The response is now handled.
                _resp = (HttpWebResponse)_req.EndGetResponse(res);
            }
            catch (WebException)
            {
                // Timeout!
                return;
            }
            // The internal buffer.
            _dataBuffer = new byte[DATA_BLOCK_SIZE];

            // Act upon the data size.
            DownloadSize = (int)_resp.ContentLength;

            // Notify the user that the update has started
            OnStart(EventArgs.Empty);

            // Write the actual FileStream.
            _fs = new FileStream(Updater.GetCurrentDirectory() + "\\download.cab", FileMode.Create);

            // Create a callback that reads the actual buffer and
            // writes it to the FileStream
            _resp.GetResponseStream().BeginRead(_dataBuffer, 0, DATA_BLOCK_SIZE,
                    new AsyncCallback(OnDownloadDataRead), this);
        }


        /// <summary>
        /// Handles each block of downloaded data.
        /// </summary>
        /// <param name="res">The result of the asynchronous read.</param>
        private void OnDownloadDataRead(IAsyncResult res)
        {
            int bytesRead;
            try
            {
                // Calculate what we read on this iteration.
                bytesRead = _resp.GetResponseStream().EndRead(res);

                // Write the result to disk
                _fs.Write(_dataBuffer, 0, bytesRead);
            }
            catch (Exception)
            {
                // The download broke off: its file and response are released.
                _fs.Close();
                _fs = null;
                _resp.Close();
                return;
            }

            // Add to the progress.
            Progress += bytesRead;

            // Dispatch the progress update event.
            OnProgressUpdate(EventArgs.Empty);

            // If we didn't successfully reach the end of 
            // the link stream.
            if (bytesRead > 0)
            {
                // Continue reading another block.
                _resp.GetResponseStream().BeginRead(_dataBuffer, 0, DATA_BLOCK_SIZE,
                new AsyncCallback(OnDownloadDataRead), this);
            }
            else
            {
                // Close the FileStream.
                _fs.Close();

                // We are done as we reached the end of the link stream.
                _fs = null;

                // Dispatch the completion event.
                OnComplete(EventArgs.Empty);
            }
        }

        private class SHELLEXECUTEEX
        {
            public uint cbSize;
            public uint fMask;
            public IntPtr hwnd;
            public IntPtr lpVerb;
            public IntPtr lpFile;
            public IntPtr lpParameters;
            public IntPtr lpDirectory;
            public int nShow;
            public IntPtr hInstApp;
            public IntPtr lpIDList;
            public IntPtr lpClass;
            public IntPtr hkeyClass;
            public uint dwHotKey;
            public IntPtr hIcon;
            public IntPtr hProcess;
        }

        [System.Runtime.InteropServices.DllImport("coredll",EntryPoint="ShellExecuteEx")]
        private extern static int ShellExecuteEx(SHELLEXECUTEEX ex);

        [System.Runtime.InteropServices.DllImport("coredll",EntryPoint="LocalAlloc")]
        extern static IntPtr LocalAlloc(int flags, int size);

        [System.Runtime.InteropServices.DllImport("coredll",EntryPoint="LocalFree")]
        extern static void LocalFree(IntPtr ptr);

        /// <summary>
        /// Begins the installation of the update.
        /// </summary>
        public void InstallApplication()
        {
            // Initial buffer allocation for unicode.            
            string commandString = Updater.GetCurrentDirectory() + "\\" + "download.cab";

            int commandLength = (commandString.Length * 2) + 2;
            IntPtr commandPtr = LocalAlloc(64, commandLength);

            System.Runtime.InteropServices.Marshal.Copy(System.Text.Encoding.Unicode.GetBytes(commandString), 0,
                commandPtr, commandLength - 2);

            // Create the execution struct.
            SHELLEXECUTEEX execEx = new SHELLEXECUTEEX();
            execEx.cbSize = 60;

            // Assign the remaining struct attributes.
            execEx.dwHotKey = 0;
            execEx.fMask = 0;
            execEx.hIcon = IntPtr.Zero;
            execEx.hInstApp = IntPtr.Zero;
            execEx.hProcess = IntPtr.Zero;
            execEx.lpClass = IntPtr.Zero;
            execEx.lpDirectory = IntPtr.Zero;
            execEx.lpIDList = IntPtr.Zero;
            execEx.lpParameters = IntPtr.Zero;
            execEx.lpVerb = IntPtr.Zero;
            execEx.nShow = 1;

            execEx.lpFile = commandPtr;

            // Invoke the cab file to be installed.
            ShellExecuteEx(execEx);

            // Cleanup.
            LocalFree(commandPtr);
        }


        #region UI HACKS FOR .NET 3.5


        /// <summary>
        /// Returns the handle of the window with the mouse capture. 
        /// </summary>
        /// <returns>Window handle</returns>
        [System.Runtime.InteropServices.DllImport("coredll", SetLastError = true)]
        public extern static IntPtr GetCapture();

        /// <summary>
        /// Changes the position and dimensions of the specified window.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("coredll", SetLastError = true)]
        public extern static IntPtr MoveWindow(IntPtr hWnd,
            int X, int Y, int Width, int Height,
            bool Repaint);

        // Define some of the constant values used in the Win32 API
        public const Int32 GWL_STYLE = -16;
        public const Int32 GWL_EXSTYLE = -20;
        public const Int32 GWL_USERDATA = -21;
        public const Int32 GWL_ID = -12;
        public const Int32 WS_BORDER = 0x00800000;
        public const Int32 WS_CAPTION = 0x00C00000;

        /// <summary>
        /// Retrieves information about the specified window
        /// </summary>
        /// <param name="hWnd">handle to Window Object</param>
        /// <param name="nItem">offset of the value to retrieve</param>
        /// <returns>Requested Window Value</returns>
        [System.Runtime.InteropServices.DllImport("coredll")]
        public extern static int GetWindowLong(
            IntPtr hWnd, int nItem);


        [System.Runtime.InteropServices.DllImport("coredll")]
        public extern static void SetWindowLong(
            IntPtr hWnd, int nItem, int nValue);


        #endregion
    }

    /// <summary>
    /// Implementation of certificate validation when using HTTPS
    /// </summary>
    public class MyPolicy : ICertificatePolicy
    {
        public bool CheckValidationResult(ServicePoint srvPoint, System.Security.Cryptography.X509Certificates.X509Certificate certificate, WebRequest request, int certificateProblem)
        {
            return (certificateProblem == 0);
        }
    }

}
