namespace Configurations
    {
    /// <summary>Mail settings of the download reports (section "mail" of the settings file).</summary>
    public class ConfMail
        {
        public string From = "";
        /// <summary>Addresses separated by ';'.</summary>
        public string To = "";
        public string SMTPServer = "";
        public int Port = 25;
        public string UserName = "";
        /// <summary>Stored encoded (Miscellaneous.EncodePassword).</summary>
        public string Password = "";
        public bool EnabledSSL;
        public bool SendWhenError;
        public bool SendWhenOK;
        public bool SendDetails;
        public bool SendCsvFiles;
        }
    }
