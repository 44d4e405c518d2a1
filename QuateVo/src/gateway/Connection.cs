/*
 * Checks network reachability in several ways. IsConnectedForDiagnose and TestRalvenorPort combine
 * the wininet connection state with a TCP connect to the host in ConnectionConfig.IXROVAN_BASEURL:
 * port 443 when UseSSL is set, and port 80 otherwise. IsConnected adds an HTTP request and returns
 * a text resource key. DiagnoseConnection is the only public instance method; it runs four staged
 * tests, logs each failure through Logger, and raises TestComplete after each stage so a listener
 * can track progress. Every socket probe takes its address from GetIPAddress, which uses the first
 * DNS entry, and goes through TestWebPort, which waits at most three seconds for each connect.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using com.ralletro.sw.elmelin.data;
using com.ralletro.sw.elmelin.text;
using System.Net.NetworkInformation;

namespace com.ralletro.sw.elmelin.gateway
{
    public class Connection
    {
        /// <summary>
        /// Matches the four OnTestComplete calls in DiagnoseConnection, so a listener can show
        /// progress as the number of raises out of this value.
        /// </summary>
        public const int DIAGNOSTIC_TEST_COUNT = 4;

        /// <summary>
        /// Platform call into wininet; flags receives connection-type bits that the callers here
        /// ignore, and the reserved argument is passed as 0.
        /// </summary>
        [DllImport("wininet.dll")]
        static extern bool InternetGetConnectedState(ref uint flags, uint dwReserved);

        /// <summary>
        /// Raised synchronously on the thread that calls DiagnoseConnection.
        /// </summary>
        public event EventHandler TestComplete;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void OnTestComplete(EventArgs e)
        {
            if (TestComplete != null)
            {
                TestComplete(this, e);
            }
        }

        /// <summary>
        /// True only when wininet reports a connection and the IxroVan port also accepts a TCP
        /// connection; always false when not at runtime.
        /// </summary>
        public static bool IsConnectedForDiagnose()
        {          
            if (SettingsData.IsRuntime)
            {
                uint flags = 0;
                bool connectState = InternetGetConnectedState(ref flags, 0);

                if (connectState)
                {
                    // The port test runs only after wininet reports a connection, so a
                    // disconnected machine skips the DNS lookup and the socket wait.
                    connectState = TestRalvenorPort();
                }

                return connectState;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a text resource key, not a bool. The HTTP request runs only when the wininet
        /// check or the IxroVan port test fails.
        /// </summary>
        public static string IsConnected()
        {
            if (SettingsData.IsRuntime)
            {  
     
                uint flags = 0;
                bool connectState = InternetGetConnectedState(ref flags, 0);

                if (connectState)
                {
                    connectState = TestRalvenorPort();                   
                }
                
                if (!connectState)
                {
                    try
                    {
                        // Timeout is in milliseconds, so the request waits up to five seconds;
                        // DefaultCredentials supplies the current user's Windows credentials if
                        // the server or a proxy asks for them.
                        HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://www.sync-server.example");
                        request.Timeout = 5000;
                        request.Credentials = CredentialCache.DefaultCredentials;
                                           
                        HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                        
                        // Only status 200 counts as found; any other code that does not throw
                        // gives the not-found key.
                        if(response.StatusCode == HttpStatusCode.OK)
                            return "Synchronise_Sync_InternetConnectionFound";
                        else
                            return "Synchronise_Sync_NoInternetConnectionFound";

                    }
                    catch (Exception)
                    {
                        // GetResponse throws WebException on timeouts, name failures and error
                        // status codes, so those cases return the error key, not the not-found
                        // key.
                        return "Synchronise_Sync_InternetConnectionError";
                    }

                }
                else
                {
                    // Both wininet and the port test passed, so no HTTP request is made.
                    return "Synchronise_Sync_InternetConnectionFound";
                }
            }
            else
            {
                return "Synchronise_Sync_NoInternetConnectionFound";
            }
        }

        public static bool TestRalvenorPort()
        {
            // Stays false unless the chosen port connects; every failure path only logs.
            bool TestResult = false;

            try
            {                
                // Dns.GetHostEntry throws for a name it cannot resolve, which lands in the catch
                // below; the null branch covers a lookup that returns no addresses.
                IPAddress ralvenorIP = GetIPAddress(ConnectionConfig.IXROVAN_BASEURL);
                // Writes the resolved address to the console; with a null result the text ends
                // after the label.
                Console.WriteLine("ralvenorIP" + ralvenorIP);

                if (ralvenorIP == null)
                {
                    Logger.Log(Logger.LogLevel.Warn, "Cannot resolve domain", "Could not get the IP Address of " + ConnectionConfig.IXROVAN_BASEURL);
                }
                else if (SettingsData.Default().UseSSL)
                {
                    // In the UseSSL branch only port 443 is tried; port 80 is not checked.
                    if (SettingsData.Default().UseSSL && !TestWebPort(ralvenorIP, 443))
                    {
                        Logger.Log(Logger.LogLevel.Warn, "Cannot access IxroVan port", 
                                                         "Cannot access port 443 of " + ConnectionConfig.IXROVAN_BASEURL);
                    }
                    else
                    {
                        TestResult = true;
                    }
                }
                else if (!TestWebPort(ralvenorIP, 80))
                {
                    // Without UseSSL only port 80 is tried.
                    Logger.Log(Logger.LogLevel.Warn, "Cannot access IxroVan port", 
                                                     "Cannot access port 80 of " + ConnectionConfig.IXROVAN_BASEURL);
                }
                else
                {
                    TestResult = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged at Debug level and the method returns false instead of
                // throwing.
                Logger.Log(Logger.LogLevel.Debug, "Error whilst checking internet connection");
                Logger.Log(ex);
            }

            return TestResult;
        }
      
        private static IPAddress GetIPAddress(string domain)
        {
            IPHostEntry config = Dns.GetHostEntry(domain);
            // Takes only the first entry of AddressList, which may be IPv4 or IPv6; an empty list
            // gives null, which every caller checks.
            return (config.AddressList.Length > 0) ? config.AddressList[0] : null;
        }

        private static bool TestWebPort(IPAddress ipAddress, int port)
        {
            bool connectSuccess = true;

            // The socket takes the address's own family, so an IPv6 first address is tried too.
            Socket socket = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            IPEndPoint remoteEP = new IPEndPoint(ipAddress, port);

            try
            {
                // BeginConnect starts the connect without blocking, so the wait below can put a
                // limit on it.
                IAsyncResult result = socket.BeginConnect(remoteEP, null, null);
                // WaitOne returns false after 3000 ms. A refused connect also signals the handle,
                // so EndConnect tells whether the connection was made.
                connectSuccess = result.AsyncWaitHandle.WaitOne(3000, false);
                if (connectSuccess)
                {
                    // EndConnect throws SocketException when the connect was refused or failed,
                    // and the catch turns that into false.
                    socket.EndConnect(result);
                }
            }
            catch (SocketException)
            {
                connectSuccess = false;
            }
            finally
            {
                // Close runs on every path; after a timeout it also abandons the pending connect,
                // so one probe costs about three seconds at most.
                socket.Close();
            }

            return connectSuccess;
        }
       
        /// <summary>
        /// Stages run in this order: device connection, public site ports, IxroVan ports, then a
        /// page download. Each stage runs only if the earlier ones passed. message holds the text
        /// of the first failure, or Standard_Success.
        /// </summary>
        public bool DiagnoseConnection(out string message)
        {
            bool testPass = true;
            // Later stages check testPass before running, so only the first failing stage writes
            // message, and a full pass leaves this success text.
            message = com.ralletro.sw.elmelin.text.GlobalTextHelper.GetString("Standard_Success");

            // Stage one fails if either wininet or the port test inside IsConnectedForDiagnose
            // fails, and it always fails when not at runtime.
            if (testPass && !IsConnectedForDiagnose())
            {
                Logger.Log(Logger.LogLevel.Warn, "No internet connection detected", "wininet.dll - InternetGetConnectedState returned false");
                message = com.ralletro.sw.elmelin.text.GlobalTextHelper.GetString("Gateway_Connection_Test1");
                testPass = false;
            }

            // TestComplete is raised after every stage, even skipped ones, so a listener always
            // gets a fixed count of four, DIAGNOSTIC_TEST_COUNT.
            OnTestComplete(EventArgs.Empty);

            if (testPass)
            {          
                // Test Internet Connection
                try
                {
                    // Stage two resolves a fixed public host and tries its port 80; a failed
                    // lookup, a closed port and a thrown error all give the same Test2 message.
                    IPAddress bbcIP = GetIPAddress("www.bbc.co.uk");

                    if (bbcIP == null)
                    {
                        Logger.Log(Logger.LogLevel.Warn, "Cannot resolve domain", "Could not get the IP Address of www.bbc.co.uk");
                        message = com.ralletro.sw.elmelin.text.GlobalTextHelper.GetString("Gateway_Connection_Test2");
                        testPass = false;
                    }
                    else if (!TestWebPort(bbcIP, 80))
                    {
                        Logger.Log(Logger.LogLevel.Warn, "Cannot access web port", "Cannot access port 80 of www.bbc.co.uk");
                        message = com.ralletro.sw.elmelin.text.GlobalTextHelper.GetString("Gateway_Connection_Test2");
                        testPass = false;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LogLevel.Error, "Error testing www.bbc.co.uk", "Error thrown whilst testing port 80 of www.bbc.co.uk");
                    Logger.Log(ex);
                    message = com.ralletro.sw.elmelin.text.GlobalTextHelper.GetString("Gateway_Connection_Test2");
                    testPass = false;
                }
            }

            OnTestComplete(EventArgs.Empty);

            if (testPass)
            {
                // Test IxroVan URL 
                try
                {
                    // Stage three always tries port 80 and, when UseSSL is set, port 443 as well,
                    // so with SSL both must connect; TestRalvenorPort, by contrast, tries only one
                    // port.
                    IPAddress ralvenorIP = GetIPAddress(ConnectionConfig.IXROVAN_BASEURL);

                    if (ralvenorIP == null)
                    {
                        Logger.Log(Logger.LogLevel.Warn, "Cannot resolve domain", "Could not get the IP Address of " + ConnectionConfig.IXROVAN_BASEURL);
                        message = com.ralletro.sw.elmelin.text.GlobalTextHelper.GetString("Gateway_Connection_Test3");
                        testPass = false;
                    }
                    else if (!TestWebPort(ralvenorIP, 80))
                    {
                        Logger.Log(Logger.LogLevel.Warn, "Cannot access IxroVan port", "Cannot access port 80 of " + ConnectionConfig.IXROVAN_BASEURL);
                        message = com.ralletro.sw.elmelin.text.GlobalTextHelper.GetString("Gateway_Connection_Test3");
                        testPass = false;
                    }
                    else if (SettingsData.Default().UseSSL && !TestWebPort(ralvenorIP, 443))
                    {
                        Logger.Log(Logger.LogLevel.Warn, "Cannot access IxroVan port", "Cannot access port 443 of " + ConnectionConfig.IXROVAN_BASEURL);
                        message = com.ralletro.sw.elmelin.text.GlobalTextHelper.GetString("Gateway_Connection_Test3");
                        testPass = false;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LogLevel.Error, "Error testing IxroVan Url", "Error thrown whilst testing port 443 of " + ConnectionConfig.IXROVAN_BASEURL);
                    Logger.Log(ex);
                    message = com.ralletro.sw.elmelin.text.GlobalTextHelper.GetString("Gateway_Connection_Test3");
                    testPass = false;
                }
            }
            
            OnTestComplete(EventArgs.Empty);

            if (testPass)
            {
                // Test web page download
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://www.bbc.co.uk");
                request.Credentials = CredentialCache.DefaultCredentials;

                try
                {
                    // No Timeout is set here, so HttpWebRequest's default of 100 seconds applies;
                    // error status codes throw WebException and reach the catch with the Test4
                    // message.
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                    // Reached only for codes other than 200 that do not throw.
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        Logger.Log(Logger.LogLevel.Warn, "Cannot download from www.bbc.co.uk",
                                   String.Format("Server responded code: {0}, detail: {1}", (int)response.StatusCode, response.StatusDescription));
                        message = com.ralletro.sw.elmelin.text.GlobalTextHelper.GetString("Gateway_Connection_Test4");
                        testPass = false;
                    }
                    else if (String.Compare(response.ResponseUri.OriginalString, "http://www.bbc.co.uk", true) != 0)
                    {
                        // HttpWebRequest follows redirects by default, so ResponseUri differs from
                        // the requested address after one; the case-insensitive compare catches
                        // this and reports the Redirect message.
                        Logger.Log(Logger.LogLevel.Warn, "Request to bbc.co.uk was redirected to another address", response.ResponseUri.OriginalString);
                        message = com.ralletro.sw.elmelin.text.GlobalTextHelper.GetString("Gateway_Connection_Test4_Redirect");
                        testPass = false;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LogLevel.Error, "Error bbc.co.uk web request", "Error thrown whilst requesting www.bbc.co.uk");
                    Logger.Log(ex);
                    message = com.ralletro.sw.elmelin.text.GlobalTextHelper.GetString("Gateway_Connection_Test4");
                    testPass = false;
                }
            }

            OnTestComplete(EventArgs.Empty);

            // True only if all four stages passed.
            return testPass;
        }
    }
}
