using System;
using System.ComponentModel;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Languages;
using LogMessages;
using static LogMessages.MisarelMessages;
using PeCoGraphDataAccessLayer;
using PeCoGraphDataAccessOldLayer;
using Configuration;

namespace PeCoGraphDataBusinessLayer
{
	/// <summary>
	/// Deriving from Component lets an instance be added to a designer container, which then
	/// disposes it together with the container's other components.
	/// </summary>
	public class PeCoGraphDataBusiness : System.ComponentModel.Component
	{
		#region Constants
		private const string CONST_PECO = "PECO";
		private const string CONST_END = "End";
		/// <summary>
		/// Counter names for an external unit. AddUnit creates one imported counter per entry when
		/// the unit is external, ImportEquipoExterno creates six, and entry 0 is the name
		/// GetNextNameExternalCount reports for a shop that has no external unit yet.
		/// </summary>
		private string[] CONST_EXTERNALCOUNTS = {"ExternalCount1","ExternalCount2","ExternalCount3","ExternalCount4","ExternalCount5","ExternalCount6"};
        /// <summary>
        /// Entry i is the "In" counter name for counter number i+1. GetCountersVariable compares
        /// names against all eight entries, while ImportEquipo and ImportContadoresVariableMulti
        /// use only the first five and IsContador the first six.
        /// </summary>
        private string[] CONST_PECOSIN = {"PeCo01In","PeCo02In","PeCo03In","PeCo04In","PeCo05In","PeCo06In","PeCo07In","PeCo08In"};
        /// <summary>
        /// Outgoing counterpart of CONST_PECOSIN, indexed the same way, so CONST_PECOSIN[k] and
        /// CONST_PECOSOUT[k] are the two halves of one counter number.
        /// </summary>
        private string[] CONST_PECOSOUT = { "PeCo01Out", "PeCo02Out", "PeCo03Out", "PeCo04Out", "PeCo05Out", "PeCo06Out", "PeCo07Out", "PeCo08Out" };
		/// <summary>
		/// Name of the calculated variable that AddShop and ImportVariableTotalIn create for every
		/// shop and that AddCountersNum links new "In" counters to.
		/// </summary>
		public const string CONST_TOTALIN = "TotalIn";
		/// <summary>
		/// Old calculated counts with this name, compared ignoring case and spaces, are skipped by
		/// ImportEquipo and get no variable.
		/// </summary>
		public const string CONST_TOTALOUT = "TotalOut";
		/// <summary>
		/// Together with TotalIn and TotalRatio, excluded by VerifyRelationVariablesWithUnit when
		/// it lists the variables a unit feeds.
		/// </summary>
		public const string CONST_TOTALCLICKS = "TotalClicks";
		public const string CONST_TOTALRATIO = "TotalRatio";
        public const string CONST_COUNTERDEMO = "counter_demo";
        /// <summary>
        /// Name given to the external unit created by AddCounterExternalVariable and
        /// ImportEquipoExterno; GetNextNameExternalCount and AddCounterExternalVariable look the
        /// unit up by the same text written as a literal.
        /// </summary>
        public const string CONST_EXTERNALUNIT = "ExternalUnit";
        /// <summary>
        /// Substring test in GetCountersVariable: a unit whose first seen linked counter contains
        /// this text starts with slot 0 already at 1.
        /// </summary>
        public const string CONST_EXTERNALCOUNT = "ExternalCount";
		#endregion

        #region Enums
        /// <summary>
        /// Result of ImportTo20. ConnectDB shows a specific warning for the two "Without" values
        /// and treats Failed like any other failure; OK starts at 1, so no value is 0.
        /// </summary>
        private enum TypeResImport { OK = 1, WithoutCountergraphModel, WithoutConfiguratonPath, Failed };
        #endregion

        #region Data Members
        private string mDatabaseName = "";
		/// <summary>
		/// Root folder of the count files. The import reads old per-node folders from here, and
		/// ConnectDB later replaces its subfolders with the converted ones.
		/// </summary>
		private string mstrPathCountFiles = "";
        /// <summary>
        /// Always the root path with "New" appended (for example "Counts" becomes "CountsNew").
        /// ImportEquipo copies folders here so the originals stay intact until the import has
        /// succeeded.
        /// </summary>
        private string mstrPathCountFilesTemporal = "";
        /// <summary>
        /// Working dataset for the connected database. Nearly all public methods read or change it,
        /// and the UpdateDataBase* methods replace it with the reloaded data.
        /// </summary>
        private PeCoGraphDataSet dsDataBase;
		/// <summary>
		/// Data access object for the working database, created anew on every ConnectDB call.
		/// </summary>
		private PeCoGraphData dataAccess;
        /// <summary>
        /// Data access object for the temporary copy of the model database that the import fills;
        /// it is only live inside ImportTo20.
        /// </summary>
        private PeCoGraphData pgdDataAccess;
        /// <summary>
        /// Data access object for the old-format database being imported; opened by ConnectedOld
        /// and disposed at the end of ImportTo20.
        /// </summary>
        private PeCoGraphDataOld pgdoDataAccessOld;
        /// <summary>
        /// Old-format data read once by ConnectedOld. Every Import* and Find* helper reads from it.
        /// </summary>
        private PeCoGraphDataSetOld dsDBOld;
        /// <summary>
        /// Dataset the import builds. Rows are added here and written through pgdDataAccess by
        /// ImportTiendas, ImportGrupos and ImportParametros.
        /// </summary>
        private PeCoGraphDataSet dsDBNew;
        /// <summary>
        /// Busy-wait flag for the folder copy. ImportEquipo clears it after StartCopy and spins
        /// until xDirectory_CopyComplete sets it.
        /// </summary>
        private bool mblContinue;
        /// <summary>
        /// Folder copier created per import in ImportTo20, with its CopyComplete event wired to
        /// xDirectory_CopyComplete before any copy starts.
        /// </summary>
        private xDirectory xDir;
        #endregion

        #region Languages
        /// <summary>
        /// Name of the all-shops group created by ImportGrupos. ConnectDB replaces this default
        /// with the localized label on every call.
        /// </summary>
        private string GROUP_ALL = "All";
        /// <summary>
        /// Prefix for variable names created during import. ConnectDB localizes it just before the
        /// wizard, so names built by the import use the localized prefix.
        /// </summary>
        private string PRE_VARIABLE = "Variable_";
        /// <summary>
        /// Prefix for imported unit names. FindNode, ExistEquipo, FindIdEquipo and FindIdTienda
        /// rebuild names with it to find those units again, so it must stay the same for the whole
        /// import.
        /// </summary>
        private string PRE_UNIT = "Unit_";
        /// <summary>
        /// Prefix for imported shop names. FindIdTienda and ImportGrupos search for it plus the old
        /// node name to map old nodes to new shops.
        /// </summary>
        private string PRE_SHOP = "Premises_";
        /// <summary>
        /// Prefix for imported group names. FindIdGrupo relies on ImportGrupo having applied the
        /// same prefix.
        /// </summary>
        private string PRE_GROUP = "Group_";
        #endregion

        /// <summary>
        /// Positions of the "In" counter ids in ImportEquipo's arrIds. Counters are added In, Out,
        /// In, Out, so counter n (1-based) has its In id at 2(n-1); counter 3 gives index 4.
        /// </summary>
        private int[] PecoIn = { 0, 2, 4, 6, 8, 10 };
        /// <summary>
        /// Matching "Out" positions, always one past the In position: counter 3 gives index 5.
        /// </summary>
        private int[] PecoOut = { 1, 3, 5, 7, 9, 11 };

        #region Construcción / Destrucción
        /// <summary>
        /// Container created by InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Creates a standalone instance; ConnectDB must still be called before the data methods
		/// are used.
		/// </summary>
		public PeCoGraphDataBusiness()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Registering with the container lets the container dispose this component together with
		/// its other components.
		/// </summary>
		public PeCoGraphDataBusiness(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

        /// <summary>
        /// Disposes only the component container. The data access objects and datasets are released
        /// by DisconnectDB, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Stored value only; ConnectDB receives the database path as its own argument.
        /// </summary>
        public string DatabaseName
		{
			get{return mDatabaseName;}
			set{mDatabaseName = value;}
		}
		#endregion

		#region Métodos
		/// <summary>
		/// Opens strDBName, brings it to the current format and loads dsDataBase. It returns false
		/// on any failure, and a missing file is first recreated from a model file. The current
		/// format is loaded directly, older formats are upgraded in place, and an unrecognised old
		/// layout goes through the wizard and ImportTo20. The third version kind is refused.
		/// strPathCountFiles is the count-file root the import reads and later rewrites.
		/// </summary>
		public bool ConnectDB(string strDBName, string strPathCountFiles, bool blPeCoGraph)
		{
			bool blRes = true;
			try
			{
                // Refreshed on every call so that a group created by the import gets the label of
                // the current language.
                GROUP_ALL = Language.Messages["LBL_ALL"];
				dataAccess = new PeCoGraphData();
				mstrPathCountFiles = strPathCountFiles;
                // Temporary destination used by ImportEquipo; it is merged into the root and
                // deleted once the import succeeds.
                mstrPathCountFilesTemporal = strPathCountFiles + "New";
				bool blImported = false;
                // A missing database is recreated from the model file in the common
                // application-data folder. Any failure along the way leaves blRes false, so no
                // connection is tried.
                if (!File.Exists(strDBName))
                {
                    blRes = false;
                    string strFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Counter-Graph");
                    if (Directory.Exists(strFolder))
                    {
                        string strPath = Path.Combine(strFolder, "countergraph model_5_0.mdb");
                        if (File.Exists(strPath))
                        {
                            try
                            {
                                // The user is told a new database is being created before the copy
                                // runs.
                                MsgError.DisplayInformation(Language.Messages["LBL_CREATE_ORIGINAL_DATABASE"], Language.Messages["LBL_CONFIGURATION"]);
                                // overwrite is false, so a file that appeared in the meantime
                                // makes Copy throw; the empty catch then leaves blRes false.
                                File.Copy(strPath, strDBName, false);
                                // Setting the attributes to Archive alone drops a read-only flag
                                // the model file may carry, which writing to the copy would
                                // otherwise hit.
                                File.SetAttributes(strDBName, FileAttributes.Archive);
                                // A freshly copied model is already in the current format, so the
                                // version check and upgrade branches are skipped.
                                blImported = true;
                                blRes = true;
                            }
                            catch { }
                        }
                    }
                }
                // Connects only when the file existed or was just seeded.
                if (blRes)
				    blRes = dataAccess.Connect(strDBName);
                if (blImported)
                {
                    // The data is loaded and then reloaded by GetDataShops; dsDataBase ends up
                    // holding the second result.
                    dsDataBase = dataAccess.GetData();
                    dsDataBase = dataAccess.GetDataShops();
                }
				if(blRes && !blImported)
				{
					string strVersionDB = "";
					// Returns the format kind and fills strVersionDB with the version text the
					// upgrade branches below compare.
					PeCoGraphData.eTypeVersion eVersion = dataAccess.VersionVerify(ref strVersionDB);
					if(eVersion == PeCoGraphData.eTypeVersion.VERSION2)
					{
						// Current format: load without changes.
						dsDataBase = dataAccess.GetData();
					}
					else if(eVersion == PeCoGraphData.eTypeVersion.VERSION1)
					{
						// Each branch applies one upgrade step and then loads the data.
						if(strVersionDB == "2.0")
						{
                            try
                            {
                                // If any column creation throws, the catch below shows an error
                                // and rethrows to the outer handler, which returns false.
                                UpgradeFrom2To3();
                                dsDataBase = dataAccess.GetData();
                                // Told once, right after the 2.0 upgrade, that scheduled downloads
                                // created by older versions no longer work and must be disabled by
                                // hand.
                                MsgError.DisplayInformation("Las descargas programadas creadas desde el pecograph en versiones anteriores no serán compatibles con versiones 3 o posteriores. Para desactivarlas o borrarlas deberá ir a [Panel de control -> Tareas programadas] y editar o borrar la tarea \"CounterGraph\"." + Environment.NewLine + Environment.NewLine + "Programmed downloads created in older versions will not be compatible with version 3 or newer. To deactivate or remove them, you have to go to [Control panel -> Task manager] and edit or remove the task \"CounterGraph\".", "¡Información importante! - Important information");
                            }
                            catch (Exception ex)
                            {
                                MsgError.DisplayError("Error upgrading db from 2.0 to 3.0. " + ex.Message, "Error");
                                // Rethrowing skips the load; the outer catch reports the exception
                                // again and sets the result to false.
                                throw;
                            }
						}
                        else if (strVersionDB.StartsWith("3"))
                        {
                            UpgradeFrom3To4();
                            dsDataBase = dataAccess.GetData();
                        }
                        else if (strVersionDB.StartsWith("4"))
                        {
                            UpgradeFrom4To5();
                            dsDataBase = dataAccess.GetData();
                        }
						else
						{
							//Transformar el basedatos a countergraphdatabase
							dataAccess.Disconnect();
                            // The prefixes are localized before the import because every name the
                            // import creates, and every lookup it makes, starts with one of them.
                            PRE_VARIABLE = Language.Messages["LBL_VARIABLE"] + "_";
                            PRE_UNIT = Language.Messages["LBL_UNIT"] + "_";
                            PRE_SHOP = Language.Messages["LBL_SHOP"] + "_";
                            PRE_GROUP = Language.Messages["LBL_GROUP"] + "_";
							// Wizard returns false when the user stops at either dialog, and the
							// database then stays unconverted.
							bool blRes2 = this.Wizard();
							if(blRes2)
							{
                                // The progress form is shown non-modally and DoEvents lets it
                                // paint before the long synchronous import blocks the message
                                // loop.
                                UpdateDB frmUpdateDB = new UpdateDB();
                                frmUpdateDB.TextUpdate = Language.Messages["LBL_UPDATEDATABASE", strVersionDB, "5.0"] + " " + Language.Messages["MSGBOXTEXT_SEVERALMINUTES"];
                                frmUpdateDB.Show();
                                Application.DoEvents();
                                // strDBName is passed by reference and reused for the reconnect
                                // below, so the reconnect opens whatever path ImportTo20 leaves in
                                // it.
                                TypeResImport eRes = this.ImportTo20(ref strDBName);
                                // The missing-model and missing-folder results get their own
                                // warning; Failed is silent here because the import helpers have
                                // already reported the cause.
                                if (eRes == TypeResImport.WithoutCountergraphModel)
                                {
                                    blRes = false;
                                    System.Windows.Forms.MessageBox.Show(Language.Messages["MSGBOXTEXT_WITHOUT_COUNTERGRAPH_MODEL"], Language.Messages["ERR_MSGBOXTITLE_ERROR"], System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                }
                                else if (eRes == TypeResImport.WithoutConfiguratonPath)
                                {
                                    blRes = false;
                                    System.Windows.Forms.MessageBox.Show(Language.Messages["MSGBOXTEXT_WITHOUT_CONFIGURATION_PATH"], Language.Messages["ERR_MSGBOXTITLE_ERROR"], System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                }
                                else if (eRes == TypeResImport.Failed)
                                    blRes = false;
                                else if (eRes == TypeResImport.OK)
                                    blRes = true;
                                // The converted count folders replace the old ones only after a
                                // successful import, so a failed import leaves the original
                                // folders as they were.
                                if (blRes)
                                {
                                    try
                                    {
                                        if (Directory.Exists(mstrPathCountFiles))
                                        {
                                            // Read-only flags are cleared first because DeleteDir
                                            // would otherwise fail on read-only files.
                                            SetAttributeDir(mstrPathCountFiles);
                                            // false keeps the root folder and its loose files and
                                            // removes only its subfolders.
                                            DeleteDir(mstrPathCountFiles, false);
                                        }
                                        // Each converted shop folder from the temporary tree
                                        // becomes a direct subfolder of the root, and then the
                                        // emptied temporary tree is deleted.
                                        if (Directory.Exists(mstrPathCountFilesTemporal))
                                        {
                                            DirectoryInfo dir = new DirectoryInfo(mstrPathCountFilesTemporal);
                                            foreach (DirectoryInfo dir2 in dir.GetDirectories())
                                            {
                                                dir2.MoveTo(Path.Combine(mstrPathCountFiles, dir2.Name));
                                            }
                                            Directory.Delete(mstrPathCountFilesTemporal, true);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A folder error is reported but does not change blRes, so
                                        // the database is still reconnected.
                                        MsgError.UnexpectedError("CounterGraphDataBusiness", "ConnectDB", ex);
                                    }
                                }
                                if (blRes)
                                {
                                    // The database file was replaced during the import, so it is
                                    // opened again before loading.
                                    blRes = dataAccess.Connect(strDBName);
                                    if (blRes)
                                    {
                                        dsDataBase = dataAccess.GetData();
                                    }
                                }
                                // The progress form is closed whatever the import result was.
                                frmUpdateDB.Close();
                                frmUpdateDB.Dispose();
							}
							else
								blRes = false;
						}
					}
					else if(eVersion == PeCoGraphData.eTypeVersion.VERSION3)
					{
						//Error bbdd no es de counterclient y no es de countergraph
						blRes = false;
					}
				}
			}
			catch(Exception ex)
			{
				// Any exception makes the whole connect fail; dataAccess may still hold an open
				// connection at this point.
				blRes = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ConnectDB" , ex);
			}
			return blRes;
		}

        /// <summary>
        /// Adds the limit and per-weekday zero-warning columns to Variables and then stamps version
        /// 3.0. Exceptions are not caught here, so ConnectDB's handler decides what happens.
        /// </summary>
        private void UpgradeFrom2To3()
        {
            dataAccess.CreateVariablesField("Maximum", typeof(System.Double));
            dataAccess.CreateVariablesField("Minimum", typeof(System.Double));
            dataAccess.CreateVariablesField("ZeroAdviseL", typeof(System.Boolean));
            dataAccess.CreateVariablesField("ZeroAdviseM", typeof(System.Boolean));
            dataAccess.CreateVariablesField("ZeroAdviseX", typeof(System.Boolean));
            dataAccess.CreateVariablesField("ZeroAdviseJ", typeof(System.Boolean));
            dataAccess.CreateVariablesField("ZeroAdviseV", typeof(System.Boolean));
            dataAccess.CreateVariablesField("ZeroAdviseS", typeof(System.Boolean));
            dataAccess.CreateVariablesField("ZeroAdviseD", typeof(System.Boolean));
            // Stamped last, so a failure while adding a column leaves the old version in place.
            dataAccess.UpdateVersionParametros("3.0");
        }

        /// <summary>
        /// Adds the IsAxClick counter column, two variable types and the two operand columns, then
        /// stamps 4.0. Errors are swallowed, and a failure before the stamp leaves the version at
        /// 3.x, so the step is tried again on the next connect.
        /// </summary>
        private void UpgradeFrom3To4()
        {
            try
            {
                dataAccess.CreateCounterField("IsAxClick", typeof(bool));
                // The enum values are cast to int so the new type rows use the same ids that
                // variable rows store in IdTipoVariable.
                dataAccess.AddVariableType((int)VariablesType.Ratio, "RATIO");
                dataAccess.AddVariableType((int)VariablesType.Differential, "DIFFERENTIAL");
                dataAccess.CreateVariablesField("VariableA", typeof(int));
                dataAccess.CreateVariablesField("VariableB", typeof(int));
                dataAccess.UpdateVersionParametros("4.0");
            }
            catch
            {
                
            }

        }

        /// <summary>
        /// Adds the unit Location and UnitType columns and the shop Formula column that AddUnit,
        /// UpdateUnit and UpdateShop write, then stamps 5.0. Errors are swallowed as in the
        /// previous step.
        /// </summary>
        private void UpgradeFrom4To5()
        {
            try
            {
                dataAccess.CreateUnitField("Location", typeof(string));
                dataAccess.CreateUnitField("UnitType", typeof(string));
                dataAccess.CreateShopField("Formula", typeof(string));
                dataAccess.UpdateVersionParametros("5.0");
            }
            catch
            {

            }

        }

        /// <summary>
        /// Walks the tree depth-first and resets read-only files to plain Archive, so the tree can
        /// then be deleted. blRes ends up holding the last subdirectory's result, and this level's
        /// files are handled only when that result is true; a directory without subdirectories
        /// always handles its files.
        /// </summary>
        public static bool SetAttributeDir(string strDir)
        {
            bool blRes = true;

            try
            {
                DirectoryInfo dir = new DirectoryInfo(strDir);
                DirectoryInfo[] arrDir = dir.GetDirectories();
                FileInfo[] arrFile = dir.GetFiles();
                foreach (DirectoryInfo subDir in arrDir)
                {
                    blRes = SetAttributeDir(subDir.FullName);
                }
                if (blRes)
                {
                    foreach (FileInfo file in arrFile)
                    {
                        if ((file.Attributes & FileAttributes.ReadOnly) != 0)
                        {
                            // Assigning Archive replaces the whole attribute set, which also
                            // removes hidden or system flags on those files.
                            file.Attributes = FileAttributes.Archive;
                        }
                    }
                }
            }
            catch
            {
                // Any I/O or permission error makes this level, and so the caller's level, report
                // false.
                blRes = false;
            }

            return blRes;
        }

		/// <summary>
		/// With blDeleteDir false, the subfolders of strDir are deleted recursively while strDir
		/// and the files directly inside it stay. With true, strDir is deleted with everything in
		/// it.
		/// </summary>
		private void DeleteDir(string strDir, bool blDeleteDir)
		{
			try
			{
				if(!blDeleteDir)
				{
					DirectoryInfo dir = new DirectoryInfo(strDir);
					DirectoryInfo[] arrDir = dir.GetDirectories();
					foreach(DirectoryInfo subDir in arrDir)
					{
						subDir.Delete(true);
					}
				}
				else
					Directory.Delete(strDir, true);
			}
			catch(Exception ex)
			{
				// Errors are reported and not rethrown, so ConnectDB carries on as if the cleanup
				// had worked.
				MsgError.UnexpectedError("CounterGraphDataBusiness", "DeleteSubDir" , ex);
			}
		}

		/// <summary>
		/// Runs the conversion dialogs. The first asks whether to continue and may return a folder
		/// path; only when a path is given does the second dialog run, and its answer becomes the
		/// result.
		/// </summary>
		private bool Wizard()
		{
            bool blRes = true;
			try
			{
                ConfigConvert frmConfigConvert = new ConfigConvert();
                frmConfigConvert.ShowDialog();
                blRes = frmConfigConvert.Continue;
                string strPath = frmConfigConvert.Path;
                // An empty path skips the copy dialog and the first dialog's answer stands.
                if (blRes && strPath.Length > 0)
                {
                    CopyOldDirectory frmCopyOldDirectory = new CopyOldDirectory();
                    frmCopyOldDirectory.Path = strPath;
                    frmCopyOldDirectory.ShowDialog();
                    blRes = frmCopyOldDirectory.Continue;
                }
			}
			catch(Exception ex)
			{
                blRes = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "Wizard" , ex);
			}
            return blRes;
		}

		/// <summary>
		/// Closes the working connection and, only if that succeeds, disposes the data access
		/// object and the dataset. Other methods must not be used afterwards until ConnectDB runs
		/// again.
		/// </summary>
		public bool DisconnectDB()
		{
			bool blRes = false;
			try
			{
				blRes = dataAccess.Disconnect();
                if (blRes)
                {
                    dataAccess.Dispose();
                    dsDataBase.Dispose();
                }
			}
			catch(Exception ex)
			{
				blRes = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "DisconnectDB" , ex);
			}
			return blRes;
		}		

		/// <summary>
		/// Reports the connection state; before the first ConnectDB, dataAccess is null, so the
		/// catch reports and returns false.
		/// </summary>
		public bool IsConnectDB()
		{
			bool blRes = false;
			try
			{
				blRes = dataAccess.IsConnect();
			}
			catch(Exception ex)
			{
				blRes = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "IsConnectDB" , ex);
			}
			return blRes;
		}			

		#region Shops
		/// <summary>
		/// An empty filter expression selects every shop; rows come back sorted by Nombre.
		/// </summary>
		public DataRow[] GetShops()
		{
			DataRow[] Rows = null;
			try
			{
				// Returns null only when the select throws; a table without shops gives an empty
				// array.
				Rows = dsDataBase.Tiendas.Select("", "Nombre ASC");
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetShops" , ex);
			}
			return Rows;
		}

		public DataRow[] GetShops(int intIdShop)
		{
			DataRow[] Rows = null;
			try
			{
				// The id is concatenated as a number, so no quoting is involved; an unknown id
				// gives an empty array.
				Rows = dsDataBase.Tiendas.Select("IdTienda = " + intIdShop);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetShops" , ex);
			}
			return Rows;
		}

        /// <summary>
        /// Returns the group's shops in name order. The array is sized by the number of membership
        /// rows and filled by looking up each shop with the membership's composite key. For a group
        /// holding 3 of 10 shops, the 3 member rows fill positions 0 to 2 in name order; a
        /// membership pointing at a shop missing from Tiendas leaves a null slot at the end.
        /// </summary>
        public DataRow[] GetShopsGroup(int intIdGroup)
        {
            DataRow[] Rows = null;
            try
            {
                DataRow[] RowsGroupsShops = dsDataBase.GruposTiendas.Select("IdGrupo = " + intIdGroup);
                DataRow[] RowsShops = dsDataBase.Tiendas.Select("", "Nombre ASC");
                Rows = new DataRow[RowsGroupsShops.Length];
                int iPos = 0;
                foreach (DataRow rowShop in RowsShops)
                {
                    PeCoGraphDataSet.GruposTiendasRow rowGroupShop;
                    rowGroupShop = dsDataBase.GruposTiendas.FindByIdGrupoIdTienda(intIdGroup, Convert.ToInt32(rowShop["IdTienda"]));
                    if (rowGroupShop != null)
                    {
                        Rows[iPos] = rowShop;
                        iPos++;
                    }
                }
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("CounterGraphDataBusiness", "GetShopsGroup", ex);
            }
            return Rows;
        }

        /// <summary>
        /// Complement of GetShopsGroup: shops with no membership row in the group, in name order.
        /// With 10 shops and 3 members, the array has 10 - 3 = 7 slots, all filled.
        /// </summary>
        public DataRow[] GetShopsWithoutGroup(int intIdGroup)
        {
            DataRow[] Rows = null;
            try
            {
                DataRow[] RowsGroupsShops = dsDataBase.GruposTiendas.Select("IdGrupo = " + intIdGroup);
                DataRow[] RowsShops = dsDataBase.Tiendas.Select("", "Nombre ASC");
                Rows = new DataRow[RowsShops.Length - RowsGroupsShops.Length];
                int iPos = 0;
                foreach (DataRow rowShop in RowsShops)
                {
                    PeCoGraphDataSet.GruposTiendasRow rowGroupShop;
                    rowGroupShop = dsDataBase.GruposTiendas.FindByIdGrupoIdTienda(intIdGroup, Convert.ToInt32(rowShop["IdTienda"]));
                    if (rowGroupShop == null)
                    {
                        Rows[iPos] = rowShop;
                        iPos++;
                    }
                }
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("CounterGraphDataBusiness", "GetShopsWithoutGroup", ex);
            }
            return Rows;
        }

        /// <summary>
        /// Built by the data access layer rather than from dsDataBase, so it reflects that layer's
        /// query and not pending in-memory edits.
        /// </summary>
        public DataView GetShopsGroupDataView(int intIdGroup)
        {
            DataView vue = null;
            try
            {
                vue = dataAccess.GetShopsGroupDataView(intIdGroup);
            }
            catch(Exception ex)
            {
                MsgError.UnexpectedError("CounterGraphDataBusiness", "GetShopsGroupDataView" , ex);
            }
            return vue;
        }

        /// <summary>
        /// Passed straight through from the data access layer.
        /// </summary>
        public DataView GetShopsDataView2()
        {
            DataView vue = null;
            try
            {
                vue = dataAccess.GetShopDataView2();
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("CounterGraphDataBusiness", "GetShopsDataView2", ex);
            }
            return vue;
        }

		public DataView GetShopsDataView()
		{
			DataView vue = null;
			try
			{
				// The view shows only current rows, so shops deleted in memory but not yet saved
				// are hidden.
				vue = new DataView(dsDataBase.Tables["Tiendas"], "", "Nombre ASC", DataViewRowState.CurrentRows);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetShopsDataView" , ex);
			}
			return vue;
		}

		/// <summary>
		/// Returns null both when no shop has the id and when the select fails.
		/// </summary>
		public DataRow GetShop(int intIdShop)
		{
			DataRow shopRow = null;
			try
			{
				DataRow[] shopRows = dsDataBase.Tiendas.Select("IdTienda = " + intIdShop);
				if(shopRows.Length == 1)
				{
					shopRow = shopRows[0];
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetShop" , ex);
			}
			return shopRow;				
		}

		public DataRow GetShop(string strNameShop)
		{
			DataRow shopRow = null;
			try
			{
				// The name is placed inside single quotes in the filter, so a name containing a
				// quote makes the expression invalid; that ends in the catch and returns null.
				DataRow[] shopRows = dsDataBase.Tiendas.Select("Nombre = '" + strNameShop + "'");
				if(shopRows.Length == 1)
				{
					shopRow = shopRows[0];
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetShop" , ex);
			}
			return shopRow;						
		}

		public string GetShopName(int intIdShop)
		{
			string strName = "";
			try
			{
				// Primary-key lookup; an unknown id returns an empty string.
				PeCoGraphDataSet.TiendasRow shopRow = dsDataBase.Tiendas.FindByIdTienda(intIdShop);
				if(shopRow != null)
					strName = shopRow.Nombre;
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetShopName" , ex);
			}
			return strName;
		}

		/// <summary>
		/// Excluding the shop's own id lets a shop keep its current name; for a new shop, an id
		/// that no shop has makes every row with that name count.
		/// </summary>
		public bool ExistNameShop(int intIdShop, string strName)
		{
			bool blExist = false;
			try
			{
				DataRow[] rows = dsDataBase.Tiendas.Select("Nombre = '" + strName + "'" + " AND IdTienda <> " + intIdShop);					
				if(rows.Length > 0)
					blExist = true;
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ExistNameShop" , ex);
			}
			return blExist;
		}

		/// <summary>
		/// The id argument is not used. The result is true when any of the six tables has pending
		/// changes anywhere in the dataset, checked in the order listed and stopping at the first
		/// table with changes.
		/// </summary>
		public bool IsChangedShop(int intIdShop)
		{
			bool blIsChanged = false;
			try
			{
				if(dsDataBase.Tiendas.GetChanges()!=null)
				{
					blIsChanged = true;
				}
                else if (dsDataBase.Equipos.GetChanges() != null)
                {
                    blIsChanged = true;
                }
                else if (dsDataBase.DireccionesIP.GetChanges() != null)
                {
                    blIsChanged = true;
                }
                else if (dsDataBase.Contadores.GetChanges() != null)
                {
                    blIsChanged = true;
                }
                else if (dsDataBase.Variables.GetChanges() != null)
                {
                    blIsChanged = true;
                }
                else if (dsDataBase.ContadoresVariables.GetChanges() != null)
                {
                    blIsChanged = true;
                }
			}
			catch(Exception ex)
			{
				blIsChanged = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "IsChangedShop" , ex);
			}
			return blIsChanged;
		}
		#endregion

		#region Units
		/// <summary>
		/// True when at least one shop has a unit with one or more counters. The break leaves only
		/// the inner loop, so other shops are still visited, but the result cannot go back to
		/// false.
		/// </summary>
		public bool ExistShopAndUnit()
		{
			bool blExist = false;
			try
			{
				PeCoGraphDataSet.TiendasDataTable tiendasTable = dsDataBase.Tiendas;
				foreach (PeCoGraphDataSet.TiendasRow tiendasRow in tiendasTable)
				{
					if(tiendasRow.GetEquiposRows().Length > 0)
					{
						foreach (PeCoGraphDataSet.EquiposRow equiposRow in tiendasRow.GetEquiposRows())
						{
							if(equiposRow.GetContadoresRows().Length > 0)
							{
								blExist = true;
								break;
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				blExist = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ExistShopAndUnit" , ex);
			}			
			return blExist;
		}

		/// <summary>
		/// Primary-key lookup; null when the unit does not exist.
		/// </summary>
		public DataRow GetUnit(int intIdUnit)
		{
			DataRow unitRow = null;
			try
			{
				unitRow = dsDataBase.Equipos.FindByIdEquipo(intIdUnit);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetUnit" , ex);
			}
			return unitRow;				
		}

        /// <summary>
        /// Requires exactly one primary address for the unit; none or several give an empty string.
        /// A non-empty port is appended after a colon, so host "h1" with port "8080" gives
        /// "h1:8080".
        /// </summary>
        public string GetUnitIpDefault(int intIdUnit)
        {
            string strIp = "";
            try
            {
                DataRow[] ipsRows = dsDataBase.DireccionesIP.Select("IdEquipo = " + intIdUnit + " AND Primaria = 1");
                if (ipsRows.Length == 1)
                {
                    strIp = ipsRows[0]["DireccionIP"].ToString();
                    string strPort = ipsRows[0]["Puerto"].ToString();
                    if (strPort.Length > 0)
                        strIp += ":" + strPort;
                }
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("CounterGraphDataBusiness", "GetUnitIpDefault", ex);
            }
            return strIp;
        }

		public DataView GetUnitsDataView()
		{
			DataView vue = null;
			try
			{
				// Sorted by name and limited to current rows, external units included.
				vue = new DataView(dsDataBase.Tables["Equipos"], "", "Nombre ASC", DataViewRowState.CurrentRows);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetUnitsDataView" , ex);
			}
			return vue;
		}

		public DataRow[] GetUnitsShop(int intIdShop)
		{
			DataRow[] Rows = null;
			try
			{
				// Externo = 0 leaves out the unit that holds a shop's external counters.
				Rows = dsDataBase.Equipos.Select("Externo = 0 AND IdTienda = " + intIdShop,"Nombre ASC");
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetUnitsShop" , ex);
			}
			return Rows;
		}

		/// <summary>
		/// Unit names need to be unique only within one shop; the unit's own id is excluded so that
		/// it can keep its name.
		/// </summary>
		public bool ExistNameUnit(int intIdShop, int intIdUnit, string strName)
		{
			bool blExist = false;
			try
			{
				DataRow[] rows = dsDataBase.Equipos.Select("Nombre = '" + strName + "'"  + " AND IdTienda = " + intIdShop + " AND IdEquipo <> " + intIdUnit);
				if(rows.Length > 0)
					blExist = true;
			}
			catch(Exception ex)
			{
				blExist = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ExistNameUnit" , ex);
			}
			return blExist;
		}
		//IP unit
		public DataRow GetIPAddress(int intIdIPAddress)
		{
			DataRow ipRow = null;
			try
			{
				// Returns null unless exactly one row has the id.
				DataRow[] ipRows = dsDataBase.DireccionesIP.Select("IdIP = " + intIdIPAddress);
				if(ipRows.Length == 1)
				{
					ipRow = ipRows[0];
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetIPAddress" , ex);
			}
			return ipRow;				
		}
		/// <summary>
		/// Returns the first address of the unit marked primary, in select order. Unlike
		/// GetUnitIpDefault, it still returns a row when several are marked primary.
		/// </summary>
		public DataRow GetIPAddressByDefault(int intIdUnit)
		{
			DataRow ipRow = null;
			try
			{
				DataRow[] ipRows = dsDataBase.DireccionesIP.Select("IdEquipo = " + intIdUnit);
				foreach (DataRow row in ipRows)
				{
					if(Convert.ToBoolean(row["Primaria"]))
					{
						ipRow = row;
						break;
					}
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetIPAddressByDefault" , ex);
			}
			return ipRow;				
		}

		/// <summary>
		/// Shared by the accept and reject helpers and by UpdateByDefaultFalse; returns null only
		/// if the select throws.
		/// </summary>
		public DataRow[] GetIpsUnit(int intIdUnit)
		{
			DataRow[] rows = null;
			try
			{
				rows = dsDataBase.DireccionesIP.Select("IdEquipo = " + intIdUnit);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetIpsUnit" , ex);
			}
			return rows;
		}

		public DataView GetIpsDataView()
		{
			DataView vue = null;
			try
			{
				// Unfiltered, unsorted view over every IP address row.
				vue = new DataView(dsDataBase.Tables["DireccionesIP"]);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetIpsDataView" , ex);
			}
			return vue;
		}

		/// <summary>
		/// Query run by the data access layer, not a filter over dsDataBase.
		/// </summary>
		public DataView GetIpsUnitDataView(int intIdUnit)
		{
			DataView vue = null;
			try
			{
				vue = dataAccess.GetIPsUnit(intIdUnit);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetIpsUnitDataView" , ex);
			}
			return vue;
		}

		/// <summary>
		/// Checks for duplicates across all units of the shop that owns intIdUnit, not only the
		/// unit itself, and excludes the address row being edited (intIdIP). The port takes part in
		/// the match, and an empty port matches only rows whose port is null. For example, if unit
		/// B of a shop already has host "h1" with no port, entering "h1" with no port on unit A of
		/// the same shop reports a duplicate.
		/// </summary>
		public bool ExistIPAddress(int intIdUnit, int intIdIP, string strIP, string strIPPort)
		{
			bool blExist = false;
			try
			{
				// An unknown unit id makes this line throw; the catch then reports and returns
				// false.
				PeCoGraphDataSet.TiendasRow tienda = dsDataBase.Equipos.FindByIdEquipo(intIdUnit).TiendasRow;
				if(tienda != null)
				{
                    foreach (PeCoGraphDataSet.EquiposRow unit in tienda.GetEquiposRows())
                    {
                        string filter = "DireccionIP = '" + strIP + "'" + " AND IdEquipo = " + unit.IdEquipo + " AND IdIP <> " + intIdIP;
                        if (strIPPort.Length > 0)
                            filter += " AND Puerto = '" + strIPPort + "'";
                        else
                            filter += " AND Puerto Is NULL";
                        DataRow[] rows = dsDataBase.DireccionesIP.Select(filter);
                        if (rows.Length > 0)
                        {
                            blExist = true;
                            break;
                        }
                    }
				}
			}
			catch(Exception ex)
			{
				blExist = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ExistIPAddress" , ex);
			}			
			return blExist;
		}

		#endregion

		#region Groups
		public DataRow[] GetGroups()
		{
			DataRow[] Rows = null;
			try
			{
				// All groups in name order, including the all-shops group.
				Rows = dsDataBase.Grupos.Select("", "Nombre ASC");
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetGroups" , ex);
			}
			return Rows;
		}

		public DataView GetGroupsDataView()
		{
			DataView vue = null;
			try
			{
				// Current rows only, sorted by name.
				vue = new DataView(dsDataBase.Tables["Grupos"], "", "Nombre ASC", DataViewRowState.CurrentRows);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetGroupsDataView" , ex);
			}
			return vue;
		}

		public DataRow GetGroup(int intIdGroup)
		{
			DataRow groupRow = null;
			try
			{
				// null unless exactly one group has the id.
				DataRow[] groupRows = dsDataBase.Grupos.Select("IdGrupo = " + intIdGroup);
				if(groupRows.Length == 1)
				{
					groupRow = groupRows[0];
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetGroup" , ex);
			}
			return groupRow;				
		}

		public string GetGroupName(int intIdGroup)
		{
			string strName = "";
			try
			{
				// Primary-key lookup; an unknown id returns an empty string.
				PeCoGraphDataSet.GruposRow rowGroup = dsDataBase.Grupos.FindByIdGrupo(intIdGroup);
				if(rowGroup != null)
					strName = rowGroup.Nombre;
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetGroupName" , ex);
			}
			return strName;
		}

        /// <summary>
        /// Collects the non-external units of every shop in the group, shop by shop in
        /// membership-row order and by name within each shop. It is the same logic as GetUnitsGroup
        /// with a generic list instead of an ArrayList.
        /// </summary>
        public List<DataRow> GetUnitsGroupDataRowArray(int intIdGroup)
        {
            List<DataRow> arrList = new List<DataRow>();
            try
            {
                DataRow[] rows = dsDataBase.GruposTiendas.Select("IdGrupo = " + intIdGroup);
                foreach (DataRow row in rows)
                {
                    // The shop id from the membership row is inserted as a number into the unit
                    // filter.
                    DataRow[] rows2 = dsDataBase.Equipos.Select("Externo = 0 AND IdTienda = " + Convert.ToInt32(row["IdTienda"]), "Nombre ASC");
                    foreach (DataRow row2 in rows2)
                    {
                        arrList.Add(row2);
                    }
                }
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("CounterGraphDataBusiness", "GetShopsGroup", ex);
            }
            return arrList;
        }
		/// <summary>
		/// ArrayList form of GetUnitsGroupDataRowArray, with the same order and the same exclusion
		/// of external units.
		/// </summary>
		public ArrayList GetUnitsGroup(int intIdGroup)
		{
			ArrayList arrList = new ArrayList();
			try
			{
				DataRow[] rows = dsDataBase.GruposTiendas.Select("IdGrupo = " + intIdGroup);
				foreach(DataRow  row in rows)
				{
					DataRow[] rows2 = dsDataBase.Equipos.Select("Externo = 0 AND IdTienda = " + Convert.ToInt32(row["IdTienda"]),"Nombre ASC");
					foreach(DataRow row2 in rows2)
					{
						arrList.Add(row2);
					}
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetUnitsGroup" , ex);
			}	
			return arrList;
		}


		/// <summary>
		/// Group names must be unique across all groups; the group's own id is excluded so it can
		/// keep its name.
		/// </summary>
		public bool ExistNameGroup(int intIdGroup, string strName)
		{
			bool blExist = false;
			try
			{
				DataRow[] rows = dsDataBase.Grupos.Select("Nombre = '" + strName + "'" + " AND IdGrupo <> " + intIdGroup);					
				if(rows.Length > 0)
					blExist = true;
			}
			catch(Exception ex)
			{
				blExist = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ExistNameGroup" , ex);
			}
			return blExist;
		}

		public DataView GetShopsAndGroups()
		{
			DataView vue = null;
			try
			{
				// Built by the data access layer.
				vue = dataAccess.GetShopsAndGroups();
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetShopsAndGroups" , ex);
			}
			return vue;
		}
		#endregion

		#region Parameters
		/// <summary>
		/// Reads the value from column index 1 of the first row whose Nombre matches; the name is
		/// quoted inside the filter. An unknown parameter gives an empty string.
		/// </summary>
		public string GetParameter(string strParameterName)
		{
			string strRes = "";
			try
			{
				DataRow[] rows = dsDataBase.Parametros.Select("Nombre = '" + strParameterName + "'");				
				if(rows.Length > 0)
					strRes = rows[0][1].ToString();
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetParameter" , ex);
			}
			return strRes;
		}
		#endregion

		#region Variables
		public DataRow GetVariable(int intIdVariable)
		{
			DataRow variableRow = null;
			try
			{
				// Primary-key lookup; null when the variable does not exist.
				variableRow = dsDataBase.Variables.FindByIdVariable(intIdVariable);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetVariable" , ex);
			}
			return variableRow;				
		}

		public string GetVariableName(int intIdVariable)
		{
			string strName = "";
			try
			{
				// An unknown id returns an empty string rather than null.
				PeCoGraphDataSet.VariablesRow variableRow = dsDataBase.Variables.FindByIdVariable(intIdVariable);
				if(variableRow != null)
					strName = variableRow.Nombre;
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetVariableName" , ex);
			}
			return strName;
		}

		public DataView GetVariablesShopDataView(int intIdShop)
		{
			DataView vue = null;
			try
			{
				// Query run by the data access layer, so pending in-memory edits are not
				// guaranteed to be reflected.
				vue = dataAccess.GetVariablesShop(intIdShop);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetVariablesShopDataView" , ex);
			}
			return vue;
		}

		public DataView GetVariablesDataView()
		{
			DataView vue = null;
			try
			{
				// Every variable of every shop, sorted by name, current rows only.
				vue = new DataView(dsDataBase.Tables["Variables"], "", "Nombre ASC", DataViewRowState.CurrentRows);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetVariablesDataView" , ex);
			}
			return vue;
		}

		public DataRow[] GetVariablesShop(int intIdShop)
		{
			DataRow[] vue = null;
			try
			{
				// The variables of one shop sorted by name, taken from dsDataBase, so unsaved
				// additions appear.
				vue = dsDataBase.Variables.Select("IdTienda = " + intIdShop, "Nombre ASC");
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetVariablesShop" , ex);
			}
			return vue;
		}

		public DataView GetVariablesGroup(int intIdGroup)
		{
			DataView vue = null;
			try
			{
				// Delegated to the data access layer.
				vue = dataAccess.GetVariablesGroup(intIdGroup);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetVariablesGroup" , ex);
			}
			return vue;
		}
        public DataView GetVariablesGroups()
        {
            DataView vue = null;
            try
            {
                // Delegated to the data access layer.
                vue = dataAccess.GetVariablesGroups();
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("CounterGraphDataBusiness", "GetVariablesGroups", ex);
            }
            return vue;
        }

		/// <summary>
		/// True as soon as one counter linked to the variable has Importado set, which marks the
		/// counters of external units. A link whose counter row is missing throws on the property
		/// access, and the catch returns false.
		/// </summary>
		public bool VariablaHasImported(int intIdVariable)
		{
			bool blVariableHasCountImport = false;
			try
			{
				DataRow[] cvRows = dsDataBase.ContadoresVariables.Select("IdVariable = " + intIdVariable);
				if(cvRows.Length > 0)
				{
					foreach (DataRow cvRow in cvRows)
					{
						PeCoGraphDataSet.ContadoresRow contRow = dsDataBase.Contadores.FindByIdContador(Convert.ToInt32(cvRow["IdContador"]));
						if(contRow.Importado)
						{
							blVariableHasCountImport = true;
							break;
						}
					}
				}
			}
			catch(Exception ex)
			{
				blVariableHasCountImport = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "VariablaHasImported" , ex);
			}
			return blVariableHasCountImport;
		}

		/// <summary>
		/// Variable names need to be unique only within one shop; the variable's own id is
		/// excluded.
		/// </summary>
		public bool ExistNameVariable(int intIdShop, int intIdVariable, string strName)
		{
			bool blExist = false;
			try
			{
				DataRow[] rows = dsDataBase.Variables.Select("Nombre = '" + strName + "'" + " AND IdTienda = " + intIdShop + " AND IdVariable <> " + intIdVariable);					
				if(rows.Length > 0)
					blExist = true;
			}
			catch(Exception ex)
			{
				blExist = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ExistNameVariable" , ex);
			}
			return blExist;
		}

		/// <summary>
		/// Returns the id only when exactly one variable of the shop has that name; 0 means none,
		/// more than one, or an error.
		/// </summary>
		public int GetIdVariableShop(int intIdShop, string strVariableName)
		{
			int intIdVariable = 0;
			try
			{
				DataRow[] rows = dsDataBase.Variables.Select("IdTienda = " + intIdShop + " AND Nombre = '" + strVariableName + "'");					
				if(rows.Length == 1)
					intIdVariable = Convert.ToInt32(rows[0]["IdVariable"]);
			}
			catch(Exception ex)
			{
				intIdVariable = 0;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetIdVariableShop" , ex);
			}
			return intIdVariable;
		}
		#endregion

		#region Counters
		/// <summary>
		/// Counters come in In/Out pairs, so the pair count is the row count halved with integer
		/// division: 6 rows give 3 and an odd 7 also gives 3.
		/// </summary>
		public int GetNumCountersUnit(int intIdUnit)
		{
			int intNumCounters = 0;
			try
			{
				int intRows = dsDataBase.Contadores.Select("IdEquipo = " + intIdUnit, "Nombre ASC").Length;
				intNumCounters = intRows/2;
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetNumCountersUnit" , ex);
			}	
			return intNumCounters;
		}

		public DataRow[] GetCountersUnit(int intIdUnit)
		{
			DataRow[] Rows = null;
			try
			{
				// Sorted by name; zero padding such as "PeCo01In" keeps the counter numbers in
				// numeric order.
				Rows = dsDataBase.Contadores.Select("IdEquipo = " + intIdUnit, "Nombre ASC");
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetCountersUnit" , ex);
			}
			return Rows;
		}

		public DataView GetCountersVariableDataView(int intIdVariable)
		{
			DataView vue = null;
			try
			{
				// Delegated to the data access layer.
				vue = dataAccess.GetCountersVariable(intIdVariable);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetCountersVariableDataView" , ex);
			}
			return vue;
		}

		/// <summary>
		/// Builds one string[3] per linked counter: the counter id, the unit name and the counter
		/// name, in that order. Imported counters and counters whose unit cannot be found are left
		/// out, so the list can be shorter than the number of links.
		/// </summary>
		public ArrayList GetStringCountersVariable(int intIdVariable)
		{
			ArrayList arrListCounterVariable = new ArrayList();
			try
			{
				DataRow[] rows = dsDataBase.ContadoresVariables.Select("IdVariable = " + intIdVariable);
				foreach(DataRow row in rows)
				{
					string[] cmItem = new string[3];
					PeCoGraphDataSet.ContadoresRow counterRow = dsDataBase.Contadores.FindByIdContador(Convert.ToInt32(row["IdContador"]));
					if(counterRow != null && !counterRow.Importado)
					{
						cmItem[0] = counterRow.IdContador.ToString();
						cmItem[2] = counterRow.Nombre;
						PeCoGraphDataSet.EquiposRow unitRow = dsDataBase.Equipos.FindByIdEquipo(counterRow.IdEquipo);
						if(unitRow != null)
						{
							cmItem[1] = unitRow.Nombre;
							arrListCounterVariable.Add(cmItem);
						}
					}
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetStringCountersVariable" , ex);
			}
			return arrListCounterVariable;
		}

		/// <summary>
		/// Counts links across the whole group: for each member shop, every variable with the given
		/// name adds its number of linked counters. Two shops whose TotalIn variables have 4 and 6
		/// linked counters give 10.
		/// </summary>
		public int GetCountersVarGroup(int intIdGroup, string strVariable)
		{
			int intNumCounters = 0;
			try
			{
				DataRow[] rows = dsDataBase.GruposTiendas.Select("IdGrupo = " + intIdGroup);
				foreach(DataRow  row in rows)
				{
					DataRow[] rows2 = dsDataBase.Variables.Select("IdTienda = " + row["IdTienda"] + " AND Nombre = '" + strVariable + "'");
					foreach(DataRow row2 in rows2)
					{
						intNumCounters += dsDataBase.ContadoresVariables.Select("IdVariable = " + row2["IdVariable"]).Length;
					}
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetCountersVarGroup" , ex);
			}
			return intNumCounters;
		}

		/// <summary>
		/// Summarises a variable's links per unit. Each entry is a DictionaryEntry with the unit id
		/// as key and an int[8] as value, one slot per counter number. An In link adds 1 and an Out
		/// link adds 2, so 3 means both. Links to PeCo01In, PeCo01Out and PeCo03In on one unit give
		/// {3,0,1,0,0,0,0,0}. Entries come out in Hashtable order, which is not sorted.
		/// </summary>
		public ArrayList GetCountersVariable(int intIdVariable)
		{
			ArrayList arrListCounterVariable = new ArrayList();
			try
			{
				System.Collections.Hashtable htCountersVariables = new Hashtable();
				DataRow[] rows = dsDataBase.ContadoresVariables.Select("IdVariable = " + intIdVariable);
				foreach (DataRow row in rows)
				{
					DataRow[] Rows = dsDataBase.Contadores.Select("IdContador = " + row["IdContador"], "Nombre ASC");
					if(Rows.Length == 1)
					{
						DataRow rowCounter = Rows[0];
						// The array is created the first time a unit is seen. Only that first
						// counter decides whether slot 0 starts at 1 for an external unit;
						// ExternalCount names then match no branch below and add nothing.
						if (htCountersVariables[rowCounter["IdEquipo"]] == null)
						{
                            if (rowCounter["Nombre"].ToString().IndexOf(CONST_EXTERNALCOUNT) >= 0)
                                htCountersVariables.Add(rowCounter["IdEquipo"], new int[] { 1, 0, 0, 0, 0, 0, 0, 0 });
                            else
                                htCountersVariables.Add(rowCounter["IdEquipo"], new int[] { 0, 0, 0, 0, 0, 0, 0, 0 });
						}
                        int[] arrInt = (int[])htCountersVariables[rowCounter["IdEquipo"]];
                        // Names are compared exactly, so only the padded form from AddCountersNum,
                        // such as "PeCo01In", is recognised.
                        if (rowCounter["Nombre"].ToString() == CONST_PECOSIN[0])
                            arrInt[0] += 1;
                        else if (rowCounter["Nombre"].ToString() == CONST_PECOSIN[1])
                            arrInt[1] += 1;
                        else if (rowCounter["Nombre"].ToString() == CONST_PECOSIN[2])
                            arrInt[2] += 1;
                        else if (rowCounter["Nombre"].ToString() == CONST_PECOSIN[3])
                            arrInt[3] += 1;
                        else if (rowCounter["Nombre"].ToString() == CONST_PECOSIN[4])
                            arrInt[4] += 1;
                        else if (rowCounter["Nombre"].ToString() == CONST_PECOSIN[5])
                            arrInt[5] += 1;
                        else if (rowCounter["Nombre"].ToString() == CONST_PECOSIN[6])
                            arrInt[6] += 1;
                        else if (rowCounter["Nombre"].ToString() == CONST_PECOSIN[7])
                            arrInt[7] += 1;
                        else if (rowCounter["Nombre"].ToString() == CONST_PECOSOUT[0])
                            arrInt[0] += 2;
                        else if (rowCounter["Nombre"].ToString() == CONST_PECOSOUT[1])
                            arrInt[1] += 2;
                        else if (rowCounter["Nombre"].ToString() == CONST_PECOSOUT[2])
                            arrInt[2] += 2;
                        else if (rowCounter["Nombre"].ToString() == CONST_PECOSOUT[3])
                            arrInt[3] += 2;
                        else if (rowCounter["Nombre"].ToString() == CONST_PECOSOUT[4])
                            arrInt[4] += 2;
                        else if (rowCounter["Nombre"].ToString() == CONST_PECOSOUT[5])
                            arrInt[5] += 2;
                        else if (rowCounter["Nombre"].ToString() == CONST_PECOSOUT[6])
                            arrInt[6] += 2;
                        else if (rowCounter["Nombre"].ToString() == CONST_PECOSOUT[7])
                            arrInt[7] += 2;
                        htCountersVariables[rowCounter["IdEquipo"]] = arrInt;
					}
				}

				// The hashtable is copied into an ArrayList of DictionaryEntry items, so callers
				// read Key and Value.
				foreach (DictionaryEntry htItem in htCountersVariables)
				{
					arrListCounterVariable.Add(htItem);
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetCountersVariable" , ex);
			}
			return arrListCounterVariable;
		}

		/// <summary>
		/// Name of the first imported counter linked to the variable, or an empty string when there
		/// is none. This pairs with AddCounterExternalVariable, which links at most one such
		/// counter per call.
		/// </summary>
		public string GetNameExternalCountVariable(int intIdVariable)
		{
			string strName = "";
			try
			{
				DataRow[] rows = dsDataBase.ContadoresVariables.Select("IdVariable = " + intIdVariable);
				foreach(DataRow  row in rows)
				{
					PeCoGraphDataSet.ContadoresRow countRow = dsDataBase.Contadores.FindByIdContador(Convert.ToInt32(row["IdContador"]));
					if(countRow.Importado)
					{
						strName = countRow.Nombre;
						break;
					}
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetNameExternalCountVariable" , ex);
			}
			return strName;
		}

        /// <summary>
        /// Predicts which external counter AddCounterExternalVariable would take: the first counter
        /// of the shop's ExternalUnit, in name order, that no variable uses. It returns an empty
        /// string when all are used. When the shop has no external unit it returns the first name,
        /// because creating the unit adds that counter first.
        /// </summary>
        public string GetNextNameExternalCount(int intIdShop)
        {
            string strNext = "";
            try
            {
                DataRow[] Rows = dsDataBase.Equipos.Select("IdTienda = " + intIdShop + " AND Nombre = 'ExternalUnit'", "Nombre ASC");
                if (Rows.Length > 0)
                {
                    // The external unit is matched by the literal name, and only the first match
                    // is used if several exist.
                    DataRow[] Rows2 = dsDataBase.Contadores.Select("IdEquipo = " + Rows[0]["IdEquipo"].ToString(), "Nombre ASC");
                    foreach (DataRow rowCont in Rows2)
                    {
                        DataRow[] Rows3 = dsDataBase.ContadoresVariables.Select("IdContador = " + rowCont["IdContador"].ToString());
                        if (Rows3.Length == 0)
                        {
                            strNext = rowCont["Nombre"].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    strNext = CONST_EXTERNALCOUNTS[0];
                }
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("CounterGraphDataBusiness", "GetNextNameExternalCount", ex);
            }
            return strNext;
        }

		public bool ExistCounterVariable(int intIdVariable, int intIdCounter)
		{
			bool blExist = false;
			try
			{
				PeCoGraphDataSet.ContadoresVariablesRow rowCV = dsDataBase.ContadoresVariables.FindByIdVariableIdContador(intIdVariable,intIdCounter);
				if(rowCV != null)
					blExist = true;
			}
			catch(Exception ex)
			{
				blExist = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ExistCounterVariable" , ex);
			}
			return blExist;
		}
		#endregion

		#region Charts
		public int GetNumCharts()
		{
			int res = 0;
			try
			{
				// Rows.Count includes rows deleted in memory but not yet saved.
				res = dsDataBase.Charts.Rows.Count;
			}
			catch(Exception ex)
			{
				res = 0;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ExistCounterVariable" , ex);
			}
			return res;			
		}

		/// <summary>
		/// With blWithCluster false, the chart whose ID is 6 is left out; with true, the empty
		/// filter returns every chart.
		/// </summary>
		public DataRow[] GetCharts(bool blWithCluster)
		{
			DataRow[] Rows = null;
			try
			{
                string strFilter = "";
                if (!blWithCluster)
                    strFilter = "[ID] <> 6";
                Rows = dsDataBase.Charts.Select(strFilter);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetCharts" , ex);
			}
			return Rows;
		}

		public DataRow GetChart(int intIdChart)
		{
			DataRow chartRow = null;
			try
			{
				// null unless exactly one chart has the id.
				DataRow[] chartRows = dsDataBase.Charts.Select("ID = " + intIdChart);
				if(chartRows.Length == 1)
				{
					chartRow = chartRows[0];
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "GetChart" , ex);
			}
			return chartRow;
		}

        /// <summary>
        /// The new chart takes ID = row count + 1, so 5 charts give ID 6; this relies on the
        /// existing IDs running from 1 to the count without gaps. The row is only added in memory,
        /// and UpdateDataBaseCharts writes it.
        /// </summary>
        public void AddNewChart(string Name, string Comment, int Type, string BackColor, string BackGradientEndColor, string Serie1Color, string Serie1BackGradientEndColor, string Serie2Color, string Serie2BackGradientEndColor, string AreaBackColor, string AreaBackGradientEndColor, int FontSizeAxisX, int X_Range_Type, int X_Tick_Type, int X_Tick_Definition, int X_Start_Interval1, int X_Start_Interval2, int X_Interval_Length, int Y_Scale, int Y_Total_Counts)
        {
            try
            {
                int id = dsDataBase.Charts.Rows.Count;
                id++;
                dsDataBase.Charts.AddChartsRow(id, Name, Comment, Type, BackColor, BackGradientEndColor, Serie1Color, Serie1BackGradientEndColor, Serie2Color, Serie2BackGradientEndColor, AreaBackColor, AreaBackGradientEndColor, FontSizeAxisX, X_Range_Type, X_Tick_Type, X_Tick_Definition, X_Start_Interval1, X_Start_Interval2, X_Interval_Length, Y_Scale, Y_Total_Counts);
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("CounterGraphDataBusiness", "AddNewChart", ex);
            }
        }

		public void UpdateNameChart(int intIdChart, string strName)
		{
			try
			{
				// An unknown id leaves row null, and the assignment throws into the catch.
				PeCoGraphDataSet.ChartsRow row = dsDataBase.Charts.FindByID(intIdChart);
				row.Name = strName;
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "UpdateNameChart" , ex);
			}		
		}

		public void UpdateDataBaseCharts()
		{
			try
			{
				// Writes all pending chart changes, including those from AddNewChart and
				// UpdateNameChart.
				dataAccess.UpdateCharts(dsDataBase);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "UpdateDataBaseCharts" , ex);
			}
		}
		#endregion

		/// <summary>
		/// Sets or creates a parameter and writes the Parametros changes at once. A null or empty
		/// value makes the whole call do nothing, so a parameter cannot be cleared through this
		/// method. When several rows share the name, only the first is updated.
		/// </summary>
		public void UpdateParameter(string strName, string strValue)
		{
            if (!string.IsNullOrEmpty(strValue))
            {
                try
                {
                    DataRow[] rows = dsDataBase.Parametros.Select("Nombre = '" + strName + "'");
                    if (rows.Length >= 1)
                    {
                        PeCoGraphDataSet.ParametrosRow row = (PeCoGraphDataSet.ParametrosRow)rows[0];
                        row.Valor = strValue;
                    }
                    else
                    {
                        dsDataBase.Parametros.AddParametrosRow(strName, strValue);
                    }
                    // Saved immediately, unlike most edits in this class, which wait for an
                    // UpdateDataBase* call.
                    dataAccess.UpdateParametros(dsDataBase);
                }
                catch (Exception ex)
                {
                    MsgError.UnexpectedError("CounterGraphDataBusiness", "UpdateParameter", ex);
                }
            }
		}

		#region Add-Update-Delete
		#region Shops
		/// <summary>
		/// Adds a shop in memory and returns its id, or 0 on failure. Empty text fields are stored
		/// as null. The shop also gets a TotalIn variable and joins the all-shops group in the same
		/// step, so a new shop always has both.
		/// </summary>
		public int AddShop(string strName, string strAddress, string strCity, string strZIP, string strState, string strCountry, string strComments, string strFormula)
		{
			int intIdShop = 0;
			try
			{
				#region Nullificar
				string strNul_Name = null;
				string strNul_Address = null;
				string strNul_City = null;
				string strNul_ZIP = null;
				string strNul_State = null;
				string strNul_Country = null;
				string strNul_Comments = null;
				if(strName!=null && strName.Length>0)
					strNul_Name = strName;
				if(strAddress!=null && strAddress.Length>0)
					strNul_Address = strAddress;
				if(strCity!=null && strCity.Length>0)
					strNul_City = strCity;
				if(strZIP!=null && strZIP.Length>0)
					strNul_ZIP = strZIP;
				if(strState!=null && strState.Length>0)
					strNul_State = strState;
				if(strCountry!=null && strCountry.Length>0)
					strNul_Country = strCountry;
				if(strComments!=null && strComments.Length>0)
					strNul_Comments = strComments;
				#endregion
				PeCoGraphDataSet.TiendasRow rowShops = dsDataBase.Tiendas.AddTiendasRow(strNul_Name, strNul_Address, strNul_City, strNul_ZIP, strNul_State, strNul_Country, strNul_Comments, strFormula);
				if(rowShops != null)
				{
					intIdShop = rowShops.IdTienda;

					// A new TotalIn variable has zero limits, no zero warnings and -1 for both
					// operand ids, the same defaults the import uses.
					AddVariable(intIdShop, CONST_TOTALIN, (int)VariablesType.Calculated, 0, 0, false, false, false, false, false, false, false, -1, -1);
					// Joins the shop to the all-shops group only when exactly one such group
					// exists.
					AddToGroupAll(intIdShop);
				}
			}
			catch(Exception ex)
			{
				intIdShop = 0;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "AddShop" , ex);
			}
			return intIdShop;
		}

		private void AddToGroupAll(int intIdShop)
		{
			try
			{
				DataRow[] rows = dsDataBase.Grupos.Select("Todos = 1");					
				if(rows.Length == 1)
				{
					PeCoGraphDataSet.GruposRow row = (PeCoGraphDataSet.GruposRow)rows[0];
					dsDataBase.GruposTiendas.AddGruposTiendasRow(row.IdGrupo, intIdShop);
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "AddToGroupAll" , ex);
			}
		}

		/// <summary>
		/// Every field is overwritten, with empty strings stored as null. A null argument or an
		/// unknown shop id throws into the catch, and the method then returns false.
		/// </summary>
		public bool UpdateShop(int intIdShop, string strName, string strAddress, string strCity, string strZIP, string strState, string strCountry, string strComments, string strFormula)
		{
			bool blRes = false;
			try
			{
				PeCoGraphDataSet.TiendasRow shopRow = dsDataBase.Tiendas.FindByIdTienda(intIdShop);
				if(strName.Length>0)
					shopRow.Nombre = strName;
				else
					shopRow.Nombre = null;
				if(strAddress.Length>0)
					shopRow.Direccion = strAddress;
				else
					shopRow.Direccion = null;
				if(strCity.Length>0)
					shopRow.Ciudad = strCity;
				else
					shopRow.Ciudad = null;
				if(strZIP.Length>0)
					shopRow.CP = strZIP;
				else
					shopRow.CP = null;
				if(strState.Length>0)
					shopRow.Provincia = strState;
				else
					shopRow.Provincia = null;
				if(strCountry.Length>0)
					shopRow.Pais = strCountry;
				else
					shopRow.Pais = null;
				if(strComments.Length>0)
					shopRow.Comentarios = strComments;
				else
					shopRow.Comentarios = null;
                if (strFormula.Length > 0)
                    shopRow.Formula = strFormula;
                else
                    shopRow.Formula = null;
				blRes = true;
			}
			catch(Exception ex)
			{
				blRes = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "UpdateShop" , ex);
			}
			return blRes;
		}

		/// <summary>
		/// Deletes the shop with everything below it, children before the rows they point to: IP
		/// addresses and counter links, counters, units, variable links, variables, group
		/// memberships, and then the shop. Rows are only marked deleted until UpdateDataBaseShop or
		/// UpdateDeleteDataShop runs.
		/// </summary>
		public void RemoveShop(int intIdShop)
		{
			try
			{
				PeCoGraphDataSet.TiendasRow shopRow = dsDataBase.Tiendas.FindByIdTienda(intIdShop);
				if(shopRow != null)
				{
					foreach (PeCoGraphDataSet.EquiposRow unitRow in shopRow.GetEquiposRows())
					{
						foreach (PeCoGraphDataSet.DireccionesIPRow ipRow in unitRow.GetDireccionesIPRows())
						{
							ipRow.Delete();
						}
						foreach (PeCoGraphDataSet.ContadoresRow counterRow in unitRow.GetContadoresRows())
						{
							foreach (PeCoGraphDataSet.ContadoresVariablesRow countVarRow in counterRow.GetContadoresVariablesRows())
							{
								countVarRow.Delete();
							}
							counterRow.Delete();
						}
						unitRow.Delete();
					}

					foreach (PeCoGraphDataSet.VariablesRow variableRow in shopRow.GetVariablesRows())
					{
						foreach (PeCoGraphDataSet.ContadoresVariablesRow countVarRow in variableRow.GetContadoresVariablesRows())
						{
							countVarRow.Delete();
						}
						variableRow.Delete();
					}

					foreach (PeCoGraphDataSet.GruposTiendasRow groupShopRow in shopRow.GetGruposTiendasRows())
					{
						groupShopRow.Delete();
					}
					shopRow.Delete();
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "RemoveShop" , ex);
			}						
		}

		/// <summary>
		/// Unlike UpdateShop, this writes right away through the data access layer; an empty
		/// comment is stored as null.
		/// </summary>
		public void UpdateCommentsShop(int intIdShop, string strComment)
		{
			try
			{
				PeCoGraphDataSet.TiendasRow shopRow = dsDataBase.Tiendas.FindByIdTienda(intIdShop);
				if(shopRow != null)
				{
					if(strComment.Length > 0)
						shopRow.Comentarios = strComment;
					else
						shopRow.Comentarios = null;
					dataAccess.UpdateCommentsShop(dsDataBase);
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "UpdateCommentsShop" , ex);
			}		
		}

		/// <summary>
		/// Writes deletions first, then insertions, then updates, and reloads. Each call receives
		/// the whole dataset, so the pending changes written are whatever the data access layer
		/// takes from each table.
		/// </summary>
		public void UpdateDataBaseShop()
		{
			try
			{
				dataAccess.UpdateDeleteTiendas(dsDataBase);
				dataAccess.UpdateAddTiendas(dsDataBase);
				dataAccess.UpdateUpdTiendas(dsDataBase);
				// The data layer refills the same dataset object, so views obtained earlier from
				// dsDataBase show the current data.
				dsDataBase = dataAccess.GetDataShops();
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "UpdateDataBaseShop" , ex);
			}
		}

		/// <summary>
		/// Writes only the pending deletions and then reloads the shop data.
		/// </summary>
		public void UpdateDeleteDataShop()
		{
			try
			{
				dataAccess.UpdateDeleteTiendas(dsDataBase);
				dsDataBase = dataAccess.GetDataShops();
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "UpdateDeleteDataShop" , ex);
			}
		}

		/// <summary>
		/// Rejects pending changes in every table of the dataset, not only shops, so unsaved unit,
		/// variable or group edits are lost too.
		/// </summary>
		public void CancelDataShop()
		{
			try
			{
				dsDataBase.RejectChanges();
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "CancelDataShop" , ex);
			}		
		}
		#endregion

		#region Units
		/// <summary>
		/// Adds a unit in memory and returns its id, or 0 on failure. Empty name, user or password
		/// become null, while location and unitType are stored as given. An external unit also gets
		/// one imported counter per CONST_EXTERNALCOUNTS name, six in all.
		/// </summary>
		public int AddUnit(int intIdShop, string strName, string strUsername, string strPass, bool blExtern, string location, string unitType)
		{
			int intIdUnit = 0;
			try
			{
				#region Nullificar
				string strNul_Name = null;
				string strNul_Username = null;
				string strNul_Pass = null;

				if(strName!=null && strName.Length>0)
					strNul_Name = strName;

				if(strUsername!=null && strUsername.Length>0)
					strNul_Username = strUsername;

				if(strPass!=null && strPass.Length>0)
					strNul_Pass = strPass;

				#endregion
				PeCoGraphDataSet.EquiposRow rowUnits = dsDataBase.Equipos.AddEquiposRow(intIdShop, strNul_Name, strNul_Username, strNul_Pass, blExtern, location, unitType);
				if(rowUnits != null)
				{
					intIdUnit = rowUnits.IdEquipo;

					if(blExtern)
					{
						for (int i = 0; i < (CONST_EXTERNALCOUNTS.Length); i++)
						{
							AddCounter(intIdUnit, CONST_EXTERNALCOUNTS[i], true, false);
						}
					}
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "AddUnit" , ex);
			}
			return intIdUnit;
		}

		/// <summary>
		/// Overwrites every field. A shop id of 0 or less keeps the current shop, and empty strings
		/// become null. A null string argument or an unknown unit makes the call return false.
		/// </summary>
		public bool UpdateUnit(int intIdUnit, int intIdShop, string strName, string strUsername, string strPass, bool blExtern, string location, string unitType)
		{
			bool blRes = false;
			try
			{
				PeCoGraphDataSet.EquiposRow unitRow = dsDataBase.Equipos.FindByIdEquipo(intIdUnit);
				if(intIdShop > 0)
					unitRow.IdTienda = intIdShop;
				if(strName.Length>0)
					unitRow.Nombre = strName;
				else
					unitRow.Nombre = null;
				if(strUsername.Length>0)
					unitRow.Usuario = strUsername;
				else
					unitRow.Usuario = null;
				if(strPass.Length>0)
					unitRow.Password = strPass;
				else
					unitRow.Password = null;
				unitRow.Externo = blExtern;
                if (location.Length > 0)
                    unitRow.Location = location;
                else
                    unitRow.Location = null;
                if (unitType.Length > 0)
                    unitRow.UnitType = unitType;
                else
                    unitRow.UnitType = null;
				blRes = true;
			}
			catch(Exception ex)
			{
				blRes = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "UpdateUnit" , ex);
			}
			return blRes;
		}

		/// <summary>
		/// Same cascade as RemoveShop, limited to one unit: addresses, counter links, counters,
		/// then the unit. The shop's variables stay, though they may lose links.
		/// </summary>
		public void RemoveUnit(int intIdUnit)
		{
			try
			{
				PeCoGraphDataSet.EquiposRow unitRow = dsDataBase.Equipos.FindByIdEquipo(intIdUnit);
				if(unitRow != null)
				{
					foreach (PeCoGraphDataSet.DireccionesIPRow ipRow in unitRow.GetDireccionesIPRows())
					{
						ipRow.Delete();
					}

					foreach (PeCoGraphDataSet.ContadoresRow counterRow in unitRow.GetContadoresRows())
					{
						foreach (PeCoGraphDataSet.ContadoresVariablesRow countVarRow in counterRow.GetContadoresVariablesRows())
						{
							countVarRow.Delete();
						}
						counterRow.Delete();
					}
					unitRow.Delete();
				}				
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "RemoveUnit" , ex);
			}		
		}

		/// <summary>
		/// Returns the distinct names of variables fed by any counter of the unit, leaving out
		/// TotalIn, TotalClicks and TotalRatio in any letter case. Duplicates are removed by a
		/// linear scan, so the list keeps first-seen order.
		/// </summary>
		public ArrayList VerifyRelationVariablesWithUnit(int intIdUnit)
		{
			ArrayList arrList = new ArrayList();
			try
			{
				PeCoGraphDataSet.EquiposRow rowUnit = dsDataBase.Equipos.FindByIdEquipo(intIdUnit);

				foreach (PeCoGraphDataSet.ContadoresRow rowCounter in rowUnit.GetContadoresRows())
				{
					foreach (PeCoGraphDataSet.ContadoresVariablesRow rowCountVar in rowCounter.GetContadoresVariablesRows())
					{
						string strName = rowCountVar.VariablesRow.Nombre;
						if(strName.ToUpper() != CONST_TOTALIN.ToUpper() && strName.ToUpper() != CONST_TOTALCLICKS.ToUpper() && strName.ToUpper() != CONST_TOTALRATIO.ToUpper())   
						{
							bool blExist = false;
							foreach (string strItem in arrList)
							{
								if(strItem == strName)
								{
									blExist = true;
									break;
								}
							}
							if(!blExist)
								arrList.Add(strName);
						}
					}					
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "VerifyRelationVariablesWithUnit" , ex);
			}
			return arrList;
		}

		/// <summary>
		/// Accepts changes on the unit row alone; its addresses and counters keep their pending
		/// state. An unknown unit throws into the catch.
		/// </summary>
		public void AcceptChangesUnit(int intIdUnit)
		{
			try
			{
				DataRow unitRow = this.GetUnit(intIdUnit);
				if(unitRow.RowState!=DataRowState.Unchanged)
					unitRow.AcceptChanges();				
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "AcceptChangesUnit" , ex);
			}
		}

		/// <summary>
		/// Reverts only the unit row; an added unit row that is rejected is removed from the table.
		/// </summary>
		public void RejectChangesUnit(int intIdUnit)
		{
			try
			{
				DataRow unitRow = this.GetUnit(intIdUnit);
				if(unitRow.RowState!=DataRowState.Unchanged)
					unitRow.RejectChanges();				
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "RejectChangesUnit" , ex);
			}
		}

		/// <summary>
		/// Ids of 0 or less are skipped, which covers a unit that has not been created yet.
		/// </summary>
		private void AcceptChangesIPsUnit(int intIdUnit)
		{
			try
			{
				if(intIdUnit>0)
				{
					DataRow[] ipRows = this.GetIpsUnit(intIdUnit);
					foreach (DataRow ipRow in ipRows)
					{
						if(ipRow.RowState!=DataRowState.Unchanged)
							ipRow.AcceptChanges();	
					}
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "AcceptChangesIPsUnit" , ex);
			}
		}

		/// <summary>
		/// Reverts each changed address of the unit; rejecting an added row removes it from the
		/// table.
		/// </summary>
		public void RejectChangesIPsUnit(int intIdUnit)
		{
			try
			{
				if(intIdUnit>0)
				{
					DataRow[] ipRows = this.GetIpsUnit(intIdUnit);
					foreach (DataRow ipRow in ipRows)
					{
						if(ipRow.RowState!=DataRowState.Unchanged)
							ipRow.RejectChanges();	
					}
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "RejectChangesIPsUnit" , ex);
			}
		}

		/// <summary>
		/// Adds an address in memory and returns its id, or 0; an empty address or port is stored
		/// as null. The default flag is stored as given, so callers clear other defaults first with
		/// UpdateByDefaultFalse.
		/// </summary>
		public int AddIPAddress(int intIdUnit, string strIPAddress, string strPort, bool blDefault)
		{
			int intIdIP = 0;
			try
			{
				#region Nullificar
				string strNul_IPAddress = null;
				string strNul_Port = null;
				if(strIPAddress!=null && strIPAddress.Length>0)
					strNul_IPAddress = strIPAddress;
				if(strPort!=null && strPort.Length>0)
					strNul_Port = strPort;
				#endregion
				PeCoGraphDataSet.DireccionesIPRow rowIP = dsDataBase.DireccionesIP.AddDireccionesIPRow(intIdUnit, strNul_IPAddress, strNul_Port, blDefault);
				if(rowIP != null)
				{
					intIdIP = rowIP.IdIP;
				}
			}
			catch(Exception ex)
			{
				intIdIP = 0;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "AddIPAddress" , ex);
			}
			return intIdIP;
		}

		/// <summary>
		/// An unknown id leaves ipRow null and the first assignment throws into the catch; a null
		/// string argument does the same.
		/// </summary>
		public void UpdateIPAddress(int intIdIP, string strIPAddress, string strPort, bool blDefault)
		{
			try
			{
				PeCoGraphDataSet.DireccionesIPRow ipRow = dsDataBase.DireccionesIP.FindByIdIP(intIdIP);
				if(strIPAddress.Length>0)
					ipRow.DireccionIP = strIPAddress;
				else
					ipRow.DireccionIP = null;
				if(strPort.Length>0)
					ipRow.Puerto = strPort;
				else
					ipRow.Puerto = null;
				ipRow.Primaria = blDefault;
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "UpdateIPAddress" , ex);
			}
		}

		public void DeleteIPAddress(int intIdIP)
		{
			try
			{
				PeCoGraphDataSet.DireccionesIPRow ipRow = dsDataBase.DireccionesIP.FindByIdIP(intIdIP);
				if(ipRow != null)
				{
					// Only marked deleted; it is written when the shop or unit data is saved.
					ipRow.Delete();
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "DeleteIPAddress" , ex);
			}		
		}

		/// <summary>
		/// Clears the primary flag on every address of the unit. Calling this before marking a new
		/// default keeps at most one primary address, which GetUnitIpDefault needs because it
		/// ignores a unit with several.
		/// </summary>
		public void UpdateByDefaultFalse(int intIdUnit)
		{
			try
			{
				DataRow[] ipRows = this.GetIpsUnit(intIdUnit);
				foreach (DataRow row in ipRows)
				{
					row["Primaria"] = false;
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "UpdateByDefaultFalse" , ex);
			}
		}
		#endregion

		#region Variables
		/// <summary>
		/// Adds a variable in memory and returns its id, or 0. Only the name is turned into null
		/// when empty; every other value is stored as passed.
		/// </summary>
		public int AddVariable(int intIdShop, string strName, int intIdTipoVariable, double maximum, double minimum, bool zeroAdviseL, bool zeroAdviseM, bool zeroAdviseX, bool zeroAdviseJ, bool zeroAdviseV, bool zeroAdviseS, bool zeroAdviseD, int variableA, int variableB)
		{
			int intIdVariable = 0;
			try
			{
				#region Nullificar
				string strNul_Name = null;
				if(strName!=null && strName.Length>0)
					strNul_Name = strName;
				#endregion
				PeCoGraphDataSet.VariablesRow rowVariables = dsDataBase.Variables.AddVariablesRow(intIdShop, strNul_Name, intIdTipoVariable, maximum, minimum, zeroAdviseL, zeroAdviseM, zeroAdviseX, zeroAdviseJ, zeroAdviseV, zeroAdviseS, zeroAdviseD, variableA, variableB);
				if(rowVariables != null)
				{
					intIdVariable = rowVariables.IdVariable;
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "AddVariable" , ex);
			}
			return intIdVariable;
		}

        /// <summary>
        /// An empty name keeps the current one, while every other field is always overwritten. An
        /// unknown variable returns false.
        /// </summary>
        public bool UpdateVariable(int intIdVariable, string strName, int intIdTipoVariable, double maximum, double minimum, bool zeroAdviseL, bool zeroAdviseM, bool zeroAdviseX, bool zeroAdviseJ, bool zeroAdviseV, bool zeroAdviseS, bool zeroAdviseD, int variableA, int variableB)
		{
			bool blRes = false;
			try
			{
				PeCoGraphDataSet.VariablesRow variableRow = dsDataBase.Variables.FindByIdVariable(intIdVariable);
				if(strName.Length > 0)
					variableRow.Nombre = strName;
                variableRow.IdTipoVariable = intIdTipoVariable;
                variableRow.Maximum = maximum;
                variableRow.Minimum = minimum;
                variableRow.ZeroAdviseL = zeroAdviseL;
                variableRow.ZeroAdviseM = zeroAdviseM;
                variableRow.ZeroAdviseX = zeroAdviseX;
                variableRow.ZeroAdviseJ = zeroAdviseJ;
                variableRow.ZeroAdviseV = zeroAdviseV;
                variableRow.ZeroAdviseS = zeroAdviseS;
                variableRow.ZeroAdviseD = zeroAdviseD;
                variableRow.VariableA = variableA;
                variableRow.VariableB = variableB;
				blRes = true;
			}
			catch(Exception ex)
			{
				blRes = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "UpdateVariable" , ex);
			}
			return blRes;
		}

		/// <summary>
		/// Removes the variable's counter links first and then the variable; the counters
		/// themselves stay.
		/// </summary>
		public void RemoveVariable(int intIdVariable)
		{
			try
			{
				PeCoGraphDataSet.VariablesRow rowVariable = dsDataBase.Variables.FindByIdVariable(intIdVariable);
				if(rowVariable != null)
				{
					foreach (PeCoGraphDataSet.ContadoresVariablesRow rowCounterVariable in rowVariable.GetContadoresVariablesRows())
					{
						rowCounterVariable.Delete();
					}
					rowVariable.Delete();
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "RemoveVariable" , ex);
			}
		}

		/// <summary>
		/// The table is keyed by the variable and counter ids together, so adding a pair that
		/// already exists breaks that key and ends in the catch.
		/// </summary>
		public void AddCounterVariable(int intIdVariable, int intIdCounter)
		{
			try
			{
				dsDataBase.ContadoresVariables.AddContadoresVariablesRow(intIdVariable, intIdCounter);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "AddCounterVariable" , ex);
			}			
		}

		public void DeleteCounterVariable(int intIdVariable, int intIdCounter)
		{
			try
			{
				// Deleting a link that does not exist does nothing.
				PeCoGraphDataSet.ContadoresVariablesRow cvRow = dsDataBase.ContadoresVariables.FindByIdVariableIdContador(intIdVariable, intIdCounter);
				if(cvRow != null)
					cvRow.Delete();
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "DeleteCounterVariable" , ex);
			}			
		}


		/// <summary>
		/// Accepts pending changes on the variable row alone; its links keep their state.
		/// </summary>
		public void AcceptChangesVariable(int intIdVariable)
		{
			try
			{
				DataRow variableRow = this.GetVariable(intIdVariable);
				if(variableRow.RowState!=DataRowState.Unchanged)
					variableRow.AcceptChanges();				
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "AcceptChangesVariable" , ex);
			}
		}

		/// <summary>
		/// Reverts the variable row alone; its links are not touched.
		/// </summary>
		public void RejectChangesVariable(int intIdVariable)
		{
			try
			{
				DataRow variableRow = this.GetVariable(intIdVariable);
				if(variableRow.RowState!=DataRowState.Unchanged)
					variableRow.RejectChanges();				
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "RejectChangesVariable" , ex);
			}
		}

		/// <summary>
		/// Links the variable to a free counter of the shop's external unit, the first one in
		/// select order that no variable uses. It returns false when every counter is taken. A shop
		/// without an external unit gets one, with six counters, and its first counter is linked.
		/// </summary>
		public bool AddCounterExternalVariable(int intIdVariable)
		{
			bool blRes = true;
			try
			{
				PeCoGraphDataSet.VariablesRow rowVariable = dsDataBase.Variables.FindByIdVariable(intIdVariable);
				if(rowVariable != null)
				{
					int intIdCounter = 0;
					// The external unit is matched by the literal name, and only the first match
					// is used.
					DataRow[] rows = dsDataBase.Equipos.Select("IdTienda = " + rowVariable.IdTienda + " AND Nombre = 'ExternalUnit'");
					if(rows.Length > 0)
					{
						DataRow[] rows2 = dsDataBase.Contadores.Select("IdEquipo = " + rows[0]["IdEquipo"].ToString());
						foreach (DataRow row in rows2)
						{
							DataRow[] rows3 = dsDataBase.ContadoresVariables.Select("IdContador = " + row["IdContador"].ToString());
							if(rows3.Length == 0)
							{
								intIdCounter = Convert.ToInt32(row["IdContador"]);
								break;
							}
						}
						if(intIdCounter != 0)
							dsDataBase.ContadoresVariables.AddContadoresVariablesRow(intIdVariable, intIdCounter);
						else
							blRes = false;
					}
					else
					{
						// AddUnit with blExtern true creates the six ExternalCount counters, so
						// the first one can be found right after.
						int intIdUnit = AddUnit(rowVariable.IdTienda, CONST_EXTERNALUNIT, null, null, true, "", "");
						DataRow[] rows4 = dsDataBase.Contadores.Select("Nombre = '" + CONST_EXTERNALCOUNTS[0] + "' AND IdEquipo = " + intIdUnit);
						if(rows4.Length == 1)
						{
							dsDataBase.ContadoresVariables.AddContadoresVariablesRow(intIdVariable, Convert.ToInt32(rows4[0]["IdContador"]));
						}
					}
				}
			}
			catch(Exception ex)
			{
				blRes = true;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "AddCounterExternalVariable" , ex);
			}			
			return blRes;
		}

		/// <summary>
		/// Removes the link between the variable and the first imported counter found among its
		/// links; links to ordinary counters stay.
		/// </summary>
		public void DeleteCounterExternalVariable(int intIdVariable)
		{
			try
			{
				DataRow[] rows = dsDataBase.ContadoresVariables.Select("IdVariable = " + intIdVariable);
				if(rows.Length > 0)
				{
					PeCoGraphDataSet.ContadoresRow counterRow;
					foreach (DataRow row in rows)
					{
						counterRow = dsDataBase.Contadores.FindByIdContador(Convert.ToInt32(row["IdContador"]));
						// A link whose counter row is missing throws here and ends in the catch.
						if(counterRow.Importado)
						{
							PeCoGraphDataSet.ContadoresVariablesRow rowCounterVariable = dsDataBase.ContadoresVariables.FindByIdVariableIdContador(intIdVariable, counterRow.IdContador);
							if(rowCounterVariable != null)
							{
								rowCounterVariable.Delete();
							}
							break;
						}
					}
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "DeleteCounterExternalVariable" , ex);
			}			
		}
		#endregion

		#region Group
		public void AddShopGroup(int intIdGroup, int intIdShop)
		{
			try
			{
				// A membership that already exists breaks the composite key and is reported
				// through the catch.
				dsDataBase.GruposTiendas.AddGruposTiendasRow(intIdGroup, intIdShop);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "AddShopGroup" , ex);
			}			
		}

		/// <summary>
		/// Removing a membership that does not exist does nothing.
		/// </summary>
		public void RemoveShopGroup(int intIdGroup, int intIdShop)
		{
			try
			{
				PeCoGraphDataSet.GruposTiendasRow rowGroup = dsDataBase.GruposTiendas.FindByIdGrupoIdTienda(intIdGroup,intIdShop);
				if(rowGroup != null)
				{
					rowGroup.Delete();
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "RemoveShopGroup" , ex);
			}						
		}

		public int AddGroup(string strName, string strComments)
		{
			int intIdGroup = 0;
			try
			{
				#region Nullificar
				string strNul_Name = null;
				string strNul_Comments = null;
				if(strName!=null && strName.Length>0)
					strNul_Name = strName;
				if(strComments!=null && strComments.Length>0)
					strNul_Comments = strComments;
				PeCoGraphDataSet.GruposRow rowGroups = dsDataBase.Grupos.AddGruposRow(strNul_Name, strNul_Comments, false);
				if(rowGroups != null)
				{
					intIdGroup = rowGroups.IdGrupo;
				}
				#endregion
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "AddGroup" , ex);
			}
			return intIdGroup;
		}

		/// <summary>
		/// Both fields are overwritten, with empty strings stored as null; a null argument or an
		/// unknown group returns false.
		/// </summary>
		public bool UpdateGroup(int intIdGroup, string strName, string strComments)
		{
			bool blRes = false;
			try
			{
				PeCoGraphDataSet.GruposRow groupRow = dsDataBase.Grupos.FindByIdGrupo(intIdGroup);
				if(strName.Length>0)
					groupRow.Nombre = strName;
				else
					groupRow.Nombre = null;
				if(strComments.Length>0)
					groupRow.Descripcion = strComments;
				else
					groupRow.Descripcion = null;
				blRes = true;
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "UpdateGroup" , ex);
			}
			return blRes;
		}

        /// <summary>
        /// Renames the all-shops group. If none exists, it creates one and adds every current shop,
        /// so later AddShop calls can join it. With more than one flagged group, nothing changes.
        /// </summary>
        public void UpdateNameGroupAll(string strName)
        {
            try
            {
                DataRow[] rows = dsDataBase.Grupos.Select("Todos = 1");
                if (rows.Length == 1)
                {
                    PeCoGraphDataSet.GruposRow row = (PeCoGraphDataSet.GruposRow)rows[0];
                    row.Nombre = strName;
                }
                else if (rows.Length == 0)
                {
                    PeCoGraphDataSet.GruposRow groupRow = dsDataBase.Grupos.AddGruposRow(strName, null, true);
                    foreach(PeCoGraphDataSet.TiendasRow rowShop in dsDataBase.Tiendas)
                    {
                        dsDataBase.GruposTiendas.AddGruposTiendasRow(groupRow.IdGrupo, rowShop.IdTienda);
                    }
                }
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("CounterGraphDataBusiness", "UpdateNameGroupAll", ex);
            }
        }

		/// <summary>
		/// Memberships are deleted before the group; the shops themselves are not touched.
		/// </summary>
		public void RemoveGroup(int intIdGroup)
		{
			try
			{
				PeCoGraphDataSet.GruposRow rowGroup = dsDataBase.Grupos.FindByIdGrupo(intIdGroup);
				if(rowGroup != null)
				{
					foreach (PeCoGraphDataSet.GruposTiendasRow rowGroupShop in rowGroup.GetGruposTiendasRows())
					{
						rowGroupShop.Delete();
					}
					rowGroup.Delete();
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "RemoveGroup" , ex);
			}		
		}

		/// <summary>
		/// Writes group deletions, additions and updates in that order and then reloads.
		/// </summary>
		public void UpdateDataBaseGroup()
		{
			try
			{
				dataAccess.UpdateDeleteGrupos(dsDataBase);
				dataAccess.UpdateAddGrupos(dsDataBase);
				dataAccess.UpdateUpdGrupos(dsDataBase);				
				dsDataBase = dataAccess.GetDataGroups();
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "UpdateDataBaseGroup" , ex);
			}
		}

		/// <summary>
		/// Writes immediately through the data access layer; an empty comment is stored as null.
		/// </summary>
		public void UpdateCommentsGroup(int intIdGroup, string strComment)
		{
			try
			{
				PeCoGraphDataSet.GruposRow groupRow = dsDataBase.Grupos.FindByIdGrupo(intIdGroup);
				if(groupRow != null)
				{
					if(strComment.Length > 0)
						groupRow.Descripcion = strComment;
					else
						groupRow.Descripcion = null;
					dataAccess.UpdateCommentsGroup(dsDataBase);
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "UpdateCommentsGroup" , ex);
			}		
		}

		/// <summary>
		/// Writes only the pending group deletions and reloads.
		/// </summary>
		public void UpdateDeleteDataGroup()
		{
			try
			{
				dataAccess.UpdateDeleteGrupos(dsDataBase);
				dsDataBase = dataAccess.GetDataGroups();
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "UpdateDeleteDataGroup" , ex);
			}
		}

		/// <summary>
		/// Like CancelDataShop, this rejects pending changes in every table of the dataset.
		/// </summary>
		public void CancelDataGroup()
		{
			try
			{
				dsDataBase.RejectChanges();
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "CancelDataGroup" , ex);
			}		
		}
		#endregion

        #region Prismafy
        /// <summary>
        /// True when any counter of the unit has IsAxClick set. There is no catch here, so a null
        /// value in that column makes the cast throw to the caller.
        /// </summary>
        public bool UnitHaveAxClick(int intIdUnit)
        {
            bool blIsAxClick = false;

            DataRow[] Rows = GetCountersUnit(intIdUnit);
            if (Rows != null && Rows.Length > 0)
            {
                for (int i = 0; i < Rows.Length; i++)
                {
                    DataRow dRow = Rows[i];
                    if ((bool)dRow["IsAxClick"])
                    {
                        blIsAxClick = true;
                        break;
                    }
                }
            }

            return blIsAxClick;
        }

        /// <summary>
        /// Sets IsAxClick on every counter of the unit and returns true only when at least one
        /// value actually changed, so the caller can tell whether anything needs saving.
        /// </summary>
        public bool UpdateCountersAxClick(int intIdUnit, bool isAxClick)
        {
            bool blChanged = false;

            DataRow[] Rows = GetCountersUnit(intIdUnit);
            if (Rows != null && Rows.Length > 0)
            {
                for (int i = 0; i < Rows.Length; i++)
                {
                    DataRow dRow = Rows[i];
                    if ((bool)dRow["IsAxClick"] != isAxClick)
                    {
                        blChanged = true;
                    }
                    dRow["IsAxClick"] = isAxClick;
                }
            }

            return blChanged;
        }

        /// <summary>
        /// Adds the In/Out pair for one counter number; the number is zero-padded to two digits, so
        /// 3 gives "PeCo03In" and "PeCo03Out". The In counter is linked to the shop's TotalIn only
        /// when the pair is not IsAxClick and exactly one TotalIn variable exists.
        /// </summary>
        public void AddCountersNum(int intIdUnit, int intNumCounter, bool isAxClick)
        {
            try
            {
                string strNameIn = "PeCo" + intNumCounter.ToString("00") + "In";
                int intIdCounterIn = AddCounter(intIdUnit, strNameIn, false, isAxClick);

                string strNameOut = "PeCo" + intNumCounter.ToString("00") + "Out";
                AddCounter(intIdUnit, strNameOut, false, isAxClick);

                int intIdVariable = 0;

                // An unknown unit leaves unitRow null, and reading the shop id throws into the
                // catch after both counters have already been added.
                PeCoGraphDataSet.EquiposRow unitRow = dsDataBase.Equipos.FindByIdEquipo(intIdUnit);
                int intIdShop = Convert.ToInt32(unitRow["IdTienda"]);

                DataRow[] rowsVariables = dsDataBase.Variables.Select("IdTienda = " + intIdShop + " AND Nombre = '" + CONST_TOTALIN + "'");
                if (rowsVariables.Length == 1 && !isAxClick)
                {
                    intIdVariable = Convert.ToInt32(rowsVariables[0]["IdVariable"]);
                    AddCounterVariable(intIdVariable, intIdCounterIn);
                }
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("CounterGraphDataBusiness", "AddCountersNum", ex);
            }
        }
        #endregion

        /// <summary>
        /// Adds one counter in memory and returns its id, or 0 on failure.
        /// </summary>
        public int AddCounter(int intIdUnit, string strName, bool blImport, bool isAxClick)
		{
			int intIdCounter = 0;
			try
			{
				PeCoGraphDataSet.ContadoresRow rowCounter = dsDataBase.Contadores.AddContadoresRow(intIdUnit, strName, blImport, isAxClick);
				if(rowCounter != null)
				{
					intIdCounter = rowCounter.IdContador;
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "AddCounter" , ex);
			}
			return intIdCounter;
		}

		/// <summary>
		/// Deletes every counter of the unit whose name contains the number's digits anywhere (a
		/// substring match, not an exact counter number), together with its variable links. Number
		/// 2 matches "PeCo02In" and "PeCo02Out".
		/// </summary>
		public void DeleteCounter(int intIdUnit, int intNumCounter)
		{
			try
			{
				DataRow[] Rows = dsDataBase.Contadores.Select("IdEquipo = " + intIdUnit + " AND Nombre LIKE '%" + intNumCounter.ToString() + "%'");
				foreach(DataRow row in Rows)
				{
					int intIdCounter = Convert.ToInt32(row["IdContador"]);
					PeCoGraphDataSet.ContadoresRow rowCounter = dsDataBase.Contadores.FindByIdContador(intIdCounter);
					foreach (PeCoGraphDataSet.ContadoresVariablesRow rowCV in rowCounter.GetContadoresVariablesRows())
					{
						rowCV.Delete();
					}
					rowCounter.Delete();
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "DeleteCounter" , ex);
			}		
		}
		#endregion

		#region Import 2.0
		/// <summary>
		/// Converts an old-format database. It opens the old file, copies the model into a
		/// temporary file and opens that, then imports shops, groups and parameters in that order.
		/// Groups and parameters look shops up by name, which is why the order matters. Both
		/// connections are closed before the temporary file replaces the original, because neither
		/// file may still be open at that point. A result other than OK leaves the original file in
		/// place.
		/// </summary>
		private TypeResImport ImportTo20(ref string strDBName)
		{
			TypeResImport eRes = TypeResImport.Failed;
			bool blRes = false;
			try
			{
				if(this.ConnectedOld(strDBName))
                    blRes = true;
				string strTmpDBName = "";
				if(blRes)
				{
                    string strFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Counter-Graph");
                    if (Directory.Exists(strFolder))
                    {
                        string strPath = Path.Combine(strFolder, "countergraph model_5_0.mdb");
                        // The temporary file is overwritten on every run, so a file left by an
                        // earlier failed import does not get in the way.
                        strTmpDBName = Path.Combine(strFolder, "Auxcountergraph.mdb");
                        if (File.Exists(strPath))
                        {
                            File.Copy(strPath, strTmpDBName, true);
                            blRes = this.ConnectedNew(strTmpDBName);
                        }
                        else
                        {
                            blRes = false;
                            eRes = TypeResImport.WithoutCountergraphModel;
                        }
                    }
                    else
                    {
                        blRes = false;
                        eRes = TypeResImport.WithoutConfiguratonPath;
                    }
				}
				if(blRes)
				{
					xDir = new xDirectory();
					// Must be wired before ImportTiendas, because ImportEquipo waits for this
					// event after each folder copy.
					xDir.CopyComplete += new CopyCompleteEventHandler(this.xDirectory_CopyComplete);
					blRes = ImportTiendas();
					if(blRes)
						blRes = ImportGrupos();
					if(blRes)
						blRes = ImportParametros();

					// Everything is released whether or not the import succeeded, so the temporary
					// and original files are no longer held open.
					dsDBNew.Dispose();
					dsDBOld.Dispose();
					pgdDataAccess.Dispose();
					pgdoDataAccessOld.Dispose();
					this.DisconnectOld();
					this.DisconnectNew();
					
					if(blRes)
					{
						// The attributes are reset to Archive before the replace so a read-only
						// original can be replaced, and again afterwards on the replaced file; no
						// backup file is kept.
						File.SetAttributes(strDBName, FileAttributes.Archive);
						File.Replace(strTmpDBName, strDBName, null);
                        File.SetAttributes(strDBName, FileAttributes.Archive);
						eRes = TypeResImport.OK;
					}
				}				
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportTo20" , ex);
			}
			return eRes;
		}

		/// <summary>
		/// Opens the old database and reads all of its data into dsDBOld; false when either step
		/// fails.
		/// </summary>
		private bool ConnectedOld(string strDBName)
		{
			bool blRes = false;
			try
			{
				pgdoDataAccessOld = new PeCoGraphDataOld();
				blRes = pgdoDataAccessOld.Connect(strDBName);
				if(blRes)
					dsDBOld = pgdoDataAccessOld.GetData();
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ConnectedOld" , ex);
			}
			return blRes;
		}

		/// <summary>
		/// Opens the temporary model copy and loads it into dsDBNew, which the import then fills.
		/// </summary>
		private bool ConnectedNew(string strDBName)
		{
			bool blRes = false;
			try
			{
				pgdDataAccess = new PeCoGraphData();
				blRes = pgdDataAccess.Connect(strDBName);
				if(blRes)
					dsDBNew = pgdDataAccess.GetData();
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ConnectedNew" , ex);
			}
			return blRes;
		}

		/// <summary>
		/// Closes and disposes the old-format connection; ImportTo20 has already disposed it once
		/// before calling this.
		/// </summary>
		private void DisconnectOld()
		{
			try
			{
				pgdoDataAccessOld.Disconnect();
				pgdoDataAccessOld.Dispose();
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "DisconnectOld" , ex);
			}
		}

		/// <summary>
		/// Same closing step for the connection to the temporary database.
		/// </summary>
		private void DisconnectNew()
		{
			try
			{
				pgdDataAccess.Disconnect();
				pgdDataAccess.Dispose();
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "DisconnectNew" , ex);
			}
		}

		/// <summary>
		/// Imports every old group not flagged AllNodes, with its members mapped to new shops. It
		/// then always creates a new all-shops group, named GROUP_ALL, that holds every shop, and
		/// saves the groups. Old AllNodes groups are not imported.
		/// </summary>
		private bool ImportGrupos()
		{
			bool blRes = true;
			try
			{
				foreach (PeCoGraphDataSetOld.NodeGroupRow rowNodeGroup in dsDBOld.NodeGroup.Rows)
				{
					if(!rowNodeGroup.AllNodes)
					{
						PeCoGraphDataSet.GruposRow groupRow = this.ImportGrupo(rowNodeGroup);
						foreach (PeCoGraphDataSetOld.RNodeGroup_NodeRow rowRNodeGroupNode in rowNodeGroup.GetRNodeGroup_NodeRows())
						{
							// An old node may have become a shop named PRE_SHOP+name. When no single
							// shop matches, the unit named PRE_UNIT+name is used to find its shop
							// instead.
							PeCoGraphDataSet.TiendasRow[] arrRowsShop = (PeCoGraphDataSet.TiendasRow[])dsDBNew.Tiendas.Select("Nombre = '" + PRE_SHOP + rowRNodeGroupNode.NodeRow.Name + "'");
							if(arrRowsShop.Length == 1)
							{
								// A shop is added only once even when several old nodes map to it,
								// which happens when several nodes became units of one shop.
								DataRow[] rowsGroupShop = dsDBNew.GruposTiendas.Select("IdGrupo = " + groupRow.IdGrupo + " AND IdTienda = " + arrRowsShop[0].IdTienda);
								if(rowsGroupShop.Length == 0)
								{
									this.ImportGrupoTienda(groupRow.IdGrupo, arrRowsShop[0].IdTienda);
								}
							}
							else
							{
								PeCoGraphDataSet.EquiposRow[] arrRowsUnit = (PeCoGraphDataSet.EquiposRow[])dsDBNew.Equipos.Select("Nombre = '" + PRE_UNIT + rowRNodeGroupNode.NodeRow.Name + "'");
								if(arrRowsUnit.Length == 1)
								{
									DataRow[] rowsGroupShop = dsDBNew.GruposTiendas.Select("IdGrupo = " + groupRow.IdGrupo + " AND IdTienda = " + arrRowsUnit[0].IdTienda);
									if(rowsGroupShop.Length == 0)
									{
										this.ImportGrupoTienda(groupRow.IdGrupo, arrRowsUnit[0].IdTienda);
									}
								}
							}
						}
					}
				}
				{
					// Created after the loop, so the all-shops group takes every imported shop,
					// including those no old group mentioned.
					PeCoGraphDataSet.GruposRow group = dsDBNew.Grupos.AddGruposRow(GROUP_ALL, null, true);
					foreach (PeCoGraphDataSet.TiendasRow rowShop in dsDBNew.Tiendas)
					{
						dsDBNew.GruposTiendas.AddGruposTiendasRow(group.IdGrupo, rowShop.IdTienda);
					}
					pgdDataAccess.UpdateGrupos(dsDBNew);
				}
			}
			catch(Exception ex)
			{
				blRes = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportGrupos" , ex);
			}
			return blRes;
		}

		/// <summary>
		/// Copies an old group into dsDBNew. A group not flagged AllNodes gets PRE_GROUP in front
		/// of its name, so "North" becomes "Group_North" with the default prefix; FindIdGrupo
		/// rebuilds names the same way.
		/// </summary>
		private PeCoGraphDataSet.GruposRow ImportGrupo(PeCoGraphDataSetOld.NodeGroupRow rowNodeGroup)
		{
			PeCoGraphDataSet.GruposRow row = null;
			try
			{
				#region Nullificar
				string strNul_Nombre = null;
				string strNul_Descripcion = null;
				if(rowNodeGroup.Name.Length>0)
					strNul_Nombre = rowNodeGroup.Name;
				if(rowNodeGroup.Comment.Length>0)
					strNul_Descripcion = rowNodeGroup.Comment;
				if(!rowNodeGroup.AllNodes)
					strNul_Nombre = PRE_GROUP + strNul_Nombre;
				#endregion
				row = dsDBNew.Grupos.AddGruposRow(strNul_Nombre, strNul_Descripcion, rowNodeGroup.AllNodes);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportGrupo" , ex);
			}
			return row;
		}

		/// <summary>
		/// Adds one membership to the import dataset; on error it returns null after reporting.
		/// </summary>
		private PeCoGraphDataSet.GruposTiendasRow ImportGrupoTienda(int intIdGrupo, int intIdTienda)
		{
			PeCoGraphDataSet.GruposTiendasRow row = null;
			try
			{
				row = dsDBNew.GruposTiendas.AddGruposTiendasRow(intIdGrupo, intIdTienda);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportGrupoTienda" , ex);
			}
			return row;
		}

		/// <summary>
		/// Each old multisite becomes one shop holding the nodes its global variables name. Every
		/// node not already imported as a unit then becomes its own shop with one unit. Each shop
		/// gets a TotalIn variable right after its units and counters exist, and everything is
		/// saved in one write at the end.
		/// </summary>
		private bool ImportTiendas()
		{
			PeCoGraphDataSet.TiendasRow rowTienda;
			bool blRes = true;
			try
			{
                // Multisites go first, so their nodes already exist as units when the node loop's
                // ExistEquipo check runs and are not imported a second time.
                if (pgdoDataAccessOld.ExistMultisite())
                {
                    foreach (PeCoGraphDataSetOld.MultisiteRow rowMultisite in dsDBOld.Multisite.Rows)
                    {
                        #region Multisite
                        rowTienda = ImportTienda(rowMultisite.Name);
                        ImportEquipos(rowMultisite.ID, rowTienda);
                        ImportVariableTotalIn(rowTienda.IdTienda);
                        #endregion
                    }
                }
				foreach (PeCoGraphDataSetOld.NodeRow rowNode in dsDBOld.Node.Rows)
				{
					 // Shop id 0 makes ExistEquipo search every shop, so a node imported anywhere
					 // is skipped.
					 if(!this.ExistEquipo(rowNode.Name, 0))
					{
						rowTienda = ImportTienda(rowNode);
						ImportEquipo(rowNode, rowTienda);
						ImportVariableTotalIn(rowTienda.IdTienda);
					}
				}
				pgdDataAccess.UpdateTiendas(dsDBNew);
			}
			catch(Exception ex)
			{
				blRes = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportTiendas" , ex);
			}
			return blRes;
		}

		/// <summary>
		/// Creates a shop that has only a prefixed name; its address is filled in later by
		/// UpdateDireccionTienda.
		/// </summary>
		private PeCoGraphDataSet.TiendasRow ImportTienda(string strNombre)
		{
			PeCoGraphDataSet.TiendasRow row = null;
			try
			{
				#region Nullificar
				string strNul_Nombre = PRE_SHOP + strNombre;
				#endregion
				row = dsDBNew.Tiendas.AddTiendasRow(strNul_Nombre, null, null, null, null, null, null, null);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportTienda" , ex);
			}
			return row;
		}

		/// <summary>
		/// Copies a node's address fields into a new shop, storing empty strings as null. Country
		/// and formula have no old source and stay null. The name always gets PRE_SHOP, which
		/// FindIdTienda relies on.
		/// </summary>
		private PeCoGraphDataSet.TiendasRow ImportTienda(PeCoGraphDataSetOld.NodeRow rowNode)
		{
			PeCoGraphDataSet.TiendasRow row = null;
			try
			{
				#region Nullificar
				string strNul_Nombre = null;
				string strNul_Direccion = null;
				string strNul_Ciudad = null;
				string strNul_CP = null;
				string strNul_Provincia = null;
				string strNul_Pais = null;
				string strNul_Comentarios = null;
                string strNul_Formula = null;
				if(rowNode.Name.Length>0)
					strNul_Nombre = rowNode.Name;
				if(rowNode.Address.Length>0)
					strNul_Direccion = rowNode.Address;
				if(rowNode.City.Length>0)
					strNul_Ciudad = rowNode.City;
				if(rowNode.ZIP.Length>0)
					strNul_CP = rowNode.ZIP;
				if(rowNode.State.Length>0)
					strNul_Provincia = rowNode.State;
				if(rowNode.Comment.Length>0)
					strNul_Comentarios = rowNode.Comment;

				strNul_Nombre = PRE_SHOP + strNul_Nombre;
				#endregion
				row = dsDBNew.Tiendas.AddTiendasRow(strNul_Nombre, strNul_Direccion, strNul_Ciudad, strNul_CP, strNul_Provincia, strNul_Pais, strNul_Comentarios, strNul_Formula);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportTienda" , ex);
			}
			return row;
		}

		/// <summary>
		/// Imports one multisite. For each of its global variables, it imports up to ten nodes as
		/// units, creates a variable named PRE_VARIABLE plus the global variable's name, and links
		/// it to the chosen counters of those units. A non-zero Ratio also links one external
		/// counter. The first global variable's first node supplies the shop address.
		/// </summary>
		private bool ImportEquipos(int intIdMultisite, PeCoGraphDataSet.TiendasRow rowTienda)
		{
			bool blUpdDirection = false;
			bool blRes = true;
			try
			{
				DataRow[] rows = dsDBOld.GlobalVariables.Select("IdMultisite = " + intIdMultisite);
				foreach (DataRow row in rows)
				{
					PeCoGraphDataSetOld.GlobalVariablesRow rowGV = (PeCoGraphDataSetOld.GlobalVariablesRow)row;
					if(!blUpdDirection)
					{
						// Done once per multisite, using the first node of the first global
						// variable.
						this.UpdateDireccionTienda(rowGV.IDNode01, rowTienda);
						blUpdDirection = true;
					}

					// FindNode returns null for an empty slot (-1) or a node already imported into
					// this shop, and ImportEquipo then does nothing.
					this.ImportEquipo(this.FindNode(rowGV.IDNode01, rowTienda.IdTienda), rowTienda);
					this.ImportEquipo(this.FindNode(rowGV.IDNode02, rowTienda.IdTienda), rowTienda);
					this.ImportEquipo(this.FindNode(rowGV.IDNode03, rowTienda.IdTienda), rowTienda);
					this.ImportEquipo(this.FindNode(rowGV.IDNode04, rowTienda.IdTienda), rowTienda);
					this.ImportEquipo(this.FindNode(rowGV.IDNode05, rowTienda.IdTienda), rowTienda);
					this.ImportEquipo(this.FindNode(rowGV.IDNode06, rowTienda.IdTienda), rowTienda);
					this.ImportEquipo(this.FindNode(rowGV.IDNode07, rowTienda.IdTienda), rowTienda);
					this.ImportEquipo(this.FindNode(rowGV.IDNode08, rowTienda.IdTienda), rowTienda);
					this.ImportEquipo(this.FindNode(rowGV.IDNode09, rowTienda.IdTienda), rowTienda);
					this.ImportEquipo(this.FindNode(rowGV.IDNode10, rowTienda.IdTienda), rowTienda);

					// Ratio becomes the variable type after ImportVariable adds 1, so Ratio 0
					// gives type 1 and Ratio 1 gives type 2.
					PeCoGraphDataSet.VariablesRow rowVariable = this.ImportVariable(rowTienda.IdTienda, PRE_VARIABLE + rowGV.Name, rowGV.Ratio);

					// Runs for all ten slots even when the unit was imported earlier in this loop,
					// because links are made by counter name within the shop.
					ImportContadoresVariableMulti(rowVariable.IdVariable, rowGV.IDNode01, rowGV.IDCalculateCount01, rowTienda.IdTienda);
					ImportContadoresVariableMulti(rowVariable.IdVariable, rowGV.IDNode02, rowGV.IDCalculateCount02, rowTienda.IdTienda);
					ImportContadoresVariableMulti(rowVariable.IdVariable, rowGV.IDNode03, rowGV.IDCalculateCount03, rowTienda.IdTienda);
					ImportContadoresVariableMulti(rowVariable.IdVariable, rowGV.IDNode04, rowGV.IDCalculateCount04, rowTienda.IdTienda);
					ImportContadoresVariableMulti(rowVariable.IdVariable, rowGV.IDNode05, rowGV.IDCalculateCount05, rowTienda.IdTienda);
					ImportContadoresVariableMulti(rowVariable.IdVariable, rowGV.IDNode06, rowGV.IDCalculateCount06, rowTienda.IdTienda);
					ImportContadoresVariableMulti(rowVariable.IdVariable, rowGV.IDNode07, rowGV.IDCalculateCount07, rowTienda.IdTienda);
					ImportContadoresVariableMulti(rowVariable.IdVariable, rowGV.IDNode08, rowGV.IDCalculateCount08, rowTienda.IdTienda);
					ImportContadoresVariableMulti(rowVariable.IdVariable, rowGV.IDNode09, rowGV.IDCalculateCount09, rowTienda.IdTienda);
					ImportContadoresVariableMulti(rowVariable.IdVariable, rowGV.IDNode10, rowGV.IDCalculateCount10, rowTienda.IdTienda);

					if(rowGV.Ratio != 0)
					{
						// Creates the external unit only if the shop has none.
						this.ImportEquipoExterno(rowTienda.IdTienda);
						// The external counter is read from the shop row's NextContEquipoExterno;
						// no link is made when it is null.
						PeCoGraphDataSet.ContadoresRow rowCounter = rowTienda.NextContEquipoExterno;
						if(rowCounter != null)
							this.ImportContadoresVariables(rowVariable.IdVariable, rowCounter.IdContador);
					}
				}
			}
			catch(Exception ex)
			{
				blRes = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportEquipos" , ex);
			}
			return blRes;
		}

		/// <summary>
		/// Returns the old node with the given id, or null when the id is -1 (an empty slot) or
		/// does not match exactly one node. With a non-zero shop id, a node already imported as a
		/// unit of that shop also gives null, which keeps a node from being added twice to one
		/// multisite shop.
		/// </summary>
		private PeCoGraphDataSetOld.NodeRow FindNode(int idNode, int intIdShop)
		{
			PeCoGraphDataSetOld.NodeRow rowNode = null;
            try
            {
                if (idNode != -1)
                {
                    PeCoGraphDataSetOld.NodeRow[] rows = (PeCoGraphDataSetOld.NodeRow[])dsDBOld.Node.Select("Id = " + idNode);
                    if (rows.Length == 1)
                    {
                        rowNode = rows[0];
                        if (intIdShop != 0)
                        {
                            if (this.ExistEquipo(rowNode.Name, intIdShop))
                                rowNode = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("CounterGraphDataBusiness", "FindNode", ex);
            }
			return rowNode;
		}

		/// <summary>
		/// Looks for a unit named PRE_UNIT plus the old node name, in one shop or, when intIdShop
		/// is 0, in any shop.
		/// </summary>
		private bool ExistEquipo(string strNombre, int intIdShop)
		{
			bool blRes = false;
			try
			{
				if(intIdShop != 0)
				{
					if(dsDBNew.Equipos.Select("Nombre = '" + PRE_UNIT + strNombre + "'" + " AND IdTienda = " + intIdShop).Length > 0)
						blRes = true;
				}
				else
				{
					if(dsDBNew.Equipos.Select("Nombre = '" + PRE_UNIT + strNombre + "'").Length > 0)
						blRes = true;
				}
			}
			catch(Exception ex)
			{
				blRes = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ExistEquipo" , ex);
			}
			return blRes;
		}

		/// <summary>
		/// Links a variable to counters of one node's unit inside a multisite shop. Each
		/// PeCo1..PeCo5 value of the old calculated count selects counters: 1 the In counter, 2 the
		/// Out counter, 3 both, 0 none. PeCo2 = 3 links both PeCo02In and PeCo02Out. A missing
		/// calculated count leaves rowCCount null, and the first property read throws into the
		/// catch.
		/// </summary>
		private void ImportContadoresVariableMulti(int intIdVariable, int intIdNode, int intIdCCount, int intIdShop)
		{
			int intIdUnit = 0;
			try
			{
				if(intIdNode!=-1)
				{
					// Shop id 0 skips the already-imported check, because here the unit is
					// expected to exist already.
					PeCoGraphDataSetOld.NodeRow rowNode = FindNode(intIdNode, 0);
					if(rowNode != null)
					{
						// A unit that cannot be found gives id 0, and the counter lookups below
						// then give 0 as well.
						intIdUnit = FindIdEquipo(rowNode.Name, intIdShop);
						PeCoGraphDataSetOld.CalculateCountRow rowCCount = FindCCount(intIdCCount);
                        if (rowCCount.PeCo1 != 0)
                        {
                            if (rowCCount.PeCo1 == 1 || rowCCount.PeCo1 == 3) //In || In/Out
                            {
                                int intIdCounterIn = this.FindIdContador(intIdUnit, CONST_PECOSIN[0]);
                                this.ImportContadoresVariables(intIdVariable, intIdCounterIn);
                            }
                            if (rowCCount.PeCo1 == 2 || rowCCount.PeCo1 == 3) //Out || In/Out
                            {
                                int intIdCounterOut = this.FindIdContador(intIdUnit, CONST_PECOSOUT[0]);
                                this.ImportContadoresVariables(intIdVariable, intIdCounterOut);
                            }
                        }
                        if (rowCCount.PeCo2 != 0)
                        {
                            if (rowCCount.PeCo2 == 1 || rowCCount.PeCo2 == 3)
                            {
                                int intIdCounterIn = this.FindIdContador(intIdUnit, CONST_PECOSIN[1]);
                                this.ImportContadoresVariables(intIdVariable, intIdCounterIn);
                            }
                            if (rowCCount.PeCo2 == 2 || rowCCount.PeCo2 == 3)
                            {
                                int intIdCounterOut = this.FindIdContador(intIdUnit, CONST_PECOSOUT[1]);
                                this.ImportContadoresVariables(intIdVariable, intIdCounterOut);
                            }
                        }
                        if (rowCCount.PeCo3 != 0)
                        {
                            if (rowCCount.PeCo3 == 1 || rowCCount.PeCo3 == 3)
                            {
                                int intIdCounterIn = this.FindIdContador(intIdUnit, CONST_PECOSIN[2]);
                                this.ImportContadoresVariables(intIdVariable, intIdCounterIn);
                            }
                            if (rowCCount.PeCo3 == 2 || rowCCount.PeCo3 == 3)
                            {
                                int intIdCounterOut = this.FindIdContador(intIdUnit, CONST_PECOSOUT[2]);
                                this.ImportContadoresVariables(intIdVariable, intIdCounterOut);
                            }
                        }
                        if (rowCCount.PeCo4 != 0)
                        {
                            if (rowCCount.PeCo4 == 1 || rowCCount.PeCo4 == 3)
                            {
                                int intIdCounterIn = this.FindIdContador(intIdUnit, CONST_PECOSIN[3]);
                                this.ImportContadoresVariables(intIdVariable, intIdCounterIn);
                            }
                            if (rowCCount.PeCo4 == 2 || rowCCount.PeCo4 == 3)
                            {
                                int intIdCounterOut = this.FindIdContador(intIdUnit, CONST_PECOSOUT[3]);
                                this.ImportContadoresVariables(intIdVariable, intIdCounterOut);
                            }
                        }
                        if (rowCCount.PeCo5 != 0)
                        {
                            if (rowCCount.PeCo5 == 1 || rowCCount.PeCo5 == 3)
                            {
                                int intIdCounterIn = this.FindIdContador(intIdUnit, CONST_PECOSIN[4]);
                                this.ImportContadoresVariables(intIdVariable, intIdCounterIn);
                            }
                            if (rowCCount.PeCo5 == 2 || rowCCount.PeCo5 == 3)
                            {
                                int intIdCounterOut = this.FindIdContador(intIdUnit, CONST_PECOSOUT[4]);
                                this.ImportContadoresVariables(intIdVariable, intIdCounterOut);
                            }
                        }
					}
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportContadoresVariableMulti" , ex);
			}
		}

		/// <summary>
		/// Returns the old calculated count with the given id, or null for -1 or when the id does
		/// not match exactly one row.
		/// </summary>
		private PeCoGraphDataSetOld.CalculateCountRow FindCCount(int idCCount)
		{
			PeCoGraphDataSetOld.CalculateCountRow rowCCount = null;
            try
            {
                if (idCCount != -1)
                {
                    PeCoGraphDataSetOld.CalculateCountRow[] rows = (PeCoGraphDataSetOld.CalculateCountRow[])dsDBOld.CalculateCount.Select("ID = " + idCCount);
                    if (rows.Length == 1)
                    {
                        rowCCount = rows[0];
                    }
                }
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("CounterGraphDataBusiness", "FindCCount", ex);
            }
			return rowCCount;
		}

		/// <summary>
		/// Returns 0 unless exactly one unit of the shop has the prefixed name.
		/// </summary>
		private int FindIdEquipo(string strNomEquipo, int intIdShop)
		{
			int intIdEquipo = 0;
			try
			{
				PeCoGraphDataSet.EquiposRow[] rows = (PeCoGraphDataSet.EquiposRow[])dsDBNew.Equipos.Select("Nombre = '" + PRE_UNIT + strNomEquipo + "'" + " AND IdTienda = " + intIdShop);
				if(rows.Length == 1)
				{
					intIdEquipo = rows[0].IdEquipo;
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "FindIdEquipo" , ex);
			}
			return intIdEquipo;
		}

		/// <summary>
		/// Returns 0 unless exactly one counter of the unit has the name.
		/// </summary>
		private int FindIdContador(int intIdEquipo, string strNomContador)
		{
			int intIdContador = 0;
			try
			{
				PeCoGraphDataSet.ContadoresRow[] rows = (PeCoGraphDataSet.ContadoresRow[])dsDBNew.Contadores.Select("Nombre = '" + strNomContador + "'" + " AND IdEquipo = " + intIdEquipo);
				if(rows.Length == 1)
				{
					intIdContador = rows[0].IdContador;
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "FindIdContador" , ex);
			}
			return intIdContador;
		}

		#region Actualizar Equipo-Tienda
		/// <summary>
		/// Copies the node's non-empty address fields onto the shop; empty old fields leave the
		/// shop's current values as they are.
		/// </summary>
		private void UpdateDireccionTienda(int intIdNode, PeCoGraphDataSet.TiendasRow rowTienda)
		{
			try
			{
				if(intIdNode!=-1)
				{
					PeCoGraphDataSetOld.NodeRow[] arrRowNode = (PeCoGraphDataSetOld.NodeRow[])dsDBOld.Node.Select("Id = " + intIdNode);
					if(arrRowNode.Length == 1)
					{
						PeCoGraphDataSetOld.NodeRow rowNode = arrRowNode[0];
						if(rowNode.Address.Length>0)
							rowTienda.Direccion = rowNode.Address;
						if(rowNode.City.Length>0)
							rowTienda.Ciudad = rowNode.City;
						if(rowNode.ZIP.Length>0)
							rowTienda.CP = rowNode.ZIP;
						if(rowNode.State.Length>0)
							rowTienda.Provincia = rowNode.State;
						if(rowNode.Comment.Length>0)
							rowTienda.Comentarios = rowNode.Comment;
					}
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "UpdateDireccionTienda" , ex);
			}		
		}
		#endregion

		#region Importar Equipo
		/// <summary>
		/// Creates a unit named PRE_UNIT plus the node name in the given shop and copies the node's
		/// count-file folder into the temporary tree. It then adds up to three IP addresses and ten
		/// counters (PeCo01 to PeCo05, In and Out), and a variable for each of the node's
		/// calculated counts, except those named TotalOut and those that are a single counter.
		/// </summary>
		private void ImportEquipo(PeCoGraphDataSetOld.NodeRow rowNode, PeCoGraphDataSet.TiendasRow rowTienda)
		{
			try
			{
				if(rowNode != null)
				{
					string strOriginPath;
					string strDestinyPath;
					//Equipo
					PeCoGraphDataSet.EquiposRow rowEquipo = dsDBNew.Equipos.AddEquiposRow(rowTienda.IdTienda, PRE_UNIT + rowNode.Name, rowNode.UserName, rowNode.Pass, false, rowNode.LastDownloadDefine, "", "");
					#region Copiar Recuestos
					string strDestiny;
					try
					{
						// Target layout: temporary root, then shop name, then prefixed unit name.
						// ConnectDB later moves each shop folder to the real root.
						strDestiny = Path.Combine(mstrPathCountFilesTemporal, rowTienda.Nombre);
						if (!System.IO.Directory.Exists(strDestiny))
							System.IO.Directory.CreateDirectory(strDestiny);
						strOriginPath = Path.Combine(this.mstrPathCountFiles, rowNode.Name);
						strDestinyPath = Path.Combine(strDestiny, PRE_UNIT + rowNode.Name);
						if(System.IO.Directory.Exists(strOriginPath))
						{
							// The copy runs asynchronously, and the loop below pumps window
							// messages until the CopyComplete handler sets the flag.
							xDir.StartCopy(strOriginPath, strDestinyPath, null, null, true);
							this.mblContinue = false;
							while(!this.mblContinue)
							{
								Application.DoEvents();
							}
						}
					}
					catch(Exception ex)
					{
						// A copy error is only logged, and the unit is still imported without its
						// files.
						MsgError.TraceLog("CounterGraphDataBusiness", "ImportEquipo" , ex);
					}
					#endregion

					//Ips
					this.ImportDireccionIP(rowNode.IpAddr1, rowEquipo.IdEquipo, 1, rowNode.IpAddrDefault);
					this.ImportDireccionIP(rowNode.IpAddr2, rowEquipo.IdEquipo, 2, rowNode.IpAddrDefault);
					this.ImportDireccionIP(rowNode.IpAddr3, rowEquipo.IdEquipo, 3, rowNode.IpAddrDefault);
					//Contadores
					int[] arrIds = new int[12];
                    PeCoGraphDataSet.ContadoresRow rowContador;
					int intPos = 0;
                    // i runs 0 to 4 and adds In then Out each time, filling arrIds[0..9]; PecoIn
                    // and PecoOut map a counter number to these positions.
                    for (int i = 0; i <= 4; i++)
                    {
                        rowContador = this.ImportContador(rowEquipo.IdEquipo, CONST_PECOSIN[i], false);
                        arrIds[intPos] = rowContador.IdContador;
                        intPos++;

                        rowContador = this.ImportContador(rowEquipo.IdEquipo, CONST_PECOSOUT[i], false);
                        arrIds[intPos] = rowContador.IdContador;
                        intPos++;
                    }

					//Variables
					DataRow[] rows = dsDBOld.CalculateCount.Select("IdNode = " + rowNode.ID);
					foreach (DataRow CCountrow in rows)
					{
						PeCoGraphDataSetOld.CalculateCountRow rowCCount = (PeCoGraphDataSetOld.CalculateCountRow)CCountrow;
						// The comparison ignores case and spaces, so "Total Out" is skipped as
						// well.
						if(rowCCount.Name.ToUpper().Replace(" ", "") != CONST_TOTALOUT.ToUpper().Replace(" ", ""))
						{
							// A calculated count that is just one plain counter gets no variable
							// of its own.
							if(!IsContador(rowCCount))
							{
								// Variable type is 0 for ordinary counts and 1 for imported
								// counts, and ImportVariable adds 1 to it.
								int intAlways;
								if(rowCCount.Imported)
								{
									this.ImportEquipoExterno(rowTienda.IdTienda);
									intAlways = 1;
								}
								else
									intAlways = 0;
								// Unit name and count name are both in the variable name, since a
								// shop can hold several nodes with counts of the same name.
								string strName = PRE_VARIABLE + rowNode.Name + "_" + rowCCount.Name;
								PeCoGraphDataSet.VariablesRow rowVariable = this.ImportVariable(rowTienda.IdTienda, strName, intAlways);
								if(rowCCount.PeCo1 != 0){
									if(rowCCount.PeCo1 == 1 || rowCCount.PeCo1 == 3) //In || In/Out
										this.ImportContadoresVariables(rowVariable.IdVariable, arrIds[PecoIn[0]]);
									if(rowCCount.PeCo1 == 2 || rowCCount.PeCo1 == 3) //Out || In/Out
										this.ImportContadoresVariables(rowVariable.IdVariable, arrIds[PecoOut[0]]);
								}
								if(rowCCount.PeCo2 != 0){
									if(rowCCount.PeCo2 == 1 || rowCCount.PeCo2 == 3)
										this.ImportContadoresVariables(rowVariable.IdVariable, arrIds[PecoIn[1]]);
									if(rowCCount.PeCo2 == 2 || rowCCount.PeCo2 == 3)
										this.ImportContadoresVariables(rowVariable.IdVariable, arrIds[PecoOut[1]]);
								}
								if(rowCCount.PeCo3 != 0){
									if(rowCCount.PeCo3 == 1 || rowCCount.PeCo3 == 3)
										this.ImportContadoresVariables(rowVariable.IdVariable, arrIds[PecoIn[2]]);
									if(rowCCount.PeCo3 == 2 || rowCCount.PeCo3 == 3)
										this.ImportContadoresVariables(rowVariable.IdVariable, arrIds[PecoOut[2]]);
								}
								if(rowCCount.PeCo4 != 0){
									if(rowCCount.PeCo4 == 1 || rowCCount.PeCo4 == 3)
										this.ImportContadoresVariables(rowVariable.IdVariable, arrIds[PecoIn[3]]);
									if(rowCCount.PeCo4 == 2 || rowCCount.PeCo4 == 3)
										this.ImportContadoresVariables(rowVariable.IdVariable, arrIds[PecoOut[3]]);
								}
								if(rowCCount.PeCo5 != 0){
									if(rowCCount.PeCo5 == 1 || rowCCount.PeCo5 == 3)
										this.ImportContadoresVariables(rowVariable.IdVariable, arrIds[PecoIn[4]]);
									if(rowCCount.PeCo5 == 2 || rowCCount.PeCo5 == 3)
										this.ImportContadoresVariables(rowVariable.IdVariable, arrIds[PecoOut[4]]);
								}
								// ImportEquipoExterno has already run above, so this call finds
								// the unit and adds nothing; the external counter is then linked.
								if(rowCCount.Imported)
								{
									this.ImportEquipoExterno(rowTienda.IdTienda);
									PeCoGraphDataSet.ContadoresRow rowCounter = rowTienda.NextContEquipoExterno;
									if(rowCounter != null)
									{
										this.ImportContadoresVariables(rowVariable.IdVariable, rowCounter.IdContador);
									}
								}
							}
						}
					}
				}			
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportEquipo" , ex);
			}		
		}
		#endregion
		#region xDirectory
		/// <summary>
		/// Set from the copier's completion event; this is what lets ImportEquipo's wait loop end.
		/// </summary>
		private void xDirectory_CopyComplete(object sender, CopyCompleteEventArgs e)
		{
			try
			{
				this.mblContinue = true;
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "xDirectory_CopyComplete" , ex);
			}		
		}
		#endregion
		/// <summary>
		/// Creates the shop's external unit with six imported counters, but only when the shop has
		/// none yet; otherwise it returns null without changes.
		/// </summary>
		private PeCoGraphDataSet.EquiposRow ImportEquipoExterno(int intIdTienda)
		{
			PeCoGraphDataSet.EquiposRow row = null;
			try
			{
				PeCoGraphDataSet.EquiposRow[] rows = this.FilterEquipos("IdTienda = " + intIdTienda + " AND Externo = true");
				if(rows.Length == 0)
				{
					row = dsDBNew.Equipos.AddEquiposRow(intIdTienda, CONST_EXTERNALUNIT, null, null, true, "", "");
					for(int i = 0; i < 6; i++)
					{
						this.ImportContador(row.IdEquipo, CONST_EXTERNALCOUNTS[i], true);
					}
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportEquipoExterno" , ex);
			}
			return row;
		}

		/// <summary>
		/// True when the count's name equals one of the first six In or Out counter names
		/// (case-insensitive, ignoring surrounding spaces) and exactly one of PeCo1..PeCo6 is
		/// non-zero. " peco02in " with only PeCo2 = 1 is true, while the same name with two PeCo
		/// fields set is false.
		/// </summary>
		private bool IsContador(PeCoGraphDataSetOld.CalculateCountRow row)
		{
			bool blRes = false;
			try
			{
				bool isInOut = false;
                int intCount = 0;
				for(int i = 0;i < 6; i++)
				{
					if(CONST_PECOSIN[i].ToUpper().Trim() == row.Name.ToUpper().Trim())
					{
						isInOut = true;
						break;
					}
				}
				if(!isInOut)
				{
					for(int i = 0;i < 6; i++)
					{
						if(CONST_PECOSOUT[i].ToUpper().Trim() == row.Name.ToUpper().Trim())
						{
							isInOut = true;
							break;
						}
					}
				}
                if (row.PeCo1 != 0)
                    intCount++;
                if (row.PeCo2 != 0)
                    intCount++;
                if (row.PeCo3 != 0)
                    intCount++;
                if (row.PeCo4 != 0)
                    intCount++;
                if (row.PeCo5 != 0)
                    intCount++;
                if (row.PeCo6 != 0)
                    intCount++;
				if(intCount == 1 && isInOut != false)
					blRes = true;
				else
					blRes = false;
			}
			catch(Exception ex)
			{
				blRes = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "IsContador" , ex);
			}
			return blRes;
		}

		#region Ips
		/// <summary>
		/// Splits "host:port" at the colon, so "h1:80" gives host "h1" and port "80", and "h1"
		/// gives no port. A text with more than one colon leaves both parts null, but the row is
		/// still added. Empty text adds nothing.
		/// </summary>
		private void ImportDireccionIP(string strIP, int intIdEquipo, int intNumIP, int intIPDefault)
		{
			try
			{
				if(strIP.Length>0)
				{
					#region Nullificar
					string strNul_DireccionIP = null;
					string strNul_Puerto = null;
					bool blDefault = false;
					#endregion
					string[] arrIP = strIP.Split(':');
					if(arrIP.Length == 2)
					{
						strNul_DireccionIP = arrIP[0];
						strNul_Puerto = arrIP[1];
					}
					else if(arrIP.Length == 1)
					{
						strNul_DireccionIP = arrIP[0];
						strNul_Puerto = null;
					}
					if(intIPDefault == intNumIP)
					{
						blDefault = true;
					}
					else
					{
						blDefault = false;
					}
					dsDBNew.DireccionesIP.AddDireccionesIPRow(intIdEquipo, strNul_DireccionIP, strNul_Puerto, blDefault);
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportDireccionIP" , ex);
			}
		}
		#endregion

		#region Contadores
		/// <summary>
		/// Imported counters are created with IsAxClick false.
		/// </summary>
		private PeCoGraphDataSet.ContadoresRow ImportContador(int intIdEquipo, string strNombre, bool blImportado)
		{
			PeCoGraphDataSet.ContadoresRow row = null;
			try
			{
				row = dsDBNew.Contadores.AddContadoresRow(intIdEquipo, strNombre, blImportado, false);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportContador" , ex);
			}
			return row;
		}
		#endregion

		#region Variables
		/// <summary>
		/// The old type is shifted by one before storing, so 0 is stored as 1; limits, warnings and
		/// operands get the same defaults AddShop uses.
		/// </summary>
		private PeCoGraphDataSet.VariablesRow ImportVariable(int intIdTienda, string strNombre, int intIdTipoVariable)
		{
			PeCoGraphDataSet.VariablesRow row = null;
			try
			{
				intIdTipoVariable++;
                row = dsDBNew.Variables.AddVariablesRow(intIdTienda, strNombre, intIdTipoVariable, 0, 0, false, false, false, false, false, false, false, -1, -1);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportVariable" , ex);
			}
			return row;
		}

		/// <summary>
		/// Creates TotalIn for the shop and links every counter of every unit whose name contains
		/// "In", which picks the PeCo..In counters. It runs after the shop's units exist, so their
		/// counters are included.
		/// </summary>
		private PeCoGraphDataSet.VariablesRow ImportVariableTotalIn(int intIdTienda)
		{
			PeCoGraphDataSet.VariablesRow row = null;
			try
			{
				row = dsDBNew.Variables.AddVariablesRow(intIdTienda, CONST_TOTALIN, (int)VariablesType.Calculated, 0, 0, false, false, false, false, false, false, false, -1, -1);
				PeCoGraphDataSet.EquiposRow[] arrEquipos = this.FilterEquipos("IdTienda = " + intIdTienda);
				for (int i = 0; i < arrEquipos.Length; i++)
				{
					PeCoGraphDataSet.ContadoresRow[] arrRowsCont = this.FilterContadores("IdEquipo = " + arrEquipos[i].IdEquipo + " AND Nombre LIKE '%In%'");
					for (int j = 0; j < arrRowsCont.Length; j++)
					{
						this.ImportContadoresVariables(row.IdVariable, arrRowsCont[j].IdContador);
					}
				}
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportVariableTotalIn" , ex);
			}
			return row;
		}
		#endregion

		#region Filtradores
		/// <summary>
		/// Returns null when the select fails, so callers that read Length then throw into their
		/// own catch.
		/// </summary>
		private PeCoGraphDataSet.TiendasRow[] FilterTiendas(string strFilter)
		{
			PeCoGraphDataSet.TiendasRow[] arrRows = null;
			try
			{
				arrRows = (PeCoGraphDataSet.TiendasRow[])dsDBNew.Tiendas.Select(strFilter);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "FilterTiendas" , ex);
			}
			return arrRows;
		}

		private PeCoGraphDataSet.EquiposRow[] FilterEquipos(string strFilter)
		{
			PeCoGraphDataSet.EquiposRow[] arrRows = null;
			try
			{
				arrRows = (PeCoGraphDataSet.EquiposRow[])dsDBNew.Equipos.Select(strFilter);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "FilterEquipos" , ex);
			}
			return arrRows;
		}

		private PeCoGraphDataSet.ContadoresRow[] FilterContadores(string strFilter)
		{
			PeCoGraphDataSet.ContadoresRow[] arrRows = null;
			try
			{
				arrRows = (PeCoGraphDataSet.ContadoresRow[])dsDBNew.Contadores.Select(strFilter);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "FilterContadores" , ex);
			}
			return arrRows;
		}

		#endregion

		#region Relaciones
		/// <summary>
		/// One link in the import dataset; an error is reported and the import goes on.
		/// </summary>
		private void ImportContadoresVariables(int intIdVariable, int intIdContador)
		{
			try
			{
				dsDBNew.ContadoresVariables.AddContadoresVariablesRow(intIdVariable, intIdContador);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportContadoresVariables" , ex);
			}
		}
		#endregion

		/// <summary>
		/// Runs only when the old database has exactly one schedule row. It turns that row into
		/// download parameters: the schedule type, the scheduled item (a shop with type 0,
		/// otherwise a group with type 1), the last manual item and the last manual date. Ids are
		/// resolved against the imported data and written in one save.
		/// </summary>
		private bool ImportParametros()
		{
			bool blRes = true;
			try
			{
                PeCoGraphDataSetOld.ScheduleRow[] arrRows = (PeCoGraphDataSetOld.ScheduleRow[])dsDBOld.Schedule.Select();
				if(arrRows.Length == 1)
				{
					string strVal;
					strVal = arrRows[0].iData.ToString();
					if(strVal.Length>0)
						this.ImportParametro("DownloadScheduleType", strVal);
					string strVal1 = "";
					string strVal2 = "";
					// Node takes priority over group; with neither set, no item parameter is
					// written.
					if(arrRows[0].IdNode > 0)
					{
						// FindIdTienda returns 0 when nothing matches, and that "0" is still
						// stored because it is not empty.
						strVal1 = this.FindIdTienda(arrRows[0].IdNode).ToString();
						strVal2 = "0";
					}
					else if(arrRows[0].IdGroup > 0)
					{
						strVal1 = this.FindIdGrupo(arrRows[0].IdGroup).ToString();
						strVal2 = "1";
					}
					if(strVal1.Length>0)
						this.ImportParametro("DownloadScheduleItem", strVal1);
					if(strVal2.Length>0)
						this.ImportParametro("DownloadScheduleItemType", strVal2);
					string strVal3 = "";
					string strVal4 = "";
					// Manual items are stored by name in the old database, so the name-based
					// overloads are used here.
					if(arrRows[0].NodeManual.Length>0)
					{
						strVal3 = this.FindIdTienda(arrRows[0].NodeManual).ToString();
						strVal4 = "0";
					}
					else if(arrRows[0].GroupManual.Length>0)
					{
						strVal3 = this.FindIdGrupo(arrRows[0].GroupManual).ToString();
						strVal4 = "1";
					}
					if(strVal3.Length>0)
						this.ImportParametro("LastDownloadManualItem", strVal3);
					if(strVal4.Length>0)
						this.ImportParametro("LastDownloadManualItemType", strVal4);
					string strVal5 = arrRows[0].DateLastRunManual;
					if(strVal5.Length>0)
						this.ImportParametro("LastDownloadManualDate", strVal5);

					pgdDataAccess.UpdateParametros(dsDBNew);
				}
			}
			catch(Exception ex)
			{
				blRes = false;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportParametros" , ex);
			}
			return blRes;			
		}

		/// <summary>
		/// Maps an old node id to the new shop: first by the shop name PRE_SHOP plus node name,
		/// then by the unit PRE_UNIT plus node name, taking that unit's shop. Returns 0 when
		/// neither gives exactly one match.
		/// </summary>
		private int FindIdTienda(int intIdNode)
		{
			int intIdTienda = 0;
			try
			{
				PeCoGraphDataSetOld.NodeRow[] arrRowNode = (PeCoGraphDataSetOld.NodeRow[])dsDBOld.Node.Select("[ID] = " + intIdNode);
				if(arrRowNode.Length == 1)
				{
					PeCoGraphDataSet.TiendasRow[] arrRowsShop = (PeCoGraphDataSet.TiendasRow[])dsDBNew.Tiendas.Select("Nombre = '" + PRE_SHOP + arrRowNode[0].Name + "'");
					if(arrRowsShop.Length == 1)
					{
						intIdTienda = arrRowsShop[0].IdTienda;
					}
					else
					{
						PeCoGraphDataSet.EquiposRow[] arrRowsUnit = (PeCoGraphDataSet.EquiposRow[])dsDBNew.Equipos.Select("Nombre = '" + PRE_UNIT + arrRowNode[0].Name + "'");
						if(arrRowsUnit.Length == 1)
						{
							intIdTienda = arrRowsUnit[0].IdTienda;
						}
					}
				}
			}
			catch(Exception ex)
			{
				intIdTienda = 0;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportParametros" , ex);
			}
			return intIdTienda;
		}

		/// <summary>
		/// Same two-step match as the node-id overload, starting from the old node name.
		/// </summary>
		private int FindIdTienda(string strNomTienda)
		{
			int intIdTienda = 0;
			try
			{
				PeCoGraphDataSet.TiendasRow[] arrRowsShop = (PeCoGraphDataSet.TiendasRow[])dsDBNew.Tiendas.Select("Nombre = '" + PRE_SHOP + strNomTienda + "'");
				if(arrRowsShop.Length == 1)
				{
					intIdTienda = arrRowsShop[0].IdTienda;
				}
				else
				{
					PeCoGraphDataSet.EquiposRow[] arrRowsUnit = (PeCoGraphDataSet.EquiposRow[])dsDBNew.Equipos.Select("Nombre = '" + PRE_UNIT + strNomTienda + "'");
					if(arrRowsUnit.Length == 1)
					{
						intIdTienda = arrRowsUnit[0].IdTienda;
					}
				}
			}
			catch(Exception ex)
			{
				intIdTienda = 0;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "FindIdTienda" , ex);
			}
			return intIdTienda;
		}

		/// <summary>
		/// Maps an old group id to the new group named PRE_GROUP plus the old name; 0 when not
		/// exactly one match. An old AllNodes group was never imported, so it maps to 0.
		/// </summary>
		private int FindIdGrupo(int intIdNodeGroup)
		{
			int intIdGrupo = 0;
			try
			{
				PeCoGraphDataSetOld.NodeGroupRow[] arrRowNode = (PeCoGraphDataSetOld.NodeGroupRow[])dsDBOld.NodeGroup.Select("[ID] = " + intIdNodeGroup);
				if(arrRowNode.Length == 1)
				{
					PeCoGraphDataSet.GruposRow[] arrRowsGroup = (PeCoGraphDataSet.GruposRow[])dsDBNew.Grupos.Select("Nombre = '" + PRE_GROUP + arrRowNode[0].Name + "'");
					if(arrRowsGroup.Length == 1)
					{
						intIdGrupo = arrRowsGroup[0].IdGrupo;
					}
				}
			}
			catch(Exception ex)
			{
				intIdGrupo = 0;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "FindIdGrupo" , ex);
			}
			return intIdGrupo;
		}

		/// <summary>
		/// Name-based form of the group lookup, with the same prefix rule.
		/// </summary>
		private int FindIdGrupo(string strNomGrupo)
		{
			int intIdGrupo = 0;
			try
			{
				PeCoGraphDataSet.GruposRow[] arrRowsGroup = (PeCoGraphDataSet.GruposRow[])dsDBNew.Grupos.Select("Nombre = '" + PRE_GROUP + strNomGrupo + "'");
				if(arrRowsGroup.Length == 1)
				{
					intIdGrupo = arrRowsGroup[0].IdGrupo;
				}
			}
			catch(Exception ex)
			{
				intIdGrupo = 0;
				MsgError.UnexpectedError("CounterGraphDataBusiness", "FindIdGrupo" , ex);
			}
			return intIdGrupo;
		}

		/// <summary>
		/// Adds a parameter row to the import dataset without checking for an existing one;
		/// ImportParametros writes each name at most once.
		/// </summary>
		private void ImportParametro(string strName, string strValue)
		{
			try
			{
				dsDBNew.Parametros.AddParametrosRow(strName, strValue);
			}
			catch(Exception ex)
			{
				MsgError.UnexpectedError("CounterGraphDataBusiness", "ImportParametro" , ex);
			}
		}
		#endregion
		#endregion
	}
}
