/*
 * Runs a scheduled data-download service with a background polling thread. Each pass rereads a
 * shared schedule file through DownloadData when its write time has moved, starts at most one due
 * unit download, and writes state and progress back. Each download is a PecoDataDownloaderObject
 * built from database rows and kept in pendingDownloads while numDownloads counts started ones. On
 * DownloadDataFinished the handler validates saved data, may run a conversion, then
 * DownloadDataCompleted disposes the downloader and returns the state to Idle once the count
 * reaches zero. All state is static, and StartTrace must run before anything logs.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Text;
using System.ServiceProcess;
using System.Management;

using PecoDataDownloader;

using System.Threading;
using System.Diagnostics;
using System.IO;

using Configurations;
using PeCoGraphDataBusinessLayer;

namespace PecoGraphService
{
    /// <summary>
    /// Service host whose download state lives in static fields shared by the polling thread and
    /// the downloader event handlers, so all instances in a process share it.
    /// </summary>
    public class PecoGraphService : ServiceBase
    {
        /// <summary>
        /// The thread that will check for downloads.
        /// </summary>
        private static Thread ServiceThread = null;

        /// <summary>
        /// Time that the Xml file was changed the last time.
        /// </summary>
        private static DateTime lastTimeFileChanged = DateTime.MinValue;

        /// <summary>
        /// Used to stop the loop that checks for downloads.
        /// </summary>
        private static bool stopLoop = false;

        /// <summary>
        /// Number of downloads being performed.
        /// </summary>
        private static int numDownloads = 0;

        /// <summary>
        /// The pending downloads.
        /// </summary>
        private static List<PecoDataDownloaderObject> pendingDownloads = new List<PecoDataDownloaderObject>();

        /// <summary>
        /// The time to sleep the thread before run again.
        /// </summary>
        private const int timeToSleepThread = 60000;

        /// <summary>
        /// The name of the log folder.
        /// </summary>
        private const string logFolder = "Service log";

        /// <summary>
        /// The site of the logs.
        /// </summary>
        private const string logNameStartKey = "CG_Service_";

        /// <summary>
        /// The maximun log size.
        /// </summary>
        private const long maxLogSize = 1048576;

        /// <summary>
        /// The real log size.
        /// </summary>
        private static long logSize = 0;

        /// <summary>
        /// To write the trace.
        /// </summary>
        private static TextWriterTraceListener traceListener;

        /// <summary>
        /// Designer container released in Dispose; InitializeComponent does not assign it, so it is
        /// null unless set elsewhere.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor.
        /// </summary>
        public PecoGraphService()
        {
            // Sets ServiceName, which has to match the name used by the WMI lookup in
            // ServiceDesktopPermission.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public PecoGraphService(System.ComponentModel.IContainer container)
        {
            // Registering with the container makes the container's disposal dispose this service
            // too.
            container.Add(this);

			InitializeComponent();
		}

        /// <summary>
        /// Executed when the service is started.
        /// </summary>
        /// <param name="args">The arguments.</param>
		protected override void OnStart(string[] args)
		{
            // Must come first, because WriteTrace falls back to Trace.WriteLine while
            // traceListener is null, so earlier messages would not reach the rotating log file.
            StartTrace();

            WriteTrace(@"---> Counter graph service has been started <---");

            // Each cleanup has its own try so that a failure in one neither skips the other nor
            // aborts startup.
            try
            {
                RemovePgtFiles();
            }
            catch (Exception ex)
            {
                WriteTrace("Error removing pgt files: " + ex.ToString());
            }
            try
            {
                RemoveOldLogFiles();
            }
            catch (Exception ex)
            {
                WriteTrace("Error removing old log files: " + ex.ToString());
            }

            // Runs synchronously before the worker starts; any failure is only logged and startup
            // continues.
            ServiceDesktopPermission();

			// Start a new thread to execute the main loop.
            ServiceThread = new Thread(ExecuteServiceThread);
			// The apartment state can only be chosen before Start, so it is set here on the thread
			// object.
			ServiceThread.SetApartmentState(ApartmentState.STA);
			ServiceThread.Start();
		}

        /// <summary>
        /// Executed when the service is stopped.
        /// </summary>
		protected override void OnStop()
		{
			// Setting stopLoop first lets the worker leave its sleep within one 500 ms slice;
			// closing the trace afterwards sends later messages to Trace.WriteLine instead of the
			// file.
			try
			{
				// Stop dowloading thread.
                stopLoop = true;
                WriteTrace(@"Stopping counter graph service");

                StopTrace();
			}
			catch{}
			try
			{
				// Waits without a timeout for the worker to finish its current pass and its final
				// Stopped write, so a slow pass delays the stop.
				ServiceThread.Join();
			}
			catch{}
		}

        /// <summary>
        /// Executed when the system is shut down.
        /// </summary>
		protected override void OnShutdown()
		{
			// Reuses OnStop so a system shutdown follows the same stop-and-join sequence.
			OnStop();

			base.OnShutdown ();
		}

        /// <summary>
        /// Thread that performs the data download process.
        /// It reads the XML and performs the download when needed.
        /// </summary>
		[STAThread]
		private static void ExecuteServiceThread()
		{
            // Resets the file to Idle with 0 percent when the thread starts, so a Downloading
            // state left behind from an earlier run is cleared; failures here are ignored.
            try
            {
                DownloadData.ReadFileFromDisk();

                DownloadData.DownloadInfoXml.service_state = ServiceState.Idle;
                DownloadData.DownloadInfoXml.download_percent = 0;

                DownloadData.WriteFileInDisk();
            }
            catch { }

			// Main Loop.
			while(true)
			{
				// Should we exit the thread?
				if(stopLoop == true)
					break;
				// Any exception in a pass is logged and the loop goes on after the normal wait, so
				// one bad pass never ends the thread.
				try
				{
					// Read the xml with the information for the downloads.
					DateTime fileChanged = DownloadData.GetLastWriteFiletime();
					// lastTimeFileChanged starts at DateTime.MinValue, so the first pass always
					// rereads; after that the file is parsed again only when its write time moved
					// by more than one second.
					if((fileChanged - lastTimeFileChanged).TotalSeconds > 1)
					{
						WriteTrace("Parse file, last write: " + fileChanged.ToString());
						try
						{
							DownloadData.ReadFileFromDisk();
						}
						catch (Exception ex)
						{
							WriteTrace("Error in ReadFileFromDisk: " + ex.ToString());
						}
						// Recorded even when the read failed, so a broken file is not retried
						// until it is written again.
						lastTimeFileChanged = fileChanged;
					}

					// Iterate the units.
					if(DownloadData.DownloadInfoXml != null && 
						DownloadData.DownloadInfoXml.units != null && 
						DownloadData.DownloadInfoXml.units.Length > 0)
					{
						// Units are checked in array order and the break below stops after the
						// first due one, so at most one download starts per pass and other due
						// units wait about a minute.
						foreach(UnitDownloadInfoXml unit in DownloadData.DownloadInfoXml.units)
						{
							// Execute now?
							if(unit != null && DownloadData.HaveToExecuteNow(unit))
							{
								// The text built here only feeds the trace log.
								string name = "";
								if(!string.IsNullOrEmpty(unit.localName))
									name = @"Execute download in local " + unit.localName;
								else
									name = @"Execute download in local " + unit.groupName;

                                // The incremental flag is stored as the string "1"; any other
                                // value is logged as a full two-year download.
                                if (unit.incremental == "1")
									name += @". Incremental download";
								else
									name += @". Download 2 years data";

								WriteTrace(name);

								// Download.
                                DownloadData.fileDirty = true;
								bool startFired = ExecuteDownload(unit);
								if(startFired)
								{
									// Only downloads that actually started are counted;
									// DownloadDataCompleted decrements this counter.
									numDownloads++;
                                    DownloadData.DownloadInfoXml.service_state = ServiceState.Downloading;
								}

								// Set new execution dates.
                                unit.SetLastExecution(DateTime.Now);
                                // The schedule advances whether or not the start succeeded, so a
                                // unit that fails to start waits for its next slot instead of
                                // being retried every pass.
                                unit.SetNextExecution(DownloadData.CalculateNextExexution(unit.GetFrequency(), unit.initHour, unit.initMinute, unit.endHour, unit.endMinute, unit.GetLastExecution(), unit.selectedDayName, unit.selectedDayNumber));

                                // A run-once unit is switched to NoRepeat after its single run;
                                // frequency is kept as a string, so the enum name is stored.
                                if (unit.GetFrequency() == ScheduleFrequency.Once)
                                {
                                    WriteTrace("Set frequency to none, only execute one time");
                                    unit.frequency = ScheduleFrequency.NoRepeat.ToString();
                                }



                                DownloadData.fileDirty = true;
								// Stops scanning after the first started unit; see the
								// one-per-pass rule above.
								break;
							}
						}
					}

                    // Example: two pending downloads at 40 and 0 percent give 20; with none
                    // pending GetDownloadProgress returns 0 and the Math.Max stores 1.
                    int prevProgress = DownloadData.DownloadInfoXml.download_percent;

                    DownloadData.DownloadInfoXml.download_percent = Math.Max(1, GetDownloadProgress());

                    // The file is written only when the percent changed or something marked it
                    // dirty, which keeps idle passes from rewriting it.
                    if (prevProgress != DownloadData.DownloadInfoXml.download_percent || DownloadData.fileDirty)
                    {
                        DownloadData.WriteFileInDisk();
                    }
				}
				catch(Exception ex)
				{
					// The exception text is logged in full, including its stack trace.
					WriteTrace("Error in main loop: " + ex.ToString());
				}
						
				// Wait some time.
				DateTime beginTime = DateTime.Now;
				// The 60 second wait is split into 500 ms sleeps so that stopLoop is noticed
				// within half a second.
				while((DateTime.Now - beginTime).TotalMilliseconds < timeToSleepThread)
				{
					Thread.Sleep(500);

					// Should we exit the thread?
					if(stopLoop == true)
						break;
				}
			}

			// Rereads before writing so that only service_state and download_percent are changed
			// on top of the file's current contents.
			try
			{
                DownloadData.ReadFileFromDisk();

                DownloadData.DownloadInfoXml.service_state = ServiceState.Stopped;
                DownloadData.DownloadInfoXml.download_percent = 0;

                DownloadData.WriteFileInDisk();
            }
			catch{}
		}

        /// <summary>
        /// Start log thread.
        /// </summary>
        private static void StartTrace()
        {
            // Logs go to a fixed subfolder of the common application data folder, which is created
            // if missing.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Counter-Graph");
            path = Path.Combine(path, logFolder);

            // Create folder if it doesn's exists.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            // The minute-resolution timestamp in the name is the exact format RemoveOldLogFiles
            // parses back, so the two must change together.
            path = Path.Combine(path, logNameStartKey + DateTime.Now.ToString(@"yy-MM-dd HH-mm") + ".log");

            // The listener is added to the global Trace.Listeners, so Trace.WriteLine calls also
            // reach this file while it is open.
            traceListener = new TextWriterTraceListener(path);
            Trace.Listeners.Add(traceListener);
        }

        /// <summary>
        /// Stop the log trace.
        /// </summary>
        private static void StopTrace()
        {
            // A second call after the listener is gone only resets logSize.
            if (traceListener != null)
            {
                traceListener.Close();
                Trace.Listeners.Remove(traceListener);
                traceListener.Dispose();
                traceListener = null;
            }

            // Resetting the counter here means a rotation in WriteTrace starts the new file's
            // count at zero.
            logSize = 0;
        }

        /// <summary>
        /// Write a trace value.
        /// </summary>
        /// <param name="trace">The value in log.</param>
        private static void WriteTrace(string trace)
        {
            if (traceListener != null)
            {
                // Each entry is prefixed with a timestamp down to hundredths of a second.
                traceListener.WriteLine(DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss,FF") + ": " + trace);
                // Only the message characters are counted, not the timestamp prefix, so the file
                // can grow somewhat past maxLogSize (1048576) before it rotates.
                logSize += trace.Length;

                // Flushing after every line keeps the file current if the process ends without
                // StopTrace.
                traceListener.Flush();

                // Change file if log size is too heavy.
                if (logSize > maxLogSize)
                {
                    // Rotation closes the current file and opens a new timestamped one; StopTrace
                    // resets logSize to zero.
                    StopTrace();
                    StartTrace();
                }
            }
            else
                Trace.WriteLine(DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss,FF") + ": " + trace);
        }

        /// <summary>
        /// Open database.
        /// </summary>
        /// <returns>The data business.</returns>
        private static PeCoGraphDataBusiness OpenDB(General mConfg)
        {
            // Returns the business object even when ConnectDB throws, so callers may get a
            // non-null but unconnected object; a null or failing configuration is also caught
            // here.
            PeCoGraphDataBusiness mdataBusiness = null;
            try
            {
                mdataBusiness = new PeCoGraphDataBusiness();

                bool isPecoShop = false;
                // The caption is compared case-insensitively by upper-casing both sides, and the
                // result is passed to ConnectDB as its last argument.
                isPecoShop = mConfg.WindowCaption.ToUpper() == "PeCo-Graph".ToUpper();

                mdataBusiness.ConnectDB(mConfg.DatabaseFile, mConfg.FilesDirectory, isPecoShop);
            }
            catch (Exception ex)
            {
                WriteTrace("Error connecting to database: " + ex.Message);
            }
            return mdataBusiness;
        }

        /// <summary>
        /// Close the database.
        /// </summary>
        private static void CloseDB(PeCoGraphDataBusiness mdataBusiness)
        {
            // Disconnects only when an object exists and reports being connected; errors are
            // logged, not thrown.
            try
            {
                if (mdataBusiness != null)
                {
                    if (mdataBusiness.IsConnectDB())
                    {
                        mdataBusiness.DisconnectDB();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteTrace("Error closing database: " + ex.Message);
            }
        }

        /// <summary>
        /// Open configuration.
        /// </summary>
        /// <returns>The configuration.</returns>
        private static General OpenConf()
        {
            // Returns the General object even when Load throws, so callers can receive a
            // configuration that failed to load.
            General mgeneralConfiguration = null;
            try
            {
                mgeneralConfiguration = new General();
                mgeneralConfiguration.Load();
            }
            catch (Exception ex)
            {
                WriteTrace("Error loading conf: " + ex.Message);
            }

            return mgeneralConfiguration;
        }

        // <summary>
        /// Remove all pgt generated files.
        /// </summary>
        private void RemovePgtFiles()
        {
            // Deletes every sv__*.pgt file in the data folder; GetFiles throws if the folder is
            // missing, which OnStart catches and logs.
            string strDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Counter-Graph");
            DirectoryInfo mSupportAppDirectory = new DirectoryInfo(strDataPath);

            FileInfo[] ltemporalFiles = mSupportAppDirectory.GetFiles(@"sv__*.pgt");
            if (ltemporalFiles != null && ltemporalFiles.Length > 0)
            {
                for (int iFile = 0; iFile < ltemporalFiles.Length; iFile++)
                {
                    ltemporalFiles[iFile].Delete();
                }
            }
        }

        // <summary>
        /// Remove the oldest log files.
        /// </summary>
        private void RemoveOldLogFiles()
        {
            // Scans the log folder and deletes log files older than 30 days, based on the date in
            // each name.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Counter-Graph");
            path = Path.Combine(path, logFolder);

            if (Directory.Exists(path))
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                FileInfo[] logFiles = dir.GetFiles(logNameStartKey + "*.log");
                // Runs only when more than one log file exists, so a single remaining file is kept
                // whatever its age.
                if (logFiles != null && logFiles.Length > 1)
                {
                    for (int iFile = 0; iFile < logFiles.Length; iFile++)
                    {
                        bool deleteFile = false;

                        // Strips the prefix and extension to recover the timestamp written by
                        // StartTrace.
                        string fileDate = logFiles[iFile].Name.Replace(logNameStartKey, "");
                        fileDate = fileDate.Replace(".log", "");

                        try
                        {
                            // Parsed with the current culture in the same yy-MM-dd HH-mm format
                            // used to build the name.
                            DateTime dt = DateTime.ParseExact(fileDate, @"yy-MM-dd HH-mm", System.Globalization.CultureInfo.CurrentCulture);
                            // Example: a file stamped 31 days ago gives TotalDays above 30 and is
                            // deleted; one stamped 30 days ago is kept.
                            deleteFile = (DateTime.Now - dt).TotalDays > 30;
                        }
                        catch
                        {
                            // Names that do not parse are deleted as well.
                            deleteFile = true;
                        }

                        if (deleteFile)
                            logFiles[iFile].Delete();
                    }
                }
            }
        }

		/// <summary>
		/// Create and launch a downloader for start downloading files.
		/// </summary>
		/// <param name="unit">The unit info.</param>
		/// <returns>If the method has started or not.</returns>
		private static bool ExecuteDownload(UnitDownloadInfoXml unit)
		{
			// Returns true when the downloader was created, registered and started without an
			// exception.
			bool executed = true;

			PecoDataDownloaderObject downloader = null;
			try
			{
				// Get conf.
                General mgeneralConfiguration = OpenConf();
			
				// Get params to execute dowload.
                string sIDUnidad = unit.isLocalOrGroup == "1" ? unit.localId : unit.groupId;
				// isLocalOrGroup "1" selects the local id and the shop branch of CreateUnitdata;
				// anything else uses the group id.
				List<PecoDownloadData> unitData = CreateUnitdata(unit.isLocalOrGroup == "1", 
                    sIDUnidad, unit.incremental == "1");

				// Create downloader and launch.
                string strAppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Counter-Graph");

                // The downloader is added to pendingDownloads before it starts so
                // GetDownloadProgress includes it from the first pass.
                downloader = new PecoDataDownloaderObject(Path.Combine(strAppDataPath, @"PostCommandsFinal.bat"),
                    mgeneralConfiguration.LogFilesFolder,
                    unitData,
                    unit);
                pendingDownloads.Add(downloader);
                // Handlers are attached before BeginStartDownloadData so a finish or trace raised
                // during the start is not lost.
                downloader.DownloadDataFinished += new EventHandler(downloader_DownloadDataFinished);
                downloader.NewTrace += new EventHandler(downloader_NewTrace);
                downloader.BeginStartDownloadData(null, null);
			}
			catch (Exception ex)
			{
                // On failure the half-built downloader is removed and disposed so it does not stay
                // in the progress average.
                if (downloader != null && pendingDownloads.Contains(downloader))
                {
                    pendingDownloads.Remove(downloader);
                    try { downloader.Dispose(); }
                    catch { }
                }

				WriteTrace("Error executing download: " + ex.Message);

				executed = false;
			}
			// A false result keeps the main loop from counting the download or setting the
			// Downloading state.
			return executed;
		}

		/// <summary>
		/// Create the unit data to execute download.
		/// </summary>
		/// <param name="blShop">If it is a shop or group download.</param>
		/// <param name="sID">The group or shop id.</param>
        /// <param name="incremental">If incremental downlaod.</param>
		/// <returns>The units data.</returns>
        private static List<PecoDownloadData> CreateUnitdata(bool blShop, string sID, 
            bool incremental)
		{
			// Builds one PecoDownloadData for each non-external unit that has at least one
			// address; any exception leaves whatever was collected so far and is only logged.
			List<PecoDownloadData> unitsData = new List<PecoDownloadData>();
			try
			{
                General mgeneralConfiguration = OpenConf();

                // The database object may be unconnected if ConnectDB failed; the calls below then
                // throw into the catch.
                PeCoGraphDataBusiness mdataBusiness = OpenDB(mgeneralConfiguration);

                string strDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Counter-Graph");

				// Get units of the group or shop.
				if(blShop)
				{
					// A non-numeric id throws here, so the catch returns an empty list.
					int iIdTienda =Convert.ToInt32(sID);
                    DataRow[] lunitsRows = mdataBusiness.GetUnitsShop(iIdTienda);
					if(lunitsRows.Length > 0)
					{
						// Iterate the units.
						for(int iunit = 0; iunit < lunitsRows.Length; iunit++)
						{
							DataRow mUnit = lunitsRows[iunit];

							// Units flagged Externo are skipped and never downloaded.
							if (System.Convert.ToBoolean(mUnit["Externo"]) == false)
							{
                                List<string> sUnitIPs = new List<string>();
							
								// Get default ip.
								string sDefaultIp = mdataBusiness.GetUnitIpDefault(Convert.ToInt32(mUnit["IdEquipo"]));
                                // The default address is added first, so it heads the list handed
                                // to the downloader.
                                if (!String.IsNullOrEmpty(sDefaultIp))
                                {
                                    sUnitIPs.Add(sDefaultIp);
                                }

								/// Get others ips.
                                DataRow[] lUnitipRows = mdataBusiness.GetIpsUnit(Convert.ToInt32(mUnit["IdEquipo"]));
								// Iterate ips.
								foreach (DataRow lUnitipRow in lUnitipRows)
								{
                                    string strUnitIP = lUnitipRow["DireccionIP"].ToString();
                                    string strPort = lUnitipRow["Puerto"].ToString();
                                    // A non-empty port is appended after a colon to form the
                                    // address entry.
                                    if (strPort.Length > 0)
                                    {
                                        strUnitIP = strUnitIP + ":" + strPort;
                                    }

                                    // Entries already present, such as one equal to the default
                                    // address, and empty entries are not added twice.
                                    if (!sUnitIPs.Contains(strUnitIP) && !String.IsNullOrEmpty(strUnitIP))
                                    {
                                        sUnitIPs.Add(strUnitIP);
                                    }
								}
								// Units with no usable address are left out of the result.
								if (sUnitIPs.Count > 0)
                                {
                                    // Get downloads files folder.
                                    string sShopName = mdataBusiness.GetShopName(iIdTienda);
                                    string sUnitName = mUnit["Nombre"].ToString();
                                    // Files for each unit go under FilesDirectory, then the shop
                                    // name, then the unit name.
                                    string downloadsFolder = Path.Combine(mgeneralConfiguration.FilesDirectory,
                                        sShopName + @"\" + sUnitName);

                                    // Create unit data.
                                    PecoDownloadData unitData = new PecoDownloadData(sUnitIPs,
                                        mUnit["Usuario"].ToString(),
                                        DecodePassword(mUnit["Password"].ToString(), @"PASSWORD_ENCODING_KEY"),
                                        sShopName,
                                        sUnitName,
                                        mUnit["IdEquipo"].ToString(),
                                        downloadsFolder, true, incremental,
                                        Path.Combine(strDataPath, @"PostCommandsByUnit.bat"));

                                    // The stored password is decoded with DecodePassword before it
                                    // goes into the download data.
                                    unitsData.Add(unitData);
                                }
							}
						}
					}
				}
				else
				{
					// The group branch matches the shop branch except that units come from the
					// group and each unit's shop name comes from its own IdTienda.
					int iGroup =Convert.ToInt32(sID);
                    ArrayList unitsRows = mdataBusiness.GetUnitsGroup(iGroup);
					if (unitsRows.Count > 0)
					{
						// Iterate the units.
						for (int iunit = 0; iunit < unitsRows.Count; iunit++)
						{
							DataRow mUnit = (DataRow)unitsRows[iunit];

							if (System.Convert.ToBoolean(mUnit["Externo"]) == false)
							{
                                List<string> sUnitIPs = new List<string>();

								// Get default ip.
								string sDefaultIp = mdataBusiness.GetUnitIpDefault(Convert.ToInt32(mUnit["IdEquipo"]));
                                if (!String.IsNullOrEmpty(sDefaultIp))
                                {
                                    sUnitIPs.Add(sDefaultIp);
                                }

                                /// Get others ips.
                                DataRow[] lUnitipRows = mdataBusiness.GetIpsUnit(Convert.ToInt32(mUnit["IdEquipo"]));
                                // Iterate ips.
                                foreach (DataRow lUnitipRow in lUnitipRows)
                                {
                                    String strUnitIP = lUnitipRow["DireccionIP"].ToString();
                                    string strPort = lUnitipRow["Puerto"].ToString();
                                    if (strPort.Length > 0)
                                    {
                                        strUnitIP = strUnitIP + ":" + strPort;
                                    }

                                    if (!sUnitIPs.Contains(strUnitIP) && !String.IsNullOrEmpty(strUnitIP))
                                    {
                                        sUnitIPs.Add(strUnitIP);
                                    }
                                }
                                if (sUnitIPs.Count > 0)
                                {
                                    // Get downloads files folder.
                                    string sShopName = mdataBusiness.GetShopName(Convert.ToInt32(mUnit["IdTienda"]));
                                    string sUnitName = mUnit["Nombre"].ToString();
                                    string downloadsFolder = Path.Combine(mgeneralConfiguration.FilesDirectory,
                                        sShopName + @"\" + sUnitName);

                                    // Create unit data.
                                    PecoDownloadData unitData = new PecoDownloadData(sUnitIPs,
                                        mUnit["Usuario"].ToString(),
                                        DecodePassword(mUnit["Password"].ToString(), @"PASSWORD_ENCODING_KEY"),
                                        sShopName,
                                        sUnitName,
                                        mUnit["IdEquipo"].ToString(),
                                        downloadsFolder, true, incremental,
                                        Path.Combine(strDataPath, @"PostCommandsByUnit.bat"));
                                    unitsData.Add(unitData);
                                }
							}
						}
					}
				}

				// Closes the connection only on the success path; the catch does not close it.
				CloseDB(mdataBusiness);
			}
			catch (Exception ex)
			{
				WriteTrace("Error creating unit data: " + ex.Message);
			}
			
			// Order list.
			unitsData.Sort();

			// The list is sorted with PecoDownloadData's own ordering before it is returned.
			return unitsData;
		}

		#region DECODE PASSWORD

		/// <summary>
		/// Decodifies a string.
		/// </summary>
		/// <param name="Code">The code.</param>
		/// <param name="Key">The key.</param>
		/// <returns>The decoded string.</returns>
		public static string DecodePassword(string Code, string Key)
		{
			/*Variables*/
			byte[] ByteKey = ASCIIEncoding.ASCII.GetBytes(Key);
			// The key's ASCII bytes are summed into a single number.
			Int64 iTempKey = 0;
			for (int i = 0; i < ByteKey.Length; i++)
			{
				iTempKey = iTempKey + ByteKey[i];
			}
			// The per-byte offset is (number of encoded bytes mod 3) plus (key sum mod 7), so it
			// always falls between 0 and 8.
			iTempKey = Code.Length / 2 % 3 + iTempKey % 7;

			/*Iteracion */
			byte[] ByteCode = new byte[Code.Length / 2];
			// y walks the input two hex characters at a time; an odd trailing character is
			// ignored.
			int y = 0;
			for (int i = 0; i < Code.Length / 2; i++)
			{
				// Example: the pair "4A" is 74, and with an offset of 2 the decoded byte is 72; a
				// pair smaller than the offset gives a negative value that Convert.ToByte rejects
				// with an exception.
				System.Int32 t = Convert.ToInt16(Code.Substring(y, 2), 16) - (int)iTempKey;
				ByteCode[i] = Convert.ToByte(t);
				y = y + 2;
			}
			// The decoded bytes are read as ASCII text.
			return (ASCIIEncoding.ASCII.GetString(ByteCode));
		}

		#endregion

		/// <summary>
		/// The downloader passes its trace message as the sender, so a sender that is not a string
		/// is ignored.
		/// </summary>
		private static void downloader_NewTrace(object sender, EventArgs e)
		{
			string strParam = sender as string;
			if(!string.IsNullOrEmpty(strParam))
			{
				WriteTrace(strParam);
			}
		}

        /// <summary>
        /// Download finished for one downloader.
        /// </summary>
        private static void DownloadDataCompleted(PecoDataDownloaderObject downloader)
        {
            // Finishes one download. The first block detaches and disposes the downloader and logs
            // it; the second updates the shared counters and the schedule file. The second runs
            // even when the first fails.
            try
            {
                string name = "";

                try
                {
                    // A downloader missing from pendingDownloads is still unhooked and disposed.
                    if (downloader != null)
                    {
                        // Remove the downloader from pending downloads.
                        if (pendingDownloads.Contains(downloader))
                        {
                            pendingDownloads.Remove(downloader);
                        }

                        // Get the name of fthe downloaded unit.
                        if (downloader != null && downloader.Unit != null)
                        {
                            // The logged name is the local name for local units and the group name
                            // otherwise.
                            name = downloader.Unit.isLocalOrGroup == "1" ?
                                downloader.Unit.localName : downloader.Unit.groupName;
                        }

                        // Remove events.
                        downloader.DownloadDataFinished -= new EventHandler(downloader_DownloadDataFinished);
                        // Unsubscribing with a new delegate to the same static method removes the
                        // earlier subscription.
                        downloader.NewTrace -= new EventHandler(downloader_NewTrace);
                        // Dispose downloader.
                        downloader.Dispose();
                    }

                    // Get download percent.
                    if (numDownloads > 0)
                        DownloadData.DownloadInfoXml.download_percent = Math.Max(1, GetDownloadProgress());
                }
                catch (Exception ex)
                {
                    // This message covers any failure in the unhook and dispose block, not only
                    // file removal.
                    WriteTrace("Error removing pgt file: " + ex.Message);
                }

                WriteTrace("DownloadDataCompleted from " + name);
            }
            catch (Exception ex)
            {
                WriteTrace("Error when finish download: " + ex.Message);
            }

            // Rereads the schedule file first so the counters below are applied to its current
            // contents.
            try
            {
                // Changes in xml.
                DownloadData.ReadFileFromDisk();

                // Remove from the id list.
                numDownloads = Math.Max(0, numDownloads - 1);

                // When the last download ends the service goes back to Idle at 0 percent and drops
                // any downloaders still listed.
                if (numDownloads == 0)
                {
                    DownloadData.DownloadInfoXml.download_percent = 0;
                    DownloadData.DownloadInfoXml.service_state = ServiceState.Idle;

                    // Remove pending downloads list.
                    if (pendingDownloads.Count > 0)
                    {
                        pendingDownloads.Clear();
                    }

                    DownloadData.WriteFileInDisk();
                }
                else
                {
                    // While others are still running, the file is rewritten only if the average
                    // progress changed.
                    int prevProgress = DownloadData.DownloadInfoXml.download_percent;

                    if (numDownloads > 0)
                        DownloadData.DownloadInfoXml.download_percent = Math.Max(1, GetDownloadProgress());

                    if (prevProgress != DownloadData.DownloadInfoXml.download_percent)
                    {
                        DownloadData.WriteFileInDisk();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Calculate download percent.
        /// </summary>
        /// <returns>The download percent.</returns>
        private static int GetDownloadProgress()
        {
            // Each pending downloader gets an equal share of 100; example: three at 90, 30 and 0
            // percent give 30 + 10 + 0 = 40.
            float downloadProgress = 0;

            try
            {
                if (pendingDownloads.Count > 0)
                {
                    float partialPercent = (float)100 / pendingDownloads.Count;
                    foreach (PecoDataDownloaderObject downloader in pendingDownloads)
                    {
                        downloadProgress += ((downloader.DownloadProgress * partialPercent)) / 100;
                    }
                }
            }
            catch
            {
                // If reading a downloader's progress throws, the last stored percent is returned
                // instead.
                if (DownloadData.DownloadInfoXml != null)
                    downloadProgress = DownloadData.DownloadInfoXml.download_percent;
            }

            // The sum is truncated, so 39.9 reports 39.
            return (int)downloadProgress;
        }

        /// <summary>
        /// A downloader.
        /// </summary>
        static void downloader_DownloadDataFinished(object sender, EventArgs e)
        {
            // Runs when a downloader reports it has finished; it opens its own configuration and
            // database for validation and conversion.
            PecoDataDownloaderObject downloader = sender as PecoDataDownloaderObject;
            if (downloader != null)
            {
                // Get conf.
                General mgeneralConfiguration = OpenConf();

                PeCoGraphDataBusiness mdataBusiness = OpenDB(mgeneralConfiguration);

                // Stays -1 when the downloader carries no unit info.
                int idUnidad = -1;
				bool isGroup = true;
				try
				{
					// Get unit id.
					UnitDownloadInfoXml unitInfo = downloader.Unit;
					if(unitInfo != null)
					{
						// Anything other than "1" is treated as a group.
						isGroup = unitInfo.isLocalOrGroup != "1";
						string sIDUnidad = isGroup ? unitInfo.groupId : unitInfo.localId;
						idUnidad = System.Convert.ToInt32(sIDUnidad);
					}

                    // Validate data for graphics problems.
                    if (downloader != null && downloader.DatesSaved.Count > 0)
                    {
                        // Validation and conversion run only when the downloader saved at least
                        // one date.
                        CommonValidateData2.ValidateData(downloader.DatesSaved,
                            downloader,
                            mgeneralConfiguration, mdataBusiness,
                            idUnidad,
                            isGroup);
                        
                        // Conversion runs only when both the destination path and the selected
                        // converter path are configured; its errors are swallowed.
                        if (!String.IsNullOrEmpty(mgeneralConfiguration.DestinationConverterPath) &&
                            !String.IsNullOrEmpty(mgeneralConfiguration.SelectedConverserPath))
                        {
                            // Execute the data conversion to shopserver.
                            try
                            {
                                List<int> shopIds = new List<int>();
                                // A group expands to all its shops; a local unit is its own single
                                // shop.
                                if (isGroup)
                                {
                                    // Get the units of the group.
                                    DataRow[] shopRows = mdataBusiness.GetShopsGroup(idUnidad);
                                    if (shopRows.Length > 0)
                                    {
                                        for (int iShop = 0; iShop < shopRows.Length; iShop++)
                                        {
                                            shopIds.Add(Convert.ToInt32(shopRows[iShop]["IdTienda"]));
                                        }
                                    }
                                }
                                else
                                {
                                    shopIds.Add(idUnidad);
                                }

                                // Get the units shops.
                                List<string> shopPaths = new List<string>();
                                foreach (int shopId in shopIds)
                                {
                                    string shopName = mdataBusiness.GetShopName(shopId);

                                    // Get downloads files folder.
                                    shopPaths.Add(Path.Combine(mgeneralConfiguration.FilesDirectory, shopName));
                                }

                                // Create converter object.
                                PriraVia.XMLDataConverter converter = new PriraVia.XMLDataConverter();
                                converter.FileName = mgeneralConfiguration.SelectedConverserPath;
                                // The converter's definition is loaded from SelectedConverserPath
                                // before its parser is used.
                                converter.ReadFileFromDisk();

                                // Get the minor date from downloaders.
                                DateTime minorDate = DateTime.MaxValue;
                                // Conversion starts from the earliest date the downloader saved;
                                // with no keys it would stay DateTime.MaxValue, but the count
                                // check above rules that out.
                                foreach (DateTime dt in downloader.DatesSaved.Keys)
                                {
                                    if (dt < minorDate)
                                        minorDate = dt;
                                }

                                // Start conversion.
                                PriraVia.ConverterObject converterObject =
                                    new PriraVia.ConverterObject(shopPaths,
                                        mgeneralConfiguration.DestinationConverterPath,
                                        converter.DataParser, mdataBusiness, shopIds,
                                        minorDate);
                                // The header-difference handler is attached only around
                                // StartConversion and removed right after it.
                                converterObject.DiffHeadersFired += new PriraVia.StringDelegate(converter_DiffHeadersFired);
                                converterObject.StartConversion();
                                converterObject.DiffHeadersFired -= new PriraVia.StringDelegate(converter_DiffHeadersFired);
                            }
                            catch { }
                        }
                    }
				}
				catch(Exception ex)
				{
                    WriteTrace("Error validating data: " + ex.Message);
				}

				// The database is closed before DownloadDataCompleted updates counters, whether or
				// not validation failed.
				CloseDB(mdataBusiness);

                // Always called for a non-null sender, so numDownloads is decremented even after a
                // validation error.
                DownloadDataCompleted(downloader);
            }
        }

        /// <summary>
        /// Header differences are written to the log of the first pending downloader, which need
        /// not be the one being converted.
        /// </summary>
        private static void converter_DiffHeadersFired(string strParam)
        {
            try
            {
                if (pendingDownloads != null && pendingDownloads.Count > 0)
                {
                    pendingDownloads[0].AddErrorToLog(strParam);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Allow the service to show desktop.
        /// </summary>
        public static void ServiceDesktopPermission()
		{
			// Uses WMI to call Win32_Service.Change with DesktopInteract set to true, allowing the
			// service to interact with the desktop; failures are only logged.
			try
			{
                ConnectionOptions connOptions = new ConnectionOptions();
                connOptions.Impersonation = ImpersonationLevel.Impersonate;

                // Connects to root\CIMV2 with impersonation enabled.
                ManagementScope msc = new ManagementScope(@"root\CIMV2", connOptions);
				msc.Connect();
				
				// Get serviceobject in order to change the DesktopInteract property.
                ManagementObject service = new ManagementObject("Win32_Service.Name='PecographService'");
				ManagementBaseObject InParam = service.GetMethodParameters("Change");
				InParam["DesktopInteract"] = true;
				service.InvokeMethod("Change",InParam,null);
				WriteTrace("ServiceDesktopPermission OK");
			}
			catch(Exception ex)
			{
				WriteTrace("ServiceDesktopPermission ERROR: " + ex.Message);
			}
		}
				
		#region Component Designer generated code

        /// <summary>
        /// Disposes the designer container when disposing managed resources, then hands off to
        /// ServiceBase.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.ServiceName = "PecographService";
        }

		#endregion
    }
}
