/*
 * Fetches a date-range query from a remote CGI script as text and turns failures into a code or
 * message in LastError. Get builds a GetUrl with the session id and dates in its query string, and
 * keeps it in GetUrlBelmeVia only while the request runs, so CancelCurrentRequest can stop
 * GetUrl's read loop only during Get.
 */
using System;
using System.Text.RegularExpressions;

namespace garribex
{
	/// <summary>
	/// Values are stored in LastError as decimal text, so NotAuthorized becomes "5".
	/// </summary>
	public enum TypeLastError
	{
	    AccessDenied = 1,
	    InvalidURL = 2,
	    NotData = 3,
	    WithoutChallenge = 4,
	    NotAuthorized = 5,
	    TimeOut = 6,
	    EmptyData = 7,
	}
	
	public class GetFileFromBelmeVia
	{
		#region Publics propierties
        
        public LogFile logfile;
        public bool logverbose;
        public string LastError;
        public GetUrl GetUrlBelmeVia;
        
        string cteQuery_Page = "/cgi-bin/app/misarel_script_query.py";
        
        #endregion

        #region constructors
        
        public GetFileFromBelmeVia()
        {
            LastError   = "";
            logfile     = null;
        }
        
        #endregion
        
        #region public functions
        
        public void CancelCurrentRequest()
        {
            if (GetUrlBelmeVia != null) {
                GetUrlBelmeVia.cancelRequest = true;
            }
        }
        
        /// <summary>
        /// Returns the body, or "" with LastError saying why when a handled failure occurs. Date
        /// parts are sent unpadded, so month 3 and day 2 become from_month=3&amp;from_day=2.
        /// </summary>
        public string Get(string server, string sessionid, DateTime datefrom, DateTime dateto)
        {
            string returnValue = "";
            
            try
            {
                GetUrlBelmeVia            = new GetUrl(server, cteQuery_Page, "", 600000);  // 10 minutes
                GetUrlBelmeVia.PayLoad    = "session=" + sessionid +
                    "&from_year=" + datefrom.Year + 
                    "&from_month=" + datefrom.Month +
                    "&from_day=" + datefrom.Day +
                    "&to_year=" + dateto.Year + 
                    "&to_month=" + dateto.Month +
                    "&to_day=" + dateto.Day +
                    "&selection=all";
                GetUrlBelmeVia.FileLog    = logfile;
                
                // Request() sends no cookie, so the session travels only in the query string.
                if (GetUrlBelmeVia.Request())
                {
                    // A body starting with "Error" is a server failure; anything else, even empty,
                    // is returned.
                    Regex reErrorServer     = new Regex("^Error");

                    if (!reErrorServer.IsMatch(GetUrlBelmeVia.Doc)) {
                        returnValue         = GetUrlBelmeVia.Doc;
                    }
                    else if (GetUrlBelmeVia.Doc != null && GetUrlBelmeVia.Doc.ToLower().Contains("not authorized")) {
                        LastError     = Convert.ToInt32(TypeLastError.NotAuthorized).ToString();
                    }
                    else {
                        LastError         = Convert.ToInt32(TypeLastError.NotData).ToString();
                    }
                }
                else {
                    // After a cancel this copies an empty string, since Request clears LastError
                    // before the read and the cancelled read sets nothing.
                    LastError             = GetUrlBelmeVia.LastError;
                }
            }
            catch {
                GetUrlBelmeVia            = null;
                throw;
            }
            
            GetUrlBelmeVia               = null;
            
            return returnValue;
		}
        
        private void AddLog(TypeLogData type, string format)
        {
            AddLog(type, format, "");
        }

        private void AddLog(TypeLogData type, string format, params object[] data)
        {
            if (logfile != null) {
                logfile.AddLog(type, format, data);
            }
        }
        
        #endregion
	}
}
