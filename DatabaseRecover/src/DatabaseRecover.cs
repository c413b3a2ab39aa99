/*
 * A Windows Forms maintenance window for the service's configuration and database. Each button
 * handler reads settings through General, shows the paths with FillPaths, and reports its outcome
 * through SetResultText by colouring lblResult. The handlers that move or replace files (compact,
 * factory settings, restore config) first call StopService, and the compact and factory-settings
 * handlers call StartService once the swap succeeds. Every handler catches its own exceptions and
 * shows them in a message box, with localized text from Languages.Language.Messages. Permissions
 * are applied by launching a helper executable from the application folder and waiting for it to
 * exit.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;

using Configurations;
using LogMessages;

namespace DatabaseRecover
{
	public partial class DatabaseRecover : Form
	{
		/// <summary>
		/// Translate must run after InitializeComponent, because it overwrites captions on controls
		/// that only exist once InitializeComponent has created them.
		/// </summary>
		public DatabaseRecover()
		{
			InitializeComponent();
			Translate();
		}
		
		#region General eventos
		/// <summary>
		/// Clears both path boxes and the result first, so a failed configuration load leaves
		/// nothing stale on screen. LoadByParts returns one entry per failing configuration part,
		/// and any entry aborts before a connection is tried.
		/// </summary>
		void btnCheckDB_Click(object sender, EventArgs e)
		{
			FillPaths(null);
			SetResultText("", false);

			General mConfg = new General(); 
			Dictionary<ConfFail, string> confErrors = mConfg.LoadByParts();

			if (confErrors.Count > 0)
			{
				string message = GetErrorString(confErrors);
				SetResultText(Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"], true);
				MisarelMessages.MsgError.DisplayError(Languages.Language.Messages["LBL_ERROR_LOADING_CONF"]+Environment.NewLine+message,
				                      Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
				return;
			}
			
			FillPaths(mConfg);
			
			// FailIfMissing=True makes Open throw when the file does not exist, rather than
			// creating an empty database, so a missing file is reported as an error. The
			// connection is opened and closed only to prove that the file can be opened.
			string stringConnection = "Data Source="+mConfg.DatabaseFile+";FailIfMissing=True";
			try
			{
				using (SqliteConnection connection = new SqliteConnection(stringConnection))
				{
					connection.Open();
				}
				
				SetResultText("OK!", false);
			}
			catch (Exception ex)
			{
				SetResultText(Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"], true);
				MisarelMessages.MsgError.DisplayError
					(Languages.Language.Messages["LBL_ERROR_OPEN_DB"] + ": "+ex.Message,
				 	Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
			}
		}
		
		/// <summary>
		/// Compacts into a new file named after the database plus the current tick count, so it
		/// does not collide with an earlier attempt. Only if that file exists is the original
		/// renamed to the .old5_0 backup, replacing any previous backup, and the compacted file
		/// moved into its place with its permissions reapplied. Any exception skips StartService,
		/// so the service stays stopped.
		/// </summary>
		void btnCompactDB_Click(object sender, EventArgs e)
		{
			try
			{
				SetResultText("", false);
				StopService(true);
				
				General mConfg = new General();
				mConfg.Load();
				FillPaths(mConfg);
				
				// The Jet OLEDB strings carry only the file path; the target string names the new
				// file that the engine writes.
				string currentConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+mConfg.DatabaseFile;
				string compactedFile = mConfg.DatabaseFile+DateTime.Now.Ticks;
				string compactedConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+compactedFile;
				
				CompactDatabase(currentConnectionString, compactedConnectionString);
				if (File.Exists(compactedFile))
				{
					string oldfile = mConfg.DatabaseFile+".old5_0";
					if (File.Exists(oldfile))
						File.Delete(oldfile);
					File.Move(mConfg.DatabaseFile, oldfile);
					File.Move(compactedFile, mConfg.DatabaseFile);
					ExecuteGrantPermission(mConfg.DatabaseFile, null);
				}
				
				SetResultText(Languages.Language.Messages["LBL_DB_COMPACTED"], false);
				StartService(false);
			}
			catch (Exception ex)
			{
				SetResultText(Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"], true);
				MisarelMessages.MsgError.DisplayError
					(Languages.Language.Messages["LBL_ERROR_DB_COMPACT"]+": "+ex.Message,
				 	Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
			}
		}

		
		/// <summary>
		/// Builds the helper's command line from whichever arguments are non-empty: a file gives
		/// -file "path", and a folder adds -folder "path", separated by a space when both are
		/// present. -recursive yes is added only together with a folder. For example, (null,
		/// C:\Data, true) yields -folder "C:\Data" -recursive yes. Blocks the UI thread until the
		/// helper exits.
		/// </summary>
		void ExecuteGrantPermission(string fileName, string folderName, bool recursive = false)
		{
			ProcessStartInfo permissionsProcess = new ProcessStartInfo();
			permissionsProcess.Arguments = "";
			if (!string.IsNullOrEmpty(fileName))
				permissionsProcess.Arguments += "-file \"" + fileName + "\"";
			if (!string.IsNullOrEmpty(folderName))
			{
				if (!string.IsNullOrEmpty(permissionsProcess.Arguments))
					permissionsProcess.Arguments += " ";
				permissionsProcess.Arguments += "-folder \"" + folderName + "\"";
				if (recursive)
					permissionsProcess.Arguments += " -recursive yes";
			}
			
			permissionsProcess.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DaldeNia.exe");
			using (Process proc = Process.Start(permissionsProcess))
			{
				proc.WaitForExit();
			}
		}
		
		/// <summary>
		/// After confirmation and a service stop, the whole configuration folder under
		/// CommonApplicationData is moved aside to the first free backup name.
		/// FactorySettings.VerifyInstalledFiles then runs, and the model database in the original
		/// folder is copied to the working name. File.Copy without overwrite throws if the target
		/// already exists.
		/// </summary>
		void btnApplyFS_Click(object sender, EventArgs e)
		{
			try
			{
				SetResultText("", false);

				DialogResult result = MisarelMessages.MsgError.DisplayQuestion(
					Languages.Language.Messages["LBL_QUESTION_APPLY_FACTORY_SETTINGS"],
					Languages.Language.Messages["LBL_APPLY_FACTORY_SETTINGS"]);
				
				if (result == DialogResult.Yes)
				{
					StopService(true);

					string configPath = Path.Combine(
						Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
						"Counter-Graph");
					
					string oldConfigPath =
						Path.Combine(
							Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
						"Counter-Graph_Old");

					// Probes names until one is free: the bare _Old name first, then _Old1, _Old2
					// and so on, so earlier backups are never overwritten.
					int counter = 1;
					while (Directory.Exists(oldConfigPath))
					{
						oldConfigPath =
							Path.Combine(
								Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
							"Counter-Graph_Old"+counter.ToString());
						counter++;
					}
					
					DirectoryInfo directoryInfo = new DirectoryInfo(configPath);
					directoryInfo.MoveTo(oldConfigPath);
					Thread.Sleep(1000);

					FactorySettings.VerifyInstalledFiles();
					
					File.Copy(
						Path.Combine(configPath, "countergraph model_5_0.mdb"),
						Path.Combine(configPath, "countergraph.mdb"));
					SetResultText(Languages.Language.Messages["LBL_APPLIED_FACTORY_SETTINGS"], false);
					
					StartService(false);
				}
			}
			catch (Exception ex)
			{
				SetResultText(Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"], true);
				MisarelMessages.MsgError.DisplayError
					(Languages.Language.Messages["LBL_APPLY_FACTORY_SETTINGS_ERROR"]+": "+ex.Message,
				 	Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
			}
		}
		
		/// <summary>
		/// Applies the helper recursively to the folder that contains the configured database file,
		/// not to the file alone.
		/// </summary>
		void btnGivePermissions_Click(object sender, EventArgs e)
		{
			try
			{
				SetResultText("", false);
				
				DialogResult result = MisarelMessages.MsgError.DisplayQuestion(
					Languages.Language.Messages["LBL_APPLY_CHANGE_DB_PERMISSIONS"],
					Languages.Language.Messages["LBL_QUESTION_CHANGE_DB_PERMISSIONS"]);
				
				if (result == DialogResult.Yes)
				{
					General mConfg = new General(); 
					mConfg.Load();
					ExecuteGrantPermission(null, Path.GetDirectoryName(mConfg.DatabaseFile), true);
					
					SetResultText(Languages.Language.Messages["LBL_APPLIED_DB_PERMISSIONS"], false);
				}
				
			}
			catch (Exception ex)
			{
				SetResultText(Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"], true);
				MisarelMessages.MsgError.DisplayError(
					Languages.Language.Messages["LBL_APPLIED_DB_PERMISSIONS"]+": "+ex.Message,
					Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
			}
		}
		
		/// <summary>
		/// Renames the current config file to the first free name among _old, _old1, _old2 and so
		/// on, then lets FactorySettings write a fresh config file and default converter. Unlike
		/// the compact and factory-settings handlers, this one does not call StartService
		/// afterwards.
		/// </summary>
		void btnRemoveConf_Click(object sender, EventArgs e)
		{
			try
			{
				SetResultText("", false);
				
				DialogResult result = MisarelMessages.MsgError.DisplayQuestion(
					Languages.Language.Messages["LBL_QUESTION_RESTORE_CONF_FILE"],
					Languages.Language.Messages["LBL_RESTORE_CONF_FILE"]);
				
				if (result == DialogResult.Yes)
				{
					StopService(true);
					
					string configPath = Path.Combine(
						Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
						"Counter-Graph");
					
					configPath = Path.Combine(configPath, "countergraph.exe.config");
					
					string oldConfigPath = configPath+"_old";

					int counter = 1;
					while (File.Exists(oldConfigPath))
					{
						oldConfigPath = configPath+"_old"+counter.ToString();
						counter++;
					}
					
					// File.Move throws if the config file is missing, which lands in the catch
					// before anything is regenerated.
					File.Move(configPath, oldConfigPath);
					Thread.Sleep(1000);
					FactorySettings.VerifyConfigFile(false);
					FactorySettings.VerifyDefaultConverter();
					SetResultText(Languages.Language.Messages["LBL_RESTORE_FILE"]+": "+configPath,
					              false);
				}
			}
			catch (Exception ex)
			{
				MisarelMessages.MsgError.DisplayError(
					Languages.Language.Messages["LBL_RESTORE_CONF_FILE_ERROR"]+": "+ex.Message,
					Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
			}
		}
		#endregion

		#region Gestión del servicio
		/// <summary>
		/// Requests a stop only when the service is neither stopped nor stopping, then polls every
		/// 250 ms for about 10 seconds. It returns after that even if the service has not stopped,
		/// so callers cannot assume it is down. Application.DoEvents keeps the window responsive
		/// and lets the appended dots repaint.
		/// </summary>
		void StopService(bool printTimes)
		{
			ServiceControllerStatus status = ServiceControllerStatus.Stopped;
			try
			{
				using (ServiceController serviceController =
				       new ServiceController("PecographService"))
				{
					status = serviceController.Status;
					// No la paramos si ya está parada o se está parando
					if (status != ServiceControllerStatus.Stopped
					    && status != ServiceControllerStatus.StopPending)
					{
						serviceController.Stop();
					}
					
					DateTime init = DateTime.Now;
					while (serviceController.Status != ServiceControllerStatus.Stopped)
					{
						if (printTimes)
							lblResult.Text += ".";
						Thread.Sleep(250);
						Application.DoEvents();
						TimeSpan time = DateTime.Now-init;
						if (time.TotalSeconds > 10)
							break;
					}
				}
			}
			catch(Exception ex)
			{
				MisarelMessages.MsgError.DisplayError(
					Languages.Language.Messages["LBL_ERROR_STOPPING_SERVICE"]+" ("+status+"): "+ex.Message,
					Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
			}
		}
		
		/// <summary>
		/// Acts and waits only when the service is neither running nor starting. Like StopService,
		/// it returns after roughly 10 seconds of polling even if Running was not reached, and it
		/// reports errors without rethrowing.
		/// </summary>
		void StartService(bool printTimes)
		{
			// status stays Stopped in the error text if reading Status itself threw, for example
			// because no service with that name is installed.
			ServiceControllerStatus status = ServiceControllerStatus.Stopped;
			try
			{
				using (ServiceController serviceController =
				       new ServiceController("PecographService"))
				{
					status = serviceController.Status;
					if (status != ServiceControllerStatus.Running
					    && status != ServiceControllerStatus.StartPending)
					{
						if (status != ServiceControllerStatus.StartPending)
							serviceController.Start();
						
						DateTime init = DateTime.Now;
						while (serviceController.Status != ServiceControllerStatus.Running)
						{
							if (printTimes)
								lblResult.Text += ".";
							Thread.Sleep(250);
							Application.DoEvents();
							TimeSpan time = DateTime.Now-init;
							if (time.TotalSeconds > 10)
								break;
						}
					}
				}
			}
			catch(Exception ex)
			{
				MisarelMessages.MsgError.DisplayError(
					Languages.Language.Messages["LBL_ERROR_STARTING_SERVICE"]+" ("+status+"): "+ex.Message,
					Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
			}
		}
		#endregion

		#region Gestión Label / TextBox
		
		/// <summary>
		/// null clears both boxes. Otherwise the database path comes from the configuration, while
		/// the config path is the fixed file under CommonApplicationData, the same file the restore
		/// handler renames.
		/// </summary>
		void FillPaths(General mConfg)
		{
			if (mConfg == null)
			{
				txtDBPath.Text = txtConfFilePath.Text = "";
				return;
			}
			
			txtDBPath.Text = mConfg.DatabaseFile;
			
			string configFile = Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
				"Counter-Graph");
			configFile = Path.Combine(configFile, "countergraph.exe.config");
			txtConfFilePath.Text = configFile;
		}

		/// <summary>
		/// Red marks failure and green success; callers pass an empty text with false to clear the
		/// label before each operation.
		/// </summary>
		void SetResultText(string text, bool fail)
		{
			lblResult.ForeColor = (fail) ?
				Color.Red
				:
				Color.Green;
			
			lblResult.Text = text;
		}
		#endregion

		#region Database support
		/// <summary>
		/// Creates the compaction engine (the JRO.JetEngine stand-in) and calls CompactDatabase
		/// late-bound.
		/// </summary>
		void CompactDatabase(string sourceConnection, string targetConnection)
		{
			SetResultText("", false);
			
			Type engineType = typeof(JRO.JetEngine);
			object engine = Activator.CreateInstance(engineType);
			
			// Both strings are stripped of any Persist Security Info part before they reach the
			// engine.
			sourceConnection = GetConnectionString(sourceConnection);
			targetConnection = GetConnectionString(targetConnection);
			
			engineType.InvokeMember("CompactDatabase", System.Reflection.BindingFlags.InvokeMethod, null, engine, new object[2] { sourceConnection, targetConnection });
			engine = null;
		}
		
		/// <summary>
		/// Drops every ;-separated section containing Persist Security Info and ends each kept
		/// section with a semicolon; a string without that key is returned unchanged. For example,
		/// "Provider=X;Persist Security Info=False;Data Source=a.mdb" becomes "Provider=X;Data
		/// Source=a.mdb;". An empty section from a trailing semicolon is kept as an extra ";".
		/// </summary>
		string GetConnectionString(string connectionString)
		{
			string newConnectionString = connectionString;
			string persistSecurityInfo = "Persist Security Info";
			if (connectionString.Contains(persistSecurityInfo))
			{
				newConnectionString = string.Empty;
				foreach (string section in connectionString.Split(';'))
				{
					if (!section.Contains(persistSecurityInfo))
						newConnectionString += section + ";";
				}
			}
			
			return newConnectionString;
		}
		#endregion
		
		/// <summary>
		/// Replaces the designer captions on the buttons, labels, description box and
		/// factory-settings group with localized texts; the group and its button share one key.
		/// </summary>
		void Translate()
		{
			btnCompactDB.Text = Languages.Language.Messages["LBL_COMPACT_DB"];
			btnCheckDB.Text = Languages.Language.Messages["LBL_CHECK_DB"];
			btnRestoreConf.Text = Languages.Language.Messages["LBL_RESTORE_CONF_FILE"];
			btnGivePermissions.Text = Languages.Language.Messages["LBL_GIVE_PERMISSIONS_DBFOLDER"];
			
			lblDBPath.Text = Languages.Language.Messages["LBL_DBFILE"];
			lblConfFilePath.Text = Languages.Language.Messages["LBL_CONF_FILE"];

			txtFactorySettings.Text = Languages.Language.Messages["LBL_FACTORY_SETTINGS_DETAIL"];
			grxFactorySettings.Text = Languages.Language.Messages["LBL_APPLY_FACTORY_SETTINGS"];
			btnApplyFS.Text = Languages.Language.Messages["LBL_APPLY_FACTORY_SETTINGS"];
		}

		/// <summary>
		/// Builds one line per failed part: the localized description for the ConfFail key, then ":
		/// detail" when the dictionary value is non-empty. A key with no matching case still gets
		/// its detail and newline, but no description. For example, {BDSettings: "x"} gives the
		/// BDSettings text followed by ": x" and a newline.
		/// </summary>
		string GetErrorString(Dictionary<ConfFail, string> confErrors)
		{
			string message = "";
			foreach (ConfFail key in confErrors.Keys)
			{
				switch (key)
				{
					case ConfFail.ConfFileWithoutConfigurationPath:
						message += Languages.Language.Messages["MSGBOXTEXT_WITHOUT_CONFIGURATION_PATH"];
						break;
					case ConfFail.BDSettings:
						message += Languages.Language.Messages["LBL_CONF_FAIL_BDSETTINGS"];
						break;
					case ConfFail.FileSettings:
						message += Languages.Language.Messages["LBL_CONF_FAIL_FILESETTINGS"];
						break;
					case ConfFail.BelmeviaConf:
						message += Languages.Language.Messages["LBL_CONF_FAIL_VSPECOCONF"];
						break;
					case ConfFail.GeneralConf:
						message += Languages.Language.Messages["LBL_CONF_FAIL_GENERALCONF"];
						break;
					case ConfFail.LastGraph:
						message += Languages.Language.Messages["LBL_CONF_FAIL_LASTGRAPH"];
						break;
					case ConfFail.ClusterGraph:
						message += Languages.Language.Messages["LBL_CONF_FAIL_CLUSTERGRAPH"];
						break;
					case ConfFail.MailData:
						message += Languages.Language.Messages["LBL_CONF_FAIL_MAILDATA"];
						break;
					case ConfFail.CounterGet:
						message += Languages.Language.Messages["LBL_CONF_FAIL_COUNTERGET"];
						break;
					case ConfFail.NotConfigurationFile:
						message += Languages.Language.Messages["LBL_CONF_FAIL_NOTCONFFILE"];
						break;
				}
				if (!string.IsNullOrEmpty(confErrors[key]))
					message += ": " + confErrors[key];
				message += Environment.NewLine;
			}
			return message;
		}
		#region Constructor, Dispose, InitializeComponent
		/// <summary>
		/// Disposes the designer-tracked components before the base form releases its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
