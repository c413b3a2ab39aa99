/*
 * Runs the application's main window: startup verifies installed files, loads the settings or asks
 * for them and for a language, connects the database, and then builds one panel per view inside a
 * shared gray container. The views are charts, trend clustering, data download, shops, groups and
 * options, plus a status bar. Two menu strips switch views by undocking and hiding every panel and
 * then filling the chosen one. The panel Tag values hold the selected menu item, while
 * mMouseMoveMM and mMouseMoveCM hold the hovered one, so hover highlighting can fall back to the
 * selection. A one-second timer feeds download status to the status bar, and closing asks the
 * download panel for consent before it saves the window bounds, disposes the views and disconnects
 * the database.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Configurations;
using PeCoGraphDataBusinessLayer;
using LogMessages;
using Languages;
using System.Reflection;
using System.IO;
using DatabaseRecover;
using System.Diagnostics;


namespace DrabeTo
{
    /// <summary>
    /// The form stays out of the taskbar from the constructor until OnShown. Its view panels exist
    /// only if InitializeApplication got as far as LoadUserControls.
    /// </summary>
    public class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Chooses which configuration panel ConfigButtonClick shows. The value is kept in
        /// mconfigDisplay so that going back to configuration reopens the last sub-view. Shops is
        /// what an unset field means, because the field starts at zero.
        /// </summary>
        public enum ConfigDisplay
        {
            /// <summary>
            /// Value 0, so it is the sub-view used before any configuration label is clicked.
            /// </summary>
            Shops = 0,
            Groups = 1,
            Options = 2
        }

        /// <summary>
        /// Single data layer shared by every view panel. It is created and connected in
        /// InitializeApplication, handed to each panel in LoadUserControls, and disconnected in
        /// frmMain_FormClosing.
        /// </summary>
        private PeCoGraphDataBusiness mdataBusiness;
        /// <summary>
        /// Shown once the database connects, and closed and cleared by the first activation of the
        /// form.
        /// </summary>
        private Splash mfrmSplash;

        /// <summary>
        /// Created in LoadUserControls. The view switching methods, the timer and the closing
        /// handler all dereference these panels without checking them.
        /// </summary>
        public MainDownload mucMainDownload;
        public MainGraphic mucMainGraphic;
        /// <summary>
        /// A second instance of the chart panel type, with DisplayClusterOnly set, which serves as
        /// the trend analysis view.
        /// </summary>
        public MainGraphic mucMainClustering;
        public MainGroup mucMainGroup;
        public MainOptions mucMainOptions;
        public MainShop mucMainShop;
        /// <summary>
        /// Hosted in pnlStatusBar rather than pnlUserControl, so view switching never hides it.
        /// </summary>
        public MainStatusBar mucMainStatusBar;

        /// <summary>
        /// Main-menu item under the cursor, 1 to 4, or 0 when none is. It lets MainMenuMouseMove
        /// skip reassigning the same strip image on every mouse move.
        /// </summary>
        private int mMouseMoveMM;
        /// <summary>
        /// Configuration-menu item under the cursor, 1 to 3, or 0 when none is, with the same role
        /// as mMouseMoveMM.
        /// </summary>
        private int mMouseMoveCM;

        /// <summary>
        /// Last configuration sub-view chosen. MainButtonClick passes it on whenever the Config
        /// view is opened.
        /// </summary>
        private ConfigDisplay mconfigDisplay;

        /// <summary>
        /// Settings object. Several handlers call Load again before reading or saving it, so they
        /// see what is on disk at that moment.
        /// </summary>
        private General mConfg;
        /// <summary>
        /// Set only in OnShown, when the TestScript setting is non-zero, and closed in
        /// frmMain_FormClosing.
        /// </summary>
        private IScript testScript;

        /// <summary>
        /// Frame bitmap currently shown behind pnlBackGray. RefreshBackGray rebuilds it for every
        /// size and disposes the previous one.
        /// </summary>
        private Bitmap backGrayBitmap;
        /// <summary>
        /// Source image for the gray frame, loaded from resources in InitializeComponent.
        /// RefreshBackGray cuts 20-pixel corners, edges and centre from it.
        /// </summary>
        private Bitmap allPanelBackGround;
  
        #region Controls

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hidden picture boxes that only hold images. pcbMM_1 to pcbMM_4 hold the main-menu strip
        /// with each item highlighted, and pcbCM_1 to pcbCM_3 do the same for the configuration
        /// strip. The menu methods copy these images into the panel backgrounds.
        /// </summary>
        private PictureBox pcbMM_1;
        private PictureBox pcbMM_2;
        private PictureBox pcbMM_3;
        private PictureBox pcbCM_1;
        private PictureBox pcbCM_2;
        private PictureBox pcbCM_3;
        private Panel pnlBackGray;
        private Panel pnlMenu;
        private PictureBox pcbHelBtn;
        /// <summary>
        /// Inactive and active images for the help button. pcbHelBtn's Tag records which of the two
        /// is showing.
        /// </summary>
        private PictureBox pcbHB_Des;
        private PictureBox pcbHB_Act;
        private Panel pnlConfigMenu;
        private Label lblCM3;
        private Label lblCM2;
        private Label lblCM1;
        private Panel pnlMainMenu;
        private Panel pnlMenuBackGround;
        private Label lblMM4;
        private Label lblMM3;
        private Label lblMM1;
        private System.Windows.Forms.ContextMenuStrip ctxMenuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuItHelpContent;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuItHelpAbout;
        private Panel pnlUserControl;
        private PictureBox pcbMM_4;
        private Label lblMM2;
        private Panel pnlBackGraySB;
        private Panel pnlStatusBar;
        /// <summary>
        /// Timer whose interval is set to one second and which is enabled only at the end of
        /// LoadUserControls.
        /// </summary>
        private Timer tmrRefresh;
        #endregion

        #region Methods

        /// <summary>
        /// Constructor de la clase MainFrm.
        /// </summary>
        public frmMain()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The embedded resource name must be the assembly's default namespace plus the folder
            // path and file name, or no stream is found.
            pnlBackGraySB.BackgroundImage = new Bitmap(Assembly.GetExecutingAssembly().
                    GetManifestResourceStream("DrabeTo.Images.StatusBar.png"));
            // Runs the layout once, before any startup dialog appears, so the panels are sized to
            // the designer's client size and the frame bitmap exists.
            this.OnResize(new EventArgs());
            // When startup fails, or the user cancels the first options dialog, the form closes
            // itself at once. Otherwise the menu texts are switched to the configured language.
            if (!InitializeApplication())
            {
                this.Close();
                this.Dispose();
            }
            else
            {
                RefreshLabels();
            }
            // Runs whatever the outcome of startup, and tries to start the background service when
            // it is stopped.
            CheckCounterGraphService();

            // OnShown turns this back on, once the window is actually displayed.
            this.ShowInTaskbar = false;
        }

        /// <summary>
        /// Starts the Windows service named below only when it reports Stopped, and leaves any
        /// other state alone. Every exception, such as one for a service that is not installed, is
        /// swallowed so the window still opens.
        /// </summary>
        private void CheckCounterGraphService()
        {
            try
            {
                using (System.ServiceProcess.ServiceController service = new System.ServiceProcess.ServiceController("PecographService"))
                {
                    // Reading Status throws for a service that does not exist, and that exception
                    // ends up in the empty catch.
                    if ((service != null) && (service.Status == System.ServiceProcess.ServiceControllerStatus.Stopped))
                    {
                        service.Start();
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Refresca las cadenas de visualizaciÃ³n de acuerdo al idioma actual.
        /// </summary>
        private void RefreshLabels()
        {
            // Overwrites the designer's Spanish texts with the entries for the configured
            // language. Each key must exist in the message table.
            this.lblMM1.Text = Language.Messages["LBL_VIEWCHART"];
            this.lblMM2.Text = Language.Messages["LBL_CLUSTERING"];
            this.lblMM3.Text = Language.Messages["LBL_DOWNLOADS"];
            this.lblMM4.Text = Language.Messages["MNU_CONFIG"];
            this.lblCM1.Text = Language.Messages["LBL_SHOPS"];
            this.lblCM2.Text = Language.Messages["LBL_GROUPS"];
            this.lblCM3.Text = Language.Messages["LBL_OPTIONS"];
            this.mnuItHelpAbout.Text = Language.Messages["LBL_ABOUT"];
            this.mnuItHelpContent.Text = Language.Messages["MNU_CONTENT"];
        }

        /// <summary>
        /// MÃ©todo que inicializa los parÃ¡metros necesarios del sistema.
        /// </summary>
        /// <returns></returns>
        private bool InitializeApplication() 
        {
            // Result of startup. Several conditions below both assign this flag and test it, so a
            // cancelled dialog or a failed connection turns it false in the same step.
            bool bInitialized = true;
            try
            {
                Application.EnableVisualStyles();

                // Set when the settings or the language had to be chosen during this startup. It
                // later forces the stored group and chart names to be rewritten in the current
                // language.
                bool bUpdateLanguages = false;

                // Comprobamos la integridad de los ficheros instalados
                FactorySettings.VerifyInstalledFiles();

                //Load settings
                mConfg = new General();

                // A false result from Load means there are no usable settings. The options dialog
                // is shown modally so the user can create them, and cancelling it aborts startup.
                if (!mConfg.Load())
                {
                    bUpdateLanguages = true;
                    Options frmMainOptions = new Options();
                    frmMainOptions.BackColor = pnlBackGray.BackColor;
                    frmMainOptions.ShowDialog(this);
                    // Assigns and tests at once. Canceled = true makes bInitialized false, the
                    // method returns false, and the constructor then closes the form.
                    if (!(bInitialized = (!frmMainOptions.Canceled)))
                    {
                        return false;
                    }
                    else 
                    {
                        // Loads again so that mConfg holds what the options dialog saved.
                        mConfg.Load();
                    }
                }

                // A null or empty language opens the language picker. An empty choice falls back
                // to "en", and the result is saved immediately.
                if (mConfg.Language == "" || mConfg.Language == null)
                {
                    bUpdateLanguages = true;
                    LanguageSelect frmLanguage = new LanguageSelect();
                    frmLanguage.BackColor = pnlBackGray.BackColor;
                    frmLanguage.ShowDialog();
                    if (frmLanguage.Lang.Length > 0)
                    {
                        mConfg.Language = frmLanguage.Lang;
                    }
                    else
                    {
                        mConfg.Language = "en";
                    }
                    mConfg.Save();
                    // The message table is reset right after the new language is saved, before the
                    // database name updates below look up any text.
                    Language.Messages = null;
                    frmLanguage = null;

                };
                 // Cargamos BBDD
                if (bInitialized)
                {
                    // The data layer is created only after the settings exist, because the
                    // database file and the files folder both come from them.
                    mdataBusiness = new PeCoGraphDataBusiness();
                    
                    // Si el fichero de BD es
                    // predeterminado de BD
                    bool bResizeBD = false;
                    // The resize flag passed to ConnectDB is on only when the configured window
                    // caption equals this literal. The comparison ignores case because both sides
                    // go through ToUpper.
                    if (mConfg.WindowCaption.ToUpper() == "PeCo-Graph".ToUpper())
                        bResizeBD = true;

                    // A failed connection turns bInitialized false and shows an error naming the
                    // configured database file. The splash, the panels and the first view are then
                    // all skipped.
                    if (!(bInitialized = mdataBusiness.ConnectDB(mConfg.DatabaseFile, mConfg.FilesDirectory, bResizeBD)))
                    {
                        // "El fichero de base de datos '{0}' no existe"
                        MisarelMessages.MsgError.DisplayError(
                            Language.Messages["ERR_MSGBOXTEXT_DATABASE02", new object[] { mConfg.DatabaseFile }],
                            Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
                    }
                    else
                    {
                        // Splash Screen
                        mfrmSplash = new Splash();
                        // The splash stays up while names are rewritten and panels are built, and
                        // frmMain_Activated closes it.
                        mfrmSplash.TopLevel = true;
                        mfrmSplash.Show();
                        // Forces the splash to paint now, because the work below runs on this same
                        // thread before any messages are pumped again.
                        mfrmSplash.Refresh();

                        // Actualizara el nombre de las BD
                        if (mConfg.ChangeLanguage || bUpdateLanguages)
                        {
                            UpdateNameGroupAllDB();
                            UpdateNameChartsDB();
                            mConfg.ChangeLanguage = false;
                            mConfg.Save();
                        }

                        // The panels must exist before the first view is chosen below, because
                        // MainButtonClick dereferences all of them.
                        LoadUserControls();
                        // Hover starts empty and both menus start with item 1 selected. The Tags
                        // must hold boxed ints, because every menu handler unboxes them with
                        // (int).
                        mMouseMoveMM = 0;
                        mMouseMoveCM = 0;
                        this.pnlMainMenu.Tag = 1;
                        this.pnlConfigMenu.Tag = 1;
                        this.pcbHelBtn.Tag = 1;

                    }
                }
                // Opens on the chart view when at least one shop and unit exist. Otherwise it
                // opens configuration with item 4 highlighted, which shows the shops panel because
                // mconfigDisplay is still at its default.
                if (bInitialized)
                {
                    if (this.mdataBusiness.ExistShopAndUnit())
                    {
                        this.MainButtonClick(MainDisplay.Graphics, true);
                    }
                    else
                    {
                        this.pnlConfigMenu.Visible = true;
                        pnlMainMenu.Tag = 4;
                        this.MainMenuMouseMove(4);
                        this.MainButtonClick(MainDisplay.Config, true);
                    }

                    // Replaces the designer's default title with the caption from the settings.
                    this.Text = mConfg.WindowCaption;
                }
            }
            catch (Exception exception)
            {
                // Any exception, including one rethrown from panel setup, is reported and makes
                // startup fail, so the constructor closes the form.
                bInitialized = false;
                MisarelMessages.MsgError.UnexpectedError("frmMain", "InitializeApplication", exception);
            }
            return bInitialized;
        }

        /// <summary>
        /// Mueestra los diferentes controles del programa.
        /// </summary>
        private void LoadUserControls()
        {
            try
            {
                // Each view panel is added to pnlUserControl with the gray panel's color, so it
                // blends with the frame drawn behind it.
                this.pnlUserControl.BackColor = pnlBackGray.BackColor;

                // Transparent so that the status-bar background image loaded in the constructor
                // shows through both layers.
                this.pnlBackGraySB.BackColor = Color.Transparent;
                this.pnlStatusBar.BackColor = Color.Transparent;

                // mucMainDownload es el control que servirÃ¡ para descargar datos del mÃ³dulo
                this.mucMainDownload = new MainDownload();
                this.mucMainDownload.Text = "MainDownload";
                this.mucMainDownload.BackColor = pnlBackGray.BackColor;
                this.mucMainDownload.DataBusiness = this.mdataBusiness;
                // Each progress change of the download panel is passed on to the status bar
                // through mucMainDownload_DownloadDataProgressChanged.
                this.mucMainDownload.DownloadDataProgressChanged += new EventHandler(this.mucMainDownload_DownloadDataProgressChanged);    
                this.pnlUserControl.Controls.Add(this.mucMainDownload);
                this.mucMainDownload.InitializeDownload();

                // Mostramos el control de progreso de descarga de datos
                this.mucMainStatusBar = new MainStatusBar();
                this.mucMainStatusBar.Text = "MainStatusBar";
                this.mucMainStatusBar.BackColor = pnlBackGraySB.BackColor;
                this.pnlStatusBar.Controls.Add(this.mucMainStatusBar);
                this.mucMainStatusBar.Visible = true;
                this.mucMainStatusBar.Dock = DockStyle.Fill;

                // mucMainGraphic es la VISTA GRÃFICO
                this.mucMainGraphic = new MainGraphic();
                this.mucMainGraphic.Text = "mucMainGraphic";
                this.mucMainGraphic.BackColor = pnlBackGray.BackColor;
                this.mucMainGraphic.DataBusiness = this.mdataBusiness;
                this.mucMainGraphic.Name = "ViewGraphic";
                // DisplayClusterOnly is false here and true on mucMainClustering; that flag is the
                // only difference in how the two instances are set up.
                this.mucMainGraphic.DisplayClusterOnly = false;
                this.pnlUserControl.Controls.Add(this.mucMainGraphic);

                // mucMainClustering es la vista de ANÁLISIS DE TENDENCIAS
                this.mucMainClustering = new MainGraphic();
                this.mucMainClustering.Text = "mucMainClustering";
                this.mucMainClustering.BackColor = pnlBackGray.BackColor;
                this.mucMainClustering.DataBusiness = this.mdataBusiness;
                this.mucMainClustering.Name = "Clustering";
                this.mucMainClustering.DisplayClusterOnly = true;
                this.pnlUserControl.Controls.Add(this.mucMainClustering);

                // mucMainGroup es la ventana de GRUPOS
                this.mucMainGroup = new MainGroup();
                this.mucMainGroup.Text = "MainGroup";
                this.mucMainGroup.BackColor = pnlBackGray.BackColor;
                this.mucMainGroup.DataBusiness = this.mdataBusiness;
                // The group and shop panels load their data once, here. The chart, cluster and
                // download panels instead load each time MainButtonClick shows them.
                this.mucMainGroup.LoadControl();
                this.pnlUserControl.Controls.Add(this.mucMainGroup);

                // mucMainOptions es la ventana de OPCIONES
                this.mucMainOptions = new MainOptions();
                this.mucMainOptions.Text = "MainOptions";
                this.mucMainOptions.BackColor = pnlBackGray.BackColor;
                this.mucMainOptions.DataBusiness = this.mdataBusiness;
                this.pnlUserControl.Controls.Add(this.mucMainOptions);

                // mucMainShop es la ventana de TIENDAS
                this.mucMainShop = new MainShop();
                this.mucMainShop.Text = "MainShop";
                this.mucMainShop.BackColor = pnlBackGray.BackColor;
                this.mucMainShop.DataBusiness = this.mdataBusiness;
                this.mucMainShop.LoadControl();
                this.pnlUserControl.Controls.Add(this.mucMainShop);

                // Attaches the help menu that pcbHelBtn_Click opens.
                this.pcbHelBtn.ContextMenuStrip = this.ctxMenuHelp;

                // The timer starts only once every panel exists, because tmrRefresh_Tick reads the
                // download and status-bar panels.
                this.tmrRefresh.Interval = 1000;
                this.tmrRefresh.Enabled = true;
            }
            catch (Exception ex)
            { throw ex; }

        }

        private void mucMainDownload_DownloadDataProgressChanged(object sender, EventArgs e)
        {
            // Copies the download panel's current progress value into the status bar each time the
            // download panel reports a change.
            this.mucMainStatusBar.DownloadProgress = this.mucMainDownload.DownloadProgress;
        }
       
        /// <summary>
        /// Actualiza los nombres de los grÃ¡ficos de acuerdo con el idioma actual.
        /// </summary>
        private void UpdateNameChartsDB() 
        {
            // Renames the stored charts by their position in what GetCharts(true) returns.
            // Positions 0 to 4 get texts 01 to 05 and position 5 gets the long clustering title.
            // When any chart exists, at least six rows are expected.
            if (this.mdataBusiness.GetNumCharts() > 0)
            {
                DataRow[] drCharts = this.mdataBusiness.GetCharts(true);
                this.mdataBusiness.UpdateNameChart(Convert.ToInt32(drCharts[0]["ID"]),
                    Language.Messages["LBL_CHART01"]);
                this.mdataBusiness.UpdateNameChart(Convert.ToInt32(drCharts[1]["ID"]),
                    Language.Messages["LBL_CHART02"]);
                this.mdataBusiness.UpdateNameChart(Convert.ToInt32(drCharts[2]["ID"]),
                    Language.Messages["LBL_CHART03"]);
                this.mdataBusiness.UpdateNameChart(Convert.ToInt32(drCharts[3]["ID"]),
                    Language.Messages["LBL_CHART04"]);
                this.mdataBusiness.UpdateNameChart(Convert.ToInt32(drCharts[4]["ID"]),
                    Language.Messages["LBL_CHART05"]);
                this.mdataBusiness.UpdateNameChart(Convert.ToInt32(drCharts[5]["ID"]),
                    Language.Messages["LBL_CLUSTERINGLONG"]);
                // The optional charts are renamed only when present. With seven rows the seventh
                // gets LBL_CHART06 and no LBL_CHART07 is written; with eight rows both are
                // written.
                if (drCharts.Length >= 7)
                {
                    this.mdataBusiness.UpdateNameChart(Convert.ToInt32(drCharts[6]["ID"]),
                        Language.Messages["LBL_CHART06"]);
                }
                if (drCharts.Length >= 8)
                {
                    this.mdataBusiness.UpdateNameChart(Convert.ToInt32(drCharts[7]["ID"]),
                        Language.Messages["LBL_CHART07"]);
                }
                // Called once, after all the renames, rather than after each one.
                this.mdataBusiness.UpdateDataBaseCharts();
            }
        }

        /// <summary>
        /// Actualiza el nombre de los grupos de acuerdo con el idioma actual.
        /// </summary>
        private void UpdateNameGroupAllDB() 
        {            
            // Passes the translated LBL_ALL text to UpdateNameGroupAll, then calls
            // UpdateDataBaseGroup.
            this.mdataBusiness.UpdateNameGroupAll(Language.Messages["LBL_ALL"]);
            this.mdataBusiness.UpdateDataBaseGroup();
        }

        /// <summary>
        /// MÃ©todo que se ejectuta al cerrar el formulario principal
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing goes ahead only if the download panel agrees; a refusal cancels the close
            // and leaves everything as it is. If the panels were never built, nothing is saved or
            // disposed, but the close is not cancelled. An exception from Closing is ignored and
            // leaves bCanClose true.
            bool bCanClose = true;
            try
            {
                if (this.mucMainDownload != null)
                {
                    if (!this.mucMainDownload.Closing())
                    {
                        bCanClose = false;
                        e.Cancel = true;
                    }
                }
                else 
                { bCanClose = false; }
            }
            catch { }

            try
            {
                if (bCanClose)
                {
                    // Settings are loaded first so that only the position and size change before
                    // saving. Other values keep what is on disk.
                    if (this.mConfg.Load())
                    {
                        this.mConfg.Left = this.Location.X;
                        this.mConfg.Top = this.Location.Y;

                        // Guardamos la altura y la anchura del formulario
                        this.mConfg.Height = this.Height;
                        this.mConfg.Width = this.Width;

                        this.mConfg.Save();
                    }

                    // Liberamos los Controles
                    this.mucMainDownload.Dispose();
                    this.mucMainStatusBar.Dispose();
                    this.mucMainGraphic.Dispose();
                    this.mucMainClustering.Dispose();
                    this.mucMainOptions.Dispose();
                    this.mucMainGroup.Dispose();
                    this.mucMainShop.Dispose();

                    if (this.mdataBusiness != null && this.mdataBusiness.IsConnectDB())
                    { this.mdataBusiness.DisconnectDB(); }
                }

                // Runs even when the close was refused above, closing a test script started in
                // OnShown.
                if (this.mConfg.TestScript != 0 && this.testScript != null)
                {
                    this.testScript.Close();
                    this.testScript = null;
                }
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "frmMain_FormClosing", exception);
            }

        }

        /// <summary>
        /// MÃ©todo que se ejecuta al cargar el formulario principal
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Enforces a minimum size of 1024×768 and restores the saved bounds, clamped to
                // the primary screen's working area.
                this.MinimumSize = new Size(1024, 768);
                if (this.mConfg.Load())
                {
                    // A zero width or height means no size was saved, so the designer size is
                    // kept.
                    if (this.mConfg.Height == 0 || this.mConfg.Width == 0)
                    {
                        this.WindowState = FormWindowState.Normal;
                    }
                    else
                    {
                        // Example on a 1280×1000 working area, with saved Left 500, Top -10, Width
                        // 900 and Height 1200. Top becomes 0, the width stays 900 and is then
                        // raised to 1024, and the height is cut to 1000. Because 1024 + 500 >
                        // 1280, Left resets to 0, giving bounds (0, 0, 1024, 1000).
                        int iLeft = Math.Max(0, this.mConfg.Left);
                        int iTop = Math.Max(0, this.mConfg.Top);

                        // Obtenemos el ancho y alto del formulario
                        int iWidth = Math.Min(Screen.PrimaryScreen.WorkingArea.Width, this.mConfg.Width);
                        int iHeight = Math.Min(Screen.PrimaryScreen.WorkingArea.Height, this.mConfg.Height);

                        iWidth = Math.Max(iWidth, 1024);
                        iHeight = Math.Max(iHeight, 768);

                        // An overflowing window is moved to the screen edge rather than shrunk,
                        // since width and height are already at most the working area.
                        if ((iWidth + iLeft) > Screen.PrimaryScreen.WorkingArea.Width)
                        {
                            iLeft = 0;
                        }
                        if ((iHeight + iTop) > Screen.PrimaryScreen.WorkingArea.Height)
                        {
                            iTop = 0;
                        }
                        this.Bounds = new System.Drawing.Rectangle(iLeft, iTop, iWidth, iHeight);
                        // Centres the gray content panel horizontally at y 72 and places the
                        // status-bar panel right under it. Both use pnlBackGray's width for the
                        // centring.
                        this.pnlBackGray.Location = new Point((this.ClientSize.Width / 2) - 
                                                              (pnlBackGray.Width / 2), 72);
                        this.pnlBackGraySB.Location = new Point((this.ClientSize.Width / 2) -
                                                                (pnlBackGray.Width / 2), pnlBackGray.Top + pnlBackGray.Height);

                    }
                }
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "frmMain_Load", exception);
            }
        }

        /// <summary>
        /// Se ejecuta cuand ose activa el formulario principal.
        /// </summary>
        private void frmMain_Activated(object sender, EventArgs e)
        {
            try
            {
                // Only the first activation finds a splash. Clearing the field makes later
                // activations skip this block.
                if (this.mfrmSplash != null)
                {
                    this.mfrmSplash.Close();
                    this.mfrmSplash = null;
                }


            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "frmMain_Activated", exception);
            }
        }

        /// <summary>
        /// MÃ©todo que se ejecuta cada 'X' milisegundos realizando tareas peridÃ³dicas.
        /// </summary>
        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            try
            {
                // Runs every second: it passes the last download value to the status bar and
                // refreshes it.
                this.mucMainStatusBar.LastDownload = this.mucMainDownload.LastDownload;
                this.mucMainStatusBar.RefreshStatus();
                // The status bar asks for the download view by setting Maindisplay to Download.
                // The form then hides the configuration strip, selects item 3, switches views, and
                // resets Maindisplay to Help. MainButtonClick ignores Help, so each request is
                // served only once.
                if (this.mucMainStatusBar.Maindisplay == MainDisplay.Download)
                {
                    this.pnlConfigMenu.Visible = false;
                    this.pnlMainMenu.Tag = 3;
                    this.MainMenuMouseMove(3);
                    this.MainButtonClick(mucMainStatusBar.Maindisplay, false);
                    this.mucMainStatusBar.Maindisplay = MainDisplay.Help;
                }

            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "tmrRefresh_Tick", exception);
            }
        }

        /// <summary>
        /// Devuelve el formato RTF de un texto normal.
        /// </summary>
        public string CreateRtfText(string textNormal)
        {
            string rtfHeader = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fswiss\\fcharset0 Arial;}}" +
                                "{\\colortbl ;\\red0\\green0\\blue0; \\red0\\green0\\blue255;}";

            string richText = rtfHeader + "\\viewkind4\\uc1\\pard\\f0\\fs18 " + textNormal + "}";
            
            return richText;
        }

        /// <summary>
        /// Puesta a 0 de MainMouseMoves y ConfigMouseMoves al mover el mouse
        /// por encima de la ventana principal.
        /// </summary>
        private void frmMain_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Passing 0 ends hover highlighting in both menus and restores the items stored in
                // their Tags.
                ConfigMenuMouseMove(0);
                MainMenuMouseMove(0);
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "frmMain_MouseMove", exception);
            }
        }

        /// <summary>
        /// Puesta a 0 de MainMouseMoves y ConfigMouseMoves al mover el mouse
        /// por encima de la ventana principal.
        /// </summary>
        private void pnlMenu_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Same reset as frmMain_MouseMove, for moves over the menu area outside the
                // labels.
                ConfigMenuMouseMove(0);
                MainMenuMouseMove(0);
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "pnlMenu_MouseMove", exception);
            }
        }

        /// <summary>
        /// Puesta a 0 de MainMouseMoves y ConfigMouseMoves al mover el mouse
        /// por encima de la ventana principal.
        /// </summary>
        private void pnlBackGray_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Same reset as frmMain_MouseMove.
                ConfigMenuMouseMove(0);
                MainMenuMouseMove(0);
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "pnlBackGray_MouseMove", exception);
            }
        }

        /// <summary>
        /// SelecciÃ³n del control a visualizar de entre SHOPS - GROUPS 
        ///              OPTIONS.
        /// </summary>
        public void ConfigButtonClick(ConfigDisplay configDisplay)
        {
            try
            {
                // Every panel, main views included, is undocked and hidden first, so that exactly
                // one is docked Fill afterwards. A value outside the three cases leaves all of
                // them hidden.
                mucMainDownload.Dock = DockStyle.None;
                mucMainDownload.Visible = false;

                mucMainGraphic.Dock = DockStyle.None;
                mucMainGraphic.Visible = false;

                mucMainClustering.Dock = DockStyle.None;
                mucMainClustering.Visible = false;

                mucMainShop.Dock = DockStyle.None;
                mucMainShop.Visible = false;

                mucMainGroup.Dock = DockStyle.None;
                mucMainGroup.Visible = false;

                mucMainOptions.Dock = DockStyle.None;
                mucMainOptions.Visible = false;

                switch (configDisplay)
                {
                    case ConfigDisplay.Shops:
                        mucMainShop.Dock = DockStyle.Fill;
                        mucMainShop.Visible = true;
                        // Also highlights the matching item in the configuration strip, so the
                        // strip agrees with the panel shown even when no hover happened.
                        ConfigMenuMouseMove(1);
                        break;
                    case ConfigDisplay.Groups:
                        mucMainGroup.Dock = DockStyle.Fill;
                        mucMainGroup.Visible = true;
                        ConfigMenuMouseMove(2);
                        break;
                    case ConfigDisplay.Options:
                        mucMainOptions.Dock = DockStyle.Fill;
                        mucMainOptions.Visible = true;
                        ConfigMenuMouseMove(3);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// SelecciÃ³n del control a visualizar de entre GRAPHICS - DOWNLOAD
        ///              CONFIG.
        /// </summary>
        public void MainButtonClick(MainDisplay mainDisplay, bool isInitializing)
        {
            try
            {
                // Help is a value that changes nothing, which the timer relies on after it serves
                // a download request.
                if (mainDisplay != MainDisplay.Help)
                {
                    mucMainDownload.Dock = DockStyle.None;
                    mucMainDownload.Visible = false;

                    mucMainGraphic.Dock = DockStyle.None;
                    mucMainGraphic.Visible = false;

                    mucMainClustering.Dock = DockStyle.None;
                    mucMainClustering.Visible = false;

                    mucMainShop.Dock = DockStyle.None;
                    mucMainShop.Visible = false;

                    mucMainGroup.Dock = DockStyle.None;
                    mucMainGroup.Visible = false;

                    mucMainOptions.Dock = DockStyle.None;
                    mucMainOptions.Visible = false;

                    switch (mainDisplay)
                    {
                        case MainDisplay.Graphics:
                            // LoadControl runs on every switch. RefreshControl runs only for user
                            // clicks, not for the first view chosen during startup.
                            mucMainGraphic.LoadControl();
                            if (!isInitializing)
                            {
                                mucMainGraphic.RefreshControl();
                            }
                            mucMainGraphic.Dock = DockStyle.Fill;
                            mucMainGraphic.Visible = true;
                            break;
                        case MainDisplay.Cluster:
                            mucMainClustering.LoadControl();
                            if (!isInitializing)
                            {
                                mucMainClustering.RefreshControl();
                            }
                            mucMainClustering.Dock = DockStyle.Fill;
                            mucMainClustering.Visible = true;
                            break;
                        // The download panel is loaded each time it is shown, with no refresh
                        // step.
                        case MainDisplay.Download:
                            mucMainDownload.LoadControl();
                            mucMainDownload.Dock = DockStyle.Fill;
                            mucMainDownload.Visible = true;
                            break;
                        case MainDisplay.Config:
                            // Delegates to ConfigButtonClick with the last chosen sub-view, which
                            // hides everything again before showing it. Showing the configuration
                            // strip is left to the caller.
                            ConfigButtonClick(mconfigDisplay);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Cambia la imagen del panel del menÃº segÃºn el control 
        /// seleccionado
        /// </summary>
        private void MainMenuMouseMove(int option)
        {
            try
            {
                // Options 1 to 4 show the strip image with that item highlighted, doing nothing if
                // it already shows. Any other value, 0 from the mouse-move resets, clears the
                // hover and restores the selected item stored in pnlMainMenu.Tag. Example: with
                // Tag 3 and hover on item 1, a move off the labels shows pcbMM_3 again.
                switch (option)
                {
                    case 1:
                        if (this.mMouseMoveMM != 1)
                        {
                            this.mMouseMoveMM = 1;
                            this.pnlMainMenu.BackgroundImage = pcbMM_1.Image;
                        }
                        break;
                    case 2:
                        if (this.mMouseMoveMM != 2)
                        {
                            this.mMouseMoveMM = 2;
                            this.pnlMainMenu.BackgroundImage = pcbMM_2.Image;
                        }
                        break;
                    case 3:
                        if (this.mMouseMoveMM != 3)
                        {
                            this.mMouseMoveMM = 3;
                            this.pnlMainMenu.BackgroundImage = pcbMM_3.Image;
                        }
                        break;
                    case 4:
                        if (this.mMouseMoveMM != 4)
                        {
                            this.mMouseMoveMM = 4;
                            this.pnlMainMenu.BackgroundImage = pcbMM_4.Image;
                        }
                        break;
                    default:
                        this.mMouseMoveMM = 0;
                        // A Tag outside 1 to 4 leaves the current image as it is, and a non-int
                        // Tag fails the unboxing cast.
                        if ((int)pnlMainMenu.Tag == 1)
                        {
                            this.pnlMainMenu.BackgroundImage = pcbMM_1.Image;
                        }
                        if ((int)pnlMainMenu.Tag == 2)
                        {
                            this.pnlMainMenu.BackgroundImage = pcbMM_2.Image;
                        }
                        if ((int)pnlMainMenu.Tag == 3)
                        {
                            this.pnlMainMenu.BackgroundImage = pcbMM_3.Image;
                        }
                        if ((int)pnlMainMenu.Tag == 4)
                        {
                            this.pnlMainMenu.BackgroundImage = pcbMM_4.Image;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Cambia la imagen del panel del men&uacute; de configuraci&oacute;n
        /// </summary>
        private void ConfigMenuMouseMove(int option)
        {
            try
            {
                // Same scheme as MainMenuMouseMove for the three configuration items. The fallback
                // uses pnlConfigMenu.Tag, which the configuration label clicks set.
                switch (option)
                {
                    case 1:
                        if (this.mMouseMoveCM != 1)
                        {
                            this.mMouseMoveCM = 1;
                            this.pnlConfigMenu.BackgroundImage = pcbCM_1.Image;
                        }
                        break;
                    case 2:
                        if (this.mMouseMoveCM != 2)
                        {
                            this.mMouseMoveCM = 2;
                            this.pnlConfigMenu.BackgroundImage = pcbCM_2.Image;
                        }
                        break;
                    case 3:
                        if (this.mMouseMoveCM != 3)
                        {
                            this.mMouseMoveCM = 3;
                            this.pnlConfigMenu.BackgroundImage = pcbCM_3.Image;
                        }
                        break;
                    default:
                        this.mMouseMoveCM = 0;
                        if ((int)pnlConfigMenu.Tag == 1)
                        {
                            this.pnlConfigMenu.BackgroundImage = pcbCM_1.Image;
                        }
                        if ((int)pnlConfigMenu.Tag == 2)
                        {
                            this.pnlConfigMenu.BackgroundImage = pcbCM_2.Image;
                        }
                        if ((int)pnlConfigMenu.Tag == 3)
                        {
                            this.pnlConfigMenu.BackgroundImage = pcbCM_3.Image;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Al mover el cursor del raton por la etiqueta VER GRÃFICO
        /// </summary>
        private void lblMM1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Hover only; the selection changes on click.
                MainMenuMouseMove(1);
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "lblMM1_MouseMove", exception);
            }
        }

        /// <summary>
        /// Al mover el cursor del raton por la etiqueta ANÃLISIS DE TENDENCIAS
        /// </summary>
        private void lblMM2_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                MainMenuMouseMove(2);
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "lblMM2_MouseMove", exception);
            }
        }

        /// <summary>
        /// Al mover el cursor del raton por la etiqueta REDES Y PUBLICACIÃ“N/DESCARGA
        /// </summary>
        private void lblMM3_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                MainMenuMouseMove(3);
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "lblMM3_MouseMove", exception);
            }
        }

        /// <summary>
        /// Al mover el cursor del raton por la etiqueta CONFIGURACIÃ“N
        /// </summary>
        private void lblMM4_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                MainMenuMouseMove(4);
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "lblMM4_MouseMove", exception);
            }
        }

        /// <summary>
        /// Al pulsar la etiqueta VER GRÃFICO
        /// </summary>
        private void lblMM1_Click(object sender, EventArgs e)
        {
            try
            {
                // The chart view needs at least one shop and unit. Without them an information
                // message is shown and the current view stays.
                if (this.mdataBusiness.ExistShopAndUnit())
                {
                    // Hiding the configuration strip and setting Tag 1 makes item 1 the selection
                    // that hover resets return to. The highlight itself is already showing from
                    // hover.
                    this.pnlConfigMenu.Visible = false;
                    pnlMainMenu.Tag = 1;
                    this.MainButtonClick(MainDisplay.Graphics, false);
                }
                else
                {
                    MisarelMessages.MsgError.DisplayInformation(Language.Messages["MSGBOXTEXT_ADDSHOPANDUNIT"],
                                                             Language.Messages["MSGBOXTEXT_INFORMATION"]);
               }
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "lblMM1_Click", exception);
            }
        }

        /// <summary>
        /// Al pulsar la etiqueta ANÃLISIS DE TENDENCIAS
        /// </summary>
        private void lblMM2_Click(object sender, EventArgs e)
        {
            try
            {
                // Same shop and unit requirement as the chart view, here for the trend view.
                if (this.mdataBusiness.ExistShopAndUnit())
                {
                    this.pnlConfigMenu.Visible = false;
                    pnlMainMenu.Tag = 2;
                    this.MainButtonClick(MainDisplay.Cluster, false);
                }
                else
                {
                    MisarelMessages.MsgError.DisplayInformation(Language.Messages["MSGBOXTEXT_ADDSHOPANDUNIT"],
                                                         Language.Messages["MSGBOXTEXT_INFORMATION"]);
                }
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "lblMM2_Click", exception);
            }
        }

        /// <summary>
        /// Al pulsar la etiqueta REDES Y PUBLICACIÃ“N/DESCARGA
        /// </summary>
        private void lblMM3_Click(object sender, EventArgs e)
        {
            try
            {
                // Same shop and unit requirement, here for the download view.
                if (this.mdataBusiness.ExistShopAndUnit())
                {
                    this.pnlConfigMenu.Visible = false;
                    pnlMainMenu.Tag = 3;
                    this.MainButtonClick(MainDisplay.Download, false);
                }
                else
                {
                    MisarelMessages.MsgError.DisplayInformation(Language.Messages["MSGBOXTEXT_ADDSHOPANDUNIT"],
                                                         Language.Messages["MSGBOXTEXT_INFORMATION"]);
                 }
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "lblMM3_Click", exception);
            }
        }

        /// <summary>
        /// Al pulsar la etiqueta CONFIGURACIÃ“N
        /// </summary>
        private void lblMM4_Click(object sender, EventArgs e)
        {
            try
            {
                // Configuration opens without the shop check, because shops are added there. The
                // strip is shown and item 4 is drawn at once.
                this.pnlConfigMenu.Visible = true;
                pnlMainMenu.Tag = 4;
                this.MainMenuMouseMove(4);
                this.MainButtonClick(MainDisplay.Config, false);
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "lblMM4_Click", exception);
            }
        }

        /// <summary>
        /// Al mover el cursor del raton por la etiqueta LOCALES
        /// </summary>
        private void lblCM1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                ConfigMenuMouseMove(1);
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "lblCM1_MouseMove", exception);
            }
        }

        /// <summary>
        /// Al mover el cursor del raton por la etiqueta GRUPOS
        /// </summary>
        private void lblCM2_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                ConfigMenuMouseMove(2);
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "lblCM2_MouseMove", exception);
            }
        }

        /// <summary>
        /// Al mover el cursor del raton por la etiqueta OPCIONES
        /// </summary>
        private void lblCM3_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                ConfigMenuMouseMove(3);
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "lblCM3_MouseMove", exception);
            }
        }

        /// <summary>
        /// Al pulsar la etiqueta LOCALES
        /// </summary>
        private void lblCM1_Click(object sender, EventArgs e)
        {
            try
            {
                // Storing the choice in mconfigDisplay makes later returns to configuration reopen
                // shops.
                pnlConfigMenu.Tag = 1;
                mconfigDisplay = ConfigDisplay.Shops;
                this.ConfigButtonClick(mconfigDisplay);
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "lblCM1_Click", exception);
            }
        }

        /// <summary>
        /// Al pulsar la etiqueta GRUPOS
        /// </summary>
        private void lblCM2_Click(object sender, EventArgs e)
        {
            try
            {
                // Groups need at least one shop and unit; without them only a message appears and
                // neither Tag nor mconfigDisplay change.
                if (this.mdataBusiness.ExistShopAndUnit())
                {
                    pnlConfigMenu.Tag = 2;
                    mconfigDisplay = ConfigDisplay.Groups;
                    this.ConfigButtonClick(mconfigDisplay);
                }
                else
                {
                    MisarelMessages.MsgError.DisplayInformation(Language.Messages["MSGBOXTEXT_ADDSHOPANDUNIT"],
                                                             Language.Messages["MSGBOXTEXT_INFORMATION"]);
                }
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "lblCM2_Click", exception);
            }
        }

        /// <summary>
        /// Al pulsar la etiqueta OPCIONES
        /// </summary>
        private void lblCM3_Click(object sender, EventArgs e)
        {
            try
            {
                // Options have no shop requirement, like shops.
                pnlConfigMenu.Tag = 3;
                mconfigDisplay = ConfigDisplay.Options;
                this.ConfigButtonClick(mconfigDisplay);

            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "lblCM3_Click", exception);
            }
        }

        /// <summary>
        /// Al mover el cursor del raton por el botÃ³n ayuda
        /// </summary>
        private void pcbHelBtn_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Tag 1 means the active image is showing and Tag 2 the inactive one. The check
                // swaps the image only when that state changes.
                if ((int)(pcbHelBtn.Tag) != 1)
                {
                    pcbHelBtn.Tag = 1;
                    pcbHelBtn.Image = pcbHB_Act.Image;
                }
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "pcbHelBtn_MouseMove", exception);
            }
        }

        /// <summary>
        /// Al salir el cursor del raton del botón ayuda
        /// </summary>
        private void pcbHelBtn_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                if ((int)(pcbHelBtn.Tag) != 2)
                {
                    pcbHelBtn.Tag = 2;
                    pcbHelBtn.Image = pcbHB_Des.Image;
                }
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "pcbHelBtn_MouseLeave", exception);
            }
        }

        /// <summary>
        /// ProducciÃ³n del mensaje de ayuda
        /// </summary>
        private void pcbHelBtn_Click(object sender, EventArgs e)
        {
            try
            {
                PictureBox pictureBox = pcbHelBtn;
                // Opens the help menu attached in LoadUserControls, with its corner at the centre
                // of the button.
                this.pcbHelBtn.ContextMenuStrip.Show(pictureBox, new Point(pictureBox.Width / 2, pictureBox.Height / 2));
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "pcbHelBtn_Click", exception);
            }
        }

        /// <summary>
        /// Al pulsar la etiqueta Acerca de
        /// </summary>
        private void mnuItHelpAbout_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens modal over this form, with the form's colour and centred on it.
                About frmAbout = new About();
                frmAbout.BackColor = this.BackColor;
                frmAbout.StartPosition = FormStartPosition.CenterParent;
                frmAbout.ShowDialog(this);
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "mnuItHelpAbout_Click", exception);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // The form is made topmost while it loads so it appears above other windows. OnShown
            // clears the flag unless a test script runs.
            this.TopMost = true;
            base.OnLoad(e);
        }

        /// <summary>
        /// PRoducción de la información de la etiqueta Contenido
        /// </summary>
        private void mnuItHelpContent_Click(object sender, EventArgs e)
        {
            try
            {
                // Settings are loaded again so the manual matches the language saved now. The file
                // name is the fixed prefix, then the language code, then ".pdf", inside the data
                // folder.
                this.mConfg.Load();
                string file = Path.Combine(Miscellaneous.DataPath(), "CounterGraph_UserManual_" + this.mConfg.Language + ".pdf");
                if (File.Exists(file))
                {
                    // Mono's shell execute opens no file on Linux: there xdg-open hands it on.
                    bool unix = Environment.OSVersion.Platform == PlatformID.Unix;
                    // The path is quoted for xdg-open so that spaces stay within one argument. On
                    // other platforms the file itself is started, and the shell opens it with its
                    // associated program.
                    ProcessStartInfo startInfo = unix ? new ProcessStartInfo("xdg-open", "\"" + file + "\"") : new ProcessStartInfo(file);
                    Process.Start(startInfo);
                }
                else
                {
                    // A missing manual is reported with its full expected path after the
                    // translated message.
                    MisarelMessages.MsgError.DisplayInformation(Language.Messages["LBL_HELPNOTEXIST"] + ". " + 
                                                             file, Language.Messages["MNU_HELP"]);               
                }
            }
            catch (Exception exception)
            {
                MisarelMessages.MsgError.UnexpectedError("frmMain", "mnuItHelpContent_Click", exception);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            // With a test script configured, the base handler runs first, then the script class is
            // loaded by type name from the named library and given this form. Without one, the
            // form is activated and its topmost flag dropped.
            if (this.mConfg.TestScript != 0)
            {
                base.OnShown(e);
                this.testScript = (IScript)Activator.CreateInstanceFrom("PeCoGraphScript.dll",
                    "PeCoGraphScript.PcgScript").Unwrap();
                this.testScript.Run(this);
            }
            else
            {
                if (this.Visible) { this.Activate(); }

                if (this.TopMost) { this.TopMost = false; }

            }
            // The taskbar entry appears only now that the window is shown.
            this.ShowInTaskbar = true;
            // Mono makes the window anew for that, stacking the chart over the buttons laid on it;
            // showing the chart view again stacks them as added.
            if (mucMainGraphic.Visible) { mucMainGraphic.Visible = false; mucMainGraphic.Visible = true; }
        }

        /// <summary>
        /// Reajusta el tamaño de los paneles al cambiar el tamaño de la ventana
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // Statusbar coordinates
            pnlBackGraySB.Bounds = new System.Drawing.Rectangle(pnlBackGraySB.Left, this.Height - 90,
                this.Width - ((pnlBackGraySB.Left + 1) * 2), pnlBackGraySB.Height);

            // The status-bar panel is pinned 90 pixels above the form's bottom edge and stretched
            // to keep equal side margins, and the inner bar keeps its left offset on both sides.
            // Example: form width 1024 with panel Left 24 gives 1024 - 50 = 974, and inner Left 13
            // gives 974 - 26 = 948.
            pnlStatusBar.Size = new System.Drawing.Size(pnlBackGraySB.Width - pnlStatusBar.Left * 2,pnlStatusBar.Height);

            // The header filler covers the width to the right of the fixed 800-pixel main-menu
            // strip.
            pnlMenuBackGround.Size = new Size(this.Width - pnlMainMenu.Width, pnlMenuBackGround.Height);

            // The gray panel reaches from its top down to the status-bar panel, with equal side
            // margins, and its frame is redrawn for the new size. This runs from the constructor
            // too, before the view panels exist.
            this.pnlBackGray.Size = new Size(this.Width - pnlBackGray.Left * 2, pnlBackGraySB.Top - pnlBackGray.Top);
            this.RefreshBackGray();

            // The inner panel keeps its left margin on both sides, and its top margin twice plus 6
            // pixels below. With a gray panel 611 high and a Top of 5, that gives 611 - 10 - 6 =
            // 595.
            this.pnlUserControl.Size = new Size(this.pnlBackGray.Width - this.pnlUserControl.Left * 2,
                this.pnlBackGray.Height - (this.pnlUserControl.Top * 2) - 6);

            // Called after the sizes are set, so Resize handlers see the new layout.
            base.OnResize(e);
        }

        public void RefreshBackGray()
        {
            // Skips zero or negative sizes, which the resize arithmetic produces for a very small
            // form and which a Bitmap cannot be created with.
            if (this.pnlBackGray.Width > 0 && this.pnlBackGray.Height > 0)
            {
                if (this.backGrayBitmap != null)
                {
                    // The previous frame is disposed so repeated resizes do not pile up images.
                    this.backGrayBitmap.Dispose();
                }

                this.backGrayBitmap = new Bitmap(this.pnlBackGray.Width, this.pnlBackGray.Height);
                using (Graphics g = Graphics.FromImage(this.backGrayBitmap))
                {
                    // Draws the frame in nine slices. The four 20×20 corners of the source are
                    // copied unscaled, the 20-pixel edge slices next to them are stretched along
                    // each side, and the centre tile is stretched over the interior, so the
                    // corners keep their shape at any size. A 965×611 panel gets a top edge 925
                    // wide and a 925×571 centre.
                    g.DrawImage(this.allPanelBackGround, new Rectangle(0, 0, 20, 20), 0, 0, 20, 20, GraphicsUnit.Pixel);
                
                    g.DrawImage(this.allPanelBackGround,
                        new Rectangle(this.backGrayBitmap.Width - 20, 0, 20, 20),
                        this.allPanelBackGround.Width - 20, 0, 20, 20, GraphicsUnit.Pixel);
                    
                    g.DrawImage(this.allPanelBackGround,
                        new Rectangle(0, this.backGrayBitmap.Height - 20, 20, 20),
                        0, this.allPanelBackGround.Height - 20, 20, 20, GraphicsUnit.Pixel );

                    g.DrawImage(this.allPanelBackGround,
                        new Rectangle(this.backGrayBitmap.Width - 20, this.backGrayBitmap.Height - 20, 20, 20),
                        this.allPanelBackGround.Width - 20, this.allPanelBackGround.Height - 20, 20, 20, GraphicsUnit.Pixel);

                    // Each edge samples the 20-pixel slice just after the source corner, at offset
                    // 20, and stretches it over the side's length minus both corners.
                    g.DrawImage(this.allPanelBackGround,
                        new Rectangle(20, 0, this.backGrayBitmap.Width - 40, 20),
                        20, 0, 20, 20, GraphicsUnit.Pixel);
                    
                    g.DrawImage(this.allPanelBackGround,
                        new Rectangle(0, 20, 20, this.backGrayBitmap.Height - 40),
                        0, 20, 20, 20, GraphicsUnit.Pixel);

                    g.DrawImage(this.allPanelBackGround,
                        new Rectangle(this.backGrayBitmap.Width - 20, 20, 20, this.backGrayBitmap.Height - 40),
                        this.allPanelBackGround.Width - 20, 20, 20, 20, GraphicsUnit.Pixel);
                    
                    g.DrawImage(this.allPanelBackGround,
                        new Rectangle(20, this.backGrayBitmap.Height - 20, this.backGrayBitmap.Width - 40, 20),
                        20, this.allPanelBackGround.Height - 20, 20, 20, GraphicsUnit.Pixel);

                    // The interior uses the source tile at (20, 20), stretched to the panel size
                    // minus 40 in each direction.
                    g.DrawImage(this.allPanelBackGround,
                        new Rectangle(20, 20, this.backGrayBitmap.Width - 40, this.backGrayBitmap.Height - 40),
                        20, 20, 20, 20, GraphicsUnit.Pixel);
                }

                // The new frame is assigned only after it is fully drawn.
                this.pnlBackGray.BackgroundImage = this.backGrayBitmap;
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            // Disposes the container's components, which include the help menu and the timer
            // because both were created with it. The view panels are disposed in
            // frmMain_FormClosing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region CÃ³digo generado por el DiseÃ±ador de Windows Forms

        /// <summary>
        /// MÃ©todo necesario para admitir el DiseÃ±ador. No se puede modificar 
        /// el contenido de este mÃ©todo con el editor de cÃ³digo.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.pnlConfigMenu = new System.Windows.Forms.Panel();
            this.lblCM3 = new System.Windows.Forms.Label();
            this.lblCM2 = new System.Windows.Forms.Label();
            this.lblCM1 = new System.Windows.Forms.Label();
            this.pnlMainMenu = new System.Windows.Forms.Panel();
            this.pnlMenuBackGround = new System.Windows.Forms.Panel();
            this.lblMM2 = new System.Windows.Forms.Label();
            this.lblMM4 = new System.Windows.Forms.Label();
            this.lblMM3 = new System.Windows.Forms.Label();
            this.pcbHelBtn = new System.Windows.Forms.PictureBox();
            this.lblMM1 = new System.Windows.Forms.Label();
            this.ctxMenuHelp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuItHelpContent = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuItHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBackGray = new System.Windows.Forms.Panel();
            this.pnlUserControl = new System.Windows.Forms.Panel();
            this.pcbHB_Act = new System.Windows.Forms.PictureBox();
            this.pcbHB_Des = new System.Windows.Forms.PictureBox();
            this.pcbMM_1 = new System.Windows.Forms.PictureBox();
            this.pcbMM_4 = new System.Windows.Forms.PictureBox();
            this.pcbMM_3 = new System.Windows.Forms.PictureBox();
            this.pcbMM_2 = new System.Windows.Forms.PictureBox();
            this.pcbCM_1 = new System.Windows.Forms.PictureBox();
            this.pcbCM_3 = new System.Windows.Forms.PictureBox();
            this.pcbCM_2 = new System.Windows.Forms.PictureBox();
            this.pnlBackGraySB = new System.Windows.Forms.Panel();
            this.pnlStatusBar = new System.Windows.Forms.Panel();
            this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
            this.pnlMenu.SuspendLayout();
            this.pnlConfigMenu.SuspendLayout();
            this.pnlMainMenu.SuspendLayout();
            this.pnlMenuBackGround.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbHelBtn)).BeginInit();
            this.ctxMenuHelp.SuspendLayout();
            this.pnlBackGray.SuspendLayout();
            this.pnlUserControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbHB_Act)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbHB_Des)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbMM_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbMM_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbMM_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbMM_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbCM_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbCM_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbCM_2)).BeginInit();
            this.pnlBackGraySB.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMenu
            // 
            this.pnlMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.pnlMenu.Controls.Add(this.pnlConfigMenu);
            this.pnlMenu.Controls.Add(this.pnlMainMenu);
            this.pnlMenu.Controls.Add(this.pnlMenuBackGround);
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMenu.Location = new System.Drawing.Point(0, 0);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Text = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(1018, 64);
            this.pnlMenu.TabIndex = 29;
            this.pnlMenu.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlMenu_MouseMove);
            // 
            // pnlConfigMenu
            // 
            this.pnlConfigMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlConfigMenu.BackgroundImage")));
            this.pnlConfigMenu.Controls.Add(this.lblCM3);
            this.pnlConfigMenu.Controls.Add(this.lblCM2);
            this.pnlConfigMenu.Controls.Add(this.lblCM1);
            this.pnlConfigMenu.Location = new System.Drawing.Point(230, 35);
            this.pnlConfigMenu.Name = "pnlConfigMenu";
            this.pnlConfigMenu.Text = "pnlConfigMenu";
            this.pnlConfigMenu.Size = new System.Drawing.Size(364, 32);
            this.pnlConfigMenu.TabIndex = 23;
            this.pnlConfigMenu.Visible = false;
            // 
            // lblCM3
            // 
            this.lblCM3.BackColor = System.Drawing.Color.Transparent;
            this.lblCM3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCM3.Location = new System.Drawing.Point(241, 8);
            this.lblCM3.Name = "lblCM3";
            this.lblCM3.Size = new System.Drawing.Size(88, 13);
            this.lblCM3.TabIndex = 21;
            this.lblCM3.Text = "Opciones";
            this.lblCM3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCM3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblCM3_MouseMove);
            this.lblCM3.Click += new System.EventHandler(this.lblCM3_Click);
            // 
            // lblCM2
            // 
            this.lblCM2.BackColor = System.Drawing.Color.Transparent;
            this.lblCM2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCM2.Location = new System.Drawing.Point(141, 8);
            this.lblCM2.Name = "lblCM2";
            this.lblCM2.Size = new System.Drawing.Size(88, 13);
            this.lblCM2.TabIndex = 19;
            this.lblCM2.Text = "Grupos";
            this.lblCM2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCM2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblCM2_MouseMove);
            this.lblCM2.Click += new System.EventHandler(this.lblCM2_Click);
            // 
            // lblCM1
            // 
            this.lblCM1.BackColor = System.Drawing.Color.Transparent;
            this.lblCM1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCM1.Location = new System.Drawing.Point(40, 8);
            this.lblCM1.Name = "lblCM1";
            this.lblCM1.Size = new System.Drawing.Size(88, 13);
            this.lblCM1.TabIndex = 18;
            this.lblCM1.Text = "Locales";
            this.lblCM1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCM1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblCM1_MouseMove);
            this.lblCM1.Click += new System.EventHandler(this.lblCM1_Click);
            // 
            // allPanelBackGround
            // 
            this.allPanelBackGround = ((System.Drawing.Bitmap)(resources.GetObject("pnlBackGray.BackgroundImage")));
            // 
            // pnlMainMenu
            // 
            this.pnlMainMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlMainMenu.BackgroundImage")));
            this.pnlMainMenu.Controls.Add(this.lblMM2);
            this.pnlMainMenu.Controls.Add(this.lblMM4);
            this.pnlMainMenu.Controls.Add(this.lblMM3);
            this.pnlMainMenu.Controls.Add(this.pcbHelBtn);
            this.pnlMainMenu.Controls.Add(this.lblMM1);
            this.pnlMainMenu.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlMainMenu.Location = new System.Drawing.Point(0, 0);
            this.pnlMainMenu.Name = "pnlMainMenu";
            this.pnlMainMenu.Text = "pnlMainMenu";
            this.pnlMainMenu.Size = new System.Drawing.Size(800, 40);
            this.pnlMainMenu.TabIndex = 22;
            // 
            // pnlMenuBackGround
            // 
            this.pnlMenuBackGround.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("header_repeat")));
            this.pnlMenuBackGround.Location = new System.Drawing.Point(800, 0);
            this.pnlMenuBackGround.Size = new System.Drawing.Size(224, 40);
            // 
            // lblMM2
            // 
            this.lblMM2.BackColor = System.Drawing.Color.Transparent;
            this.lblMM2.Location = new System.Drawing.Point(300, 8);
            this.lblMM2.Name = "lblMM2";
            this.lblMM2.Size = new System.Drawing.Size(114, 16);
            this.lblMM2.TabIndex = 30;
            this.lblMM2.Text = "ANÁLISIS TENDENCIAS";
            this.lblMM2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMM2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblMM2_MouseMove);
            this.lblMM2.Click += new System.EventHandler(this.lblMM2_Click);
            // 
            // lblMM4
            // 
            this.lblMM4.BackColor = System.Drawing.Color.Transparent;
            this.lblMM4.Location = new System.Drawing.Point(537, 8);
            this.lblMM4.Name = "lblMM4";
            this.lblMM4.Size = new System.Drawing.Size(117, 16);
            this.lblMM4.TabIndex = 20;
            this.lblMM4.Text = "CONFIGURACIÓN";
            this.lblMM4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMM4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblMM4_MouseMove);
            this.lblMM4.Click += new System.EventHandler(this.lblMM4_Click);
            // 
            // lblMM3
            // 
            this.lblMM3.BackColor = System.Drawing.Color.Transparent;
            this.lblMM3.Location = new System.Drawing.Point(419, 8);
            this.lblMM3.Name = "lblMM3";
            this.lblMM3.Size = new System.Drawing.Size(114, 16);
            this.lblMM3.TabIndex = 19;
            this.lblMM3.Text = "OBTENER DATOS";
            this.lblMM3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMM3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblMM3_MouseMove);
            this.lblMM3.Click += new System.EventHandler(this.lblMM3_Click);
            // 
            // pcbHelBtn
            // 
            this.pcbHelBtn.Image = ((System.Drawing.Image)(resources.GetObject("pcbHelBtn.Image")));
            this.pcbHelBtn.Location = new System.Drawing.Point(655, 0);
            this.pcbHelBtn.Name = "pcbHelBtn";
            this.pcbHelBtn.Size = new System.Drawing.Size(40, 40);
            this.pcbHelBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pcbHelBtn.TabIndex = 11;
            this.pcbHelBtn.TabStop = false;
            this.pcbHelBtn.MouseLeave += new System.EventHandler(this.pcbHelBtn_MouseLeave);
            this.pcbHelBtn.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pcbHelBtn_MouseMove);
            this.pcbHelBtn.Click += new System.EventHandler(this.pcbHelBtn_Click);
            // 
            // lblMM1
            // 
            this.lblMM1.BackColor = System.Drawing.Color.Transparent;
            this.lblMM1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMM1.Location = new System.Drawing.Point(174, 8);
            this.lblMM1.Name = "lblMM1";
            this.lblMM1.Size = new System.Drawing.Size(120, 16);
            this.lblMM1.TabIndex = 17;
            this.lblMM1.Text = "VER GRÁFICO";
            this.lblMM1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMM1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblMM1_MouseMove);
            this.lblMM1.Click += new System.EventHandler(this.lblMM1_Click);
            // 
            // ctxMenuHelp
            // 
            this.ctxMenuHelp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItHelpContent,
            this.toolStripSeparator1,
            this.mnuItHelpAbout});
            this.ctxMenuHelp.Name = "contextMenuStrip1";
            this.ctxMenuHelp.Size = new System.Drawing.Size(149, 54);
            // 
            // mnuItHelpContent
            // 
            this.mnuItHelpContent.Name = "mnuItHelpContent";
            this.mnuItHelpContent.Size = new System.Drawing.Size(148, 22);
            this.mnuItHelpContent.Text = "Contenido";
            this.mnuItHelpContent.Click += new System.EventHandler(this.mnuItHelpContent_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(145, 6);
            // 
            // mnuItHelpAbout
            // 
            this.mnuItHelpAbout.Name = "mnuItHelpAbout";
            this.mnuItHelpAbout.Size = new System.Drawing.Size(148, 22);
            this.mnuItHelpAbout.Text = "Acerca de ...";
            this.mnuItHelpAbout.Click += new System.EventHandler(this.mnuItHelpAbout_Click);
            // 
            // pnlBackGray
            // 
            this.pnlBackGray.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBackGray.BackColor = System.Drawing.Color.LightGray;
            this.pnlBackGray.Controls.Add(this.pnlUserControl);
            this.pnlBackGray.Location = new System.Drawing.Point(26, 72);
            this.pnlBackGray.Name = "pnlBackGray";
            this.pnlBackGray.Text = "pnlBackGray";
            this.pnlBackGray.Size = new System.Drawing.Size(965, 611);
            this.pnlBackGray.TabIndex = 28;
            this.pnlBackGray.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseMove);
            // 
            // pnlUserControl
            // 
            this.pnlUserControl.BackColor = System.Drawing.Color.Transparent;
            this.pnlUserControl.Controls.Add(this.pcbHB_Act);
            this.pnlUserControl.Controls.Add(this.pcbHB_Des);
            this.pnlUserControl.Controls.Add(this.pcbMM_1);
            this.pnlUserControl.Controls.Add(this.pcbMM_4);
            this.pnlUserControl.Controls.Add(this.pcbMM_3);
            this.pnlUserControl.Controls.Add(this.pcbMM_2);
            this.pnlUserControl.Controls.Add(this.pcbCM_1);
            this.pnlUserControl.Controls.Add(this.pcbCM_3);
            this.pnlUserControl.Controls.Add(this.pcbCM_2);
            this.pnlUserControl.Location = new System.Drawing.Point(12, 5);
            this.pnlUserControl.Name = "pnlUserControl";
            this.pnlUserControl.Text = "pnlUserControl";
            this.pnlUserControl.Size = new System.Drawing.Size(944, 592);
            this.pnlUserControl.TabIndex = 27;
            // 
            // pcbHB_Act
            // 
            this.pcbHB_Act.Image = ((System.Drawing.Image)(resources.GetObject("pcbHB_Act.Image")));
            this.pcbHB_Act.Location = new System.Drawing.Point(551, 194);
            this.pcbHB_Act.Name = "pcbHB_Act";
            this.pcbHB_Act.Size = new System.Drawing.Size(40, 40);
            this.pcbHB_Act.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pcbHB_Act.TabIndex = 9;
            this.pcbHB_Act.TabStop = false;
            this.pcbHB_Act.Visible = false;
            // 
            // pcbHB_Des
            // 
            this.pcbHB_Des.Image = ((System.Drawing.Image)(resources.GetObject("pcbHB_Des.Image")));
            this.pcbHB_Des.Location = new System.Drawing.Point(606, 194);
            this.pcbHB_Des.Name = "pcbHB_Des";
            this.pcbHB_Des.Size = new System.Drawing.Size(40, 40);
            this.pcbHB_Des.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pcbHB_Des.TabIndex = 10;
            this.pcbHB_Des.TabStop = false;
            this.pcbHB_Des.Visible = false;
            // 
            // pcbMM_1
            // 
            this.pcbMM_1.Image = ((System.Drawing.Image)(resources.GetObject("pcbMM_1.Image")));
            this.pcbMM_1.Location = new System.Drawing.Point(0, 33);
            this.pcbMM_1.Name = "pcbMM_1";
            this.pcbMM_1.Size = new System.Drawing.Size(792, 32);
            this.pcbMM_1.TabIndex = 22;
            this.pcbMM_1.TabStop = false;
            this.pcbMM_1.Visible = false;
            // 
            // pcbMM_4
            // 
            this.pcbMM_4.Image = ((System.Drawing.Image)(resources.GetObject("pcbMM_4.Image")));
            this.pcbMM_4.Location = new System.Drawing.Point(0, 147);
            this.pcbMM_4.Name = "pcbMM_4";
            this.pcbMM_4.Size = new System.Drawing.Size(792, 32);
            this.pcbMM_4.TabIndex = 28;
            this.pcbMM_4.TabStop = false;
            this.pcbMM_4.Visible = false;
            // 
            // pcbMM_3
            // 
            this.pcbMM_3.Image = ((System.Drawing.Image)(resources.GetObject("pcbMM_3.Image")));
            this.pcbMM_3.Location = new System.Drawing.Point(0, 109);
            this.pcbMM_3.Name = "pcbMM_3";
            this.pcbMM_3.Size = new System.Drawing.Size(792, 32);
            this.pcbMM_3.TabIndex = 24;
            this.pcbMM_3.TabStop = false;
            this.pcbMM_3.Visible = false;
            // 
            // pcbMM_2
            // 
            this.pcbMM_2.Image = ((System.Drawing.Image)(resources.GetObject("pcbMM_2.Image")));
            this.pcbMM_2.Location = new System.Drawing.Point(0, 71);
            this.pcbMM_2.Name = "pcbMM_2";
            this.pcbMM_2.Size = new System.Drawing.Size(792, 32);
            this.pcbMM_2.TabIndex = 23;
            this.pcbMM_2.TabStop = false;
            this.pcbMM_2.Visible = false;
            // 
            // pcbCM_1
            // 
            this.pcbCM_1.Image = ((System.Drawing.Image)(resources.GetObject("pcbCM_1.Image")));
            this.pcbCM_1.Location = new System.Drawing.Point(126, 281);
            this.pcbCM_1.Name = "pcbCM_1";
            this.pcbCM_1.Size = new System.Drawing.Size(370, 32);
            this.pcbCM_1.TabIndex = 25;
            this.pcbCM_1.TabStop = false;
            this.pcbCM_1.Visible = false;
            // 
            // pcbCM_3
            // 
            this.pcbCM_3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.pcbCM_3.Image = ((System.Drawing.Image)(resources.GetObject("pcbCM_3.Image")));
            this.pcbCM_3.Location = new System.Drawing.Point(126, 357);
            this.pcbCM_3.Name = "pcbCM_3";
            this.pcbCM_3.Size = new System.Drawing.Size(370, 32);
            this.pcbCM_3.TabIndex = 27;
            this.pcbCM_3.TabStop = false;
            this.pcbCM_3.Visible = false;
            // 
            // pcbCM_2
            // 
            this.pcbCM_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.pcbCM_2.Image = ((System.Drawing.Image)(resources.GetObject("pcbCM_2.Image")));
            this.pcbCM_2.Location = new System.Drawing.Point(126, 319);
            this.pcbCM_2.Name = "pcbCM_2";
            this.pcbCM_2.Size = new System.Drawing.Size(370, 32);
            this.pcbCM_2.TabIndex = 26;
            this.pcbCM_2.TabStop = false;
            this.pcbCM_2.Visible = false;
            // 
            // pnlBackGraySB
            // 
            this.pnlBackGraySB.BackColor = System.Drawing.Color.LightGray;
            this.pnlBackGraySB.Controls.Add(this.pnlStatusBar);
            this.pnlBackGraySB.Location = new System.Drawing.Point(24, 679);
            this.pnlBackGraySB.Name = "pnlBackGraySB";
            this.pnlBackGraySB.Text = "pnlBackGraySB";
            this.pnlBackGraySB.Size = new System.Drawing.Size(965, 45);
            this.pnlBackGraySB.TabIndex = 30;
            // 
            // pnlStatusBar
            // 
            this.pnlStatusBar.BackColor = System.Drawing.Color.Transparent;
            this.pnlStatusBar.Location = new System.Drawing.Point(13, 6);
            this.pnlStatusBar.Name = "pnlStatusBar";
            this.pnlStatusBar.Text = "pnlStatusBar";
            this.pnlStatusBar.Size = new System.Drawing.Size(944, 32);
            this.pnlStatusBar.TabIndex = 27;
            // 
            // tmrRefresh
            // 
            this.tmrRefresh.Tick += new System.EventHandler(this.tmrRefresh_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.ClientSize = new System.Drawing.Size(1018, 736);
            this.Controls.Add(this.pnlBackGraySB);
            this.Controls.Add(this.pnlMenu);
            this.Controls.Add(this.pnlBackGray);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Counter-Graph";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Activated += new System.EventHandler(this.frmMain_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseMove);
            this.pnlMenu.ResumeLayout(false);
            this.pnlConfigMenu.ResumeLayout(false);
            this.pnlMainMenu.ResumeLayout(false);
            this.pnlMenuBackGround.ResumeLayout(false);
            this.pnlMainMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbHelBtn)).EndInit();
            this.ctxMenuHelp.ResumeLayout(false);
            this.pnlBackGray.ResumeLayout(false);
            this.pnlUserControl.ResumeLayout(false);
            this.pnlUserControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbHB_Act)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbHB_Des)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbMM_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbMM_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbMM_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbMM_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbCM_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbCM_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbCM_2)).EndInit();
            this.pnlBackGraySB.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
