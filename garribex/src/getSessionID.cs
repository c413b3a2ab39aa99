/*
 * Performs a challenge-response login against a server in two GetUrl requests. Get ties the steps
 * together: GetChallenge fetches and extracts a challenge, GetUserKey hashes the password with it,
 * and GetSID sends challenge, reply and user name, then parses the response into a six-element
 * array. A failed step sets LastError and leaves empty strings. GetUrlBelmeVia points to the
 * request object of the latest step, which CancelCurrentRequest flags.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using System.Text;

namespace garribex
{
    public class GetSessionID
    {
        private string cteChallenge_Page = "/cgi-bin/slogin/script_challenge.py";
        private string cteLogin_Page = "/cgi-bin/slogin/script_login.py";

        // LoggingFile
        public LogFile logfile;
        /// <summary>
        /// Passed to each request as its Verbose flag.
        /// </summary>
        public bool logverbose;

        public GetUrl GetUrlBelmeVia;
        private GetUrl GetUrlBelmeVia2;

        /// <summary>
        /// Holds either a TypeLastError value converted to its number as text, or the error text
        /// reported by the request object.
        /// </summary>
        public string LastError;

        public GetSessionID()
        {
            logverbose = false;
            logfile = null;
            LastError = "";
        }

        /// <summary>
        /// Flags for cancellation whichever of the two request objects exist.
        /// </summary>
        public void CancelCurrentRequest()
        {
            if (GetUrlBelmeVia != null)
            {
                GetUrlBelmeVia.cancelRequest = true;
            }
            if (GetUrlBelmeVia2 != null)
            {
                GetUrlBelmeVia2.cancelRequest = true;
            }
        }

        /// <summary>
        /// Returns an empty string on any failure, which Get treats as the signal to stop before
        /// hashing or logging in.
        /// </summary>
        public string GetChallenge(string server)
        {
            string chal = "";
            GetUrlBelmeVia = new GetUrl(server, cteChallenge_Page, "", 60000);
            GetUrlBelmeVia.Accept = "text/plain";
            GetUrlBelmeVia.FileLog = logfile;
            GetUrlBelmeVia.Verbose = logverbose;
            if (GetUrlBelmeVia.Request())
            {
                // '.' does not match a newline, so the challenge is the rest of its line, and Trim
                // removes a trailing '\r'. For example, "Challenge: abc123\r\n" yields "abc123".
                Regex r = new Regex(@"Challenge:\s(?<challenge>.+)");
                Match m = r.Match(GetUrlBelmeVia.Doc);
                if (m.Success)
                {
                    chal = m.Groups[1].ToString().Trim();
                }
                else
                {
                    LastError = Convert.ToInt32(TypeLastError.WithoutChallenge).ToString();
                }
            }
            else
            {
                LastError = GetUrlBelmeVia.LastError;
            }
            return chal;
        }

        /// <summary>
        /// Two-stage SHA-1. It first hashes the ASCII password and writes the 20 bytes as 40
        /// lowercase hex characters. It then hashes the challenge followed by that hex text and
        /// returns another 40-character lowercase hex string. Non-ASCII characters in either input
        /// become '?' before hashing.
        /// </summary>
        public string GetUserKey(string pass, string challenge)
        {
            // Generamos el reply
            string replyDigest = "";
            System.Security.Cryptography.SHA1 sha = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            byte[] bytes = Encoding.ASCII.GetBytes(pass);
            byte[] hashCode = sha.ComputeHash(bytes);
            string pass1digest = "";
            for (int i = 0; i < hashCode.Length; i++)
            {
                pass1digest += hashCode[i].ToString("x2");
            }

            bytes = Encoding.ASCII.GetBytes(challenge + pass1digest);
            byte[] hashReply = sha.ComputeHash(bytes);
            for (int i = 0; i < hashReply.Length; i++)
            {
                replyDigest += hashReply[i].ToString("x2");
            }

            return replyDigest;
        }

        /// <summary>
        /// Fills the slots in this order: session Id, Name, SN, Release, then the two AxisPeco
        /// lines. Only the Id line is required; without it, LastError becomes AccessDenied and all
        /// slots stay empty. Any other missing line leaves only its own slot empty.
        /// </summary>
        public string[] GetSID(string server, string challenge, string challenge_reply, string username)
        {
            string[] stResponse = { "", "", "", "", "", "" };
            GetUrlBelmeVia2 = new GetUrl(server, cteLogin_Page, "", 60000);
            // Fields are joined as name=value pairs separated by '&', for example
            // challenge=abc&challenge_reply= followed by the 40 hex characters, then &user=bob.
            GetUrlBelmeVia2.PayLoad = "challenge=" + challenge + "&challenge_reply=" + challenge_reply + "&user=" + username;
            GetUrlBelmeVia2.Accept = "text/plain";
            GetUrlBelmeVia2.FileLog = logfile;
            GetUrlBelmeVia2.Verbose = logverbose;
            if (GetUrlBelmeVia2.Request())
            {
                Regex r = new Regex(@"Id:\s(?<sid>.+)");

                Match m = r.Match(GetUrlBelmeVia2.Doc);
                if (m.Success)
                {
                    stResponse[0] = m.Groups[1].ToString().Trim();
                    r = new Regex(@"Name:\s(?<name>.+)");
                    m = r.Match(GetUrlBelmeVia2.Doc);
                    if (m.Success)
                        stResponse[1] = m.Groups[1].ToString().Trim();
                    r = new Regex(@"SN:\s(?<serialnumber>.+)");
                    m = r.Match(GetUrlBelmeVia2.Doc);
                    if (m.Success)
                        stResponse[2] = m.Groups[1].ToString().Trim();
                    // The group is named serialnumber, but only index 1 is read, so slot 3
                    // receives the Release value.
                    r = new Regex(@"Release:\s(?<serialnumber>.+)");
                    m = r.Match(GetUrlBelmeVia2.Doc);
                    if (m.Success)
                        stResponse[3] = m.Groups[1].ToString().Trim();
                    r = new Regex(@"AxisPecoInstances:\s(?<AxisPecoInstances>.+)");
                    m = r.Match(GetUrlBelmeVia2.Doc);
                    if (m.Success)
                        stResponse[4] = m.Groups[1].ToString().Trim();
                    r = new Regex(@"AxisPecoNames:\s(?<AxisPecoNames>.+)");
                    m = r.Match(GetUrlBelmeVia2.Doc);
                    if (m.Success)
                        stResponse[5] = m.Groups[1].ToString().Trim();
                }
                else
                {
                    LastError = Convert.ToInt32(TypeLastError.AccessDenied).ToString();
                }
            }
            else
            {
                LastError = GetUrlBelmeVia2.LastError;
            }

            // Makes CancelCurrentRequest and readers of GetUrlBelmeVia reach the login request
            // rather than the finished challenge request.
            GetUrlBelmeVia = GetUrlBelmeVia2;

            return stResponse;
        }

        /// <summary>
        /// Returns six empty strings when no challenge was obtained. A non-null lf replaces the
        /// current log file; null keeps whatever logfile already holds.
        /// </summary>
        public string[] Get(string server, string username, string pass, LogFile lf)
        {
            // Get SID

            // Logging File
            string[] returnValue = { "", "", "", "", "", "" };
            if (lf != null)
                logfile = lf;

            // Solicitamos el challenge
            string challenge = GetChallenge(server);
            if (challenge != "")
            {
                string reply = GetUserKey(pass, challenge);
                returnValue = GetSID(server, challenge, reply, username);
            }

            return returnValue;
        }

        private void AddLog(TypeLogData type, string format)
        {
            AddLog(type, format, "");
        }

        /// <summary>
        /// Writes only when a log file is set. The two-argument form passes a single empty string
        /// as data.
        /// </summary>
        private void AddLog(TypeLogData type, string format, params object[] data)
        {
            if (logfile != null)
            {
                logfile.AddLog(type, format, data);
            }
        }
    }
}
