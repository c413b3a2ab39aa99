using System;
using System.Collections.Generic;
using System.Windows.Forms;
using garribex;
using Languages;
using PeCoGraphDataBusinessLayer;
using static LogMessages.MisarelMessages;

namespace DrabeTo
{
    /// <summary>
    /// Reads from a counting unit how many counters it has and whether it is an AxClick unit, and sets the
    /// unit's counters (the PeCoNNIn/PeCoNNOut pairs) in the database to match.
    /// </summary>
    public class CheckCounters
    {
        public PeCoGraphDataBusiness DataBusiness;
        /// <summary>The unit's default address, "ip[:port]".</summary>
        public string Server;
        public string UserName;
        /// <summary>The plain password.</summary>
        public string Password;
        public int IdUnit;
        public bool IsAxClick;

        /// <summary>
        /// Asks the unit for its counters and sets them; without forceConnectAndRead a unit that already has
        /// counters is left as it is. Returns true when the unit's counters changed.
        /// </summary>
        public bool UpdateCounters(bool forceConnectAndRead, IWin32Window owner)
        {
            IsAxClick = DataBusiness.UnitHaveAxClick(IdUnit);
            if (!forceConnectAndRead && DataBusiness.GetNumCountersUnit(IdUnit) > 0)
            {
                return false;
            }
            int counters = ReadUnit();
            if (counters <= 0)
            {
                MsgError.DisplayExclamation(Language.Messages["ERR_MSGBOXTEXT_NOCONNECT", Server], Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
                return false;
            }
            return ChangeCountersNumber(counters);
        }

        /// <summary>
        /// Gives the unit n counter pairs, of the AxClick kind when IsAxClick. Returns true when anything changed.
        /// </summary>
        public bool ChangeCountersNumber(int n)
        {
            int current = DataBusiness.GetNumCountersUnit(IdUnit);
            for (int i = current + 1; i <= n; i++)
            {
                DataBusiness.AddCountersNum(IdUnit, i, IsAxClick);
            }
            for (int i = current; i > n; i--)
            {
                DataBusiness.DeleteCounter(IdUnit, i);
            }
            return DataBusiness.UpdateCountersAxClick(IdUnit, IsAxClick) || current != n;
        }

        /// <summary>
        /// Logs in to the unit. An AxClick unit reports its counters (AxisPecoInstances) at login; for another
        /// unit they are the channels of its counts since yesterday. Returns 0 when the unit can't be read.
        /// </summary>
        private int ReadUnit()
        {
            GetSessionID session = new GetSessionID();
            string challenge = session.GetChallenge(Server);
            if (challenge.Length == 0)
            {
                return 0;
            }
            string[] login = session.GetSID(Server, challenge, session.GetUserKey(Password, challenge), UserName);
            if (login[0].Length == 0)
            {
                return 0;
            }
            int counters = 0;
            IsAxClick = login[4].Length > 0;
            if (IsAxClick)
            {
                int.TryParse(login[4], out counters);
            }
            else
            {
                string doc = new GetFileFromBelmeVia().Get(Server, login[0], DateTime.Today.AddDays(-1), DateTime.Today);
                string[] lines = doc.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                if (lines.Length > 0 && lines[0].ToLower().Contains("peco,date,"))
                {
                    // One "PeCoN,date,hour,in,out,worktime" row per channel and hour.
                    List<string> channels = new List<string>();
                    for (int i = 1; i < lines.Length; i++)
                    {
                        string channel = lines[i].Split(',')[0].ToLower();
                        if (!channels.Contains(channel))
                        {
                            channels.Add(channel);
                        }
                    }
                    counters = channels.Count;
                }
                else if (lines.Length > 0)
                {
                    // The header names each channel once for its three columns.
                    counters = (lines[0].Split(',').Length + 2) / 3;
                }
            }
            GetUrl logout = new GetUrl(Server, IsAxClick ? "/cgi-bin/slogin/logout.py" : "/webservices/command/logout", 60000);
            logout.SessionID = login[0];
            logout.Request(true);
            return counters;
        }
    }
}
