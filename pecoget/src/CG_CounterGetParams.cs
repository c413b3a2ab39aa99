/*
 * Carries the settings for one counter-fetch run: a post-command file name, a parse file path, a
 * log path and, optionally, the download information of one unit. All four values are fixed at
 * construction and exposed only through read-only properties.
 */
using Configurations;
using PeCoGraphDataBusinessLayer;
using Languages;

namespace pecoget
{
    public class CG_CounterGetParams
    {
        private string postCommandFile;
        private string parseFilePath;
        private string logPath;
        /// <summary>
        /// Stays null when the three-argument constructor is used.
        /// </summary>
        private  Configurations.UnitDownloadInfoXml unit;

        public CG_CounterGetParams(string postCommandFile, string parseFilePath, string logPath)
	    {
            this.postCommandFile = postCommandFile;
            this.parseFilePath = parseFilePath;
            this.logPath = logPath;
	    }
        /// <summary>
        /// Chains to the three-argument constructor and then stores the unit. Callers such as
        /// CommonValidateData read this unit to pick the shop id.
        /// </summary>
        public CG_CounterGetParams(string postCommandFile, string parseFilePath, string logPath, UnitDownloadInfoXml unit):this(postCommandFile, parseFilePath, logPath)
	    {            
            this.unit = unit;	    
	    }
        #region Variables
       public string PostCommandFileName
        {
            get { return postCommandFile; }           
        }
        public string ParseFilePath
        {
         get { return parseFilePath; }
        }
        public string LogPath
        {
            get { return logPath; }
        }

        public UnitDownloadInfoXml Unit
        {
            get { return unit; }           
        }
        #endregion
    }
}
