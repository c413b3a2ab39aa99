/*
 * Downloads one unit's data over HTTP on a background thread. It logs in, cycling through the
 * unit's IP addresses, then requests the date range in chunks and writes each answer to a CSV in
 * the target folder, optionally converting it and recording the last date in date.pgh. At the end
 * it logs out and raises DownloadDataFinished. Callers start it with BeginStartDownloadData and
 * read state, progress, result and mail lines through the properties. CancelDownload may be set
 * from another thread to stop the loops and cancel the request in flight.
 */
namespace PecoDataDownloader {
	using System;
	using System.Reflection;
	using System.Diagnostics;
	using System.Net.Configuration;
	using System.IO;
	using System.Globalization;
using System.Collections.Generic;

	/// <summary>
	/// Matches StartDownload so it can be run through BeginInvoke on a thread-pool thread.
	/// </summary>
	internal delegate void StartDownloadDelegate();

	/// <summary>
	/// Stop is the value before StartDownload runs, and Downloaded is set when it ends whether or
	/// not the download succeeded.
	/// </summary>
	public enum PecoDownloadState : int {
		Stop = 0,
		Downloading = 1,
		Downloaded = 2,
	}

	public class SinglePecoDownload {

		// Definition of main object variables
		private const int maxConnectionTries = 3; //3 tries. This test depends on the number of Ips assigned to download this peco.

		/// <summary>
		/// Filled by DoLogin from the first login result; null or empty means the login failed.
		/// </summary>
		protected String sessionid;
		/// <summary>
		/// Starts two years before dateto; StartDownload may move it forward from date.pgh or clamp
		/// it, and the post command receives the final value.
		/// </summary>
		protected DateTime datefrom;
		protected DateTime dateto;
		protected String vspeconame;
		protected String vsserialnumber;
		private PecoDataDownloaderObject pecoDataDownloaderObject;
		/// <summary>
		/// Compared with "1.4.10" through VersionObj's operator; older units are refused with a
		/// wrong-version warning.
		/// </summary>
		protected garribex.VersionObj release;
		/// <summary>
		/// A non-empty value selects the alternative logout path in DisconnectUnit.
		/// </summary>
		protected String axisPecoInstances;
		protected Boolean logverbose;
		protected garribex.LogFile logfile;
		protected garribex.GetSessionID gsID;
		protected garribex.GetFileFromBelmeVia GFFBelmeVia;
		private PecoDownloadData dataToDownload;
		/// <summary>
		/// Index into IpAddresses used for every request and trace; a failed login advances it
		/// round-robin and wraps it to 0.
		/// </summary>
		protected int addressIndex;
		/// <summary>
		/// One line per non-soft log entry, in the form "Premises.Unit: message".
		/// </summary>
		System.Collections.Generic.List<String> mailInfo = new System.Collections.Generic.List<String>();
		// asynchronous call delegate
		private StartDownloadDelegate downloadDelegate;
        private PecoDownloadState downloadState;
		private bool cancelDownload;
		/// <summary>
		/// Set to Information when chunking starts and to Warning on any problem; the success
		/// message is logged only if it is still Information.
		/// </summary>
		private garribex.TypeLogData result;
		/// <summary>
		/// Passed by ref to ConvertFile.ConvertData, which fills it across chunks.
		/// </summary>
		private System.Collections.Generic.Dictionary<DateTime, Dictionary<string, string>> datesSaved = new System.Collections.Generic.Dictionary<DateTime, System.Collections.Generic.Dictionary<string, string>>();
		/// <summary>
		/// Full paths of every CSV name produced, without duplicates, recorded before the file is
		/// written.
		/// </summary>
		private List<string> downloadedFiles = new List<string>();
		private int downloadProgress;
		/// <summary>
		/// totalDays and totalDaysCompleted drive the percentage computed in ActualizeProgress.
		/// </summary>
		private double totalDays;
		private double totalDaysCompleted;


		// Main class startup
		public SinglePecoDownload(PecoDataDownloaderObject pecoDataDownloaderObject, PecoDownloadData dataToDownload) {
			this.pecoDataDownloaderObject = pecoDataDownloaderObject;
			this.dataToDownload = dataToDownload;
			// The delegate is bound here so BeginStartDownloadData and EndStartDownloadData use
			// the same instance.
			downloadDelegate = new StartDownloadDelegate(this.StartDownload);

			this.dateto = DateTime.Today;
			// The default window is two years ending today, about 730 days.
			this.datefrom = this.dateto.AddYears(-2);
			// create target directory
			try {
				// CreateDirectory does nothing if the folder exists; a failure is only traced, so
				// later writes fail and are logged there.
				Directory.CreateDirectory(dataToDownload.Targetpath);
			} catch (Exception e) {
				pecoDataDownloaderObject.WriteTrace("Error creating target path " + dataToDownload.Targetpath + ". Error: " + e.Message);
			}
			// Runs on every construction; it changes the process-wide network settings instance,
			// not this object.
			SetAllowUnsafeHeaderParsing20();
		}

		/// <summary>
		/// Reaches the internal SettingsSectionInternal singleton through reflection and sets its
		/// private useUnsafeHeaderParsing field to true, so HttpWebRequest in this AppDomain
		/// accepts response headers it would otherwise reject. Returns true only if every lookup
		/// succeeded and the field was set; the constructor ignores the result.
		/// </summary>
		public static Boolean SetAllowUnsafeHeaderParsing20() {
			//Get the assembly that contains the internal class
			Assembly aNetAssembly = Assembly.GetAssembly(typeof(SettingsSection));
			if (aNetAssembly != null) {    //Use the assembly in order to get the internal type for the internal class
				Type aSettingsSectionType = aNetAssembly.GetType("System.Net.Configuration.SettingsSectionInternal");
				if (aSettingsSectionType != null) {      //Use the internal static property to get an instance of the internal settings class.
					//If the static instance isn't created allready the property will create it for us.
					Object anInstance = aSettingsSectionType.InvokeMember("Section", BindingFlags.Static | BindingFlags.GetProperty | BindingFlags.NonPublic, null, null, new Object[] { });
					if (anInstance != null) {        //Locate the private bool field that tells the framework is unsafe header parsing should be allowed or not
						FieldInfo aUseUnsafeHeaderParsing = aSettingsSectionType.GetField("useUnsafeHeaderParsing", BindingFlags.NonPublic | BindingFlags.Instance);
						if (aUseUnsafeHeaderParsing != null) {
							aUseUnsafeHeaderParsing.SetValue(anInstance, true);
							return true;
						}
					}
				}
			}
			return false;
		}

		public IAsyncResult BeginStartDownloadData() {
			// StartDownload runs on a pool thread; the callback calls EndInvoke, so any exception
			// escaping StartDownload surfaces on that pool thread.
			return this.downloadDelegate.BeginInvoke(new AsyncCallback(this.EndStartDownloadData), null);
		}

		private void EndStartDownloadData(IAsyncResult result) {
			this.downloadDelegate.EndInvoke(result);
		}

		// Main method where download process is launched.
		private void StartDownload() {
			// The first login uses address index 0, since addressIndex starts at zero.
			Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,FF") + ": " + "Start Download download: " + this.dataToDownload.IpAddresses[this.addressIndex]);
			this.downloadState = PecoDownloadState.Downloading;
			try {
				// A full download deletes the old CSVs first, ignoring files that cannot be
				// deleted; incremental mode keeps them and appends new chunk files.
				if (!this.dataToDownload.Incremental) {
					//delete existing files
					string[] fileNames = Directory.GetFiles(this.dataToDownload.Targetpath, "*.csv");
					foreach (string fileName in fileNames) {
						try {
							File.Delete(fileName);
						} catch { }
					}
				}
				bool storedDataInfo = false;
				bool executePostCmds = false;
				bool peco1MustReconnect = false;
				int loginTries = 0;
				// Allows 3 tries per address; with two addresses that is 6 tries, alternating
				// between them.
				while (!this.cancelDownload && (loginTries < maxConnectionTries * this.dataToDownload.IpAddresses.Count)) {
					// The return value is ignored here; success is judged only by sessionid, which
					// DoLogin leaves unchanged when the address or user is empty.
					this.DoLogin(ref peco1MustReconnect); //If peco model is a peco1 we must reconnect.
					if (!String.IsNullOrEmpty(this.sessionid)) {
						//exits while
						break;
					} else {
						loginTries++;
						String ipTried = this.dataToDownload.IpAddresses[this.addressIndex];
						// error in connection, prepare next connection if it is the case.
						this.pecoDataDownloaderObject.WriteTrace("Connection try " + loginTries + " fail! to " + this.GetServerName() + ", using ip: " + this.dataToDownload.IpAddresses[this.addressIndex]);
						this.addressIndex++;
						if (this.addressIndex >= this.dataToDownload.IpAddresses.Count) {
							this.addressIndex = 0;
						}
						// The retry warning is logged only when another address exists and tries
						// remain.
						if (this.dataToDownload.IpAddresses.Count > 1 && (loginTries < maxConnectionTries * this.dataToDownload.IpAddresses.Count)) {
							AddToLog(garribex.TypeLogData.Warning, Languages.Language.Messages["LOG_SERVERERROR_RETRY"], this.dataToDownload.PremisesName, this.dataToDownload.UnitName, ipTried, this.dataToDownload.IpAddresses[this.addressIndex]);
						}

						// The 3-second pause also follows the last failed try.
						System.Threading.Thread.Sleep(3000);//Wait before retry.
					}
				}
				if (!this.cancelDownload) {
					if (this.sessionid != null && this.sessionid != "") {
						if (this.release >= "1.4.10") {
							if (this.dataToDownload.Incremental) {
								try {
									// date.pgh holds the yyyyMMdd end of the last converted chunk,
									// written by ActualizeDateFile.
									string datePghFile = this.dataToDownload.Targetpath + "\\date.pgh";
									String date = "";
									if (File.Exists(datePghFile)) {
										using (StreamReader sr = File.OpenText(datePghFile)) {
											if (this.cancelDownload) {
												return;
											}
											date = sr.ReadLine();
										}
										// Only an 8-character line is parsed, split 4+2+2 into
										// year, month and day; otherwise the two-year start stays.
										// The saved end day becomes the new start, so that day is
										// requested again.
										if (date.Length == 8) {
											this.datefrom = new DateTime(Convert.ToInt32(date.Substring(0, 4)), Convert.ToInt32(date.Substring(4, 2)), Convert.ToInt32(date.Substring(6, 2)));
										}
									}
								} catch (Exception e) {
									this.pecoDataDownloaderObject.WriteTrace("Start download error: " + e.Message);
									storedDataInfo = false;
									AddToLog(garribex.TypeLogData.Warning, e.Message.Replace("\r", ""), this.dataToDownload.PremisesName, this.dataToDownload.UnitName);
								}
							}
							if (peco1MustReconnect) {
								// Units flagged in DoLogin get at most 190 days; a 730-day span
								// becomes dateto minus 190.
								int maxDaysPeco1 = 190;
								if ((this.dateto - this.datefrom).TotalDays > maxDaysPeco1) {
									this.datefrom = this.dateto.AddDays(-maxDaysPeco1);
								}
							}

							int daysPerChunk = 30;
							int daysSecurity = 7;

							this.totalDays = (this.dateto - this.datefrom).TotalDays;
							DateTime piniDate = this.datefrom;
							DateTime pendDate = this.dateto;
							// More than 37 days (30 plus 7) gives a 30-day first chunk; 37 days or
							// less are fetched in one request.
							if (this.totalDays > daysPerChunk + daysSecurity) {
								pendDate = piniDate.AddDays(daysPerChunk);
							}
							// Kept in a field so CancelDownload can cancel its request in flight.
							this.GFFBelmeVia = new garribex.GetFileFromBelmeVia();
							int nTries = 0;
							int maxTries = 3;
							this.result = garribex.TypeLogData.Information;
							Boolean correctEnd = false;
							Boolean reconnectNeeded = false;
							while (piniDate <= this.dateto && !this.cancelDownload) {
								// Counts attempts for the current chunk; it resets to 0 once a
								// chunk is finished.
								nTries++;
								if (peco1MustReconnect) {
									// After a finished request or a time-out these units log in
									// again before the next request; a failed login ends the chunk
									// loop.
									if (correctEnd || reconnectNeeded) {
										//reconnect again bcs Peco close connection
										if (!this.DoLogin(ref peco1MustReconnect)) {
											break;
										}
										correctEnd = false;
									}
								}
								// Uses the address that succeeded at login.
								String pstrbuffer = this.GFFBelmeVia.Get(this.dataToDownload.IpAddresses[this.addressIndex], this.sessionid, piniDate, pendDate);
								correctEnd = true;
								if (!this.cancelDownload) {
									if (pstrbuffer != null && pstrbuffer != "") {
										// A request that answers after a retry clears the retry's warning; a
										// warning that ExtractDataToCsvs sets stays.
										if (nTries > 1) result = garribex.TypeLogData.Information;
										// OR-accumulates, so one stored chunk makes it true unless
										// a later final failure resets it.
										storedDataInfo = storedDataInfo | this.ExtractDataToCsvs(pstrbuffer, ref executePostCmds, piniDate, pendDate);
									} else {
										// A NotData answer counts as an empty chunk and falls
										// through to advance; any other error retries the same
										// chunk.
										if (this.GFFBelmeVia.LastError != ((int)garribex.TypeLastError.NotData).ToString()) {
											// A time-out on the last try fails the unit as any
											// other error does.
											if (this.GFFBelmeVia.LastError == ((int)garribex.TypeLastError.TimeOut).ToString() && nTries < maxTries) {
												// A time-out marks a reconnect, but DoLogin
												// runs again only for units that must reconnect.
												// Other units simply retry the request with the same
												// session.
												reconnectNeeded = true;
												continue;
											}
											// With maxTries 3, tries one and two log a retry
											// warning, and the third failure logs the error and
											// abandons the rest of the range.
											if (nTries >= maxTries) {
												storedDataInfo = false;
												this.result = garribex.TypeLogData.Warning;
												AddToLog(garribex.TypeLogData.Error, Languages.Language.Messages["LOG_SERVEREXCEPTION"], this.dataToDownload.PremisesName, this.dataToDownload.UnitName, this.GetServerName(), StringLastError(this.GFFBelmeVia.LastError.Replace("\r\n", " ")), (this.dataToDownload.Incremental ? Languages.Language.Messages["LBL_INCREMENT"] : Languages.Language.Messages["LBL_LAST2YEARS"]));
												break;
											} else {
												this.result = garribex.TypeLogData.Warning;
												AddToLog(garribex.TypeLogData.Error, Languages.Language.Messages["LOG_SERVERERROR_RETRY"], this.dataToDownload.PremisesName, this.dataToDownload.UnitName, this.GetServerName(), StringLastError(this.GFFBelmeVia.LastError.Replace("\r\n", " ")));
											}
											// Loops without moving piniDate, so the same chunk is
											// requested again.
											continue;
										}
									}
									// A chunk from day D to D+30 adds 30 to the completed days.
									double advanceCurrentChunk = (pendDate - piniDate).TotalDays;
									this.totalDaysCompleted += advanceCurrentChunk;
									this.ActualizeProgress();
									nTries = 0;
									// The next chunk starts the day after the last end, so no day
									// is requested twice.
									piniDate = pendDate.AddDays(1);
									// periodDays is measured from datefrom, not from piniDate,
									// so it stays the same on every pass. Once the first span is
									// over 37 days, every later chunk takes the 30-day branch, and
									// only the clamp to dateto keeps the last chunk short.
									double periodDays = (this.dateto - this.datefrom).TotalDays;
									if (periodDays <= 0) {
										piniDate = this.dateto;
									} else if (periodDays > daysPerChunk + daysSecurity) {
										pendDate = piniDate.AddDays(daysPerChunk);
										if (pendDate > this.dateto) pendDate = this.dateto;
									} else {
										pendDate = this.dateto;
									}
									// For a 40-day span the chunks are days 0 to 30 and 31 to 40;
									// after the second, piniDate is day 41 and the loop ends.
									if (piniDate > this.dateto || periodDays <= 0) break;
								}
							}
							// Cancellation also suppresses the success entry.
							if (this.result == garribex.TypeLogData.Information && !this.cancelDownload) {
								AddToLog(garribex.TypeLogData.Information, Languages.Language.Messages["LOG_DOWNLOADSUCCESFUL"], this.dataToDownload.PremisesName, this.dataToDownload.UnitName, this.GetServerName(), this.dataToDownload.Incremental ? Languages.Language.Messages["LBL_INCREMENT"] : Languages.Language.Messages["LBL_LAST2YEARS"]);
							}
						} else {
							storedDataInfo = false;
							this.result = garribex.TypeLogData.Warning;
							AddToLog(garribex.TypeLogData.Warning, Languages.Language.Messages["LOG_WRONGVERSION"], this.dataToDownload.PremisesName, this.dataToDownload.UnitName, this.GetServerName());
						}
						//Desconectem sempre per lliberar el recurs de la connexió al peco.
						if (!peco1MustReconnect) this.DisconnectUnit();
					} else {
						// The login failed, so the error text comes from the login helper.
						storedDataInfo = false;
						this.result = garribex.TypeLogData.Warning;
						AddToLog(garribex.TypeLogData.Warning, Languages.Language.Messages["LOG_SERVEREXCEPTION"], this.dataToDownload.PremisesName, this.dataToDownload.UnitName, this.GetServerName(), StringLastError(this.gsID.LastError.Replace("\r\n", " ")), (this.dataToDownload.Incremental ? Languages.Language.Messages["LBL_INCREMENT"] : Languages.Language.Messages["LBL_LAST2YEARS"]));
					}
				}
				if (!this.cancelDownload) {
					if (storedDataInfo) {
						// executePostCmds is set only when a conversion succeeded, so post
						// commands need ConvertToPecoGraph.
						if (executePostCmds) {
							ExecutePostCommandsForServerDelegate del = new ExecutePostCommandsForServerDelegate(this.ExecutePostCommandsForServer);
							// Runs on another pool thread; StartDownload does not wait, so
							// DownloadDataFinished may fire before the command ends.
							del.BeginInvoke(null, null);
						}
					}
				}

			} catch (Exception ex) {
				// Any exception ends the download here, but the state still becomes Downloaded and
				// the event is raised.
				this.pecoDataDownloaderObject.WriteTrace("Download error: " + ex.Message);
			}
            this.downloadState = PecoDownloadState.Downloaded;
			Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,FF") + ": " + "End Download download: " + this.dataToDownload.IpAddresses[this.addressIndex]);
			// Raised on the pool thread that ran StartDownload.
			if (this.DownloadDataFinished != null) this.DownloadDataFinished(this, EventArgs.Empty);
		}


		private void AddToLog(garribex.TypeLogData type, string format, string local, string unit, params object[] data) {
			// The arguments fill the localized format here for the mail line; the owner receives
			// the raw format and arguments.
			string sMailMessage = string.Format(format, data);
			//Publicitem per mail i al LOG
			//Publicacio per Mail
			if (type != garribex.TypeLogData.soft) {
				this.mailInfo.Add(local + "." + unit + ": " + sMailMessage);
			}

			this.pecoDataDownloaderObject.AddToLog(type, format, local, unit, data);
		}

		public PecoDownloadState DownloadState {
			get {
				return this.downloadState;
			}
		}

		/// <summary>
		/// Setting true cancels the current login and data requests at once; setting the same value
		/// again does nothing.
		/// </summary>
		public bool CancelDownload {
			set {
				if (this.cancelDownload != value) {
					this.cancelDownload = value;
					//If we cancel, we cancel all request as soon as we can.
					if (this.cancelDownload) {
						if (this.GFFBelmeVia != null) this.GFFBelmeVia.CancelCurrentRequest();
						if (this.gsID != null) this.gsID.CancelCurrentRequest();
					}
				}
			}
			get {
				return this.cancelDownload;
			}
		}

		public garribex.TypeLogData Result {
			get {
				return this.result;
			}
		}

		public List<String> MailInfo {
			get {
				return this.mailInfo;
			}
		}

		/// <summary>
		/// Stop forces 0 and Downloaded forces 100; while downloading, it returns the last value
		/// from ActualizeProgress.
		/// </summary>
		public int DownloadProgress {
			get {
				switch (this.downloadState) {
					case PecoDownloadState.Stop:
						this.downloadProgress = 0;
						break;
					case PecoDownloadState.Downloaded:
						this.downloadProgress = 100;
						break;
					default:
						break;
				}
				return this.downloadProgress;
			}
		}

		public Dictionary<DateTime, Dictionary<string, string>> DatesSaved {
			get {
				// The same dictionary the conversions fill, not a copy.
				return datesSaved;
			}
		}

		public List<string> DownloadedFiles {
			get {
				return downloadedFiles;
			}
			// Replacing the list makes later chunk files go into the new list.
			set {
				this.downloadedFiles = value;
			}
		}

		/// <summary>
		/// Logs out the current session at the current address; any error is swallowed.
		/// </summary>
		void DisconnectUnit() {
			try {
				String strTrama = "/webservices/command/logout";
				if (this.axisPecoInstances != null && this.axisPecoInstances.Length > 0) {
					strTrama = "/cgi-bin/slogin/logout.py";
				}
				garribex.GetUrl classGetUrl = new garribex.GetUrl(this.dataToDownload.IpAddresses[this.addressIndex], strTrama, 60000);
				classGetUrl.SessionID = this.sessionid;
				classGetUrl.Request(true);
			} catch {
			}
		}


		//Bool peco1MustReconnect returns true if peco model is a peco1  
		bool DoLogin(ref Boolean peco1MustReconnect) {
			Boolean result = false;
			this.gsID = new garribex.GetSessionID();

			if (String.IsNullOrEmpty(this.dataToDownload.IpAddresses[this.addressIndex]) || String.IsNullOrEmpty(this.dataToDownload.User)) {
				if (String.IsNullOrEmpty(this.dataToDownload.IpAddresses[this.addressIndex]) && String.IsNullOrEmpty(this.dataToDownload.User)) {
					this.result = garribex.TypeLogData.Warning;
					AddToLog(garribex.TypeLogData.Warning, Languages.Language.Messages["LOG_BOTHEMPTY"], this.dataToDownload.PremisesName, this.dataToDownload.UnitName);
				} else if (String.IsNullOrEmpty(this.dataToDownload.IpAddresses[this.addressIndex])) {
					this.result = garribex.TypeLogData.Warning;
					AddToLog(garribex.TypeLogData.Warning, Languages.Language.Messages["LOG_SERVEREMPTY"], this.dataToDownload.PremisesName, this.dataToDownload.UnitName);
				} else {
					this.result = garribex.TypeLogData.Warning;
					AddToLog(garribex.TypeLogData.Warning, Languages.Language.Messages["LOG_USERNAMEEMPTY"], this.dataToDownload.PremisesName, this.dataToDownload.UnitName);
				}
			} else {
				if (!this.cancelDownload) {
					this.gsID.logfile = this.logfile;
					this.gsID.logverbose = this.logverbose;
					String[] gsResult = this.gsID.Get(this.dataToDownload.IpAddresses[this.addressIndex], this.dataToDownload.User, this.dataToDownload.Password, this.logfile);
					if (this.cancelDownload) {
						result = false;
					} else {
						this.sessionid = gsResult[0];
						this.vspeconame = gsResult[1];
						this.vsserialnumber = gsResult[2];
						// The five result slots are session id, unit name, serial number, release
						// and instances value, read by position.
						this.release = new garribex.VersionObj(gsResult[3]);
						this.axisPecoInstances = gsResult[4];

						// Diferents comportaments segons el model de pecó.
						if (this.vsserialnumber != null && this.vsserialnumber.Length >= 10) {
							// Characters 7 to 10 of the serial number pick out the model. Serial
							// numbers shorter than 10 characters are not checked.
							String model = this.vsserialnumber.Substring(6, 4);
							// A match with this fixed code sets the flag; the method never sets it
							// back to false.
							if (model == "D346") {
								peco1MustReconnect = true;
							}
						}
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Numeric codes map to localized text, and non-numeric text is returned as it stands. A
		/// numeric code with no case gives an empty string, and NotData and EmptyData share one
		/// message.
		/// </summary>
		private string StringLastError(string strLastError) {
			string strResult = "";
			if (this.IsNumeric(strLastError)) {
				switch ((garribex.TypeLastError)Convert.ToInt32(strLastError)) {
					case garribex.TypeLastError.AccessDenied:
						strResult = Languages.Language.Messages["ERR_MSGBOXTEXT_ACCESDANIED"];
						break;  //Posem aquest missatge d'error  // 1 = Access denied

					case garribex.TypeLastError.InvalidURL:
						strResult = Languages.Language.Messages["LOG_INVALIDURL"];
						break;  //Posem aquest missatge d'error  // 2=URL invalid

					case garribex.TypeLastError.NotData:
						strResult = Languages.Language.Messages["LOG_NODATAFOUND"];
						break;

					case garribex.TypeLastError.EmptyData:
						strResult = Languages.Language.Messages["LOG_NODATAFOUND"];
						break;

					default:
						break;  //default
				}
			} else {
				strResult = strLastError;
			}

			return strResult;
		}

		private bool IsNumeric(object Expression) {
			double retNum;
			// NumberStyles.Any with invariant rules also accepts text such as " 2 " or "1,000".
			return Double.TryParse(Convert.ToString(Expression), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out retNum);
		}

		/// <summary>
		/// Writes one chunk's raw answer to a CSV named from the unit and the chunk dates, then
		/// optionally converts it. It rewrites the CSV with the culture's list separator and
		/// returns whether the chunk was stored.
		/// </summary>
		private bool ExtractDataToCsvs(string buffer, ref Boolean executePostCmds, DateTime initDate, DateTime endDate) {
			bool flagResult = true;
			//No tornem a comprovar pq no poden entrar dades incorrectes

			//Guardem dades brutes en fitxer (FORMAT SEGURETAT)
			string vprefix = "";
			string serialPart = ToFileNamePart(vsserialnumber);
			string namePart = ToFileNamePart(vspeconame);
			// Both names empty gives a tick prefix, so each chunk file is new. An empty name gives
			// serial plus ticks, and otherwise "serial-name-"; serial "X/1" with name "A" gives
			// "X_1-A-".
			if ((vspeconame == null || vspeconame == "") && (vsserialnumber == null || vsserialnumber == "")) {
				vprefix = DateTime.UtcNow.Ticks.ToString() + "-";
			} else if ((vspeconame == null || vspeconame == "")) {
				vprefix = serialPart + DateTime.UtcNow.Ticks.ToString() + "-";
			} else {
				vprefix = serialPart + "-" + namePart + "-";
			}

			// The file name is the prefix plus start and end as yyyyMMdd, joined by a dash, with a
			// .csv extension.
			String sPecoFileName = this.dataToDownload.Targetpath + "\\" + vprefix + initDate.Year.ToString("0000") + initDate.Month.ToString("00") + initDate.Day.ToString("00") + "-" + endDate.Year.ToString("0000") + endDate.Month.ToString("00") + endDate.Day.ToString("00") + ".csv";
			if (!downloadedFiles.Contains(sPecoFileName)) {
				downloadedFiles.Add(sPecoFileName);
			}
			try {
				// The write is tried up to 10 times, 200 ms apart, when another process holds the
				// file. If all 10 fail, the error is logged.
				for (int i = 0; i < 10; i++) {//We try 10 times
					try {
						using (StreamWriter sw = new StreamWriter(sPecoFileName, false)) {
							sw.Write(buffer);
						}
						break;
					} catch (IOException) {
						// The tenth IOException is rethrown to the outer catch, which logs the
						// write error.
						if (i == 9) throw;
						System.Threading.Thread.Sleep(200);
					}
				}
			} catch (Exception fe) {
				this.pecoDataDownloaderObject.WriteTrace("ExtractDataToCsvs error1: " + fe.Message);
				flagResult = false;
				this.result = garribex.TypeLogData.Warning; //altre exception
				AddToLog(garribex.TypeLogData.Warning, Languages.Language.Messages["LOG_ERRORWRITEFILE"], this.dataToDownload.PremisesName, this.dataToDownload.UnitName, this.GetServerName(), sPecoFileName);
			}

			//Guardem dades en un fitxer indicat (FORMAT BD)
			if (this.dataToDownload.ConvertToPecoGraph) {
				garribex.ConvertFile classConvertFile = new garribex.ConvertFile();
				if (this.dataToDownload.Targetpath != null && this.dataToDownload.Targetpath != "") {
					classConvertFile.PathName = this.dataToDownload.Targetpath;
				}
				classConvertFile.Prefix = vprefix;
				// The conversion reads the comma-separated buffer, so it must run before the
				// separators are rewritten. On success it updates date.pgh with this chunk's end.
				if (classConvertFile.ConvertData(buffer, this.dataToDownload.UnitId, ref this.datesSaved) && this.datesSaved != null) {
					executePostCmds = true;
					// The result is OR-ed with any earlier result.
					flagResult = flagResult | this.ActualizeDateFile(endDate);
				} else {
					flagResult = false;
					this.result = garribex.TypeLogData.Warning; //altre exception
					AddToLog(garribex.TypeLogData.Warning, Languages.Language.Messages["LOG_ERRORDOWNORCREATEFILE"], this.dataToDownload.PremisesName, this.dataToDownload.UnitName, this.GetServerName(), this.dataToDownload.Targetpath);
				}
			}

			// Transform CVS to correct format of local Excel
			string buf = "";
			//Llegim el contingut actual del fitxer
			using (StreamReader uRead = new StreamReader(sPecoFileName)) {
				buf = uRead.ReadToEnd();
			}
			//Convertim comes en punts i coma
			buf = buf.Replace(",", CultureInfo.CurrentCulture.TextInfo.ListSeparator);
			//Reescribim el fitxer amb el valors correctes
			using (StreamWriter sw = new StreamWriter(sPecoFileName, false)) {
				sw.Write(buf);
			}

			return flagResult;

		}

		private static string ToFileNamePart(string value) {
			// Null or empty is returned unchanged; the callers check those cases themselves.
			if (String.IsNullOrEmpty(value)) {
				return value;
			}
			char[] chars = value.ToCharArray();
			char[] invalidChars = Path.GetInvalidFileNameChars();
			for (int i = 0; i < chars.Length; i++) {
				if (Array.IndexOf(invalidChars, chars[i]) >= 0) {
					// Each character invalid in a file name becomes '_', keeping the length.
					chars[i] = '_';
				}
			}
			return new string(chars);
		}

		private bool ActualizeDateFile(DateTime endDate) {
			Boolean flagResult = true;
			//Actualitzem fitxer del pgh del peco, amb el seu topall.
			try {
				String datePghFile = this.dataToDownload.Targetpath + "\\date.pgh";
				// An IOException is retried up to 10 times, 200 ms apart; other exceptions go to
				// the outer catch.
				for (int i = 0; i < 10; i++) {//We try 10 times
					try {
						using (StreamWriter sw = new StreamWriter(datePghFile)) {
							sw.WriteLine(endDate.Year.ToString("0000") + endDate.Month.ToString("00") + endDate.Day.ToString("00"));
						}
						break;
					} catch (IOException) {
						System.Threading.Thread.Sleep(200);
					}
				}
			} catch (Exception fe) {
				this.pecoDataDownloaderObject.WriteTrace("ActualizeDateFile error: " + fe.Message);
				flagResult = false;
				AddToLog(garribex.TypeLogData.Warning, fe.Message.Replace("\r", ""), this.dataToDownload.PremisesName, this.dataToDownload.UnitName);
			}
			return flagResult;
		}

		/// <summary>
		/// Prefers the unit name and falls back to the current address.
		/// </summary>
		private string GetServerName() {
			string sServerName = "";
			if (!String.IsNullOrEmpty(this.dataToDownload.UnitName)) {
				sServerName = this.dataToDownload.UnitName;
			} else {
				sServerName = this.dataToDownload.IpAddresses[this.addressIndex];
			}
			return sServerName;
		}

		private void ActualizeProgress() {
			double currentProgress = 0;
			try {
				switch (this.downloadState) {
					case PecoDownloadState.Stop:
						currentProgress = 0;
						break;
					case PecoDownloadState.Downloaded:
						currentProgress = 100;
						break;
					case PecoDownloadState.Downloading:
						// Percent equals completed days times 100 over total days, truncated; for
						// 60 of 190 days that is 31.57, so 31.
						if (this.totalDays > 0 && this.totalDaysCompleted < this.totalDays) {
							double ratio = 100 / this.totalDays;
							currentProgress = this.totalDaysCompleted * ratio;
						} else {
							// A zero total or a completed count at or over the total gives 100.
							currentProgress = 100;
						}
						break;
					default:
						break;
				}
			} catch {
				currentProgress = 100;
			}
			// The event fires only when the integer percentage changes.
			if (this.downloadProgress != (int)currentProgress) {
				this.downloadProgress = (int)currentProgress;
				if (this.DownloadProgressChanged != null) this.DownloadProgressChanged(this, EventArgs.Empty);
			}
		}

		private void ExecutePostCommandsForServer() {
			try {
				if (!String.IsNullOrEmpty(this.dataToDownload.PostCommandByServer)) {
					// The command file is resolved against the application folder and runs only if
					// it exists there.
					string postCmdsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, this.dataToDownload.PostCommandByServer);
					if (File.Exists(postCmdsFile)) {
						Process proc = new Process();
						proc.StartInfo.FileName = postCmdsFile;
						// Arguments are the quoted unit name, the quoted target path, then
						// datefrom and dateto as yyyyMMdd, using the possibly adjusted start.
						proc.StartInfo.Arguments = "\"" + this.dataToDownload.UnitName + "\" \"" + this.dataToDownload.Targetpath + "\" " + datefrom.ToString("yyyyMMdd") + " " + dateto.ToString("yyyyMMdd");
						proc.StartInfo.CreateNoWindow = true;
						proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
						proc.Start();
						// Blocks only this background thread until the command exits.
						proc.WaitForExit();
					}
				}
			} catch (Exception ex) {
				Trace.WriteLine("ERROR executing PostCommandByServer: " + ex.Message);
			}
		}

		/// <summary>
		/// Both events are raised on the download's pool thread.
		/// </summary>
		public event EventHandler DownloadProgressChanged;
		public event EventHandler DownloadDataFinished;
		/// <summary>
		/// Lets StartDownload launch the post command through BeginInvoke without waiting for it.
		/// </summary>
		private delegate void ExecutePostCommandsForServerDelegate();
	}
}
