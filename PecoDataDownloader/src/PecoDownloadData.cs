/*
 * Holds one unit's download settings: its addresses, credentials, premises and unit names, unit
 * id, target path, conversion and incremental flags, and a post command. CompareTo orders
 * instances by premises name and then by unit name.
 */
using System;
using System.Collections.Generic;

namespace PecoDataDownloader
{
    /// <summary>
    /// Holds the download settings of one unit. Instances sort by premises name and then by unit
    /// name.
    /// </summary>
    public class PecoDownloadData:IComparable
    {
        /// <summary>
        /// The constructor and the setter both store the caller's list reference itself, so any
        /// later change to that list shows up here as well.
        /// </summary>
        private List<string> ipAddresses;
        private string user;
        private string password;
        private string premisesName;
        private string unitName;
        private string unitId;
        private string targetpath;
        private bool convertToPecoGraph;
        private bool incremental;
        private string postCommandByServer;

        public PecoDownloadData(List<string> ipAddresses, 
            string user, 
            string password, 
            string premisesName,
            string unitName,
            string unitId, 
            string targetpath, 
            bool convertToPecoGraph,
            bool incremental,
            string postCommandByServer)
        {
            this.ipAddresses = ipAddresses;
            this.user = user;
            this.password = password;
            this.premisesName = premisesName;
            this.unitName = unitName;
            this.unitId = unitId;
            this.targetpath = targetpath;
            this.convertToPecoGraph = convertToPecoGraph;
            this.incremental = incremental;
            this.postCommandByServer = postCommandByServer;
        }        
        public List<string> IpAddresses
        {
            get { return ipAddresses; }
            set { ipAddresses = value; }
        }
        public string User
        {
            get { return user; }
            set { user = value; }
        }
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        public string PremisesName
        {
            get { return premisesName; }
            set { premisesName = value; }
        }
        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }
        public string UnitId
        {
            get { return unitId; }
            set { unitId = value; }
        }
        public string Targetpath
        {
            get { return targetpath; }
            set { targetpath = value; }
        }
        public bool ConvertToPecoGraph
        {
            get { return convertToPecoGraph; }
            set { convertToPecoGraph = value; }
        }
        public bool Incremental
        {
            get { return incremental; }
            set { incremental = value; }
        }
        public string PostCommandByServer
        {
            get { return postCommandByServer; }
            set { postCommandByServer = value; }
        }

		/// <summary>
		/// Any other object passed in, including null, sorts before this instance.
		/// </summary>
		public int CompareTo(object obj)
        {
            string s2 = null;
            PecoDownloadData other = obj as PecoDownloadData;
            if (other != null)
            {
                // Premises names are compared first and unit names only when the premises match,
                // so a name that is a prefix of another sorts first. A non-matching or null obj
                // leaves s2 null, and string.Compare orders null before any string.
                int premisesOrder = string.Compare(this.premisesName, other.premisesName);
                if (premisesOrder != 0)
                {
                    return premisesOrder;
                }
                // This overload of string.Compare uses the current culture, so the sort order can
                // change with the machine's culture settings.
                return string.Compare(this.unitName, other.unitName);
            }
            // Concatenating with null still gives a non-null string, so this branch always returns
            // a positive value.
            return string.Compare(this.premisesName + "---z---" + this.unitName, s2);
        }
    }
}
