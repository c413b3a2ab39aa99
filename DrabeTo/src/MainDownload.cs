/*
 * Manages data downloads from premises units in a Windows Forms user control: it runs and cancels
 * manual downloads of a shop or group, edits the scheduled downloads kept by
 * Configurations.DownloadData, shows the monthly log files and reports the background service. The
 * host sets DataBusiness, then calls InitializeDownload. A manual run goes from btnDwnRun_Click
 * through CreateUnitdata to a PecoDataDownloaderObject, whose finished event validates and
 * converts the saved data and ends in DownloadDataCompleted. The fields mDownloadState, downloader
 * and refreshList, and the index-aligned unit lists and date arrays, carry state between those
 * steps, and a timer reloads the lists when a log file changes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Languages;
using System.Diagnostics;
using static LogMessages.MisarelMessages;
using garribex;
using CustomUIControls;
using PeCoGraphDataBusinessLayer;
using System.Reflection;
using PecoDataDownloader;
using LogMessages;
using System.Globalization;
using System.ServiceProcess;

namespace DrabeTo
{
	public partial class MainDownload : UserControl
	{
		#region Constants
	

		// Separation character
		string CONST_SEP = ": ";
		/// <summary>
		/// Key handed, together with each unit's stored password, to Miscellaneous.DecodePassword
		/// in CreateUnitdata.
		/// </summary>
		const string password = "PASSWORD_ENCODING_KEY";
		#endregion

		#region Variables

		// Downloading data state
		DownloadDataState mDownloadState = DownloadDataState.NoDownload;

		// Images for the comboboxes
		ImageList imageCombobox;

		// Last download (automatic and manual)
		sDownload LastDownloadManual = new sDownload();
		/// <summary>
		/// Both records are read and partly rewritten by UpdateLastDownload, from stored parameters
		/// and from the dates in the log.
		/// </summary>
		sDownload LastDownloadAuto = new sDownload();
		/// <summary>
		/// Result that UpdateLastDownload builds from the manual and automatic records.
		/// </summary>
		sDownload mLastDownload;
		/// <summary>
		/// Each read recomputes the value first, so a caller gets the state at the moment of the
		/// read, including whether a download is running.
		/// </summary>
		public sDownload LastDownload { get { UpdateLastDownload(); return mLastDownload; } }

		/// <summary>
		/// Newest write time of any log file seen by downloadTimer_Tick; MinValue makes the first
		/// tick reload the lists.
		/// </summary>
		DateTime lastTimeFileChanged = DateTime.MinValue;
		/// <summary>
		/// Set by ViewLog to the number of the newest log entry whose id holds no '-'.
		/// </summary>
		string lastNumDownload = "";

		/// <summary>
		/// Business logic
		/// </summary>
		PeCoGraphDataBusiness mdataBusiness;
		/// <summary>
		/// Must be assigned before InitializeDownload: the combo, the last-download labels and
		/// every download path call into it.
		/// </summary>
		public PeCoGraphDataBusiness DataBusiness { get { return mdataBusiness; } set { mdataBusiness = value; } }
		
		/// <summary>
		/// Log files
		/// </summary>
		List<Download> mlistDownload;
		
		/// <summary>
		/// While true, each log write reported by the downloader reloads the log view. The finished
		/// handler clears it during validation and conversion, DownloadDataCompleted clears it at
		/// the end, and btnDwnRun_Click sets it again when a new download starts.
		/// </summary>
		bool refreshList = true;
		
		/// <summary>
		/// Progress of download changed
		/// </summary>
		public event EventHandler DownloadDataProgressChanged = null;
		
		// True while downloading data automatically
		bool mblRunning = false;

		// Arrays for download
		DateTime[] dateFrom;
		/// <summary>
		/// dateFrom, dateTo and sPremisesFilter share one index per premises: btnDwnRun_Click fills
		/// them and DownloadDataCompleted passes entry i of each to the per-premises script.
		/// </summary>
		DateTime[] dateTo;
		string[] sPremisesFilter;
		
		// The object downloader
		PecoDataDownloader.PecoDataDownloaderObject downloader;

		/// <summary>
		/// unitsList and premisesList are rebuilt by CreateUnitdata in the sorted order of the unit
		/// data, so index i names the unit and its premises for the i-th entry handed to the
		/// downloader.
		/// </summary>
		List<string> unitsList = new List<string>();
		List<string> premisesList = new List<string>();

		#endregion

		#region Methods
		public MainDownload()
		{
			// Must run first, since the ImageList below is attached to the combo it creates.
			InitializeComponent();

			// Key "0" holds the premises image and key "1" the group image; the rest of the
			// control reads a combo item with ImageIndex 0 as a shop and any other index as a
			// group.
			imageCombobox = new ImageList();
			imageCombobox.Images.Add("0", ResourceImages.Premises);
			imageCombobox.Images.Add("1", ResourceImages.Group);
			cbxSpsAndGrps.ImageList = imageCombobox;

			// Fits the group boxes, the log list and the bottom buttons to the designer size at
			// once, with the same rules as later resizes.
			OnResize(EventArgs.Empty);
		}

		/// <summary>
		/// Load data for a Control
		/// </summary>
		public bool LoadControl()
		{
			// Returns false only when filling the combo throws; the error is reported here and not
			// passed on.
			bool ret = true;
			try
			{
				FillcbxSpsAndGrps();
			}
			catch (Exception ex)
			{
				ret = false;
				MsgError.UnexpectedError("MainDownload", "LoadControl", ex);
			}
			return ret;
		}

		/// <summary>
		/// Asked before closing: returns false only if a manual download is running and the user
		/// declines. If the user agrees, the download is told to cancel and closing may go on. An
		/// exception is reported and leaves the result true.
		/// </summary>
		public bool Closing()
		{
			bool ret = true;
			try
			{

				// if there is a download in process
				if (downloader != null)
				{
					// Ask the user
					if (MsgError.DisplayQuestion(Language.Messages["MSGBOXTEXT_DOWNLOADNOTFINISH"], Language.Messages["MNU_EXIT"]) == DialogResult.Yes)
					{
						// Only raises the cancel flag; the downloader is not waited for here.
						downloader.CancelDownload = true;
						ret = true;
					}
					else
						ret = false;
				}

			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainDownload", "Closing", ex);
			}
			return ret;
		}

		// Draw lines to separate download options
		private void gbxDownload_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Vertical lines at x 290 and 480 divide the box into the combo and type column,
                // the run, stop and validate buttons (x 318 to 448) and the last-download and
                // progress area (from x 501).
                Pen penGray1 = new Pen(Color.DarkGray, 1);
                Graphics g = e.Graphics;

				Point[] points = new Point[] { new Point(290, 20), new Point(290, 140) };
                g.DrawLines(penGray1, points);
                Point[] points2 = new Point[] { new Point(480, 20), new Point(480, 140) };
                g.DrawLines(penGray1, points2);
            }
            catch (Exception ex)
            {

                MsgError.UnexpectedError("MainDownload", "gbxDownload_Paint", ex);
            }
        }

		// Draw lines to separate download options
		private void gbxAutoDownload_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				// Same separators for the schedule box, at x 200 and 660; child controls paint
				// over the parts of the lines they cover.
				Pen penGray1 = new Pen(Color.DarkGray, 1);
				Graphics g = e.Graphics;

				Point[] points = new Point[] { new Point(200, 20), new Point(200, 140) };
				g.DrawLines(penGray1, points);
				Point[] points2 = new Point[] { new Point(660, 20), new Point(660, 140) };
				g.DrawLines(penGray1, points2);
			}
			catch (Exception ex)
			{

				MsgError.UnexpectedError("MainDownload", "gbxAutoDownload_Paint", ex);
			}
		}

        /// <summary>
		/// Initialize the tabp (download).
		/// </summary>
		public void InitializeDownload()
		{
			try
			{
				#region Texts
				// RefreshLabels also rebuilds the log view, the schedule columns and the schedule
				// list, so those are ready before the combo is filled.
				RefreshLabels();
				#endregion Texts
				// LoadControl reports its own errors, so a failure here still lets the steps below
				// run.
				LoadControl();
				
				// Every initialisation resets the download type to incremental.
				rbtnDMInc.Checked = true;
				// Writes the scripts only when missing, so copies already on disk are kept as they
				// are.
				ExtractPostCommands();
				
				RefreshLastDownloadManualLabel();

				// Called last so the service label reads the schedule file after the list above
				// has been loaded.
				RefreshServiceStatus();
			}
			catch (Exception ex)
			{

				MsgError.UnexpectedError("MainDownload", "InitializeDownload", ex);
			}
		}

		/// <summary>
		/// Copies two scripts embedded in the assembly into the Counter-Graph folder under the
		/// common application data folder: PostCommandsByUnit.bat, which CreateUnitdata gives to
		/// each unit, and PostCommandsFinal.bat, which the downloaders receive. A file that already
		/// exists is left alone; any failure is reported and the remaining steps are skipped.
		/// </summary>
		void ExtractPostCommands()
		{
			try
			{
				Stream str;
				byte[] buf;
				Assembly assmb = Assembly.GetExecutingAssembly();
				string programDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Counter-Graph");

				// Target path of the per-unit script; the same path is built again in
				// CreateUnitdata.
				string destFile = Path.Combine(programDataFolder, "PostCommandsByUnit.bat");
				if (!File.Exists(destFile))
				{
					str = assmb.GetManifestResourceStream("DrabeTo.res.PostCommandsByUnit.bat");
					buf = new byte[str.Length];
					str.Read(buf, 0, (int)str.Length);

					// Open the destination file
					using (StreamWriter OutputFile = new StreamWriter(destFile))
					{
						// Binary writer for the destination file
						BinaryWriter BinOutputFile = new BinaryWriter(OutputFile.BaseStream);

						// Write the whole file to the new file
						BinOutputFile.Write(buf);
					}
					// The downloads start it as a program, which it can be only when executable.
					Mono.Unix.Native.Syscall.chmod(destFile, (Mono.Unix.Native.FilePermissions)Convert.ToUInt32("755", 8));

					// Close the streams.
					str.Close();
				}

				// Same steps for the final script, with the same skip when the file already
				// exists.
				destFile = Path.Combine(programDataFolder, "PostCommandsFinal.bat");
				if (!File.Exists(destFile))
				{

					str = assmb.GetManifestResourceStream("DrabeTo.res.PostCommandsFinal.bat");
					buf = new byte[str.Length];
					str.Read(buf, 0, (int)str.Length);

					// Open the destination file
					using (StreamWriter OutputFile = new StreamWriter(destFile))
					{
						// Binary writer for the destination file
						BinaryWriter BinOutputFile = new BinaryWriter(OutputFile.BaseStream);

						// Write the whole file to the new file
						BinOutputFile.Write(buf);
					}
					// The downloads start it as a program, which it can be only when executable.
					Mono.Unix.Native.Syscall.chmod(destFile, (Mono.Unix.Native.FilePermissions)Convert.ToUInt32("755", 8));

					// Close the streams.
					str.Close();

				}
			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainDownload", "ExtractPostCommands", ex);
			}
		}

		/// <summary>
		/// Rebuilds LastDownloadManual and its three labels from the LastDownloadManualItemType,
		/// LastDownloadManualDate and LastDownloadManualItem parameters that SaveManual writes. An
		/// empty type clears all three labels; an item id of 0 or less leaves them as they were.
		/// </summary>
		private void RefreshLastDownloadManualLabel()
		{
			try
			{
				// None matches neither Shop nor Group. A stored type other than "0" or "1" then sets
				// no item label.
				Configurations.eDownloadItemType eType = Configurations.eDownloadItemType.None;
				string itemType = mdataBusiness.GetParameter("LastDownloadManualItemType");
				if (itemType.Length > 0)
				{
					if (itemType == "0")
						eType = Configurations.eDownloadItemType.Shop;
					else if (itemType == "1")
						eType = Configurations.eDownloadItemType.Group;
					
					LastDownloadManual.ItemType = eType;
					
					string date = mdataBusiness.GetParameter("LastDownloadManualDate");
					
					LastDownloadManual.DownloadDate = date;
					
					int idItem;
					string text;

					// A stored id that is not a number makes Convert.ToInt32 throw, which the
					// catch below reports.
					idItem = Convert.ToInt32(mdataBusiness.GetParameter("LastDownloadManualItem"));

					if (idItem > 0)
					{
						lblLastDownloadManual.Text = Language.Messages["LBL_LASTDOWNLOADMANUAL"];

						if (eType == Configurations.eDownloadItemType.Shop)
						{
							text = Language.Messages["LBL_SHOP"];
							// The name is looked up again by id, so a renamed shop or group shows
							// its current name; an id no longer found leaves the item label
							// unchanged.
							DataRow row = mdataBusiness.GetShop(idItem);
							if (row != null)
							{
								lblLastDownloadManualItem.Text = text + CONST_SEP + row["Nombre"];
								LastDownloadManual.ItemName = row["Nombre"].ToString();
							}
						}
						if (eType == Configurations.eDownloadItemType.Group)
						{
							text = Language.Messages["LBL_GROUP"];
							DataRow row = mdataBusiness.GetGroup(idItem);
							if (row != null)
							{
								lblLastDownloadManualItem.Text = text + CONST_SEP + row["Nombre"];
								LastDownloadManual.ItemName = row["Nombre"].ToString();
							}
						}
						// The date string is shown as it was saved, in the format
						// DateTime.Now.ToString gave in SaveManual.
						lblLastDownloadManualDate.Text = Language.Messages["LBL_DATE"] + CONST_SEP + date;
					}
				}
				else
				{
					lblLastDownloadManual.Text = "";
					lblLastDownloadManualItem.Text = "";
					lblLastDownloadManualDate.Text = "";
				}
			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainDownload", "RefreshLastDownloadManualLabel", ex);

			}
		}

		/// <summary>
		/// Stores the combo selection and the current time as the last manual download;
		/// DownloadDataCompleted calls it only while the database is connected. Errors go back to
		/// the caller.
		/// </summary>
		private void SaveManual()
		{
			try
			{
				// Save the selected item

				// Get the ID of the selected item
				string idItem = GetIdItem(cbxSpsAndGrps.SelectedIndex);

				// Store the last selected item
				mdataBusiness.UpdateParameter("LastDownloadManualItem", idItem);

				// The item type is taken from the image index: 0 is saved as Shop, any other index
				// as Group.
				ImageComboBoxItem selItem = (ImageComboBoxItem)this.cbxSpsAndGrps.SelectedItem;

				// Save the type of the item (Shop o Group)
				if (selItem.ImageIndex == 0)
				{
					mdataBusiness.UpdateParameter("LastDownloadManualItemType", Convert.ToInt32(Configurations.eDownloadItemType.Shop).ToString());
				}
				else
				{
					mdataBusiness.UpdateParameter("LastDownloadManualItemType", Convert.ToInt32(Configurations.eDownloadItemType.Group).ToString());
				}

				// Store the last download date
				mdataBusiness.UpdateParameter("LastDownloadManualDate", DateTime.Now.ToString());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Fill the combobox with the shops and all the groups
		/// </summary>
		void FillcbxSpsAndGrps()
		{
			// Rebuilds the combo from GetShopsAndGroups and puts in its Tag an ArrayList of ids in
			// the same order as the items, the pairing GetIdItem relies on. The previous selection
			// is restored by matching item text; when nothing matches, the first item is chosen if
			// no item is selected.
			try
			{
                int selectedItemIndex = -1;
                string selectedItem = "";

                if (cbxSpsAndGrps.Items.Count > 0)
                {
                    // Only the text survives the rebuild, so when two items share a name both
                    // match and the last one wins.
                    selectedItem = this.cbxSpsAndGrps.SelectedItem.ToString();
                }

                cbxSpsAndGrps.Items.Clear();
				string strID;
				ArrayList arrId = new ArrayList();

				DataView dv = mdataBusiness.GetShopsAndGroups();

				if (dv.Count > 0)
				{
					ImageComboBoxItem item;
					int idx;

					// Rows are taken from the view's underlying table, in table order rather than
					// the view's order.
					foreach (DataRow row in dv.Table.Rows)
					{
						item = new ImageComboBoxItem();
						item.Text = row["Nombre"].ToString();
						// The Grupo column value is given as the item's image, to be matched
						// against the ImageList keys registered in the constructor.
						item.Image = row["Grupo"].ToString();
						strID = row["Id"].ToString();
						arrId.Add(strID);
						idx = this.cbxSpsAndGrps.Items.Add(item);
                        
                        if(selectedItem == item.Text)
                        {
                            selectedItemIndex = idx;
                        }
					}
				}
				
				// Must stay index-aligned with Items: GetIdItem reads this list at the combo's
				// SelectedIndex.
				this.cbxSpsAndGrps.Tag = arrId;

				this.cbxSpsAndGrps.AutoComplete = true;
				this.cbxSpsAndGrps.AutoCompleteLimitText = true;
				this.cbxSpsAndGrps.ShowToolTip = true;

                if (selectedItemIndex >= 0 && this.cbxSpsAndGrps.Items.Count > selectedItemIndex)
                {
                    cbxSpsAndGrps.SelectedIndex = selectedItemIndex;
                }
                else
                {
                    // With no match and no selection, falls back to the first item so a download
                    // has a target whenever the list is not empty.
                    if (this.cbxSpsAndGrps.SelectedIndex < 0 && this.cbxSpsAndGrps.Items.Count > 0)
                    {
                        this.cbxSpsAndGrps.SelectedIndex = 0;
                    }
                }
            }
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Reload texts
		/// </summary>
		void RefreshLabels()
		{
			// Sets every localized caption, then reloads the log view, creates the schedule
			// columns when none exist and refills the schedule list; errors go back to the caller.
			try
			{
				this.gbxDownloadType.Text = Language.Messages["LBL_DOWNLOADTYPE"];
				this.rbtnDMInc.Text = Language.Messages["LBL_INCREMENT"];
				this.rbtnDMAll.Text = Language.Messages["LBL_LAST2YEARS"];
				this.lblPecoInf.Text = Language.Messages["LBL_PECO1_6MONTHS"];
				this.gbxDownload.Text = Language.Messages["LBL_DOWNLOADMANUAL"];
				this.gbxAutoDownload.Text = Language.Messages["LBL_DOWNLOADSCHEDULE"];
				this.btnDwnRun.Text = Language.Messages["BTN_DOWNLOADNOW"];
				this.btnDwnStop.Text = Language.Messages["BTN_CANCELDOWNLOADNOW"];
				this.lblLastDownloadManual.Text = Language.Messages["LBL_LASTDOWNLOADMANUAL"];
				this.lblShop.Text = Language.Messages["LBL_SHOP"] + " / " + Language.Messages["LBL_GROUP"];
				this.btnClear.Text = Language.Messages["CLEAR"];
				this.btnRefresh.Text = Language.Messages["BTN_REFRESH"];
				this.btnSaveToFile.Text = Language.Messages["SAVETOFILE"];
				this.chkActiveFilter.Text = Language.Messages["DOWNLOAD_FILTERS"];
				this.btnAddDownload.Text = Language.Messages["LBL_ADD_DOWNLOAD"];
				this.btnEditDownload.Text = Language.Messages["LBL_EDIT_DOWNLOAD"];
				this.btnDelDownload.Text = Language.Messages["LBL_DEL_DOWNLOAD"];
				this.btnValidateData.Text = Language.Messages["LBL_VALIDATE_BUTTON"];
				this.btnViewLogs.Text = Language.Messages["LBL_LOGS_HISTORY"];
				ViewLog();
				CreateDownloadListColumns();
				RefreshDownloadList();
				
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Clears the log view and sets its group formats, tooltips, column captions and sort.
		/// Columns are addressed by position, so they must keep the designer order Result, Number,
		/// Date, Premises, Unit, Message.
		/// </summary>
		void LoadViewLog()
		{
			try
			{
				this.lstvViewLog.Items.Clear();
                lstvViewLog.ShowItemCountOnGroups = true;
                lstvViewLog.FullRowSelect = true;
                lstvViewLog.OwnerDraw = true;
                lstvViewLog.GroupWithItemCountFormat = "{0} ({1})";
                lstvViewLog.GroupWithItemCountSingularFormat = "{0} ({1})";
                lstvViewLog.ShowItemToolTips = true;

				// Column headers of the log's columns
				lstvViewLog.Columns[1].Text = Language.Messages["LBL_DOWNLOAD"];
				
				lstvViewLog.Columns[2].Text = Language.Messages["LBL_DATE"];
                OLVColumn olv = lstvViewLog.GetColumn(2);
                // Replaces the empty format set in the designer, so the date column shows the
                // value's default text.
                olv.AspectToStringFormat = "{0}";
				
				lstvViewLog.Columns[3].Text = Language.Messages["LBL_SHOP"];
				lstvViewLog.Columns[4].Text = Language.Messages["LBL_UNIT"];
				lstvViewLog.Columns[5].Text = Language.Messages["LBL_MESSAGE"];

                // Descending order on the download number column.
                lstvViewLog.Sort(lstvViewLog.GetColumn(1), SortOrder.Descending);

                lstvViewLog.TextClear = Language.Messages["LBL_CLEAR_FILTER"];
                lstvViewLog.TextIgnore = Language.Messages["LBL_IGNORE_CASE"];

			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainDownload", "LoadViewLog", ex);
			}
		}

		/// <summary>
		/// View log content in a treeview
		/// </summary>
		void ViewLog()
		{
			// Rebuilds mlistDownload from the monthly files logfile_yyyyMM.log in the configured
			// log folder and binds it to the log view. The last 24 months are looked at: the
			// current month and the four before are read newest line first, while files 5 to 23
			// months back are deleted. At most 1200 entries are kept, so mlistDownload[0] is the
			// newest line that parses, which UpdateLastDownload relies on.
			try
			{
				string strFile = "";

				LoadViewLog();

				mlistDownload = new List<Download>();

				Configurations.General conf = new Configurations.General();
				conf.Load();

				bool IsFirstDownload = true;

				// 60 * 20 = 1200 entries at most, counted over all files together.
				int iLines = 60 * 20;
				int i;

				for (i = 0; i < 24; i++)
				{
					// AddMonths keeps year changes right: i = 2 in a January gives November of the
					// year before.
					int month = DateTime.Today.AddMonths(-i).Month;
					int year = DateTime.Today.AddMonths(-i).Year;
					string strPath = "logfile_" + year.ToString("0000") + month.ToString("00") + ".log";
					strFile = Path.Combine(conf.LogFilesFolder, strPath);

					if (File.Exists(strFile))
					{
						try
						{
							// Files five or more months back are removed each time the log is
							// viewed.
							if (i >= 5)
								File.Delete(strFile);
							else
							{
								// Once the cap is reached, reading stops, but the loop still goes
								// on so older files are checked for deletion.
								if (this.lstvViewLog.Items.Count >= iLines || mlistDownload.Count >= iLines)
									continue;
								string[] lines = File.ReadAllLines(strFile);

								// Number of leading tab-separated fields that make up the date and
								// time: 3 when the current culture's long time pattern contains a
								// space, 2 otherwise.
								int intStart = (CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern.IndexOf(" ") >= 0 ? 3 : 2);

								// Read from the last line back so the newest entries come first.
								for (int iLog = lines.Length - 1; iLog >= 0; iLog--)
								{
                                    if (this.lstvViewLog.Items.Count >= iLines || mlistDownload.Count >= iLines)
                                        break;
									try
									{
										string line = lines[iLog];

										string strDate = "";
										// Takes up to intStart leading fields as the date text. A
										// field that is empty or a level word is not taken, and
										// since the line is then unchanged, nothing after it is
										// taken either. Example with intStart 2: "D\tT\tERROR\tM"
										// gives strDate "D T " and leaves "ERROR\tM".
										for (int iField = 0; iField < intStart; iField++)
										{
											int x = line.IndexOf('\t');
											if (x >= 0)
											{
												string sxLevel = line.Substring(0, x);
												if (sxLevel != "ERROR" 
													&& sxLevel != "INFORMATION"
													&& sxLevel != "WARNING"
													&& !string.IsNullOrEmpty(sxLevel))
												{
													strDate += line.Substring(0, x) + " ";
													line = line.Substring(x + 1);
												}
											}
										}
										if (!string.IsNullOrEmpty(strDate))
										{
											// Convert.ToDateTime uses the current culture; date
											// text that does not parse throws, and the empty catch
											// below skips the line.
											DateTime dateTime = Convert.ToDateTime(strDate);
											string[] columns = line.Split('\t');
											// After the date, lines with 2 to 5 fields are kept;
											// any other count is dropped.
											if (columns.Length >= 2 && columns.Length <= 5)
											{
												int result = 0;
												// An unknown level leaves result 0, which is cast to
												// eDownloadResult below.
												switch (columns[0])
												{
												case "ERROR":
													result = (int)eDownloadResult.Error;
													break;
												case "INFORMATION":
													result = (int)eDownloadResult.OK;
													break;
												case "WARNING":
													result = (int)eDownloadResult.Warning;
													break;
												}

												string idDownload = "";
												string premisesName = "";
												string unitName = "";
												string message = "";

												// A full line holds level, download id, premises,
												// unit and message. With 2 to 4 fields only the
												// second is kept, as the message, and the id,
												// premises and unit stay empty: "WARNING\tText"
												// gives the message "Text".
												if (columns.Length >= 5)
												{
													idDownload = columns[1];
													premisesName = columns[2];
													unitName = columns[3];
													message = columns[4];
												}
												else
												{
													message = columns[1];
												}

												// Records the number of the newest entry whose id
												// has no '-'; the id is never null here, and an
												// empty id also qualifies.
												if (IsFirstDownload && idDownload != null && !idDownload.Contains("-"))
												{
													IsFirstDownload = false;
													lastNumDownload = idDownload;
												}

												mlistDownload.Add(new Download(
													(eDownloadResult)result,
													idDownload,
													dateTime,
													premisesName,
													unitName,
													message));

											}
										}
									}
									catch
                                    {
                                    }
								}
							}
						}
						catch
                        {
                        }

					}
				}
                // Generates getters for the columns' aspect names; the Result getter is then
                // replaced so that column shows a localized level word.
                TypedObjectListView<Download> tv = new TypedObjectListView<Download>(lstvViewLog);
				tv.GenerateAspectGetters();

                Result.AspectGetter = delegate(Object row) { 
					return ((Download)row).Result == eDownloadResult.Error ? Language.Messages["ERR_MSGBOXTITLE_ERROR"] : (((Download)row).Result == eDownloadResult.OK ? Language.Messages["OK"] : Language.Messages["WARNING"]); 
				};
				// Maps each of the three localized words to its icon, so the getter above and this
				// map must use the same three message keys.
				Result.Renderer = new MappedImageRenderer(new object[] { Language.Messages["ERR_MSGBOXTITLE_ERROR"], ResourceImages.Error, Language.Messages["OK"], ResourceImages.Information, Language.Messages["WARNING"], ResourceImages.Warning });

                // Tooltips appear only while Control alone is held; returning null shows none.
                lstvViewLog.CellToolTipGetter = delegate(OLVColumn col, Object x)
                                       {
                                           if (ModifierKeys == Keys.Control)
                                               return String.Format("Tool tip for '{0}', column '{1}'\r\nValue shown: '{2}'", ((Download)x).Result, col.Text, col.GetStringValue(x));

                                           return null; // null means no tool tip
                                       };
                // mlistDownload is also read by UpdateLastDownload, which looks at its first
                // entries.
                this.lstvViewLog.SetObjects(mlistDownload);

				// Disable or enable the button to export to a file

				this.btnSaveToFile.Enabled = lstvViewLog.Items.Count > 0;

				// -2 sizes each column to fit its header text.
				foreach (ColumnHeader Column in lstvViewLog.Columns)
					Column.Width = -2;

			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainDownload", "ViewLog", ex);
			}
		}

		#endregion

		#region ButtonEvents

		/// <summary>
		/// Turns the view's filtering on or off to match the checkbox.
		/// </summary>
		private void chkActiveFilter_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (chkActiveFilter.Checked)
				{
                    lstvViewLog.Filtered = true;
				}
				else
				{
                    lstvViewLog.Filtered = false;
				}
			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainDownload", "chkActiveFilter_CheckedChanged", ex);
			}
		}

		/// <summary>
		/// After a Yes, deletes every file whose name starts with "logfile" at the top level of the
		/// log folder, then reloads the view.
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e)
		{
			try
			{
				// Messagebox for confirmation
				if (MsgError.DisplayQuestion(Language.Messages["MSGBOXTEXT_DELETELOG"], Language.Messages["MSGBOXTEXT_INFORMATION"]) == DialogResult.Yes)
				{
					Configurations.General conf = new Configurations.General();
					conf.Load();

					if (Directory.Exists(conf.LogFilesFolder))
					{
						string[] files = Directory.GetFiles(conf.LogFilesFolder, "logfile*", SearchOption.TopDirectoryOnly);
						foreach (string file in files)
						{
							if (File.Exists(file))
							{
								File.Delete(file);
							}
						}
					}
					ViewLog();
				}

			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainDownload", "btnClear_Click", ex);
			}
		}

		/// <summary>
		/// Writes log rows to a text file: all rows when at most one is selected, only the
		/// selection when two or more are. Before the Premises sub-item, the level word for image
		/// index 0, 1 or 2 is inserted, so a row gives
		/// "Number\tDate\tERROR\tPremises\tUnit\tMessage"; a row with another image index gets no
		/// level field.
		/// </summary>
		private void btnSaveToFile_Click(object sender, EventArgs e)
		{
			try
			{
				// Open the dialog window
				saveFileDialog.Filter = "Text File (*.txt)|*.txt";

				if (!Directory.Exists(Miscellaneous.DataPath()))
				{
					saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
				}
				else
				{
					saveFileDialog.InitialDirectory = Miscellaneous.DataPath();
				}

				if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
					return;
				string strFileName = saveFileDialog.FileName;

				// If is a correct file name
				if (strFileName != "")
				{
					using (StreamWriter FileLog = File.CreateText(strFileName))
					{
						// Selected items or all the items
						int count = 0;
						bool selection = false;

						// A single selected row still exports every row.
						if (this.lstvViewLog.SelectedItems.Count <= 1)
						{
							count = this.lstvViewLog.Items.Count;
							selection = false;
						}
						else
						{
							count = this.lstvViewLog.SelectedItems.Count;
							selection = true;
						}

						// Rows are written from the last index down to the first.
						for (int i = count - 1; i >= 0; i--)
						{
							ListViewItem item;
							if (selection)
							{
								item = lstvViewLog.SelectedItems[i];
							}
							else
							{
								item = lstvViewLog.Items[i];
							}

							string str = "";
							for (int j = 1; j < item.SubItems.Count; ++j)
							{
								if (j > 1)
									str += '\t';

								// Trace with image index 1: str already holds "Number\tDate\t" and
								// becomes "Number\tDate\tINFORMATION\tPremises".
								if (j == 3)
								{
									// Error type
									if (item.ImageIndex == 0)
										str += "ERROR\t";
									else if (item.ImageIndex == 1)
										str += "INFORMATION\t";
									else if (item.ImageIndex == 2)
										str += "WARNING\t";
								}
								str += item.SubItems[j].Text;
							}
							
							FileLog.WriteLine(str);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainDownload", "btnSaveToFile_Click", ex);
			}
		}
		#endregion
        #region Download

		/// <summary>
		/// Reloads the log view when the downloader reports a new log line, while refreshList is
		/// set. A call from another thread is posted to the UI thread with BeginInvoke and comes
		/// back into this method there.
		/// </summary>
		private void clsMain_InfoSavedInLogFired(object sender, EventArgs e)
		{
			if (refreshList)
			{
				if (pbrDownload.InvokeRequired)
				{
					pbrDownload.BeginInvoke(new EventHandler(clsMain_InfoSavedInLogFired), new object[] { sender, e });
					return;
				}
				ViewLog();
			}
		}

        /// <summary>
        /// Same marshalling for progress; the bar is updated only when the value differs from the
        /// one shown.
        /// </summary>
        private void clsMain_DownloadProgressChanged(object sender, EventArgs e)
        {
            if (pbrDownload.InvokeRequired)
            {
				pbrDownload.BeginInvoke(new EventHandler(clsMain_DownloadProgressChanged), new object[]{sender, e});
                return;
            }

			if (downloader != null && pbrDownload.Value != downloader.DownloadProgress)
				ChangeProgress(downloader.DownloadProgress);
        }

		/// <summary>
		/// Shows the percent with at least two digits (7 gives "07%", 100 gives "100%") and raises
		/// DownloadDataProgressChanged for the host; also called with 0 to reset.
		/// </summary>
		private void ChangeProgress(int newValue)
		{
			pbrDownload.Value = newValue;
			lblDownload.Text = newValue.ToString("00") + "%";

			if (DownloadDataProgressChanged != null)
				DownloadDataProgressChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Reads the bar, so it reports 0 after every reset through ChangeProgress(0).
		/// </summary>
		public int DownloadProgress { get{ return pbrDownload.Value; } }

		/// <summary>
		/// Beginning of downloading data manually
		/// </summary>
		public void btnDwnRun_Click(object sender, EventArgs e)
		{
			// Starts a manual download of the combo's shop or group. Clicks while a download runs
			// or is being cancelled do nothing, because the state must be NoDownload.
			// Verification, batch file, unit data, per-premises date arrays and the downloader are
			// set up in that order, and the run ends through cg_counterget_DownloadDataFinished.
			// Any exception shows the error and returns the controls to idle.
			string itemName = "";
			try
			{
				if (mDownloadState == DownloadDataState.NoDownload)
				{
					btnDwnStop.Text = Language.Messages["BTN_CANCELDOWNLOADNOW"];
					btnDwnStop.Enabled = true;
					btnDwnStop.Visible = true;

					// Set before the setup below, so a second click meanwhile finds the state
					// taken.
					mDownloadState = DownloadDataState.Downloading;

					Configurations.General conf = new Configurations.General();
					conf.Load();

					string idItem = GetIdItem(cbxSpsAndGrps.SelectedIndex);
					ImageComboBoxItem selItem = (ImageComboBoxItem)this.cbxSpsAndGrps.SelectedItem;
					itemName = selItem.Text;

					bool blShop = false;

					if (selItem.ImageIndex == 0)
						blShop = true;
					else
						blShop = false;

					// VerifyDownload shows its own message when the item has no units or no shops.
					if (VerifyDownload(Convert.ToInt32(idItem), blShop))
					{
						if (mDownloadState != DownloadDataState.CancelDownload)
						{
							this.pbrDownload.Visible = this.lblDownload.Visible = true;
							pcbResultDM.Visible = false;

							lblResultDM.Visible = true;
							if (blShop)
							{
								lblResultDM.Text = Language.Messages["LBL_DOWNLOADINGSHOP"] + itemName;
								LastDownloadManual.ItemType = Configurations.eDownloadItemType.Shop;
							}
							else
							{
								lblResultDM.Text = Language.Messages["LBL_DOWNLOADINGGROUP"] + itemName;
								LastDownloadManual.ItemType = Configurations.eDownloadItemType.Group;
							}

							LastDownloadManual.ItemName = itemName;


							// Create the batch file
							BatchFile clsBatFile = new BatchFile();
							clsBatFile.DataBusiness = mdataBusiness;
							// Writes counterget_man.pgt for the selected item and download type;
							// the CreateUnitdata call after it also refills unitsList and
							// premisesList in the order of the returned list.
							clsBatFile.Create("counterget_man.pgt", blShop, idItem, rbtnDMInc.Checked);

							// Create the unit data
							List<PecoDataDownloader.PecoDownloadData> unitDatas = CreateUnitdata(blShop, idItem, rbtnDMInc.Checked);

							// Variabled for download
							dateFrom = null;
							dateTo = null;
							sPremisesFilter = null;

							// Get the initial and final download dates

							// Get the download dates for shops
							if (blShop)
							{
								// A shop has one premises entry, named after the premises of the
								// first unit returned by CreateUnitdata.
								dateFrom = new DateTime[1];
								dateFrom[0] = DateTime.Now;

								dateTo = new DateTime[1];
								dateTo[0] = DateTime.Now;

								sPremisesFilter = new string[1];
								sPremisesFilter[0] = premisesList[0]; // Shop name
							}
							else // Groups
							{
								// Get the initial downloading date for each shop in the group

								int iGroup = Convert.ToInt32(GetIdItem(cbxSpsAndGrps.SelectedIndex));
								// A group gets one entry per shop row, named by that row's Nombre
								// column.
								DataRow[] dr = mdataBusiness.GetShopsGroup(iGroup);

								dateFrom = new DateTime[dr.Length];
								dateTo = new DateTime[dr.Length];

								sPremisesFilter = new string[dr.Length];

								for (int idx = 0; idx < dr.Length; idx++)
								{
									// Both dates start at now; the unit loop below can only move
									// dateFrom earlier or set it two years back.
									dateFrom[idx] = DateTime.Now;

									dateTo[idx] = DateTime.Now;

									// Path for Premises
									sPremisesFilter[idx] = dr[idx]["Nombre"].ToString();
								}
							}

							// Fill the arrays of download dates
							
							// Premises list
							List<string> lPremises = new List<string>();

							// dateFrom is indexed like sPremisesFilter, which DownloadDataCompleted
							// pairs with it by index.
							lPremises.AddRange(sPremisesFilter);
							// For each unit, a date.pgh line of exactly eight characters is read
							// as yyyyMMdd and becomes its premises' dateFrom when earlier. A unit
							// without date.pgh sets its premises to two years back outright, even
							// over an earlier date: if one unit reads a date three years ago and a
							// later unit has no file, dateFrom ends two years back.
							for (int i = 0; i < unitsList.Count; ++i)
							{
								if (!lPremises.Contains(premisesList[i]))
									lPremises.Add(premisesList[i]);

								int idxPremise = lPremises.IndexOf(premisesList[i]);
								

								string FileName = conf.FilesDirectory + "\\" + premisesList[i] + "\\" + unitsList[i] + "\\date.pgh";
								string strD = "";
								if (File.Exists(FileName))
								{
									using (StreamReader FileSource = File.OpenText(FileName))
									{
										// Read the date
										strD = FileSource.ReadLine();
									}

									// If is a correct date
									if (strD != null && strD.Length == 8)
									{
										// Convert
										DateTime dDate = new DateTime(
											Convert.ToInt32(strD.Substring(0, 4)),
											Convert.ToInt32(strD.Substring(4, 2)),
											Convert.ToInt32(strD.Substring(6, 2)));

										// If is the first date
										if (dateFrom[idxPremise] > dDate)
										{
											// Keeps the earliest date among the units of the same
											// premises.
											dateFrom[idxPremise] = dDate;
										}
									}
								}
								else
								{
									// If there is not a date already, set to the last 2 years downloading
									dateFrom[idxPremise] = DateTime.Now.AddYears(-2);
								}

								// If fail the database
								if (!mdataBusiness.IsConnectDB())
									break;
							}

							// Nothing is started when the state is CancelDownload at this point.
							if (mDownloadState != DownloadDataState.CancelDownload)
							{

								// Create the final post commands file

								string programDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Counter-Graph");

								// The downloader gets the final script, the log folder and the
								// unit list; the last argument is null.
								downloader = new PecoDataDownloader.PecoDataDownloaderObject(Path.Combine(programDataFolder, "PostCommandsFinal.bat"), conf.LogFilesFolder, unitDatas, null);
								
								// For progress changed
								downloader.DownloadProgressChanged += new EventHandler(clsMain_DownloadProgressChanged);
								// All three handlers are removed again in DownloadDataCompleted.
								downloader.InfoSavedInLogFired += new EventHandler(clsMain_InfoSavedInLogFired);
								// Event to call when download data is finished
								downloader.DownloadDataFinished += new EventHandler(cg_counterget_DownloadDataFinished);
								
								refreshList = true;
								// Starts the run and returns; both buttons stay disabled until
								// DownloadDataCompleted enables them.
								downloader.BeginStartDownloadData(null, null);

								btnDwnRun.Enabled = false;
								btnValidateData.Enabled = false;
							}
						}
					}
					else
					{
						// An item without units or shops goes straight back to idle.
						mDownloadState = DownloadDataState.NoDownload;
						btnDwnStop.Visible = false;
					}


				}
			}
			catch (Exception ex)
			{
				// Returns every control to idle, the same way DownloadDataCompleted ends.
				MsgError.UnexpectedError("MainDownload", "btnDwnRun_Click", ex);
				mDownloadState = DownloadDataState.NoDownload;
				pcbResultDM.Visible = true;
				pbrDownload.Visible = lblDownload.Visible = false;
				btnDwnRun.Enabled = true;
				btnValidateData.Enabled = true;
				btnDwnStop.Visible = false;
            	ChangeProgress(0);
			}
		}

		/// <summary>
		/// Get the ID of shop / group
		/// </summary>
		/// <param name="intIdxItem">Index of the item in the combobox</param>
		/// <returns>Database id</returns>
		string GetIdItem(int intIdxItem)
		{
			// Reads the id at the given combo index from the Tag list built by FillcbxSpsAndGrps;
			// an index of -1 or past the end makes the ArrayList throw, and the error goes to the
			// caller.
			string idItem = "";
			try
			{
				ArrayList al = (ArrayList)this.cbxSpsAndGrps.Tag;

				idItem = al[intIdxItem].ToString();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return idItem;
		}
		/// <summary>
		/// Check that the shop / group is configured to be downloaded
		/// </summary>
		/// <param name="id">ID of the selected item</param>
		/// <param name="blShop">True for shop, false for group</param>
		/// <returns>True if the data can be downloaded, otherwise false</returns>
		public bool VerifyDownload(int id, bool blShop)
		{
			// A shop needs at least one unit and a group at least one shop; otherwise an error box
			// is shown and false returned. An exception is reported and also gives false.
			bool blCanDownload = false;
			try
			{
				DataRow[] dr;

				if (blShop)
				{
					dr = mdataBusiness.GetUnitsShop(id);
				}
				else
				{
					dr = mdataBusiness.GetShopsGroup(id);
				}

				if (dr.Length >= 1)
				{
					blCanDownload = true;
				}
				else
				{
					MsgError.DisplayError(Language.Messages["ERR_SHOP_WITHOUT_UNIT"], Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
					blCanDownload = false;
				}

			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainDownload", "VerifyDownload", ex);
			}
			return blCanDownload;
		}

		/// <summary>
		/// Cancel the this.downloading
		/// </summary>
		private void btnDwnStop_Click(object sender, EventArgs e)
		{
			// Acts only while a downloader exists: sets the state to CancelDownload, raises the
			// downloader's cancel flag and disables the button. DownloadDataCompleted later sees
			// the state and takes its cancel branch.
			if (downloader != null)
			{
				this.btnDwnStop.Text = Language.Messages["BTN_CANCELLINGDOWNLOADNOW"];
				mDownloadState = DownloadDataState.CancelDownload;
				downloader.CancelDownload = true;
				this.btnDwnStop.Enabled = false;
				
				ChangeProgress(0);
			}
		}

		/// <summary>
		/// Update the manual and automatic downloads
		/// </summary>
		void UpdateLastDownload()
		{
			// Works out which download, manual or automatic, was last and writes it into
			// mLastDownload; nothing changes when neither record has an item name. A running
			// download wins; otherwise the newest log entry's date is compared with the stored
			// manual date. The result is the worst level among the consecutive newest entries that
			// share the first entry's number.
			try
			{
				bool blAutoIsEmpty = false;
				if (LastDownloadAuto.ItemName != null)
				{
					if (LastDownloadAuto.ItemName.Length == 0)
					{
						blAutoIsEmpty = true;
					}
				}
				else
				{
					blAutoIsEmpty = true;
				}
				bool blManIsEmpty = false;
				if (LastDownloadManual.ItemName != null)
				{
					if (LastDownloadManual.ItemName.Length == 0)
					{
						blManIsEmpty = true;
					}
				}
				else
				{
					blManIsEmpty = true;
				}

				// If there are data
				if (!blManIsEmpty || !blAutoIsEmpty)
				{
					mLastDownload.DownloadDate = "";
					mLastDownload.ResultDownload = eDownloadResult.OK;

					// If is running after auto download
					if (mblRunning)
					{
						mLastDownload.DownloadType = eDownType.Auto;
						mLastDownload.isDownloading = true;
						
					}
					// If is running after manual download
					else if (downloader != null)
					{
						mLastDownload.DownloadType = eDownType.Manual;	
						mLastDownload.isDownloading = true;
						
					}
					else
					{
						mLastDownload.isDownloading = false;
						// Read od the log file

						// Get de last updated date in log file
						string strDownDate = "";
						string numDownload = "";

						// mlistDownload[0] is the newest line read by ViewLog.
						if (mlistDownload.Count > 0)
						{
							strDownDate = mlistDownload[0].Date.ToString();
							numDownload = mlistDownload[0].Number;
							mLastDownload.ResultDownload = mlistDownload[0].Result;
						}
						if (mlistDownload.Count > 1)
						{
							// Walks on while the number matches: an Error ends the walk at once, a
							// Warning is kept but a later line can still turn it into Error.
							// Example: three entries numbered 12 with levels OK, Warning, Error
							// give Error. The walk also stops at the last entry.
							for (int i = 1; numDownload == mlistDownload[i].Number; i++)
							{
								if (mlistDownload[i].Result == eDownloadResult.Error)
								{
									mLastDownload.ResultDownload = eDownloadResult.Error;
									break;
								}
								else if (mlistDownload[i].Result == eDownloadResult.Warning)
								{
									mLastDownload.ResultDownload = eDownloadResult.Warning;
								}
								if (mlistDownload.Count == i + 1)
									break;
							}
						}

						// Get the last download date for manual
						DateTime dtManual = new DateTime();
						// A failed TryParse leaves DateTime's default, the earliest value, so a
						// missing date never counts as newer.
						if (LastDownloadManual.DownloadDate != null)
						{
							DateTime.TryParse(LastDownloadManual.DownloadDate, out dtManual);
						}

						// Refresh the value for LastDownloadAuto
						LastDownloadAuto.DownloadDate = mdataBusiness.GetParameter("LastDownloadAutoDate");

						// Get the last download date for auto
						DateTime dtAuto = new DateTime();
						if (LastDownloadAuto.DownloadDate != null)
						{
							DateTime.TryParse(LastDownloadAuto.DownloadDate, out dtAuto);
						}

						// Get the last update date in file of log
						DateTime dtFile = new DateTime();
						if (strDownDate != null)
						{
							DateTime.TryParse(strDownDate, out dtFile);
						}

						// If the last download is manual
						if (dtManual < dtFile)
						{
							// If there are no automatic download
							if (dtAuto < dtFile)
							{
								// When the log is newer than both the manual and the stored
								// automatic date, the in-memory automatic item, its type and the
								// log date are written back as the automatic parameters.
								mdataBusiness.UpdateParameter("LastDownloadAutoItem", LastDownloadAuto.ItemName);
								// "0" is written unless the type is Shop or Group, in which case
								// its numeric value is.
								string strItemType = "0";

								if (LastDownloadAuto.ItemType == Configurations.eDownloadItemType.Shop)
									strItemType = Convert.ToInt32(Configurations.eDownloadItemType.Shop).ToString();
								else if (LastDownloadAuto.ItemType == Configurations.eDownloadItemType.Group)
									strItemType = Convert.ToInt32(Configurations.eDownloadItemType.Group).ToString();

								mdataBusiness.UpdateParameter("LastDownloadAutoItemType", strItemType);

								mdataBusiness.UpdateParameter("LastDownloadAutoDate", strDownDate);

							}
							else // There are not auto items, read from BD
							{
								// Refresh the value for LastDownloadAuto
								LastDownloadAuto.ItemName = mdataBusiness.GetParameter("LastDownloadAutoItem");
								// Otherwise the stored automatic item and type are read back into
								// LastDownloadAuto; a type other than "0" or "1" keeps the old
								// one.
								string strDownType = mdataBusiness.GetParameter("LastDownloadAutoItemType");
								if (strDownType == "0")
								{
									LastDownloadAuto.ItemType = Configurations.eDownloadItemType.Shop;
								}
								else if (strDownType == "1")
								{
									LastDownloadAuto.ItemType = Configurations.eDownloadItemType.Group;
								}
							}

							// A log newer than the manual date makes the last run automatic, dated
							// from the log; otherwise it is manual, with the stored manual date.
							mLastDownload.DownloadType = eDownType.Auto;
							mLastDownload.DownloadDate = strDownDate;
						}
						else
						{
							mLastDownload.DownloadType = eDownType.Manual;
							mLastDownload.DownloadDate = LastDownloadManual.DownloadDate;
						}

					}
					// The item shown comes from whichever record the type points to, also while a
					// download runs.
					if (mLastDownload.DownloadType == eDownType.Auto)
					{
						mLastDownload.ItemName = LastDownloadAuto.ItemName;
						mLastDownload.ItemType = LastDownloadAuto.ItemType;
					}
					else
					{
						mLastDownload.ItemName = LastDownloadManual.ItemName;
						mLastDownload.ItemType = LastDownloadManual.ItemType;
					}

				}
			}
			catch (Exception ex)
			{
				// Errors are only traced, so reading LastDownload never shows a message box.
				MsgError.TraceLog("MainDownload", "UpdateLastDownload", ex);
			}
		}

		/// <summary>
		/// Executed when the download has finished
		/// </summary>
		void DownloadDataCompleted()
		{
			// Last step of a manual download, called on the UI thread from
			// cg_counterget_DownloadDataFinished. It removes the downloader's handlers, then
			// either runs the per-premises scripts and sums the results, or, after a cancel, notes
			// the cancellation; both paths dispose the downloader and return every control to
			// idle.
			try
			{
				// Unsubscribe progress event
				if (downloader != null)
				{
					// A new delegate for the same method and target removes the earlier
					// subscription, since delegates compare by method and target.
					downloader.DownloadProgressChanged -= new EventHandler(clsMain_DownloadProgressChanged);
					downloader.InfoSavedInLogFired -= new EventHandler(clsMain_InfoSavedInLogFired);
					
					downloader.DownloadDataFinished -= new EventHandler(cg_counterget_DownloadDataFinished);
				}

				refreshList = false;
			}
			catch
			{
				refreshList = false;
			}

			// If there is not any error
			if (mDownloadState != DownloadDataState.CancelDownload)
			{
				btnDwnStop.Visible = false;

				// Execute commands for all the download dates
				for (int i = 0; i < dateFrom.Length; i++)
				{

					string programDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Counter-Graph");

					string commandFile = "PostCommandsByPremises.bat";

					// For each premises i, PostCommandsByPremises.bat runs when it exists, with
					// the quoted premises name, the quoted premises folder and dateFrom[i] and
					// dateTo[i] as yyyyMMdd. Each run is waited for, so the UI is blocked
					// meanwhile; ExtractPostCommands does not write this file.
					string srcFile = Path.Combine(programDataFolder, commandFile);

					// If the file exists
					if (File.Exists(srcFile))
					{
						// Execute the final script

						Configurations.General cg = new Configurations.General();
						cg.Load();

						string sPathPremises = Path.Combine(cg.FilesDirectory, sPremisesFilter[i]);

						using (Process process = new Process())
						{
							// Arguments for the command (Don't modify)
							process.StartInfo.FileName = srcFile;
							process.StartInfo.Arguments = "\"" + sPremisesFilter[i] + "\" \"" + sPathPremises + "\" " + dateFrom[i].ToString("yyyyMMdd") + " " + dateTo[i].ToString("yyyyMMdd");
							process.StartInfo.CreateNoWindow = true;
							process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
							process.Start();
							process.WaitForExit();
						}
					}
				}

				// Check if the connection with database was correct
				if (mdataBusiness.IsConnectDB())
				{
					// Enable download buttons
					btnValidateData.Enabled = true;
					btnDwnRun.Enabled = true;

					// Save the id item and id premises values for manual type for the next download
					SaveManual();

					// Refresh the label text
					RefreshLastDownloadManualLabel();

					// The last unitsList.Count lines of this month's log are counted by level.
					int correctos = 0;
					int erroneos = 0;
					int warnings = 0;

					// Get the output message

					// log file
					Configurations.General conf = new Configurations.General();
					conf.Load();
					string logFileName = "logfile_" + DateTime.Now.Year.ToString("0000") + DateTime.Now.Month.ToString("00") + ".log";
					string FilePath = System.IO.Path.Combine(conf.LogFilesFolder, logFileName);

					if (File.Exists(FilePath))
					{

						string[] strLines = File.ReadAllLines(FilePath);


						for (int i = 1; i <= unitsList.Count; i++)
						{
							// Line count				
							int line = strLines.Length - i;

							if (line >= 0 && line < strLines.Length)
							{
								string[] strDetails = strLines[line].Split('\t');

								// It's not ok if it has the number of download
								if (strDetails.Length >= 3)
								{
									
									// The level is in the third field, or in the fourth when the
									// line has 5 or 8 fields; "D\tT\tERROR\tM" has 4 fields, level
									// at index 2.
									int index = 2;
									if (strDetails.Length == 5 || strDetails.Length == 8)
									{
										index = 3;
									}


									switch (strDetails[index])
									{
										case "ERROR":
											// Count the error result
											erroneos++;
											break;
										case "WARNING":
											// Count the warning result
											warnings++;
											break;
										case "INFORMATION": // Log with no Error, Warning or Information keywords are not taking care
											// Count the ok result
											correctos++;
											break;
									}
								}
							}
						}
					}

					// If there are only correct results
					if (correctos > 0 && erroneos == 0 && warnings == 0)
					{
						pcbResultDM.Image = ResourceImages.Information;
						lblResultDM.Text = Language.Messages["LBL_DOWNLOADOK"];
					}
					// If there are errors and no correct results
					else if (correctos == 0 && erroneos > 0 && warnings >= 0)
					{
						// Errors with no OK lines show the error result whatever the warning
						// count.
						pcbResultDM.Image = ResourceImages.Error;
						lblResultDM.Text = Language.Messages["LBL_DOWNLOADERROR"];
					}
					// If there are only warnings
					else if (correctos == 0 && erroneos == 0 && warnings > 0)
					{

						pcbResultDM.Image = ResourceImages.Warning;
						lblResultDM.Text = Language.Messages["LBL_DOWNLOADWARNING"];

					}
					else
					{

						// Reached for OK lines mixed with errors or warnings, such as 2 OK and 1
						// warning, and also when nothing was counted (0, 0, 0).
						pcbResultDM.Image = ResourceImages.Error;
						lblResultDM.Text = Language.Messages["LBL_DOWNLOADERRORANDOK"];

					}

					// View the new log file
					ViewLog();


				}
				// If canceled
				if (mDownloadState == DownloadDataState.CancelDownload)
				{
					mDownloadState = DownloadDataState.Downloading;
				}
			}
			else
			{
				// The cancel note is added through the downloader only if this month's log file
				// already exists.
				MsgError.DisplayInformation(Language.Messages["ERR_MSGBOXTEXT_CANCELDOWNLOAD"], Language.Messages["ERR_MSGBOXTITLE_CANCELDOWNLOAD"]);

				Configurations.General conf = new Configurations.General();
				conf.Load();
				string logFile = "logfile_" + DateTime.Now.Year.ToString("0000") + DateTime.Now.Month.ToString("00") + ".log";
				logFile = System.IO.Path.Combine(conf.LogFilesFolder, logFile);

				if (File.Exists(logFile))
				{
					downloader.AddToLog(TypeLogData.Information, Language.Messages["ERR_MSGBOXTEXT_CANCELDOWNLOAD"], "", "");
					ViewLog();
				}
			}

			// Disposal and the idle reset follow both branches, so a cancelled run also leaves the
			// control ready for a new one.
			if (downloader != null)
				downloader.Dispose();

			downloader = null;

			mDownloadState = DownloadDataState.NoDownload;
			pcbResultDM.Visible = true;
			pbrDownload.Visible = lblDownload.Visible = false;
			btnDwnRun.Enabled = true;
			btnValidateData.Enabled = true;
			btnDwnStop.Visible = false;
            ChangeProgress(0);
		}

		/// <summary>
		/// Executed when the download has finished
		/// </summary>
		void cg_counterget_DownloadDataFinished(object sender, EventArgs e)
		{
            // Handles the downloader's finished event, run on the UI thread through a blocking
            // Invoke. It validates the dates the downloader saved for the combo's current item,
            // may convert the premises data with the XML converter, reloads the log and calls
            // DownloadDataCompleted.
            if (btnDwnStop.InvokeRequired)
            {
				btnDwnStop.Invoke(new EventHandler(cg_counterget_DownloadDataFinished), new object[] { sender, e });
                return;
            }
            
            // Log events are ignored during validation and conversion; the view is reloaded once
            // at the end.
            refreshList = false; 

			// Save the downloaded dates

			Configurations.General conf = new Configurations.General();
			conf.Load();

			// The id and type come from the combo as it is now, so a selection changed during the
			// download is what gets validated.
			int idItem = Convert.ToInt32(GetIdItem(cbxSpsAndGrps.SelectedIndex));
			ImageComboBoxItem selItem = (ImageComboBoxItem)this.cbxSpsAndGrps.SelectedItem;
			bool blForGroup = false;
			if (selItem.ImageIndex == 1)
				blForGroup = true;

            // Validation and conversion run only when the downloader saved at least one date.
            if (downloader != null && downloader.DatesSaved.Count > 0)
            {
				CommonValidateData2.ValidateData(downloader.DatesSaved,
					downloader,
					conf,
					mdataBusiness,
					idItem,
					blForGroup);

				// XML converter
				if (!string.IsNullOrEmpty(conf.DestinationConverterPath) && !string.IsNullOrEmpty(conf.SelectedConverserPath))
				{
					#region XML converter
					// Runs only when both the destination folder and the converter definition file
					// are set; any failure in this block is caught and ignored, so
					// DownloadDataCompleted still runs.
					try
					{
						// Folder for the site
						Configurations.UnitDownloadInfoXml unitDownloadInfo = downloader.Unit != null ? downloader.Unit : null;
						// When the downloader carries unit download info, its local id
						// (isLocalOrGroup "1") or group id replaces the combo id.
						if (unitDownloadInfo != null)
						{
							string id = (unitDownloadInfo.isLocalOrGroup == "1" ? unitDownloadInfo.localId : unitDownloadInfo.groupId);
							idItem = Convert.ToInt32(id);
						}
						List<int> shopIdList = new List<int>();

						// A group is expanded to its shops' IdTienda values and a shop is used
						// alone; each shop becomes the folder FilesDirectory\shop name.
						if (blForGroup)
						{
							DataRow[] drShop = mdataBusiness.GetShopsGroup(idItem);
							if (drShop.Length > 0)
							{
								for (int i = 0; i < drShop.Length; i++)
								{
									shopIdList.Add(Convert.ToInt32(drShop[i]["IdTienda"]));
								}
							}
						}
						else
						{
							shopIdList.Add(idItem);
						}

						// Create the paths for the files

						List<string> paths = new List<string>();

						foreach(int IdShop in shopIdList)
						{
							string premisesFolder = mdataBusiness.GetShopName(IdShop);
							paths.Add(Path.Combine(conf.FilesDirectory, premisesFolder));
						}


						// Data converter

						PriraVia.XMLDataConverter converter = new PriraVia.XMLDataConverter();
						converter.FileName = conf.SelectedConverserPath;
						converter.ReadFileFromDisk();

						// Initial date
						DateTime dFirstDate = DateTime.MaxValue;
						// The conversion starts at the earliest saved date; the count check above
						// keeps the key set from being empty.
						foreach (DateTime date in downloader.DatesSaved.Keys)
							if (date < dFirstDate)
								dFirstDate = date;

						// Convert the data from file

						PriraVia.ConverterObject conobj = new PriraVia.ConverterObject(paths, conf.DestinationConverterPath, converter.DataParser, mdataBusiness, shopIdList, dFirstDate);
						// Header differences found while converting go to the download log through
						// converter_DiffHeadersFired; the handler is detached once StartConversion
						// returns.
						conobj.DiffHeadersFired += new PriraVia.StringDelegate(converter_DiffHeadersFired);
						conobj.StartConversion();
						conobj.DiffHeadersFired -= new PriraVia.StringDelegate(converter_DiffHeadersFired);
					}
					catch { }
					#endregion XML converter
				}
            }

			// Set here for the final reload; DownloadDataCompleted clears it again after removing
			// the handlers.
			refreshList = true;
			ViewLog();
			DownloadDataCompleted();
		}

		/// <summary>
		/// Logs with "-" for premises and unit; it uses the downloader field, which is set while
		/// StartConversion runs in the finished handler.
		/// </summary>
		void converter_DiffHeadersFired(string strParam)
		{
			downloader.AddToLog(TypeLogData.Information, strParam, "-", "-");
		}


		#region Download Schedule

		/// <summary>
		/// Opens the schedule dialog for a new download, sharing the combo (with its Tag id list)
		/// and the data business. The schedule list is reloaded only on OK; the service label
		/// always.
		/// </summary>
		public void btnDwnSch_Click(object sender, EventArgs e)
		{
			try
			{
				using (var f = new DialogScheduleDownload())
				{
					f.ShowInTaskbar = false;
					f.StartPosition = FormStartPosition.CenterParent;
					f.ListCbxSpsAndGrps = cbxSpsAndGrps;
					f.DataBusiness = mdataBusiness;
					f.ShowDialog();
					if (f.DialogResult == DialogResult.OK)
					{
						RefreshDownloadList();
					}
				}
			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainDownload", "btnDwnSch_Click", ex);
			}

			RefreshServiceStatus();
		}

		private void lstDownloads_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Edit and delete are enabled only while a row is selected; RefreshDownloadList also
			// calls this after each reload.
			this.btnEditDownload.Enabled = this.btnDelDownload.Enabled = (lstDownloads.SelectedItems != null && lstDownloads.SelectedItems.Count > 0);
		}

		private void lstDownloads_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// A double-click edits the selected row.
			btnEditDownload_Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// Opens the schedule dialog filled from the selected row: download type from sub-item 2's
		/// text, shop or group from its Tag, frequency from sub-item 1's Tag, hours and day from
		/// the row's UnitDownloadInfoXml. RefreshDownloadList sets these, so both methods must keep
		/// the same sub-item layout.
		/// </summary>
		private void btnEditDownload_Click(object sender, EventArgs e)
		{
			try
			{
				using (var f = new DialogScheduleDownload())
				{
					f.ShowInTaskbar = false;
					f.StartPosition = FormStartPosition.CenterParent;
					f.ListCbxSpsAndGrps = cbxSpsAndGrps;
					f.DataBusiness = mdataBusiness;

					Configurations.eDownloadType downType = (lstDownloads.SelectedItems[0].SubItems[2].Text == Language.Messages["LBL_INCREMENTAL_DOWNLOAD"] ? Configurations.eDownloadType.Incremental : Configurations.eDownloadType.Full);

					int itemIndex = -1;
					ArrayList al = (ArrayList)this.cbxSpsAndGrps.Tag;
					// An isLocalOrGroup of "1" means shop, any other value group.
					Configurations.eDownloadItemType dwType = (lstDownloads.SelectedItems[0].SubItems[2].Tag.ToString() == "1" ? Configurations.eDownloadItemType.Shop : Configurations.eDownloadItemType.Group);

					string strId = "";

					Configurations.UnitDownloadInfoXml uconf = lstDownloads.SelectedItems[0].Tag as Configurations.UnitDownloadInfoXml;

					strId = (uconf.isLocalOrGroup == "1" ? uconf.localId : uconf.groupId);

					// Finds the combo index whose id and image type both match; index 0 is used
					// when the item is no longer in the combo.
					for (int i = 0; i < al.Count; i++)
					{
						Configurations.eDownloadItemType ditype = (this.cbxSpsAndGrps.Items[i].ImageIndex == 0 ? Configurations.eDownloadItemType.Shop : Configurations.eDownloadItemType.Group);
						if (al[i].ToString() == strId && ditype == dwType)
						{
							itemIndex = i;
							break;
						}
					}

					if(itemIndex < 0)
						itemIndex = 0;

					// ConvertStringToInt is given 0 as the default for times and 1 for the day
					// number.
					int intHDesde = Configurations.General.ConvertStringToInt(uconf.initHour, 0);
					int intMDesde = Configurations.General.ConvertStringToInt(uconf.initMinute, 0);
					int intHHasta = Configurations.General.ConvertStringToInt(uconf.endHour, 0);
					int intMHasta = Configurations.General.ConvertStringToInt(uconf.endMinute, 0);
					// Enum.Parse ignores case here; the Tag holds the ScheduleFrequency set in
					// RefreshDownloadList, read back from its name.
					Configurations.ScheduleFrequency enFrec = (Configurations.ScheduleFrequency)Enum.Parse(typeof(Configurations.ScheduleFrequency), lstDownloads.SelectedItems[0].SubItems[1].Tag.ToString(), true);
					int intSelDay = Configurations.General.ConvertStringToInt(uconf.selectedDayNumber, 1);
					f.SetParameters(intHDesde, intMDesde, intHHasta, intMHasta, downType, itemIndex, enFrec, uconf.selectedDayName, intSelDay, uconf);

					f.ShowDialog();
					if (f.DialogResult == DialogResult.OK)
					{
						RefreshDownloadList();
					}
				}
			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainDownload", "btnDwnSch_Click", ex);
			}

			RefreshServiceStatus();
		}

		/// <summary>
		/// Reloads the schedule file, removes the entry whose downloadId matches the selected row's
		/// and writes the file back. The last entry is moved into the freed slot before the array
		/// is shortened, so order is not kept: deleting A from [A, B, C] leaves [C, B]. Removing
		/// the only entry sets units to null; the file is written even when no id matched.
		/// </summary>
		private void btnDelDownload_Click(object sender, EventArgs e)
		{
			Configurations.DownloadData.ReadFileFromDisk();
			if (lstDownloads.SelectedItems != null && lstDownloads.SelectedItems.Count > 0 && Configurations.DownloadData.DownloadInfoXml != null && Configurations.DownloadData.DownloadInfoXml.units != null && Configurations.DownloadData.DownloadInfoXml.units.Length > 0)
			{
				int index = -1;
				for (int i = 0; (index < 0 && i < Configurations.DownloadData.DownloadInfoXml.units.Length); i++)
				{
					Configurations.UnitDownloadInfoXml uconf = Configurations.DownloadData.DownloadInfoXml.units[i];
					Configurations.UnitDownloadInfoXml lstconf = lstDownloads.SelectedItems[0].Tag as Configurations.UnitDownloadInfoXml;
					if (uconf.downloadId == lstconf.downloadId)
					{
						index = i;
						break;
					}
				}

				if (index >= 0)
				{
					// Delete the item from array
					if(Configurations.DownloadData.DownloadInfoXml.units.Length > 1)
					{
						Configurations.DownloadData.DownloadInfoXml.units[index] = Configurations.DownloadData.DownloadInfoXml.units[Configurations.DownloadData.DownloadInfoXml.units.Length - 1];
						Array.Resize<Configurations.UnitDownloadInfoXml>(ref Configurations.DownloadData.DownloadInfoXml.units, Configurations.DownloadData.DownloadInfoXml.units.Length - 1);
					}
					else
					{
						Configurations.DownloadData.DownloadInfoXml.units = null;
					}
				}

				Configurations.DownloadData.WriteFileInDisk();
			}
			RefreshDownloadList();
		}


		/// <summary>
		/// Adds the seven schedule columns only when none exist, so later calls leave the columns
		/// as they are.
		/// </summary>
		private void CreateDownloadListColumns()
		{
			if (lstDownloads.Columns.Count == 0)
			{
                ColumnHeader col = new ColumnHeader();
                col.Text = Language.Messages["LBL_SHOP"] + " / " + Language.Messages["LBL_GROUP"];
				lstDownloads.Columns.Add(col);

				col = new ColumnHeader();
				col.Text = Language.Messages["LBL_FREC"];
				lstDownloads.Columns.Add(col);

				col = new ColumnHeader();
				col.Text = Language.Messages["LBL_DOWNLOADTYPE"];
				lstDownloads.Columns.Add(col);

				col = new ColumnHeader();
				col.Text = Language.Messages["LBL_INIT_INTERVAL_HOUR"];
				col.TextAlign = HorizontalAlignment.Center;
				lstDownloads.Columns.Add(col);

				col = new ColumnHeader();
				col.Text = Language.Messages["LBL_END_INTERVAL_HOUR"];
				col.TextAlign = HorizontalAlignment.Center;
				lstDownloads.Columns.Add(col);

				col = new ColumnHeader();
				col.Text = Language.Messages["LBL_LAST_DOWNLOAD"];
				col.TextAlign = HorizontalAlignment.Center;
				lstDownloads.Columns.Add(col);

				col = new ColumnHeader();
				col.Text = Language.Messages["LBL_NEXT_DOWNLOAD"];
				col.TextAlign = HorizontalAlignment.Center;
				lstDownloads.Columns.Add(col);

				foreach (ColumnHeader cabecera in lstDownloads.Columns)
					cabecera.Width = -2;

			}
		}

		/// <summary>
		/// Rebuilds the schedule list from the file on disk, one row per entry: name (group name,
		/// or local name when that is empty), frequency, download type, start, end, last and next
		/// run. Sub-item 1's Tag holds the ScheduleFrequency and sub-item 2's the isLocalOrGroup
		/// flag, both read by btnEditDownload; the row's Tag holds the entry itself.
		/// </summary>
		private void RefreshDownloadList()
		{
			lstDownloads.Items.Clear();

			Configurations.DownloadData.ReadFileFromDisk();

			if (Configurations.DownloadData.DownloadInfoXml != null && Configurations.DownloadData.DownloadInfoXml.units != null && Configurations.DownloadData.DownloadInfoXml.units.Length > 0)
			{
				foreach (Configurations.UnitDownloadInfoXml conf in Configurations.DownloadData.DownloadInfoXml.units)
				{
					string strName = (!string.IsNullOrEmpty(conf.groupName) ? conf.groupName : conf.localName);

					ListViewItem item = new ListViewItem();
					item.Text = strName;
					item.Tag = conf;

					ListViewItem.ListViewSubItem subitem = new ListViewItem.ListViewSubItem();
					Configurations.ScheduleFrequency frec = conf.GetFrequency();
					// Captions come from the key "ENUM_" plus the upper-case enum name, so every
					// ScheduleFrequency value needs such a message.
					subitem.Text = Language.Messages["ENUM_" + frec.ToString().ToUpper()];
					subitem.Tag = frec;
					item.SubItems.Add(subitem);

					strName = (conf.incremental == "1" ? Language.Messages["LBL_INCREMENTAL_DOWNLOAD"] : Language.Messages["LBL_FULL_DOWNLOAD"]);

					subitem = new ListViewItem.ListViewSubItem();
					subitem.Text = strName;
					subitem.Tag = conf.isLocalOrGroup;
					item.SubItems.Add(subitem);
					
					int hD = Configurations.General.ConvertStringToInt(conf.initHour, 0);
					int mD = Configurations.General.ConvertStringToInt(conf.initMinute, 0);
					// A negative start hour shows "-" in both time columns.
					item.SubItems.Add(hD >= 0 ? hD.ToString("00") + ":" + mD.ToString("00") : "-");

					int hH = Configurations.General.ConvertStringToInt(conf.endHour, 0);
					int mH = Configurations.General.ConvertStringToInt(conf.endMinute, 0);
					// An end hour of 23 or more shows as 24: 23 with minute 0 becomes "24:00".
					hH = (hH >= 23 ? 24 : hH);
					item.SubItems.Add(hD >= 0 ? hH.ToString("00") + ":" + mH.ToString("00") : "-");

					DateTime dt = conf.GetLastExecution();
					// Years up to 2000 show "-"; the next run also shows "-" for NoRepeat entries.
					item.SubItems.Add(dt.Year > 2000 ? dt.ToShortDateString() + " " + dt.ToShortTimeString() : "-");
					dt = conf.GetNextExecution();
					item.SubItems.Add(dt.Year > 2000 && frec != Configurations.ScheduleFrequency.NoRepeat ? dt.ToShortDateString() + " " + dt.ToShortTimeString() : "-");

					lstDownloads.Items.Add(item);
				}

				foreach (ColumnHeader cabecera in lstDownloads.Columns)
					cabecera.Width = -2;
			}

			// Items.Clear drops the selection, so the edit and delete buttons are checked again.
			lstDownloads_SelectedIndexChanged(this, EventArgs.Empty);

		}

		/// <summary>
		/// Runs every 45 seconds (designer interval 45000 ms). Reloads the schedule list and the
		/// log view only when the newest LastWriteTime among logfile_*.log is later than the one
		/// last seen; a failure resets that time so the next tick reloads. The service label is
		/// refreshed on every tick.
		/// </summary>
		private void downloadTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				Configurations.General cfg = new Configurations.General();
				cfg.Load();

				DateTime dtMax = DateTime.MinValue;

				DirectoryInfo df = new DirectoryInfo(cfg.LogFilesFolder);

				FileInfo[] fis = df.GetFiles("logfile_*.log");
				if (fis != null && fis.Length > 0)
				{
					for (int i = 0; i < fis.Length; i++)
					{
						if (fis[i].LastWriteTime > dtMax)
							dtMax = fis[i].LastWriteTime;
					}
				}

				if (dtMax > lastTimeFileChanged)
				{
					lastTimeFileChanged = dtMax;
					RefreshDownloadList();
					ViewLog();
				}
			}
			catch { lastTimeFileChanged = DateTime.MinValue; }


			RefreshServiceStatus();
		}

		/// <summary>
		/// Reads the schedule file and queries the Windows service named PecographService. While it
		/// runs, the label shows OK or, when the file says a download is under way, its percent;
		/// StartPending shows an error with the status; other statuses leave the label unchanged.
		/// Any exception, such as a service that does not exist, shows the error text with the
		/// message.
		/// </summary>
		private void RefreshServiceStatus()
		{
			try
			{
				Configurations.DownloadData.ReadFileFromDisk();
				using (System.ServiceProcess.ServiceController sc = new System.ServiceProcess.ServiceController("PecographService"))
				{
					ServiceControllerStatus scStatus = sc.Status;
					switch (scStatus)
					{
						case System.ServiceProcess.ServiceControllerStatus.Running:
							if (Configurations.DownloadData.DownloadInfoXml != null)
							{
								switch (Configurations.DownloadData.DownloadInfoXml.service_state)
								{
									// Initializing and Idle both show OK; any other service_state
									// leaves the label as it was.
									case Configurations.ServiceState.Initializing:
									case Configurations.ServiceState.Idle:
										lblServiceStatus.Text = Language.Messages["LBL_SERVICE_OK"];
										break;
									case Configurations.ServiceState.Downloading:
										lblServiceStatus.Text = Language.Messages["LBL_DOWNLOADINGDATA"] + " (" + Configurations.DownloadData.DownloadInfoXml.download_percent + "%)";
										break;
								}
							}
							else
							{
								lblServiceStatus.Text = Language.Messages["LBL_SERVICE_OK"];
							}
							break;
						case System.ServiceProcess.ServiceControllerStatus.StartPending:
							lblServiceStatus.Text = Language.Messages["LBL_SERVICE_ERROR"] + " (" + sc.Status + ")";
							break;
					}
				}
			}
			catch (Exception ex)
			{
				lblServiceStatus.Text = Language.Messages["LBL_SERVICE_ERROR"] + " (" + ex.Message + ")";
			}
		}

		#endregion Download Schedule

		/// <summary>
		/// Refreshes the service label, the schedule list and the log view together.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			RefreshServiceStatus();
			RefreshDownloadList();
			ViewLog();
		}

		/// <summary>
		/// Opens the log history dialog modally and disposes it afterwards.
		/// </summary>
		private void btnViewLogs_Click(object sender, EventArgs e)
		{
			try
			{
				using (var f = new DialogViewLogs())
				{
					f.ShowInTaskbar = false;
					f.StartPosition = FormStartPosition.CenterParent;
					f.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainDownload", "btnViewLogs_Click", ex);
			}
		}

		List<PecoDataDownloader.PecoDownloadData> CreateUnitdata(bool blShop, string sID, bool incremental)
		{
			List<PecoDataDownloader.PecoDownloadData> lUnitDatas = new List<PecoDataDownloader.PecoDownloadData>();
			unitsList.Clear();
			premisesList.Clear();
			try
			{

				Configurations.General conf = new Configurations.General();
				conf.Load();
				string programDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Counter-Graph");

				if (blShop)
				{
					int id = Convert.ToInt32(sID);
					DataRow[] dr = mdataBusiness.GetUnitsShop(id);

					if (dr.Length > 0)
					{
						// Store the unit list for download
						for (int i = 0; i < dr.Length; i++)
						{
							DataRow row = dr[i];

							// If is local internal
							if (Convert.ToBoolean(row["Externo"]) == false)
							{
								List<string> ips = new List<string>();

								// Default IP of the unit
								string strIp = mdataBusiness.GetUnitIpDefault(Convert.ToInt32(row["IdEquipo"]));
								// The unit's default IP, when set, is always the first address.
								if (!string.IsNullOrEmpty(strIp))
								{
									ips.Add(strIp);
								}

								// Additional IPs
								DataRow[] drIps = mdataBusiness.GetIpsUnit(Convert.ToInt32(row["IdEquipo"]));
								foreach (DataRow drIp in drIps)
								{
									string strTIp = drIp["DireccionIP"].ToString();
									string strPort = drIp["Puerto"].ToString();
									if (strPort.Length > 0)
									{
										strTIp = strTIp + ":" + strPort;
									}

									// Extra addresses get ":port" when a port is set, so address A
									// with port P gives "A:P"; empty and repeated entries are
									// skipped.
									if (!ips.Contains(strTIp) && !string.IsNullOrEmpty(strTIp))
									{
										ips.Add(strTIp);
									}
								}
								
								if (ips.Count > 0)
								{
									// The shop's name is both the premises name and the folder
									// name.
									string premisesName = mdataBusiness.GetShopName(id);
									string unitName = row["Nombre"].ToString();
									string pathPremise = Path.Combine(conf.FilesDirectory, premisesName, unitName);
									PecoDataDownloader.PecoDownloadData unitData = new PecoDataDownloader.PecoDownloadData(ips,
												row["Usuario"].ToString(),
												Miscellaneous.DecodePassword(row["Password"].ToString(), password),
												premisesName,
												unitName,
												row["IdEquipo"].ToString(),
												pathPremise,
												true,
												incremental,
                                                Path.Combine(programDataFolder, "PostCommandsByUnit.bat"));
								    lUnitDatas.Add(unitData);
								}
							}
						}
					}
				}
				else
				{
					int id = Convert.ToInt32(sID);
					ArrayList alUnits = mdataBusiness.GetUnitsGroup(id);
					if (alUnits.Count > 0)
					{
						for (int i = 0; i < alUnits.Count; i++)
						{
							DataRow row = (DataRow)alUnits[i];
							if (Convert.ToBoolean(row["Externo"]) == false)
							{
								List<string> ips = new List<string>();

								// Default IP of the unit
								string strIp = mdataBusiness.GetUnitIpDefault(Convert.ToInt32(row["IdEquipo"]));
								if (!string.IsNullOrEmpty(strIp))
								{
									ips.Add(strIp);
								}

								DataRow[] drIps = mdataBusiness.GetIpsUnit(Convert.ToInt32(row["IdEquipo"]));

								foreach (DataRow drIp in drIps)
								{
									string strTIp = drIp["DireccionIP"].ToString();
									string strPort = drIp["Puerto"].ToString();
									if (strPort.Length > 0)
									{
										strTIp = strTIp + ":" + strPort;
									}
									if (!ips.Contains(strTIp) && !string.IsNullOrEmpty(strTIp))
										ips.Add(strTIp);
								}

								if (ips.Count > 0)
								{
									// In a group, each unit's premises is its own shop, looked up
									// by IdTienda.
									string premisesName = mdataBusiness.GetShopName(Convert.ToInt32(row["IdTienda"]));
									string unitName = row["Nombre"].ToString();
									string pathPremise = Path.Combine(conf.FilesDirectory, premisesName, unitName);
									PecoDataDownloader.PecoDownloadData unitData = new PecoDataDownloader.PecoDownloadData(ips,
												row["Usuario"].ToString(),
												Miscellaneous.DecodePassword(row["Password"].ToString(), password),
												premisesName,
												unitName,
												row["IdEquipo"].ToString(),
												pathPremise,
												true,
												incremental,
												Path.Combine(programDataFolder, "PostCommandsByUnit.bat"));
								  lUnitDatas.Add(unitData);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("Common.BatchFile", "PeCoGetParams", ex);
			}
			// Sorting uses PecoDownloadData's own comparison; the two lists are rebuilt after it
			// so index i matches the returned list.
			lUnitDatas.Sort();
			foreach (PecoDataDownloader.PecoDownloadData downloadData in lUnitDatas)
			{
				unitsList.Add(downloadData.UnitName);
				premisesList.Add(downloadData.PremisesName);
			}
			return lUnitDatas;
		}

		/// <summary>
		/// Validates data already on disk without downloading: lists by date the CSV files of each
		/// unit of the selected shop or group, then passes them to CommonValidateData2.ValidateData
		/// with a downloader built with an empty unit list and the log folder. The buttons are
		/// disabled for the run and enabled again, with a log reload, on success or failure.
		/// </summary>
		private void btnValidateData_Click(object sender, EventArgs e)
		{
			btnDwnRun.Enabled = btnValidateData.Enabled = false;
			try
			{
				Configurations.General conf = new Configurations.General();
				conf.Load();

				string programDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Counter-Graph");

				// This local downloader hides the field of the same name and is disposed when the
				// block ends.
				using (PecoDataDownloader.PecoDataDownloaderObject downloader = new PecoDataDownloader.PecoDataDownloaderObject(Path.Combine(programDataFolder, "PostCommandsFinal.bat"), conf.LogFilesFolder, new List<PecoDataDownloader.PecoDownloadData>(), null))
				{

					string path = conf.FilesDirectory;

					ImageComboBoxItem selItem = (ImageComboBoxItem)this.cbxSpsAndGrps.SelectedItem;
					bool blShop = (selItem.ImageIndex == 0);
					string idItem = GetIdItem(cbxSpsAndGrps.SelectedIndex);
					

					Dictionary<DateTime, Dictionary<string, string>> datesSaved = new Dictionary<DateTime, Dictionary<string, string>>();

					if (blShop == true)
					{
						int iShop = Convert.ToInt32(idItem);
						DataRow[] drUnits = mdataBusiness.GetUnitsShop(iShop);

						if (drUnits.Length > 0)
						{
							string premisesName = mdataBusiness.GetShopName(iShop);
							string pPath = Path.Combine(path, premisesName);
							
							for (int i = 0; i < drUnits.Length; i++)
							{
								DataRow row = drUnits[i];

								string unitName = row["Nombre"].ToString();
								string uPath = Path.Combine(pPath, unitName);
								string unitId = row["IdEquipo"].ToString();

								FillCsvList(unitId, uPath, datesSaved);
							}
						}
					}
					else
					{
						int idGroup = Convert.ToInt32(idItem);
						ArrayList units = mdataBusiness.GetUnitsGroup(idGroup);

						if (units.Count > 0)
						{
							for (int i = 0; i < units.Count; i++)
							{
								DataRow row = (DataRow)units[i];
								
								string premisesName = mdataBusiness.GetShopName(Convert.ToInt32(row["IdTienda"]));
								string pPath = Path.Combine(path, premisesName);
								string unitName = row["Nombre"].ToString();
								string uPath = Path.Combine(pPath, unitName);
								string unitId = row["IdEquipo"].ToString();

								// Group units are searched under their own shop's folder, found
								// from IdTienda.
								FillCsvList(unitId, uPath, datesSaved);
							}
						}
					}

					// The last argument is true for a group.
					CommonValidateData2.ValidateData(	datesSaved,
														downloader,
														conf,
														mdataBusiness,
														Convert.ToInt32(idItem),
														!blShop);

					btnDwnRun.Enabled = btnValidateData.Enabled = true;
					ViewLog();
				}
			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainDownload", "btnValidateData_Click", ex);
				btnDwnRun.Enabled = btnValidateData.Enabled = true;
				ViewLog();
			}
		}

		/// <summary>
		/// Adds one unit's CSV files to datesSaved, keyed by the date in each file name and then by
		/// unit id. Only subfolders whose names convert to a number above 0 are searched; for each
		/// date and unit, the first file found is kept.
		/// </summary>
		void FillCsvList(string unitId, string unitPath, Dictionary<DateTime, Dictionary<string, string>> datesSaved)
		{
			DirectoryInfo diUnit = new DirectoryInfo(unitPath);
			DirectoryInfo[] diDates = diUnit.GetDirectories();
			foreach (DirectoryInfo diDate in diDates)
			{
				int iDate = Configurations.General.ConvertStringToInt(diDate.Name, 0);
				if (iDate > 0)
				{
					FileInfo[] fiFiles = diDate.GetFiles("*.csv");
					foreach (FileInfo fiCsv in fiFiles)
					{
						try
						{
							// The date is the eight characters before ".csv": a 20-character name
							// has them at index 8 to 15. Names too short or not a valid yyyyMMdd
							// throw and are skipped.
							int iSeparatorIdx = fiCsv.Name.Length - 12;
							string strDate = fiCsv.Name.Substring(iSeparatorIdx, 8);
							DateTime dtDate = DateTime.ParseExact(strDate, "yyyyMMdd", null);
							if (!datesSaved.ContainsKey(dtDate))
							{
								datesSaved.Add(dtDate, new Dictionary<string, string>());
							}
							if (!datesSaved[dtDate].ContainsKey(unitId))
							{
								datesSaved[dtDate].Add(unitId, fiCsv.Name);
							}
						}
						catch { }
					}
				}
			}
		}




		/// <summary>
		/// Stretches the group boxes to the control width minus the left margin on both sides,
		/// gives the log list the remaining height less 40 and places the bottom buttons leftward
		/// from the log list's right edge. Example: width 944 and left 20 give boxes 904 wide;
		/// height 592 with the list top at 336 gives a list 216 high.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
		
			this.gbxDownload.Width = this.Width - 2 * this.gbxDownload.Left;
			this.gbxAutoDownload.Width = this.gbxDownload.Width;
			this.lstvViewLog.Size = new System.Drawing.Size(this.gbxDownload.Width, this.Height - this.lstvViewLog.Top - 40);
			this.btnSaveToFile.Location = new System.Drawing.Point(this.lstvViewLog.Right - this.btnSaveToFile.Width, this.Height - btnSaveToFile.Height - 12);
			this.btnClear.Location = new System.Drawing.Point(this.btnSaveToFile.Left - this.btnSaveToFile.Width - 8, this.btnSaveToFile.Top);
			this.btnRefresh.Location = new System.Drawing.Point(this.btnClear.Left - this.btnRefresh.Width - 8, this.btnSaveToFile.Top);
			this.btnViewLogs.Location = new System.Drawing.Point(this.btnRefresh.Left - this.btnViewLogs.Width - 8, this.btnSaveToFile.Top);
			this.chkActiveFilter.Location = new System.Drawing.Point(this.lstvViewLog.Left, this.btnSaveToFile.Top);
			// The schedule list fills its box from its own left edge, leaving 10 pixels at the
			// right.
			this.lstDownloads.Width = this.gbxAutoDownload.Width - this.lstDownloads.Left - 10;
			base.OnResize(e);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			// Mono's ListView loses its column headers when laid out while the page is hidden (the timer or a
			// download refreshes the lists then): shown again, both lists are laid out anew.
			if (this.Visible)
				foreach (ListView lv in new ListView[] { lstvViewLog, lstDownloads })
				{
					lv.BeginUpdate();
					lv.EndUpdate();
				}
			base.OnVisibleChanged(e);
		}
		#endregion ButtonEvents


		/// <summary>
		/// One parsed log line shown as a row of the log view; the property names match the
		/// AspectName of each designer column, which is how the view finds the values.
		/// </summary>
		private class Download
		{
			eDownloadResult result;
			string number;
			DateTime date;
			string premises;
			string unit;
			string message;

			public bool IsActive = true;

			public Download(eDownloadResult Result, string Number, DateTime Date, string Premises, string Unit, string Message)
			{
				this.Result = Result;
				this.Number = Number;
				this.Date = Date;
				this.Premises = Premises;
				this.Unit = Unit;
				this.Message = Message;
			}

			/// <summary>
			/// Copies the six values of another entry; IsActive is not copied and stays true.
			/// </summary>
			public Download(Download other)
			{
				this.Result = other.Result;
				this.Number = other.Number;
				this.Date = other.Date;
				this.Premises = other.Premises;
				this.Unit = other.Unit;
				this.Message = other.Message;
			}

			public eDownloadResult Result
			{
				get { return result; }
				set { result = value; }
			}

			public string Number
			{
				get { return number; }
				set { number = value; }
			}

			public DateTime Date
			{
				get { return date; }
				set { date = value; }
			}

			public string Premises
			{
				get { return premises; }
				set { premises = value; }
			}

			public string Unit
			{
				get { return unit; }
				set { unit = value; }
			}

			public string Message
			{
				get { return message; }
				set { message = value; }
			}
		}
	}
}
