/*
 * Downloads meter data from one or more remote units and writes it to CSV files, or converts one
 * local file instead of downloading. Run drives the work: it parses settings from the process
 * command line unless StartDownloadData has supplied a parameter object, creates the monthly log,
 * and takes a download number. It then handles one unit, or one unit per batch-file line, through
 * ImportRemoteFile or ConvertBelmeViaToPecoGraph. Per-unit settings live in shared fields, so
 * InitializeProperties and CheckParam must run before each unit's download. Progress arrays
 * indexed by the integer part of totalUnitsDone feed ActualizeProgress. After the last unit, Run
 * raises the finish event, starts the final command and may send a summary mail built from the
 * collected log lines and validation warnings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml;
using garribex;
using Languages;
using System.Text;
using System.Threading;
using Configurations;
namespace pecoget
{
    /// <summary>
    /// Holds every setting as a mutable field, so one instance processes units strictly one after
    /// another, and each batch line overwrites the previous unit's values.
    /// </summary>
    public class ClsMain
    {
        /// <summary>
        /// Folder for the CSV files and for the date.pgh file of incremental runs. The "d"
        /// parameter sets it; Run turns an empty value into "." only once, before the first parse.
        /// </summary>
        protected string targetpath;
        /// <summary>
        /// Folder of the monthly log file. The mail sender also receives it as its log folder. Any
        /// folder that can't be created falls back to ".".
        /// </summary>
        protected string targetlogpath;
        /// <summary>
        /// Prefix for output file names given with "x". When empty, ExtractDataToCsvs builds one
        /// from the unit's serial and name, and ConvertBelmeViaToPecoGraph builds one from the
        /// input file name.
        /// </summary>
        protected string prefix;
        /// <summary>
        /// Local file given with "f". When it is non-empty, Run converts this file and does not
        /// contact any server.
        /// </summary>
        protected string filename;
        protected string password;
        protected string premisesName;
        protected string username;
        protected string server;
        /// <summary>
        /// Display name of the unit. Log and mail messages show it instead of server whenever it is
        /// non-empty.
        /// </summary>
        protected string serverName;
        /// <summary>
        /// Passed unchanged to ConvertData for each downloaded chunk.
        /// </summary>
        protected string serverId;
        /// <summary>
        /// Program, relative to the application folder, that runs after each unit in which at least
        /// one chunk was converted.
        /// </summary>
        protected string postCommandByServer;
        /// <summary>
        /// Program started once after all units. InitializeProperties doesn't reset it, so a value
        /// set by one batch line stays for the rest of the run.
        /// </summary>
        protected string postCommandFinal;
        /// <summary>
        /// Session of the current login. An empty value means the login failed, and
        /// ImportRemoteFile checks it after every attempt.
        /// </summary>
        protected string sessionid;
        /// <summary>
        /// Fifth value returned by the login. When it is non-empty, DisconnectUnit uses the
        /// alternative logout path.
        /// </summary>
        protected string axisPecoInstances;
        /// <summary>
        /// Unit name and serial returned by the login. ExtractDataToCsvs puts both into file names,
        /// and DoLogin tests part of the serial.
        /// </summary>
        protected string vspeconame;
        protected string vsserialnumber;
        /// <summary>
        /// Set by "inc". It makes ImportRemoteFile start from the date stored in date.pgh instead
        /// of datefrom.
        /// </summary>
        protected bool incremental;
        /// <summary>
        /// Set only by "c" with value "y". It enables ConvertData on each chunk and the date.pgh
        /// update that follows a successful conversion.
        /// </summary>
        protected bool ConverToCSVPecoGraph;
        /// <summary>
        /// Unit release built from the login reply. ImportRemoteFile compares it with "1.4.10"
        /// before downloading.
        /// </summary>
        protected VersionObj release;
        protected bool logverbose;
        /// <summary>
        /// Null until Run creates it after parsing. AddToLog does nothing while it is null.
        /// </summary>
        protected LogFile logfile;
        /// <summary>
        /// Requested period, by default the two years before today. Both ends are whole days, and
        /// ImportRemoteFile may move datefrom forward.
        /// </summary>
        protected DateTime datefrom;
        protected DateTime dateto;
        /// <summary>
        /// Number of this run, taken from the General configuration. It starts each log line and
        /// appears in the mail subject and body.
        /// </summary>
        protected string NumDownload;
        /// <summary>
        /// One text line per logged message, validation warnings excepted. The mail lists these
        /// lines.
        /// </summary>
        protected ArrayList LogResult;
        /// <summary>
        /// Kept as fields so that CancelDownload can abort the request in progress.
        /// </summary>
        protected GetFileFromBelmeVia GFFBelmeVia;
        protected GetSessionID gsID;
        /// <summary>
        /// Passed by reference to every ConvertData call and exposed through DatesSaved.
        /// </summary>
        private Dictionary<DateTime, Dictionary<string, string>> datesSaved = new Dictionary<DateTime, Dictionary<string, string>>();
        /// <summary>
        /// Validation warnings gathered through AddValidateWarning. Any entry forces the mail to be
        /// sent and flags it as a warning.
        /// </summary>
        private List<ValidationData> warnings = new List<ValidationData>();
        /// <summary>
        /// CSV paths written for the current unit, attached to the mail when requested.
        /// InitializeProperties empties it before each batch line.
        /// </summary>
        private List<string> downloadedFiles = new List<string>();
        // Events
        private EventHandler EV_PROGRESSCHANGED;
        private EventHandler EV_INFOSAVEDINLOG;
        private EventHandler EV_DOWNLOADDATAFINISHED;
        private EventHandler EV_NEWTRACE;
        private string batchfile;
        /// <summary>
        /// Set only by StartDownloadData. When non-null, Run skips parsing the process command
        /// line.
        /// </summary>
        private CG_CounterGetParams counterGetParams;
        /// <summary>
        /// Number of units in this run: the non-blank batch lines, or 1.
        /// </summary>
        private double totalUnits;
        /// <summary>
        /// Units finished so far. Its integer part is the index of the current unit in the three
        /// per-unit arrays.
        /// </summary>
        private double totalUnitsDone;
        /// <summary>
        /// Per-unit flag set after a login request. Its length also guards writes to totalDays and
        /// totalDaysCompleted.
        /// </summary>
        private bool[] sessionIdRequested;
        /// <summary>
        /// Days in each unit's requested period, and days fetched so far. ActualizeProgress turns
        /// them into the share of the current unit.
        /// </summary>
        private double[] totalDays;
        private double[] totalDaysCompleted;
        /// <summary>
        /// Last reported percentage, from 0 to 100.
        /// </summary>
        private int downloadProgress;
        /// <summary>
        /// Checked between every login, request and unit, so a cancel takes effect at the next
        /// check.
        /// </summary>
        private bool cancelDownload;
        /// <summary>
        /// postCommandFinal is set only here, because InitializeProperties leaves it alone.
        /// </summary>
        public ClsMain()
        {
            postCommandFinal = "";
            InitializeProperties();
        }
        /// <summary>
        /// Restores all per-unit settings to their defaults. It runs at construction and again
        /// before each batch line, so nothing from one unit carries into the next. Besides the
        /// output settings, it clears the warning list and the list of downloaded files.
        /// </summary>
        public void InitializeProperties()
        {
            targetpath = "";
            targetlogpath = ".";
            filename = "";
            prefix = "";
            password = "";
            premisesName = "";
            username = "";
            server = "";
            serverName = "";
            serverId = "";
            postCommandByServer = "";
            sessionid = "";
            vsserialnumber = "";
            batchfile = "";
            incremental = false;
            // dateto is today and datefrom is the same calendar day two years earlier.
            this.dateto = DateTime.Today;
            this.datefrom = this.dateto.AddYears(-2);
            logverbose = false;
            ConverToCSVPecoGraph = false;
            warnings = new List<ValidationData>();
            downloadedFiles = new List<string>();
        }
        /// <summary>
        /// Parses Environment.CommandLine instead of args, so the arguments reach CheckParam
        /// through CmdParam.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            ClsMain c = new ClsMain();
            c.Run();
        }
        public void ShowSintaxis(bool verbose)
        {
            Console.Write(Language.Messages["COUNTERGET_CONSOLE_SINTAXIS"]);
        }
        /// <summary>
        /// Turns a keyword into a range ending today. "this_week" starts on Monday: on a Wednesday,
        /// DayOfWeek is 3, (3+6)%7 gives 2, and the range starts two days back. "this_month" and
        /// "this_year" start on the first day of the month or year. Unknown words give a one-day
        /// range of today.
        /// </summary>
        public void ConvertMetaToDate(string metaname)
        {
            Calendar calendario;
            DateTime today = DateTime.Today;
            switch (metaname.ToLower())
            {
                case "today":
                    break;
                case "this_week":
                    dateto = today;
                    calendario = CultureInfo.InvariantCulture.Calendar;
                    // Monday is the week start: going back the days since Monday, so a Sunday
                    // goes back six days.
                    datefrom = calendario.AddDays(today, -(((int)today.DayOfWeek + 6) % 7));
                    return;
                case "this_month":
                    datefrom = new DateTime(today.Year, today.Month, 1);
                    dateto = today;
                    return;
                case "this_year":
                    datefrom = new DateTime(today.Year, 1, 1);
                    dateto = today;
                    return;
                default:
                    datefrom = dateto = today;
                    return;
            }
            // Only "today" reaches this line, because every other case returns.
            datefrom = dateto = today;
        }
        /// <summary>
        /// Shorthand overload that drops the error list. Run uses it for batch lines, where the
        /// errors were already logged by AddLog.
        /// </summary>
        public bool CheckParam(CmdParam cmdParam)
        {
            ArrayList arrlErrors = new ArrayList();
            return CheckParam(cmdParam, out arrlErrors);
        }
        /// <summary>
        /// Applies each key/value pair to the fields in order, so a later key overrides an earlier
        /// one, and "m" placed after "df" or "dt" replaces them. Each failing argument adds a
        /// localized text to arrlErrors, logs it and makes the result false. The loop still handles
        /// the remaining arguments. While logfile is null, AddLog writes nothing, which is why Run
        /// logs the returned list again afterwards.
        /// </summary>
        public bool CheckParam(CmdParam cmdParam, out ArrayList arrlErrors)
        {
            bool blnResult = true;
            bool help = false;
            arrlErrors = new ArrayList();
            // With no arguments at all, the syntax text is printed and the result is false.
            if (cmdParam.Arguments.Length < 1)
            {
                ShowSintaxis(false);
                blnResult = false;
            }
            else
            {
                for (int i = 0; i < cmdParam.Arguments.Length; i++)
                {
                    try
                    {
                        // Keys are matched case-insensitively. Values keep their case, apart from
                        // the "c" and "h" tests.
                        string Parametro = cmdParam.Arguments[i].Key.ToLower();
                        switch (Parametro)
                        {
                            case "b":
                                batchfile = cmdParam.Arguments[i].Value;
                                break;
                            case "c":
                                // Any value other than "y" leaves the flag as it was and does not
                                // switch conversion off.
                                if (cmdParam.Arguments[i].Value.ToLower() == "y")
                                {
                                    ConverToCSVPecoGraph = true;
                                }
                            break;
                            // The log folder is created when missing. If creation fails, "." is
                            // used and no error is reported.
                            case "l":
                                try
                                {
                                    if (!(Directory.Exists(cmdParam.Arguments[i].Value)))
                                    {
                                        try
                                        {
                                            Directory.CreateDirectory(cmdParam.Arguments[i].Value);
                                            targetlogpath = cmdParam.Arguments[i].Value;
                                        }
                                        catch
                                        {
                                            targetlogpath = ".";
                                        }
                                    }
                                    else
                                    {
                                        targetlogpath = cmdParam.Arguments[i].Value;
                                    }
                                }
                                catch (Exception exc)
                                {
                                    WriteTrace("CheckParam error1: " + exc.Message);
                                    arrlErrors.Add(Language.Messages["LOG_EXCEPTION", exc.Message]);
                                    AddLog(TypeLogData.Error, Language.Messages["LOG_EXCEPTION"], exc.Message);
                                    blnResult = false;
                                }
                                break;
                            // The value must be exactly 8 characters in yyyyMMdd order. It is
                            // rebuilt as month/day/year and parsed with en-US rules. A value with
                            // the right length but an impossible date throws, and the outer catch
                            // logs it.
                            case "df":
                                if (cmdParam.Arguments[i].Value.Length == 8)
                                {
                                    string date = cmdParam.Arguments[i].Value.Substring(4, 2) + "/" + cmdParam.Arguments[i].Value.Substring(6, 2) + "/" + cmdParam.Arguments[i].Value.Substring(0, 4);
                                    datefrom = Convert.ToDateTime(date, new CultureInfo("en-US"));
                                }
                                else
                                {
                                    arrlErrors.Add(Language.Messages["LOG_DATEFORMATERROR", cmdParam.Arguments[i].Value]);
                                    AddLog(TypeLogData.Error, Language.Messages["LOG_DATEFORMATERROR"], cmdParam.Arguments[i].Value);
                                    blnResult = false;
                                }
                                break;
                            // Same format and rules as "df", applied to the end of the range.
                            case "dt":
                                if (cmdParam.Arguments[i].Value.Length == 8)
                                {
                                    string date = cmdParam.Arguments[i].Value.Substring(4, 2) + "/" + cmdParam.Arguments[i].Value.Substring(6, 2) + "/" + cmdParam.Arguments[i].Value.Substring(0, 4);
                                    dateto = Convert.ToDateTime(date, new CultureInfo("en-US"));
                                }
                                else
                                {
                                    arrlErrors.Add(Language.Messages["LOG_DATEFORMATERROR", cmdParam.Arguments[i].Value]);
                                    AddLog(TypeLogData.Error, Language.Messages["LOG_DATEFORMATERROR"], cmdParam.Arguments[i].Value);
                                    blnResult = false;
                                }
                                break;
                            case "p":
                                password = cmdParam.Arguments[i].Value;
                                break;
                            case "pn":
                                premisesName = cmdParam.Arguments[i].Value;
                                break;
                            case "u":
                                username = cmdParam.Arguments[i].Value;
                                break;
                            case "pcf":
                                postCommandFinal = cmdParam.Arguments[i].Value;
                                break;
                            case "pcs":
                                postCommandByServer = cmdParam.Arguments[i].Value;
                                break;
                            case "sn":
                                serverName = cmdParam.Arguments[i].Value;
                                break;
                            case "id":
                                serverId = cmdParam.Arguments[i].Value;
                                break;
                            case "s":
                                Regex r = new Regex(@"http://(?<server>.+)");
                                Match m = r.Match(cmdParam.Arguments[i].Value);
                                if (m.Success)
                                {
                                    server = m.Groups[1].ToString().Trim();
                                }
                                else
                                {
                                    server = cmdParam.Arguments[i].Value;
                                }
                                break;
                            // Replaces both ends of the range with the keyword's range.
                            case "m":
                                ConvertMetaToDate(cmdParam.Arguments[i].Value);
                                break;
                            // The file must already exist. Otherwise the argument is an error and
                            // filename stays empty.
                            case "f":
                                try
                                {
                                    if (!(File.Exists(cmdParam.Arguments[i].Value)))
                                    {
                                        arrlErrors.Add(Language.Messages["LOG_FILENOTEXIST", cmdParam.Arguments[i].Value]);
                                        AddLog(TypeLogData.Error, Language.Messages["LOG_FILENOTEXIST"], cmdParam.Arguments[i].Value);
                                        blnResult = false;
                                    }
                                    else
                                    {
                                        filename = cmdParam.Arguments[i].Value;
                                    }
                                }
                                catch (Exception exc)
                                {
                                    WriteTrace("CheckParam error2: " + exc.Message);
                                    arrlErrors.Add(Language.Messages["LOG_EXCEPTION", exc.Message]);
                                    AddLog(TypeLogData.Error, Language.Messages["LOG_EXCEPTION"], exc.Message);
                                    blnResult = false;
                                }
                                break;
                            // Only the presence of the key matters; its value is ignored.
                            case "inc":
                                incremental = true;
                                break;
                            // The output folder is created when missing. Unlike "l", a folder that
                            // can't be created is an error.
                            case "d":
                                try
                                {
                                    if (!(Directory.Exists(cmdParam.Arguments[i].Value)))
                                    {
                                        try
                                        {
                                            Directory.CreateDirectory(cmdParam.Arguments[i].Value);
                                            targetpath = cmdParam.Arguments[i].Value;
                                        }
                                        catch (Exception exc)
                                        {
                                            WriteTrace("CheckParam error3: " + exc.Message);
                                            arrlErrors.Add(Language.Messages["LOG_ERRORCREATEDIR", cmdParam.Arguments[i].Value]);
                                            AddLog(TypeLogData.Error, Language.Messages["LOG_ERRORCREATEDIR"], cmdParam.Arguments[i].Value);
                                            blnResult = false;
                                        }
                                    }
                                    else
                                    {
                                        targetpath = cmdParam.Arguments[i].Value;
                                    }
                                }
                                catch (Exception exc)
                                {
                                    WriteTrace("CheckParam error4: " + exc.Message);
                                    arrlErrors.Add(Language.Messages["LOG_EXCEPTION", exc.Message]);
                                    AddLog(TypeLogData.Error, Language.Messages["LOG_EXCEPTION"], exc.Message);
                                    blnResult = false;
                                }
                                break;
                            // Only characters invalid in paths are rejected; the prefix is
                            // otherwise used as given.
                            case "x":
                                if (cmdParam.Arguments[i].Value.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                                {
                                    arrlErrors.Add(Language.Messages["LOG_PREFIXINVALID"]);
                                    AddLog(TypeLogData.Error, Language.Messages["LOG_PREFIXINVALID"]);
                                    blnResult = false;
                                }
                                else
                                {
                                    prefix = cmdParam.Arguments[i].Value;
                                }
                                break;
                            // Only "h v" shows help. It makes the result false, but help
                            // suppresses the failure line printed below.
                            case "h":
                                if (cmdParam.Arguments[i].Value.ToLower() == "v")
                                {
                                    ShowSintaxis(true);
                                    blnResult = false;
                                    help = true;
                                }
                                break;
                            // Any other key is reported as unknown.
                            default:
                                arrlErrors.Add(Language.Messages["LOG_UNKNOWNPARAMETER", cmdParam.Arguments[i].Key]);
                                AddLog(TypeLogData.Error, Language.Messages["LOG_UNKNOWNPARAMETER"], cmdParam.Arguments[i].Key);
                                blnResult = false;
                                break;
                        }
                    }
                    catch (Exception exc)
                    {
                        WriteTrace("CheckParam error5: " + exc.Message);
                        arrlErrors.Add(Language.Messages["LOG_EXCEPTION", exc.Message]);
                        AddLog(TypeLogData.Error, Language.Messages["LOG_EXCEPTION"], exc.Message);
                        blnResult = false;
                    }
                }
            }
            // The failure line is printed for every failed parse except an explicit help request.
            if (!blnResult && !help)
            {
                Console.WriteLine(Language.Messages["COUNTERGET_CONSOLE_FAILED_PARAMETERS"]);
            }
            return blnResult;
        }

        /// <summary>
        /// Logs in to server and fills the session fields from the five values returned, in order:
        /// session, name, serial, release and instances. A new GetSessionID is created on each call
        /// so CancelDownload reaches the current one. It returns true when the request came back
        /// without a cancel, even if the session is empty, so callers check sessionid. It returns
        /// false for missing server or username and for a cancel.
        /// </summary>
        private bool DoLogin(ref TypeLogData Result, ref bool peco1MustReconnect)
        {
            bool blnResult = false;
            gsID = new GetSessionID();
            if (server == "" || username == "")
            {
                // With both values empty, two errors are logged: the "both empty" one and the
                // "server empty" one.
                if (server == "" && username == "")
                {
                    Result = TypeLogData.Error;
                    AddLog(TypeLogData.Error, Language.Messages["LOG_BOTHEMPTY"]);
                }
                if (server == "")
                {
                    Result = TypeLogData.Error;
                    AddLog(TypeLogData.Error, Language.Messages["LOG_SERVEREMPTY"]);
                }
                else
                {
                    Result = TypeLogData.Error;
                    AddLog(TypeLogData.Error, Language.Messages["LOG_USERNAMEEMPTY"]);
                }
            }
            else
            {
                if (!cancelDownload)
                {
                    gsID.logfile = logfile;
                    gsID.logverbose = logverbose;
                    string[] ids = gsID.Get(server, username, password, logfile);
                    // The current unit is marked as having sent its login request, and progress is
                    // updated.
                    int indexReq = (int)totalUnitsDone;
                    if (sessionIdRequested.Length > indexReq)
                        sessionIdRequested[indexReq] = true;
                    ActualizeProgress();
                    if (cancelDownload)
                    {
                        blnResult = false;
                    }
                    else
                    {
                        sessionid = ids[0];
                        vspeconame = ids[1];
                        vsserialnumber = ids[2];
                        release = new VersionObj(ids[3]);
                        axisPecoInstances = ids[4];
                        // When characters 6 to 9 of the serial equal a fixed code, the unit needs
                        // reconnecting. ImportRemoteFile then logs in again before each later
                        // request, limits the period to 190 days and skips the final logout.
                        if (!string.IsNullOrEmpty(vsserialnumber) && vsserialnumber.Length >= 10)
                        {
                            // Serials shorter than ten characters are not checked here.
                            string partialSerialNumber = vsserialnumber.Substring(6, 4);//si es el peco1 se dejará reconectado
                            if (partialSerialNumber == "D346")
                            {
                                peco1MustReconnect = true;
                            }
                        }
                        blnResult = true;
                    }
                }
            }
            return blnResult;
        }
        /// <summary>
        /// Logs out of the current session, waiting at most 60000 ms. The path depends on whether
        /// axisPecoInstances is set. Every exception is swallowed, so the logout never changes a
        /// unit's result.
        /// </summary>
        private void DisconnectUnit()
        {
            try
            {
                string strPath = "/webservices/command/logout";
                if (!string.IsNullOrEmpty(axisPecoInstances))
                {
                    strPath = "/cgi-bin/slogin/logout.py";
                }
                GetUrl logoutRequest = new GetUrl(server, strPath, 60000);			//esperaremos un máximo de 60 segundos o terminará el Post de forma automática.
                logoutRequest.SessionID = sessionid;
                logoutRequest.Request(true);
            }
            catch
            {
            }
        }
        /// <summary>
        /// With any NewTrace subscriber, the text goes only to the event, with the string itself as
        /// sender. Otherwise it goes to the diagnostics trace with a timestamp.
        /// </summary>
        private void WriteTrace(string trace)
        {
            if (EV_NEWTRACE != null)
                EV_NEWTRACE(trace, EventArgs.Empty);
            else
                System.Diagnostics.Trace.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,FF") + ": " + trace);
        }
        /// <summary>
        /// Downloads one unit. It logs in with up to five attempts, checks the release and, for
        /// incremental runs, moves datefrom to the stored date. It then fetches the period in
        /// chunks and hands each non-empty reply to ExtractDataToCsvs. Result ends as Information
        /// only when every chunk succeeded. The return value is the OR of the chunk results, but
        /// Run uses only Result.
        /// </summary>
        private bool ImportRemoteFile(ref TypeLogData Result)
        {
            bool blnResult = false;
            bool executePostCmds = false;
            bool peco1MustReconnect = false;
            int attempts = 0;
            // Stops at the first login that yields a session. Each failure waits 3000 ms, so five
            // failed attempts add about 15 s to the login time.
            while (!cancelDownload && attempts < 5)
            {
                DoLogin(ref Result, ref peco1MustReconnect);
                if (sessionid != "")
                {
                    break;
                }
                attempts++;
                WriteTrace("Connection try " + attempts + " fail! to " + (serverName == "" ? server : serverName));
                Thread.Sleep(3000);
            }
            if (!cancelDownload && sessionid != "")
            {
                // Units whose release fails the comparison with "1.4.10" are not downloaded and
                // are logged as the wrong version.
                if (release >= "1.4.10")
                {
                    if (incremental)
                    {
                        try
                        {
                            // date.pgh holds the end date of the last converted chunk as yyyyMMdd.
                            // Only the first line is read, and a line of any other length leaves
                            // datefrom unchanged. The next run starts on that end day, so that day
                            // is requested again.
                            string fileDateName = targetpath + "\\" + @"date.pgh";
                            string datefilter = "";
                            if (File.Exists(fileDateName))
                            {
                                using (StreamReader swrFile = File.OpenText(fileDateName))
                                {
                                    if (cancelDownload)
                                    {
                                        // A cancel while the file is open returns at once, before
                                        // any request is made.
                                        return false;
                                    }
                                    datefilter = swrFile.ReadLine();
                                }
                                //only need read first line
                                if (datefilter.Length == 8)
                                {
                                    datefrom = new DateTime(Convert.ToInt32(datefilter.Substring(0, 4)), Convert.ToInt32(datefilter.Substring(4, 2)), Convert.ToInt32(datefilter.Substring(6, 2)));
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            WriteTrace("ImportRemoteFile error: " + exc.Message);
                            blnResult = false;
                            AddLog(TypeLogData.Error, exc.Message.Replace("\r", ""));
                        }
                    }
                    // For units that reconnect, a longer period is cut to its last 190 days. For
                    // example, a 400-day range becomes the 190 days ending at dateto.
                    if (peco1MustReconnect)
                    {
                        int maxDaysPeco1 = 190; //tested in 190 days, with less we maybe don't fall into this problem
                        TimeSpan inc = dateto - datefrom;
                        if (inc.TotalDays > maxDaysPeco1)
                        {
                            datefrom = dateto.AddDays(-maxDaysPeco1);
                        }
                    }
                    const int maxDays = 30; //máximo que permite analizar el vserver
                    const int toleranceDays = 7; //si queda un número de días menor a 7 no le demos por separado.
                    TimeSpan difAllPeriod = dateto - datefrom;
                    double allPeriodDays = difAllPeriod.TotalDays;
                    DateTime currentDate = datefrom;
                    DateTime currentDateLast = dateto;
                    // A period longer than 37 days is split, and the first chunk covers datefrom
                    // to datefrom plus 30 days. A period of 37 days or fewer is fetched in a
                    // single request.
                    if (allPeriodDays > (maxDays + toleranceDays))
                    {
                        currentDateLast = currentDate.AddDays(maxDays);
                    }
                    //para el contador de progreso
                    int progrIndex = (int)totalUnitsDone;
                    if (sessionIdRequested.Length > progrIndex)
                        totalDays[progrIndex] = allPeriodDays;
                    GFFBelmeVia = new GetFileFromBelmeVia();
                    int iAttempts = 0;
                    int maxAttempts = 3;
                    Result = TypeLogData.Information;
                    bool mustExit = false;
                    bool serverDisconnected = false;
                    // Each pass requests the chunk from currentDate to currentDateLast. iAttempts
                    // counts the tries of the current chunk and is reset only when the chunk is
                    // finished.
                    while (currentDate <= dateto && !cancelDownload)
                    {
                        iAttempts++;
                        // A reconnecting unit logs in again before every request after the first,
                        // because each Get sets serverDisconnected. If that login fails, the unit
                        // stops.
                        if (peco1MustReconnect)
                        {
                            if (serverDisconnected || mustExit)
                            {
                                if (!DoLogin(ref Result, ref peco1MustReconnect))
                                {
                                    break;
                                }
                                serverDisconnected = false;
                            }
                        }
                        //the datefrom must be <thisdate>-n and  dateto <thisdate>
                        string thisbuffer = GFFBelmeVia.Get(server, sessionid, currentDate, currentDateLast);
                        serverDisconnected = true;
                        if (!cancelDownload)
                        {
                            // An empty reply means the request failed or found nothing;
                            // GFFBelmeVia.LastError tells which.
                            if (thisbuffer != "")
                            {
                                // A request that answers after a retry clears the retry's error;
                                // an error that ExtractDataToCsvs sets stays.
                                if (iAttempts > 1) Result = TypeLogData.Information;
                                blnResult |= ExtractDataToCsvs(thisbuffer, ref Result, ref executePostCmds, currentDate, currentDateLast);
                            }
                            else
                            {
                                // A "no data" reply is not an error: the chunk counts as done and
                                // the loop moves on.
                                if (GFFBelmeVia.LastError != ((int)TypeLastError.NotData).ToString())
                                {
                                    // A time-out is retried up to maxAttempts (3) times for the
                                    // same chunk; the last one fails the unit as any other error.
                                    if (GFFBelmeVia.LastError == ((int)TypeLastError.TimeOut).ToString() && iAttempts < maxAttempts)
                                    {
                                        mustExit = true;
                                        continue;
                                    }
                                    else
                                    {
                                        // Other errors also get three tries in total. Each try
                                        // before the last logs a retry warning and sets Result to
                                        // Error, which a later successful reply clears. The third
                                        // failure ends the unit with an error.
                                        if (iAttempts >= maxAttempts)
                                        {
                                            blnResult = false;
                                            Result = TypeLogData.Error;
                                            AddLog(TypeLogData.Warning, Language.Messages["LOG_SERVEREXCEPTION"], (serverName == "" ? server : serverName), StringLastError(GFFBelmeVia.LastError.Replace("\r\n", " ")), incremental ? Language.Messages["LBL_INCREMENT"] : Language.Messages["LBL_LAST2YEARS"]);
                                            break;
                                        }
                                        Result = TypeLogData.Error;
                                        AddLog(TypeLogData.Warning, Language.Messages["LOG_SERVERERROR_RETRY"], (serverName == "" ? server : serverName), StringLastError(GFFBelmeVia.LastError.Replace("\r\n", " ")));
                                        continue;						//vuelta a empezar.
                                    }
                                }
                            }
                            // The chunk's length in days is added to the unit's completed days. A
                            // 30-day chunk adds 30.
                            TimeSpan cur = currentDateLast - currentDate;
                            double daysTotDownloaded = cur.TotalDays;
                            //reading finished, to next range
                            if (sessionIdRequested.Length > progrIndex)
                            {
                                totalDaysCompleted[progrIndex] += daysTotDownloaded;
                                ActualizeProgress();
                            }
                            iAttempts = 0; //when reading finished, attemtps goes to 0, no matter if not correct read
                            //from: currentDateLast(after)+1 to currentDateLast+30
                            currentDate = currentDateLast.AddDays(1);
                            TimeSpan dif = dateto - datefrom;
                            double periodDays = dif.TotalDays;
                            // A period of zero or fewer days pins currentDate to dateto, and the
                            // check below ends the loop.
                            if (periodDays <= 0)
                            {
                                currentDate = dateto;
                            }
                            else if (periodDays > (maxDays + toleranceDays))
                            {
                                currentDateLast = currentDate.AddDays(maxDays);
                                if (currentDateLast > dateto)
                                {
                                    currentDateLast = dateto;
                                }
                            }
                            else
                            {
                                currentDateLast = dateto;
                            }
                            // A remainder that starts exactly on dateto is still fetched. A
                            // zero-day range ends here after its single request.
                            if (currentDate > dateto || periodDays <= 0)
                            {
                                break;
                            }
                        }
                    }
                    // A success line is logged only when no chunk left an error.
                    if (Result == TypeLogData.Information && !cancelDownload)
                    {
                        AddLog(TypeLogData.Information, Language.Messages["LOG_DOWNLOADSUCCESFUL"], (serverName == "" ? server : serverName), incremental ? Language.Messages["LBL_INCREMENT"] : Language.Messages["LBL_LAST2YEARS"]);
                    }
                }
                else
                {
                    blnResult = false;
                    Result = TypeLogData.Error;
                    AddLog(TypeLogData.Error, Language.Messages["LOG_WRONGVERSION"], (serverName == "" ? server : serverName));
                }
                // Units that need reconnecting are left logged in; all others log out here.
                if (!peco1MustReconnect)
                {
                    DisconnectUnit();
                }
            }
            else if (!cancelDownload)
            {
                blnResult = false;
                Result = TypeLogData.Error;
                AddLog(TypeLogData.Error, Language.Messages["LOG_SERVEREXCEPTION"], (serverName == "" ? server : serverName), StringLastError(gsID.LastError.Replace("\r\n", " ")), incremental ? Language.Messages["LBL_INCREMENT"] : Language.Messages["LBL_LAST2YEARS"]);
            }
            if (!cancelDownload)
            {
                // The per-unit program runs only when ExtractDataToCsvs converted at least one
                // chunk.
                if (executePostCmds)
                {
                    ExecutePostCommandsForServer();
                }
            }
            return blnResult;
        }
        /// <summary>
        /// Converts the local file named by filename into output files in targetpath. The prefix is
        /// either the user's or one derived from the file name. Result carries the outcome for Run;
        /// the returned value is not set to true anywhere.
        /// </summary>
        private bool ConvertBelmeViaToPecoGraph(ref TypeLogData Result)
        {
            bool blnResult = false;
            ConvertFile f = new ConvertFile();
            f.logfile = logfile;
            f.logverbose = logverbose;
            f.FileName = filename;
            if (targetpath != "")
            {
                f.PathName = targetpath;
            }
            // The prefix is derived from the file name: the extension is removed, dots become
            // underscores, the name is split on '-', and one or two trailing 8-character parts are
            // dropped. For example, "unit-12345678.cg" gives "unit-". A name without '-' keeps the
            // whole name followed by "-". The filename field holds only this base name afterwards,
            // while f.FileName keeps the full path.
            if (prefix == "")
            {
                filename = Path.GetFileNameWithoutExtension(filename);
                filename = filename.Replace(".", "_");
                try
                {
                    int numSumDate = 0;
                    //esto falla cuando el handlder puesto en el fichero contiene el caracter '-' el cual se usa como separador para las fechas. En ese caso el dataototal lo trata como parte de la fecha.
                    string strFilename = Path.GetFileName(filename);
                    string[] splitPrefix = strFilename.Split('-');
                    // With three or more parts, the second-to-last part is counted only when the
                    // last one is also 8 characters long.
                    if (splitPrefix.Length >= 3)
                    {
                        if (splitPrefix[splitPrefix.Length - 1].Length == 8)
                        {
                            numSumDate++;
                            if (splitPrefix[splitPrefix.Length - 2].Length == 8)
                            {
                                numSumDate++;
                            }
                        }
                    }
                    else if (splitPrefix.Length >= 2)
                    {
                        if (splitPrefix[splitPrefix.Length - 1].Length == 8)
                        {
                            numSumDate++;
                        }
                    }
                    //esto fallaba al coger las fechas para hacer el prefix siempre, para el servidor 5001-20.000.cg
                    //cogía "5001-20-20140206-20140212" como serial, y trataba como si 0.000.cg fuera parte del prefix
                    //por eso se comprueba la longitud del penúltimo ítem, si es de 8 es porque el último tiene que sumarse también.
                    f.Prefix = string.Join("-", splitPrefix, 0, splitPrefix.Length - numSumDate);
                    f.Prefix += "-";
                }
                catch (Exception exc)
                {
                    WriteTrace("ConvertBelmeViaToPecoGraph error: " + exc.Message);
                    blnResult = false;
                    Result = TypeLogData.Error;
                    AddLog(TypeLogData.Error, Language.Messages["LOG_FILENAMENOTORIGINAL"]);
                    f.Prefix = "";
                }
            }
            else
            {
                f.Prefix = prefix;
            }
            // An empty prefix, which happens only after the exception above, skips the conversion
            // with Result already set to Error.
            if (f.Prefix != "")
            {
                if (f.Convert())
                {
                    Result = TypeLogData.Information;
                    AddLog(TypeLogData.Information, Language.Messages["LOG_SUCCESSFULCONVERSION"]);
                }
                else
                {
                    Result = TypeLogData.Error;
                    blnResult = false;
                    AddLog(TypeLogData.Error, Language.Messages["LOG_ERRORCONVERSION"]);
                }
            }
            return blnResult;
        }
        /// <summary>
        /// Reads the whole batch file, splits it on CR and LF, and keeps only non-blank lines, so a
        /// CRLF ending yields no empty entries. Each kept line is one complete parameter set. On
        /// any read error it logs the error and returns null.
        /// </summary>
        public string[] GetBatchFile(string filename)
        {
            string[] batchLines = null;
            try
            {
                string buffer;
                using (StreamReader sr = File.OpenText(filename))
                {
                    buffer = sr.ReadToEnd();
                }
                batchLines = buffer.Split('\r', '\n');
                if (batchLines.Length > 0)
                {
                    System.Collections.Specialized.StringCollection strCol = new System.Collections.Specialized.StringCollection();
                    for (int i = 0; i < batchLines.Length; i++)
                    {
                        if (batchLines[i].Trim() != "")
                        {
                            strCol.Add(batchLines[i]);
                        }
                    }
                    batchLines = new string[strCol.Count];
                    strCol.CopyTo(batchLines, 0);
                }
                else
                {
                    AddLog(TypeLogData.Error, Language.Messages["LOG_FILEEMPTY"], filename);
                }
            }
            catch (Exception exc)
            {
                WriteTrace("GetBatchFile error: " + exc.Message);
                AddLog(TypeLogData.Error, Language.Messages["LOG_EXCEPTIONINFILE"], filename, exc.Message);
            }
            return batchLines;
        }
        /// <summary>
        /// Writes one downloaded chunk to a CSV named prefix + from date + "-" + to date + ".csv",
        /// with dates as yyyyMMdd. With conversion on, it also converts the chunk and then stores
        /// endDate in date.pgh. It returns false, and sets Result to Error, when writing or
        /// converting fails.
        /// </summary>
        private bool ExtractDataToCsvs(string buffer, ref TypeLogData Result, ref bool executePostCmds, DateTime initDate, DateTime endDate)
        {
            bool blnResult = true;
            string prefixpath;
            // Without a user prefix, the name uses serial and unit name. If either is missing, it
            // uses the current UTC ticks so the file name is unique per call. A missing name puts
            // the ticks directly after the serial, with no '-' between them.
            if (prefix == "")
            {
                if (vspeconame == "" && vsserialnumber == "")
                {
                    prefixpath = DateTime.UtcNow.Ticks.ToString() + "-";
                }
                else if (vspeconame == "")
                {
                    prefixpath = ToFileNamePart(vsserialnumber) + DateTime.UtcNow.Ticks.ToString() + "-";
                }
                else
                {
                    prefixpath = ToFileNamePart(vsserialnumber) + "-" + ToFileNamePart(vspeconame) + "-";
                }
            }
            else
            {
                prefixpath = prefix;
            }
            string filenameVsSerial = targetpath + "\\" + prefixpath + initDate.Year.ToString("0000") + initDate.Month.ToString("00") + initDate.Day.ToString("00")
                + "-" + endDate.Year.ToString("0000") + endDate.Month.ToString("00") + endDate.Day.ToString("00") + ".csv";
            // Each path is recorded once for the mail attachments, even when the same chunk is
            // written again.
            if (!downloadedFiles.Contains(filenameVsSerial))
            {
                downloadedFiles.Add(filenameVsSerial);
            }
            try
            {
                // Up to ten tries 200 ms apart for files locked by another process. If all ten
                // fail, the error is logged and the chunk is reported as failed.
                for (int i = 0; i < 10; i++)
                {
                    try
                    {
                        using (StreamWriter swrFile = new StreamWriter(filenameVsSerial))
                        {
                            swrFile.Write(buffer);
                        }
                        break;
                    }
                    catch (IOException)
                    {
                        if (i == 9) throw;
                        Thread.Sleep(200);
                    }
                }
            }
            catch (Exception exc)
            {
                WriteTrace("ExtractDataToCsvs error1: " + exc.Message);
                blnResult = false;
                Result = TypeLogData.Error;
                AddLog(TypeLogData.Error, Language.Messages["LOG_ERRORWRITEFILE"], (serverName == "" ? server : serverName), filenameVsSerial);
            }
            string[] fileEntries = Directory.GetFiles(targetpath, "*.csv");
            SortedList sl = new SortedList();
            for (int i = 0; i < fileEntries.Length; i++)
            {
                DateTime Fecha = File.GetCreationTime(fileEntries[i]);
                sl.Add(Fecha.Ticks.ToString("000000000000000000") + fileEntries[i], fileEntries[i]);
            }

            // The same reply buffer is passed to ConvertData, written under the same prefix in
            // targetpath.
            if (ConverToCSVPecoGraph)
            {
                ConvertFile fconv = new ConvertFile();
                if (targetpath != "")
                {
                    fconv.PathName = targetpath;
                }
                fconv.Prefix = prefixpath;
                // If the conversion succeeded, the date file is advanced to endDate. The next
                // incremental run then starts from this chunk's end date.
                if (fconv.ConvertData(buffer, serverId, ref datesSaved) && datesSaved != null)
                {
                    executePostCmds = true;
                    blnResult |= ActualizeDateFile(endDate);
                }
                else
                {
                    blnResult = false;
                    Result = TypeLogData.Error;
                    AddLog(TypeLogData.Error, Language.Messages["LOG_ERRORDOWNORCREATEFILE"], (serverName == "" ? server : serverName), targetpath);
                }
            }
            return blnResult;
        }
        /// <summary>
        /// Replaces each character that is not allowed in file names with '_'; for example, "A/B"
        /// becomes "A_B". Null or empty input is returned unchanged.
        /// </summary>
        private static string ToFileNamePart(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            char[] invalidChars = Path.GetInvalidFileNameChars();
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                sb.Append(Array.IndexOf(invalidChars, ch) >= 0 ? '_' : ch);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Runs the per-unit program, found relative to the application folder, and waits for it to
        /// exit before the next unit starts. It passes four arguments: the quoted serverName, the
        /// quoted targetpath (inner quotes escaped), and datefrom and dateto as yyyyMMdd. If the
        /// file is missing, nothing happens.
        /// </summary>
        private void ExecutePostCommandsForServer()
        {
            if (postCommandByServer != "")
            {
                string PathApp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, postCommandByServer);
                if (File.Exists(PathApp))
                {
                    System.Diagnostics.Process objProc = new System.Diagnostics.Process();
                    objProc.StartInfo.FileName = PathApp;
                    objProc.StartInfo.Arguments = "\"" + serverName.Replace("\"", "\\\"") + "\" \"" + targetpath.Replace("\"", "\\\"") + "\" " + datefrom.ToString("yyyyMMdd") + " " + dateto.ToString("yyyyMMdd");
                    objProc.StartInfo.CreateNoWindow = true;
                    objProc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    objProc.Start();
                    objProc.WaitForExit();
                }
            }
        }
        /// <summary>
        /// Overwrites date.pgh in targetpath with one line holding endDate as yyyyMMdd.
        /// ImportRemoteFile reads this line on the next incremental run. An IOException is retried
        /// up to ten times, 200 ms apart; only other exceptions reach the catch and make the result
        /// false.
        /// </summary>
        private bool ActualizeDateFile(DateTime endDate)
        {

            bool blnResult = true;
            try
            {
                //guardar una línea con la fecha ultima capturada, la próxima vez que se consulte se cogerá este dato y la fecha de inicio pasará a ser la próxima a actualizar. Este fichero no puede deterse de modificar en ningún momento.
                //Este dato no se coge de la ventana de configuración, pues el usuario puede cambiar este dato, y se crearía un bucle infinito de descarga de horas y datos más antiguos, decearía evitarse.
                //Si el fichero datefilter queda corrupto o eliminado debe de ser posible eliminar los CSVs y reiniciar la consulta para que se coja todo de nuevo, incluido los 2 últimos años!.
                //filename date.pgh
                string fileDateName = targetpath + "\\" + @"date.pgh";
                for (int i = 0; i < 10; i++)
                {
                    try
                    {
                        using (StreamWriter swrFile = new StreamWriter(fileDateName))
                        {
                            swrFile.WriteLine(endDate.Year.ToString("0000") + endDate.Month.ToString("00") + endDate.Day.ToString("00"));
                        }
                        break;
                    }
                    catch (IOException)
                    {
                        Thread.Sleep(200);
                    }
                }
            }
            catch (Exception exc)
            {
                WriteTrace("ActualizeDateFile error: " + exc.Message);
                blnResult = false;
                AddLog(TypeLogData.Error, exc.Message.Replace("\r", ""));
            }
            return blnResult;
        }
        /// <summary>
        /// Starts the final program with no arguments and does not wait for it. It prints the
        /// success line only when every unit succeeded.
        /// </summary>
        private void ExecutePostFile(bool blnResult)
        {
            //ARCHIVO
            if (postCommandFinal != "")
            {
                string PathApp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, postCommandFinal);
                if (File.Exists(PathApp))
                {
                    System.Diagnostics.Process objProc = new System.Diagnostics.Process();
                    objProc.StartInfo.FileName = PathApp;
                    objProc.StartInfo.CreateNoWindow = true;
                    objProc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    objProc.Start();
                }
            }
            if (blnResult)
            {
                Console.WriteLine(Language.Messages["COUNTERGET_CONSOLE_FINALIZED_SUCCESSFULLY"]);
            }
        }
        /// <summary>
        /// Counts unit results and sends the summary mail when its settings ask for it. Errors and
        /// warnings trigger a send if either WhenError or WhenOK is set; successes trigger one only
        /// with WhenOK. Any validation warning always triggers a send. It then waits up to two
        /// minutes for delivery and prints whether the mail went out.
        /// </summary>
        private void StartToSendMail(ref TypeLogData[] arrayResults, General config)
        {
            bool blnSend = false;
            SendMail mail = new SendMail();
            mail.DataPathLog = targetlogpath;
            mail.Load();
            int numError = 0;
            int numWarning = 0;
            int numOk = 0;
            for (int i = 0; i < arrayResults.Length; i++)
            {
                if (arrayResults[i] == TypeLogData.Error)
                {
                    numError++;
                    if (mail.WhenError || mail.WhenOK)
                    {
                        blnSend = true;
                    }
                }
                if (arrayResults[i] == TypeLogData.Information)
                {
                    numOk++;
                    if (mail.WhenOK)
                    {
                        blnSend = true;
                    }
                }
                if (arrayResults[i] == TypeLogData.Warning)
                {
                    numWarning++;
                    if (mail.WhenError || mail.WhenOK)
                    {
                        blnSend = true;
                    }
                }
            }
            blnSend |= warnings != null && warnings.Count > 0;
            if (blnSend)
            {
                string Body;
                mail.Subject = config.WindowCaption + " - " + Language.Messages["LBL_DOWNLOAD"] + " " + NumDownload;
                Body = System.DateTime.Now.ToString() + " - " + NumDownload + "\r\n\r\n";
                // The headline is chosen in this order: all units failed; all units warned or any
                // validation warning exists; all units succeeded; otherwise mixed. With three
                // units, two OK and one error, the mail gets the mixed text.
                if (numError == arrayResults.Length)
                {
                    Body += Language.Messages["LBL_DOWNLOADERROR"];
                }
                else if (numWarning == arrayResults.Length || (warnings != null && warnings.Count > 0))
                {
                    Body += Language.Messages["LBL_DOWNLOADWARNING"];
                }
                else if (numOk == arrayResults.Length)
                {
                    Body += Language.Messages["LBL_DOWNLOADOK"];
                }
                else
                {
                    Body += Language.Messages["LBL_DOWNLOADERRORANDOK"];
                }
                Body += "\r\n" + Language.Messages["MAIL_TOTAL_UNITS", arrayResults.Length] + ". " + Language.Messages["OK"] + ": " + numOk + ", " + Language.Messages["ERR_MSGBOXTITLE_ERROR"] + ": " + numError + ", " + Language.Messages["WARNING"] + ": " + numWarning + "\r\n\r\n";
                // For each failed or warned unit, the LogResult line at the same index as that
                // unit is listed.
                for (int i = 0; i < arrayResults.Length; i++)
                {
                    if (arrayResults[i] == TypeLogData.Error || arrayResults[i] == TypeLogData.Warning)
                    {
                        if (LogResult != null && LogResult.Count >= 0 && i < LogResult.Count)
                        {
                            Body = Body + " - " + LogResult[i] + "\r\n";
                        }
                    }
                }
                // With details enabled, every LogResult line is appended.
                if (mail.SendDetails)
                {
                    Body = Body + "\r\n-------" + Language.Messages["MAIL_DETAILS"] + "-------\r\n";
                    for (int i = 0; i < LogResult.Count; i++)
                    {
                        Body = Body + " - " + LogResult[i] + "\r\n";
                    }
                }
                if (mail.SendCsvFiles && downloadedFiles != null && downloadedFiles.Count > 0)
                {
                    mail.AttachmentFiles = downloadedFiles;
                }
                if (warnings != null && warnings.Count > 0)
                {
                    Body = Body + "\r\n-------" + Language.Messages["LBL_VALIDATE_DATA"] + "-------\r\n";
                    foreach (var warning in warnings)
                    {
                        Body = Body + " - [" + warning.LocalName + "]: " + warning.Message + "\r\n";
                    }
                }
                mail.Body = Body;
                mail.Send();
                // Polls IsSentComplete without sleeping until the mail completes or the two-minute
                // deadline passes.
                DateTime Final = DateTime.Now;
                Final = Final.AddMinutes(2);
                DateTime Now = DateTime.Now;
                while (!mail.IsSentComplete && Final >= Now)
                {
                    Now = DateTime.Now;
                }
                // Leaving the loop because the deadline passed is reported as a failed send,
                // whatever SentMessage says.
                if ((Final.Ticks < Now.Ticks))
                {
                    Console.WriteLine(Language.Messages["MAIL_SEND_INCORRECT"]);
                }
                else
                {
                    if (mail.SentMessage)
                    {
                        Console.WriteLine(Language.Messages["MAIL_SEND_OK"]);
                    }
                    else
                    {
                        Console.WriteLine(Language.Messages["MAIL_SEND_INCORRECT"]);
                    }
                }
            }

            mail = null;
        }
        //si es una cadena numerica devolverá el texto asociado a dicho número
        private string StringLastError(string strLastError)
        {
            string strResult = "";
            if (IsNumeric(strLastError))
            {
                TypeLastError errorType = (TypeLastError)Convert.ToInt32(strLastError);
                if (errorType == TypeLastError.AccessDenied)
                {
                    strResult = Language.Messages["ERR_MSGBOXTEXT_ACCESDANIED"];
                }
                else if (errorType == TypeLastError.InvalidURL)
                {
                    strResult = Language.Messages["LOG_INVALIDURL"];
                }
                else if (errorType == TypeLastError.NotData)
                {
                    strResult = Language.Messages["LOG_NODATAFOUND"];
                }
                else if (errorType == TypeLastError.EmptyData)
                {
                    strResult = Language.Messages["LOG_NODATAFOUND"];
                }
            }
            else
            {
                strResult = strLastError;
            }
            return strResult;
        }
        /// <summary>
        /// Accepts any value that parses as a double with any number style under invariant culture.
        /// </summary>
        private bool IsNumeric(System.Object Expression)
        {
            double retNum;
            return Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out retNum);
        }
        /// <summary>
        /// Both overloads add premisesName and serverName as the local and unit context of the
        /// message.
        /// </summary>
        private void AddLog(TypeLogData type, string format)
        {
            this.AddToLog(type, format, premisesName, serverName);
        }
        public void AddLog(TypeLogData type, string format, params object[] data)
        {
            this.AddToLog(type, format, premisesName, serverName, data);
        }
        /// <summary>
        /// Writes one message to the log file, to LogResult, to the trace and to the InfoSavedInLog
        /// event. The file line starts with tab-separated NumDownload, local and unit fields, but
        /// only when local is non-empty, and unit only when it is non-empty too. For example, "7",
        /// "Shop" and "U1" give "7\tShop\tU1\t" before the text. LogResult gets "Shop.U1: "
        /// followed by the formatted message. Nothing at all happens while logfile is null.
        /// </summary>
        private void AddToLog(TypeLogData type, string format, string local, string unit, params object[] data)
        {
            if (logfile != null)
            {
                string formatPeco = null;
                if (!string.IsNullOrEmpty(local))
                {
                    formatPeco += NumDownload + "\t";
                    formatPeco += local + "\t";
                    if (!string.IsNullOrEmpty(unit))
                    {
                        formatPeco += unit + "\t";
                    }
                }
                formatPeco += format;
                if (LogResult == null)
                {
                    LogResult = new ArrayList();
                }
                // The message is formatted here for LogResult and the trace. The log file receives
                // the unformatted text and data.
                string message = string.Format(format, data);
                // Validation warnings are kept out of LogResult, so they never appear in the mail summary.
                if (type != TypeLogData.ValidationWarning) LogResult.Add(local + "." + unit + ": " + message);
                logfile.AddLog(type, formatPeco, data);
                WriteTrace("[" + NumDownload + "]: " + local + "." + unit + ": " + message);
                if (EV_INFOSAVEDINLOG != null)
                    EV_INFOSAVEDINLOG(this, EventArgs.Empty);
            }
        }
        private string GetLanguage()
        {
            string language = "";
            try
            {
                string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Counter-Graph");
                string countergraphPathExeConfig = Path.Combine(dir, "countergraph.exe.config");
                if (File.Exists(countergraphPathExeConfig))
                {
                    XmlDocument xmlDom = new XmlDocument();
                    xmlDom.Load(countergraphPathExeConfig);
                    XmlNode xmlNode = xmlDom.GetElementsByTagName("general").Item(0);
                    IConfigurationSectionHandler handler = new NameValueSectionHandler();
                    NameValueCollection myCollection = (NameValueCollection)handler.Create(null, null, xmlNode);
                    language = myCollection["language"];
                }
            }
            catch
            {
                language = "";
            }
            return language;
        }

        /// <summary>
        /// Each accessor reads the delegate, builds the combined or reduced delegate, and swaps it
        /// in only if the field still holds the value read. Otherwise it retries with the newer
        /// value, so concurrent subscribers never lose each other's handlers. Raised when
        /// DownloadProgress changes.
        /// </summary>
        public event EventHandler DownloadProgressChanged
        {
            add
            {
                EventHandler oldHandler;
                EventHandler newHandler = EV_PROGRESSCHANGED;
                do
                {
                    oldHandler = newHandler;
                    EventHandler newHandlerTemp =
                        (EventHandler)System.Delegate.Combine(oldHandler, value);
                    newHandler =
                        System.Threading.Interlocked.CompareExchange<EventHandler>(
                        ref EV_PROGRESSCHANGED, newHandlerTemp, oldHandler);
                } while (newHandler != oldHandler);
            }
            remove
            {
                EventHandler oldHandler;
                EventHandler newHandler = EV_PROGRESSCHANGED;
                do
                {
                    oldHandler = newHandler;
                    EventHandler newHandlerTemp =
                        (EventHandler)System.Delegate.Remove(oldHandler, value);
                    newHandler =
                        System.Threading.Interlocked.CompareExchange<EventHandler>(
                        ref EV_PROGRESSCHANGED, newHandlerTemp, oldHandler);
                } while (newHandler != oldHandler);
            }
        }
        /// <summary>
        /// Same accessor pattern as above. Raised after each message that AddToLog writes.
        /// </summary>
        public event EventHandler InfoSavedInLogFired
        {
            add
            {
                EventHandler oldHandler;
                EventHandler newHandler = EV_INFOSAVEDINLOG;
                do
                {
                    oldHandler = newHandler;
                    EventHandler newHandlerTemp =
                        (EventHandler)System.Delegate.Combine(oldHandler, value);
                    newHandler =
                        System.Threading.Interlocked.CompareExchange<EventHandler>(
                        ref EV_INFOSAVEDINLOG, newHandlerTemp, oldHandler);
                } while (newHandler != oldHandler);
            }
            remove
            {
                EventHandler oldHandler;
                EventHandler newHandler = EV_INFOSAVEDINLOG;
                do
                {
                    oldHandler = newHandler;
                    EventHandler newHandlerTemp =
                        (EventHandler)System.Delegate.Remove(oldHandler, value);
                    newHandler =
                        System.Threading.Interlocked.CompareExchange<EventHandler>(
                        ref EV_INFOSAVEDINLOG, newHandlerTemp, oldHandler);
                } while (newHandler != oldHandler);
            }
        }
        /// <summary>
        /// Same accessor pattern. Raised once at the end of Run, also after a cancel.
        /// </summary>
        public event EventHandler DownloadDataFinished
        {
            add
            {
                EventHandler oldHandler;
                EventHandler newHandler = EV_DOWNLOADDATAFINISHED;
                do
                {
                    oldHandler = newHandler;
                    EventHandler newHandlerTemp =
                        (EventHandler)System.Delegate.Combine(oldHandler, value);
                    newHandler =
                        System.Threading.Interlocked.CompareExchange<EventHandler>(
                        ref EV_DOWNLOADDATAFINISHED, newHandlerTemp, oldHandler);
                } while (newHandler != oldHandler);
            }
            remove
            {
                EventHandler oldHandler;
                EventHandler newHandler = EV_DOWNLOADDATAFINISHED;
                do
                {
                    oldHandler = newHandler;
                    EventHandler newHandlerTemp =
                        (EventHandler)System.Delegate.Remove(oldHandler, value);
                    newHandler =
                        System.Threading.Interlocked.CompareExchange<EventHandler>(
                        ref EV_DOWNLOADDATAFINISHED, newHandlerTemp, oldHandler);
                } while (newHandler != oldHandler);
            }
        }
        /// <summary>
        /// Same accessor pattern. Handlers receive the trace text as the sender, and while any are
        /// attached, the diagnostics trace gets nothing.
        /// </summary>
        public event EventHandler NewTrace
        {
            add
            {
                EventHandler oldHandler;
                EventHandler newHandler = EV_NEWTRACE;
                do
                {
                    oldHandler = newHandler;
                    EventHandler newHandlerTemp =
                        (EventHandler)System.Delegate.Combine(oldHandler, value);
                    newHandler =
                        System.Threading.Interlocked.CompareExchange<EventHandler>(
                        ref EV_NEWTRACE, newHandlerTemp, oldHandler);
                } while (newHandler != oldHandler);
            }
            remove
            {
                EventHandler oldHandler;
                EventHandler newHandler = EV_NEWTRACE;
                do
                {
                    oldHandler = newHandler;
                    EventHandler newHandlerTemp =
                        (EventHandler)System.Delegate.Remove(oldHandler, value);
                    newHandler =
                        System.Threading.Interlocked.CompareExchange<EventHandler>(
                        ref EV_NEWTRACE, newHandlerTemp, oldHandler);
                } while (newHandler != oldHandler);
            }
        }
        /// <summary>
        /// Batch file path from "b" or from the parameter object.
        /// </summary>
        public string Batchfile
        {
            get
            {
                return batchfile;
            }
        }
        public CG_CounterGetParams CounterGetParams
        {
            get
            {
                return counterGetParams;
            }
        }
        /// <summary>
        /// Progress is the share of finished units plus the fetched-day share of the current unit.
        /// For example, with 3 units, 1 done and the current unit at 90 of 180 days: 33.33 + 50 ×
        /// 33.33 / 100 gives 50. The value is truncated to an int. Reaching 99 from finished units
        /// alone shows 100, and any exception shows 0.
        /// </summary>
        private void ActualizeProgress()
        {
            double progress = 0;
            try
            {
                //Esto mide el progreso del Servidor. por Ejemplo, me he bajado 1 de 3 servidores pero en ese servidor me he bajado 15 rangos de 30 días y me queda descargar todavía 5.
                //Seria algo así como 1/3 + 5/15. 
                double percentageUnit = (double)100 / totalUnits;

                progress = totalUnitsDone * percentageUnit;
                if (progress >= 99)
                {
                    progress = 100;
                }
                else
                {
                    double actualServerRange = 0;
                    int totaldaysposit = (int)totalUnitsDone;
                    if (totalDays.Length >= totalUnitsDone && totalDaysCompleted.Length >= totalUnitsDone)
                    {
                        if (totalDays[totaldaysposit] > 0)
                        {
                            double actualServerRangePercentage = (double)100 / totalDays[totaldaysposit]; //si en un servidor tienes totalizados por ejemplo 183 días, el 100% es 183 días.
                            actualServerRange += totalDaysCompleted[totaldaysposit] * actualServerRangePercentage;
                        }
                        progress += (actualServerRange * percentageUnit / 100);
                    }
                }
            }
            catch
            {
                progress = 0;
            }
            this.DownloadProgress = (int)progress;
        }
        /// <summary>
        /// Setting a different value raises DownloadProgressChanged; setting the same value raises
        /// nothing.
        /// </summary>
        public int DownloadProgress
        {
            get
            {
                return downloadProgress;
            }
            set
            {
                if (downloadProgress != value)
                {
                    downloadProgress = value;
                    if (EV_PROGRESSCHANGED != null)
                        EV_PROGRESSCHANGED(this, EventArgs.Empty);
                }
            }
        }
        public Dictionary<DateTime, Dictionary<string, string>> DatesSaved
        {
            get
            {
                return datesSaved;
            }
        }
        /// <summary>
        /// Processes the whole run. It parses settings, creates the log, takes and saves the next
        /// download number, and loops over the units. Every unit records its result, waits 1 s and
        /// updates progress. After the loop it raises the finish event, then starts the final
        /// program and sends the mail unless the run was cancelled. The failure line is printed
        /// when any unit ended in error or an exception escaped.
        /// </summary>
        public void Run()
        {
            string[] batchLines = null;
            bool blnBatchMode = false;
            long actualBatchLine = 0;
            long totalBatchLines = 0;
            bool blnResult = true;

            // Applied once, before parsing. Batch lines reset targetpath to "" through
            // InitializeProperties.
            if (targetpath == "")
            {
                targetpath = ".";
            }
            try
            {
                // Settings come from the full process command line, not from Main's args.
                CmdParam MyCmd = new CmdParam(Environment.CommandLine, 1, 4);
                ArrayList arrlParamErrors = new ArrayList();
                bool blnCheckParam = true;
                if (counterGetParams == null)
                {
                    // Parse errors are only logged below; units are still processed after a failed
                    // parse.
                    CheckParam(MyCmd, out arrlParamErrors);
                }
                // One log file per month in the log folder, named logfile_ plus year and month. It
                // is created after parsing, so that "l" can choose the folder.
                logfile = new LogFile(Path.Combine(targetlogpath, "logfile_" + System.DateTime.Now.Year.ToString("0000") + System.DateTime.Now.Month.ToString("00") + ".log"));
                foreach (string strTextLog in arrlParamErrors)
                {
                    AddLog(TypeLogData.Error, strTextLog);
                }
                if (blnCheckParam)
                {
                    TypeLogData[] arrayResults;
                    General configGeneral = new General();
                    configGeneral.Load();
                    // The number is taken and saved before any unit runs, so a failed run still
                    // uses up a number.
                    NumDownload = configGeneral.NextNumDownload();
                    configGeneral.Save();
                    if (batchfile != "")
                    {
                        batchLines = GetBatchFile(batchfile);
                        if (batchLines != null && batchLines.Length > 0)
                        {
                            blnBatchMode = true;
                            // Holds the index of the last line, and the loop runs while
                            // actualBatchLine is at or below it.
                            totalBatchLines = batchLines.Length - 1;
                        }
                        arrayResults = new TypeLogData[batchLines.Length];
                    }
                    else
                    {
                        arrayResults = new TypeLogData[1];
                    }
                    totalUnits = arrayResults.Length;//TotalServers
                    sessionIdRequested = new bool[arrayResults.Length];//por Ejemplo, 5 servidores
                    for (int i = 0; i < sessionIdRequested.Length; i++)
                    {
                        sessionIdRequested[i] = false;
                    }
                    //Inicializar arrays progreso
                    totalDays = new double[arrayResults.Length];
                    totalDaysCompleted = new double[arrayResults.Length];
                    totalUnitsDone = 0;
                    do
                    {
                        // Starts as Error, so an exception or a skipped unit is counted as failed.
                        TypeLogData unitResult = TypeLogData.Error;
                        try
                        {
                            if (blnBatchMode)
                            {
                                //resetear valores
                                InitializeProperties();
                                CmdParam command = new CmdParam(batchLines[actualBatchLine], 1, 4);
                                CheckParam(command);
                            }
                            if (!cancelDownload)
                            {
                                // A local file selects conversion; otherwise the unit is
                                // downloaded.
                                if (filename != "")
                                {
                                    ConvertBelmeViaToPecoGraph(ref unitResult);
                                }
                                else
                                {
                                    ImportRemoteFile(ref unitResult);
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            WriteTrace("Run error1: " + exc.Message);
                            blnResult = false;
                            unitResult = TypeLogData.Error;
                            AddLog(TypeLogData.Error, Language.Messages["LOG_SERVEREXCEPTION"], (serverName == "" ? server : serverName), exc.Message, incremental ? Language.Messages["LBL_INCREMENT"] : Language.Messages["LBL_LAST2YEARS"]);
                        }
                        arrayResults[actualBatchLine] = unitResult;
                        // A unit that ends in error clears blnResult, as the catch blocks do.
                        blnResult &= unitResult != TypeLogData.Error;
                        actualBatchLine++;
                        totalUnitsDone = totalUnitsDone + 1;
                        ActualizeProgress();
                        // One-second pause after every unit, also after the last one.
                        Thread.Sleep(1000);
                    } while (!cancelDownload && (blnBatchMode && actualBatchLine <= totalBatchLines));
                    if (EV_DOWNLOADDATAFINISHED != null)
                        EV_DOWNLOADDATAFINISHED(this, EventArgs.Empty);
                    if (!cancelDownload)
                    {
                        ExecutePostFile(blnResult);
                    }
                    if (!cancelDownload)
                    {
                        StartToSendMail(ref arrayResults, configGeneral);
                    }
                }
            }
            catch (Exception exc)
            {
                WriteTrace("Run error2: " + exc.Message);
                blnResult = false;
                AddLog(TypeLogData.Error, Language.Messages["LOG_EXCEPTION"], exc.Message);
            }
            if (!blnResult)
            {
                Console.WriteLine(Language.Messages["COUNTERGET_CONSOLE_FINALIZED_ERROR"]);
            }
        }
        /// <summary>
        /// Write-only. Setting it to true aborts any login or download request in progress, and
        /// every loop stops at its next check. The abort calls happen only when the value changes.
        /// </summary>
        public bool CancelDownload
        {
            set
            {
                if (cancelDownload != value)
                {
                    cancelDownload = value;
                    if (cancelDownload)
                    {
                        if (GFFBelmeVia != null)
                            GFFBelmeVia.CancelCurrentRequest();
                        if (gsID != null)
                            gsID.CancelCurrentRequest();
                    }
                }
            }
        }
        /// <summary>
        /// Delegate with the signature of StartDownloadData.
        /// </summary>
        public delegate void StartDownloadDelegate(CG_CounterGetParams counterGetParams);
        /// <summary>
        /// Starts a run from a parameter object. Storing the object makes Run skip command-line
        /// parsing. The final program, batch file and log folder come from the object, and the log
        /// folder follows the same fallback as "l". On a first run logfile is still null, so an
        /// error here is only traced.
        /// </summary>
        public void StartDownloadData(CG_CounterGetParams counterGetParams)
        {
            this.counterGetParams = counterGetParams;
            postCommandFinal = counterGetParams.PostCommandFileName;
            batchfile = counterGetParams.ParseFilePath;
            try
            {
                if (!(Directory.Exists(counterGetParams.LogPath)))
                {
                    try
                    {
                        Directory.CreateDirectory(counterGetParams.LogPath);
                        targetlogpath = counterGetParams.LogPath;
                    }
                    catch
                    {
                        targetlogpath = ".";
                    }
                }
                else
                {
                    targetlogpath = counterGetParams.LogPath;
                }
            }
            catch (Exception exc)
            {
                WriteTrace("StartDownloadData error: " + exc.Message);
                AddLog(TypeLogData.Error, Language.Messages["LOG_EXCEPTION"], exc.Message);
            }
            Run();
        }
        /// <summary>
        /// Logs the warning with "-" as unit and stores it for the mail. Any stored warning forces
        /// the mail and lists the warning in its validation section.
        /// </summary>
        public void AddValidateWarning(string warningStr, string local)
        {
            AddToLog(TypeLogData.ValidationWarning, warningStr, local, "-");
            if (warnings == null)
            {
                warnings = new List<ValidationData>();
            }
            warnings.Add(new ValidationData(warningStr, local));
        }
        /// <summary>
        /// A null data array uses the plain lookup; otherwise the values are passed to the message
        /// lookup.
        /// </summary>
        public string GetTranslation(string _key, params object[] data)
        {
            return data == null ? Language.Messages[_key] : Language.Messages[_key, data];
        }
    }
}
