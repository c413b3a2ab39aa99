using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using Configurations;
using garribex;
using Languages;

namespace PecoDataDownloader
{
    /// <summary>
    /// Downloads a list of units, one SinglePecoDownload each, side by side. It writes the same log as
    /// cg_counterget (logfile_yyyyMM.log in the log folder), gathers the dates saved, then raises
    /// DownloadDataFinished, runs the final post command and sends the summary mail.
    /// </summary>
    public class PecoDataDownloaderObject : IDisposable
    {
        private delegate void RunDelegate();

        private string postCommandFinalFile;
        private string logFolder;
        private List<PecoDownloadData> units;
        private UnitDownloadInfoXml unit;
        private List<SinglePecoDownload> downloads = new List<SinglePecoDownload>();
        private LogFile logfile;
        private string numDownload = "";
        private List<string> logResult = new List<string>();
        private List<ValidationData> warnings = new List<ValidationData>();
        private Dictionary<DateTime, Dictionary<string, string>> datesSaved = new Dictionary<DateTime, Dictionary<string, string>>();
        private int downloadProgress;
        private bool cancelDownload;

        public event EventHandler DownloadProgressChanged;
        public event EventHandler InfoSavedInLogFired;
        public event EventHandler DownloadDataFinished;
        public event EventHandler NewTrace;

        public PecoDataDownloaderObject(string postCommandFinalFile, string logFolder, List<PecoDownloadData> units, UnitDownloadInfoXml unit)
        {
            this.postCommandFinalFile = postCommandFinalFile;
            this.units = units;
            this.unit = unit;
            // As in cg_counterget, logs go to the working folder when the log folder can't be made.
            try
            {
                Directory.CreateDirectory(logFolder);
                this.logFolder = logFolder;
            }
            catch
            {
                this.logFolder = ".";
            }
            // The month in the name is taken once, here, so a run that crosses a month end keeps
            // writing to the earlier month's file.
            logfile = new LogFile(Path.Combine(this.logFolder, "logfile_" + DateTime.Now.ToString("yyyyMM", CultureInfo.InvariantCulture) + ".log"));
        }

        public UnitDownloadInfoXml Unit
        {
            get { return unit; }
        }

        public Dictionary<DateTime, Dictionary<string, string>> DatesSaved
        {
            get { return datesSaved; }
        }

        public int DownloadProgress
        {
            get { return downloadProgress; }
        }

        public bool CancelDownload
        {
            // The lock matches Run, which adds downloads on another thread. Downloads added after
            // a cancel are created but never started.
            set
            {
                cancelDownload = value;
                lock (downloads)
                    foreach (SinglePecoDownload d in downloads)
                        d.CancelDownload = value;
            }
        }

        public IAsyncResult BeginStartDownloadData(AsyncCallback callback, object state)
        {
            RunDelegate run = new RunDelegate(Run);
            // Without a callback, EndInvoke is still called so the asynchronous call completes; an
            // exception from Run is rethrown there, on a pool thread. A caller passing its own
            // callback takes over that call.
            return run.BeginInvoke(callback ?? new AsyncCallback(delegate(IAsyncResult r) { run.EndInvoke(r); }), state);
        }

        private void Run()
        {
            General config = new General();
            config.Load();
            // The download number is advanced and saved first, so all log lines and the mail of this run share it.
            numDownload = config.NextNumDownload();
            config.Save();
            List<IAsyncResult> started = new List<IAsyncResult>();
            foreach (PecoDownloadData data in units)
            {
                SinglePecoDownload d = new SinglePecoDownload(this, data);
                d.DownloadProgressChanged += new EventHandler(Unit_DownloadProgressChanged);
                lock (downloads)
                    downloads.Add(d);
                // After a cancel, the remaining units are still created and added, so they count
                // in the totals and the mail, but they are not started.
                if (!cancelDownload)
                    started.Add(d.BeginStartDownloadData());
            }
            // The wait handles, not DownloadDataFinished, tell when each unit is done: a cancel can skip that event.
            foreach (IAsyncResult r in started)
                r.AsyncWaitHandle.WaitOne();
            // Information counts as OK and Error as error; every other result counts as a warning.
            int ok = 0, err = 0, wrn = 0;
            List<string> files = new List<string>();
            foreach (SinglePecoDownload d in downloads)
            {
                foreach (KeyValuePair<DateTime, Dictionary<string, string>> day in d.DatesSaved)
                {
                    // Days from all units are merged; when two units save the same file key on the
                    // same day, the later unit in the list wins.
                    if (!datesSaved.ContainsKey(day.Key))
                        datesSaved.Add(day.Key, new Dictionary<string, string>());
                    foreach (KeyValuePair<string, string> file in day.Value)
                        datesSaved[day.Key][file.Key] = file.Value;
                }
                files.AddRange(d.DownloadedFiles);
                if (d.Result == TypeLogData.Information)
                    ok++;
                else if (d.Result == TypeLogData.Error)
                    err++;
                else
                    wrn++;
            }
            // Progress reads 100 at the end even after a cancel.
            SetProgress(100);
            if (DownloadDataFinished != null)
                DownloadDataFinished(this, EventArgs.Empty);
            // A cancelled run still raises DownloadDataFinished but skips the post command and the
            // mail.
            if (!cancelDownload)
            {
                ExecutePostFile();
                SendSummaryMail(config, ok, err, wrn, files);
            }
        }

        private void Unit_DownloadProgressChanged(object sender, EventArgs e)
        {
            int sum = 0;
            lock (downloads)
                foreach (SinglePecoDownload d in downloads)
                    sum += d.DownloadProgress;
            // The average is taken over the unit list: three units at 100, 50 and 0 give 150 / 3 =
            // 50. Max(1, …) keeps an empty list from dividing by zero.
            SetProgress(sum / Math.Max(1, units.Count));
        }

        private void SetProgress(int value)
        {
            // The event is raised only when the value changes.
            if (downloadProgress != value)
            {
                downloadProgress = value;
                if (DownloadProgressChanged != null)
                    DownloadProgressChanged(this, EventArgs.Empty);
            }
        }

        private void ExecutePostFile()
        {
            try
            {
                // A missing file is skipped silently. The process is started and not waited for.
                if (!string.IsNullOrEmpty(postCommandFinalFile) && File.Exists(postCommandFinalFile))
                {
                    Process proc = new Process();
                    proc.StartInfo.FileName = postCommandFinalFile;
                    proc.StartInfo.CreateNoWindow = true;
                    proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc.Start();
                }
            }
            catch (Exception ex)
            {
                WriteTrace("ERROR executing PostCommandFinal: " + ex.Message);
            }
        }

        /// <summary>
        /// Sends the summary as cg_counterget does: on errors or warnings when either mail option is on, on success
        /// when "when OK" is on, and always when there are validation warnings.
        /// </summary>
        private void SendSummaryMail(General config, int ok, int err, int wrn, List<string> files)
        {
            try
            {
                SendMail mail = new SendMail();
                mail.DataPathLog = logFolder;
                mail.Load();
                int total = downloads.Count;
                // No mail when every condition fails; total also counts units that were never
                // started.
                if (!(warnings.Count > 0 || (mail.WhenOK && total > 0) || (mail.WhenError && err + wrn > 0)))
                    return;
                // The heading is chosen in order: all errors, then all warnings or any validation
                // warning, then all OK, else mixed. With no units, err == total holds, so the
                // error text is chosen.
                string body = DateTime.Now + " - " + numDownload + "\r\n\r\n"
                    + Language.Messages[err == total ? "LBL_DOWNLOADERROR" : wrn == total || warnings.Count > 0 ? "LBL_DOWNLOADWARNING" : ok == total ? "LBL_DOWNLOADOK" : "LBL_DOWNLOADERRORANDOK"]
                    + "\r\n" + Language.Messages["MAIL_TOTAL_UNITS", total] + ". " + Language.Messages["OK"] + ": " + ok + ", " + Language.Messages["ERR_MSGBOXTITLE_ERROR"] + ": " + err + ", " + Language.Messages["WARNING"] + ": " + wrn + "\r\n\r\n";
                // Only units that did not end in Information add their MailInfo lines.
                foreach (SinglePecoDownload d in downloads)
                    if (d.Result != TypeLogData.Information)
                        foreach (string line in d.MailInfo)
                            body += " - " + line + "\r\n";
                if (mail.SendDetails)
                {
                    body += "\r\n-------" + Language.Messages["MAIL_DETAILS"] + "-------\r\n";
                    foreach (string line in logResult)
                        body += " - " + line + "\r\n";
                }
                if (mail.SendCsvFiles && files.Count > 0)
                    mail.AttachmentFiles = files;
                if (warnings.Count > 0)
                {
                    body += "\r\n-------" + Language.Messages["LBL_VALIDATE_DATA"] + "-------\r\n";
                    foreach (ValidationData warning in warnings)
                        body += " - [" + warning.LocalName + "]: " + warning.Message + "\r\n";
                }
                mail.Subject = config.WindowCaption + " - " + Language.Messages["LBL_DOWNLOAD"] + " " + numDownload;
                mail.Body = body;
                mail.Send();
                // Sending is polled every 100 ms for at most two minutes; a mail still pending
                // then is reported as not sent.
                DateTime end = DateTime.Now.AddMinutes(2);
                while (!mail.IsSentComplete && DateTime.Now < end)
                    Thread.Sleep(100);
                WriteTrace(Language.Messages[mail.IsSentComplete && mail.SentMessage ? "MAIL_SEND_OK" : "MAIL_SEND_INCORRECT"]);
            }
            catch (Exception ex)
            {
                WriteTrace("SendSummaryMail error: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes one log line: download number, premises and unit columns (when a premises is given), then the message.
        /// </summary>
        public void AddToLog(TypeLogData type, string format, string local, string unit, params object[] data)
        {
            // The format is applied only when data is given, so a message with braces and no data
            // is written as it is.
            string message = data.Length > 0 ? string.Format(format, data) : format;
            // With numDownload "12", local "A" and unit "B", columns is "12\tA\tB\t". With no
            // local there are no columns at all, and the unit is left out of them.
            string columns = string.IsNullOrEmpty(local) ? "" : numDownload + "\t" + local + "\t" + (string.IsNullOrEmpty(unit) ? "" : unit + "\t");
            // Parallel downloads log at once; the lock keeps logResult and the file writes in one
            // order.
            lock (logResult)
            {
                if (type == TypeLogData.Error || type == TypeLogData.Warning)
                    logResult.Add(local + "." + unit + ": " + message);
                logfile.AddLog(type, "{0}", columns + message);
            }
            WriteTrace("[" + numDownload + "]: " + local + "." + unit + ": " + message);
            if (InfoSavedInLogFired != null)
                InfoSavedInLogFired(this, EventArgs.Empty);
        }

        public void AddErrorToLog(string message)
        {
            // "-" as the premises makes the download-number columns appear in the file.
            AddToLog(TypeLogData.Error, message, "-", "-");
        }

        /// <summary>
        /// A validation warning goes into the log under unit "-" and into the mail, which it always sends.
        /// </summary>
        public void AddValidateWarning(string warningStr, string local)
        {
            AddToLog(TypeLogData.ValidationWarning, warningStr, local, "-");
            lock (warnings)
                warnings.Add(new ValidationData(warningStr, local));
        }

        public string GetTranslation(string key, params object[] data)
        {
            return Language.Messages[key, data];
        }

        public void WriteTrace(string trace)
        {
            // The handler gets the trace text as its sender, not this object. Without a handler
            // the line goes to Trace with a timestamp.
            if (NewTrace != null)
                NewTrace(trace, EventArgs.Empty);
            else
                Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,FF") + ": " + trace);
        }

        public void Dispose()
        {
            // Removing a new delegate for the same method and target detaches the handler added in
            // Run.
            lock (downloads)
                foreach (SinglePecoDownload d in downloads)
                    d.DownloadProgressChanged -= new EventHandler(Unit_DownloadProgressChanged);
        }
    }
}
