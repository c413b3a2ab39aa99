/*
 * Fetches a resource over plain HTTP GET and keeps the body as text in Doc, or also as an
 * XmlDocument in DocXML. Request and RequestXML first split Server into host and port, then open
 * and close a TCP connection to check that the host is reachable. Only after that do they run GET
 * or GETXML on a new HTTP request. Failures are reported by a false result, with LastError holding
 * either a TypeLastError number as text or an exception message. Setting cancelRequest while GET
 * reads makes it stop and return false.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using System.IO;

namespace garribex
{
	#region Log interfaces
	/// <summary>
	/// Severity passed through AddLog to LogFile.
	/// </summary>
	public enum TypeLogData
	{
		Information,
		Error,
		Warning,
		ValidationWarning,
		soft,
	}
	#endregion
	
	public class GetUrl
	{
		#region Publics propierties
		public string   Server;
        public string   Url;
        public string   PayLoad;
        public string   Accept;
        public string   UserAgent;
        public bool     Verbose;
        public XmlDocument  DocXML;
        public string   Doc;
        public LogFile  FileLog;
        public string   LastError;
        public string   SessionID;
        /// <summary>
        /// Checked by GET between 256-character chunks; nothing in this class resets it, so once it
        /// is set every later GET on the same instance stops at its first chunk.
        /// </summary>
        public bool     cancelRequest;
		
        /// <summary>
        /// Milliseconds, applied as HttpWebRequest.Timeout; the constructors always overwrite this
        /// default.
        /// </summary>
        private int     timeOut = 300000;
        
		#endregion

		#region contructors
		
        public GetUrl(string server, string url, int timeOut)
        {
        	ConstructorFinalize(server, url, "", timeOut);
        }
        
        public GetUrl(string server, string url, string payload, int timeOut)
        {
        	ConstructorFinalize(server, url, payload, timeOut);
		}
		
		/// <summary>
		/// Doc, DocXML, FileLog and cancelRequest are left at their defaults, so Doc stays null
		/// until a GET reaches its read loop.
		/// </summary>
		private void ConstructorFinalize(string server, string url, string payload, int timeOut)
        {
			Server      = server;
            Url         = url;
            PayLoad     = payload;
            Accept      = "";
            UserAgent   = "";
            Verbose     = false;
            LastError   = "";
            SessionID   = "";
            
            this.timeOut = timeOut;
        }
		
		#endregion

		#region private functions
		
        private bool GET(bool addSession)
        {
        	bool returnValue = false;
        	
        	string url = "http://" + Server + Url;
            
            if (!string.IsNullOrEmpty(PayLoad)) {
                url = url + "?" + PayLoad;
            }
            
            try
            {
                HttpWebRequest request  = (HttpWebRequest)WebRequest.Create(url);
                request.Method          = "GET";
                request.Timeout         = timeOut;
                request.Accept          = Accept;
                request.UserAgent       = UserAgent;
                request.Proxy           = WebRequest.DefaultWebProxy;
                request.Proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                request.Credentials     = CredentialCache.DefaultCredentials;
                
                // The single-string Headers.Add overload splits at the colon into the Cookie name
                // and value; the cookie is sent only when the caller asks for it and a SessionID
                // is set.
                if (addSession && SessionID.Length > 0) {
                	request.Headers.Add("Cookie: session=" + SessionID);
                }
                
                System.Text.Encoding encode = System.Text.Encoding.UTF8;
                
                // GetResponse throws WebException for timeouts and non-success HTTP statuses; that
                // type is not an IOException, so it ends in the last catch branch with its
                // message.
                using (Stream dataReceived  = request.GetResponse().GetResponseStream())
                {
                    using (StreamReader reader  = new StreamReader(dataReceived, encode))
                    {
                        Char[] read             = new Char[256];
                        int count               = 0;
                        
                        if (!reader.EndOfStream) {
                        	count = reader.Read(read, 0, 256);
                        }
                        
                        // Reset before reading so an empty body leaves Doc as "" and the call
                        // succeeds.
                        Doc = "";
                        while (count > 0)
                        {
                        	// Returns before the current chunk is appended, leaving Doc with the
                        	// text read so far and LastError unchanged; the using blocks still
                        	// close the stream.
                        	if (cancelRequest) {
                        		return false;
                        	}
                        	else {
                                Doc     += new String(read, 0, count);
                        	}
                        	
                        	
                        	if (!reader.EndOfStream) {
                        		count = reader.Read(read, 0, 256);
                        	}
                            else {
                            	count = 0;
                            }
                        }
                    }
                }
                
                returnValue = true;
            }
            catch (Exception ex)
            {
                if (ex is System.Security.SecurityException)
                {
                    LastError = Convert.ToInt32(TypeLastError.AccessDenied).ToString();
                }
                else if (ex is System.UriFormatException)
                {
                    LastError = Convert.ToInt32(TypeLastError.InvalidURL).ToString();
                }
                else if (ex is System.IO.IOException)
                {
                    // An IOException counts as success with an empty LastError, and Doc keeps
                    // whatever was read before it.
                    LastError       = "";
                    returnValue     = true;
                }
                else {
                    LastError       = ex.Message;
                }
            }
            
            return returnValue;
        }
		
        /// <summary>
        /// Same request and error mapping as GET, except that the session cookie is added whenever
        /// SessionID is non-empty, there is no cancel check, and the text is parsed into DocXML.
        /// </summary>
        private bool GETXML()
        {
        	bool returnValue = false;
        	
        	string url = "http://" + Server + Url;
            
            if (!string.IsNullOrEmpty(PayLoad)) {
                url = url + "?" + PayLoad;
            }
            
            try
            {
                HttpWebRequest request  = (HttpWebRequest)WebRequest.Create(url);
                request.Method          = "GET";
                request.Timeout         = timeOut;
                request.Accept          = Accept;
                request.UserAgent       = UserAgent;
                request.Proxy           = WebRequest.DefaultWebProxy;
                request.Proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                request.Credentials     = CredentialCache.DefaultCredentials;
                
                
                if (SessionID.Length > 0) {
                	request.Headers.Add("Cookie: session=" + SessionID);
                }
                
                using (Stream dataReceived              = request.GetResponse().GetResponseStream())
                {
                	System.Text.Encoding encode  = System.Text.Encoding.UTF8;
                	
                    using (StreamReader reader  = new StreamReader(dataReceived, encode))
                    {
                        Char[] read             = new Char[256];
                        int count = 0;
                        
                        if (!reader.EndOfStream) {
                        	count = reader.Read(read, 0, 256);
                        }
                        
                        Doc = "";
                        while (count > 0)
                        {
                            Doc      += new String(read, 0, count);
                            
                            if (!reader.EndOfStream) {
                            	count = reader.Read(read, 0, 256);
                            }
                            else {
                            	count = 0;
                            }
                        }
                        
                        // DocXML is replaced before parsing. On malformed or empty text LoadXml
                        // throws XmlException, so the method returns false with its message in
                        // LastError, DocXML is left as an empty document, and Doc keeps the raw
                        // text.
                        DocXML      = new XmlDocument();
                        DocXML.LoadXml(Doc);
                    }
                }
                
                returnValue = true;
            }
            catch (Exception ex)
            {
                if (ex is System.Security.SecurityException)
                {
                    LastError = Convert.ToInt32(TypeLastError.AccessDenied).ToString();
                }
                else if (ex is System.UriFormatException)
                {
                    LastError = Convert.ToInt32(TypeLastError.InvalidURL).ToString();
                }
                else if (ex is System.IO.IOException)
                {
                    LastError       = "";
                    returnValue     = true;
                }
                else {
                    LastError       = ex.Message;
                }
            }
            
            return returnValue;
        }
		
        /// <summary>
        /// Probes reachability with a TCP connect that is closed at once; the HTTP request later
        /// opens its own connection. Failure stores the exception message.
        /// </summary>
        private bool ConnectionOK(string server, int port)
        {
        	bool returnValue = false;
        	
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(server, port);
                }
                returnValue = true;
            }
            catch (Exception ex)
            {
                returnValue = false;
                LastError   = ex.Message;
            }
            
            return returnValue;
        }
		
        private bool SplitUrlToConnectParms(string URL, out string name, out int port)
        {
            name = "";
            port = 0;
            
            bool returnValue = false;
            
            try
            {
                // "host:8080" gives host and 8080, and "host" gives host and port 80. "host:abc"
                // makes Convert throw FormatException, so the method returns false with its
                // message. Parts after a second colon are ignored.
                string[] urlParms   = URL.Split(':');
                name                = urlParms[0];
                
                if (urlParms.Length > 1) {
                    port            = Convert.ToInt32(urlParms[1]);
                }
                else {
                    port            = 80;
                }
                returnValue         = true;
            }
            catch (Exception ex)
            {
                LastError       = ex.Message;
                returnValue     = false;
            }
            
            return returnValue;
        }
        #endregion

		#region public functions
		
        public bool Request()
        {
            return Request(false);
        }
		
        /// <summary>
        /// LastError is cleared only after both checks pass, so a failed split or probe leaves its
        /// exception message there and GET is not attempted.
        /// </summary>
        public bool Request(bool addSession)
        {
            bool returnValue = false;
            
            if (SplitUrlToConnectParms(Server, out string serverName, out int serverPort))
            {
                if (ConnectionOK(serverName, serverPort))
                {
                    LastError       = "";
                    returnValue     = GET(addSession);
                }
            }
            
            return returnValue;
        }
		
        public bool RequestXML()
        {
            bool returnValue = false;
            
            if (SplitUrlToConnectParms(Server, out string serverName, out int serverPort))
            {
                if (ConnectionOK(serverName, serverPort))
                {
                    LastError       = "";
                    returnValue     = GETXML();
                }
            }
            
            return returnValue;
        }
        
        private void AddLog(TypeLogData type, string format)
        {
            AddLog(type, format, "");
        }

        /// <summary>
        /// Logs only when FileLog has been assigned.
        /// </summary>
        private void AddLog(TypeLogData type, string format, params object[] data)
        {
            if (FileLog != null) {
                FileLog.AddLog(type, format, data);
            }
        }
        #endregion
	}
}
