/*
 * Hosts the main chart view and, on the first successful LoadControl call, prepares it in a fixed
 * order. It localizes every caption, seeds default chart definitions into the data layer when its
 * chart table is empty, and sets the toolbar images. It then either restores the last saved chart
 * from the General configuration or, in cluster-only mode, the last clustering. The data layer
 * sits in a static field, so it is shared by every instance and must be assigned before
 * LoadControl runs. RefreshControl later redraws the current chart by passing the selected
 * interval to a hidden ChartParams form.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using System.Collections;
using LogMessages;
using Configurations;
using Dundas.Charting.WinControl;
using ZensaNor;
using Languages;
using PeCoGraphDataBusinessLayer;

namespace DrabeTo
{
	/// <summary>
	/// Main graphic
	/// </summary>
	public partial class MainGraphic : UserControl
    {
		#region Constants
		private const int mintMaxViewDays = 31;
		#endregion

		#region Constructor

        /// <summary>
        /// Builds the designer components, then calls OnResize once with empty event arguments so
        /// that any resize-driven layout is applied for the initial size.
        /// </summary>
        public MainGraphic()
		{
			this.InitializeComponent();
			this.OnResize(new EventArgs());
		}//MainGraphic

		#endregion

		#region Declaration

        /// <summary>
        /// Declares the GDI BitBlt function from gdi32.dll, which copies a rectangle of pixels from
        /// a source device context to a destination one; dwRop selects the raster operation that
        /// combines source and destination pixels.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]

        public static extern long BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

        private ActualViewInterval mactualViewInterval;
        /// <summary>
        /// Static, so one data layer object is shared by every MainGraphic instance, and assigning
        /// it through any instance replaces it for all of them.
        /// </summary>
        private static PeCoGraphDataBusiness mdataBusiness;
        /// <summary>
        /// Starts as Line; LoadLastChart overwrites it only when the saved series type names
        /// StackedColumn, Line or StackedColumn100, and otherwise the earlier value stays.
        /// </summary>
        private SeriesChartType mSChartType = SeriesChartType.Line;

        /// <summary>
        /// RefreshControl assigns a new hidden form here for the length of the call and resets the
        /// field to null in its finally block.
        /// </summary>
        public ChartParams frmChartParams;
        private TypeOfChart mActualTypeGraphic;

        /// <summary>
        /// Chooses between restoring the last chart and restoring the last clustering on first
        /// load, and is passed to the ChartParams form on each refresh.
        /// </summary>
        private bool mblDisplayClusterOnly = false;

        /// <summary>
        /// Guard for LoadControl; it stays false until a load completes without an exception
        /// reaching LoadControl's own catch.
        /// </summary>
        private bool mLoadControl = false;

        private Bitmap memoryImage;

        private ZensaNor.Calendar[] calendars;
        private GroupBox[] gbxCalendars;
        private string[] fechas;
        private int totalDias = 0;

        private Clustering clustering;
        private bool clusterized;
        private int daySelected = 0;
        private int monthSelected = 0;
        private int yearSelected = 0;

        private ArrayList excludedDays;

        /// <summary>
        /// Created by the field initializer together with the control, before the constructor body
        /// runs.
        /// </summary>
        private System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
        private bool fireChangesInCmbDetailLevel = true;

        private System.ComponentModel.IContainer components;
        private ImageList imglstToolBar;
        private Panel pnlGraphic;
        private Label lblClusterLevels;
        private NumericUpDown nudClusterLevels;
        private Button btnNextInterval;
        private Panel pnlCalendar;
        private Chart chartMain;
        private ContextMenu ctxMenuCalendar;
        private MenuItem mnuItCalenSelect;
        private MenuItem mnuItCalenDay;
        private MenuItem menuItem2;
        private MenuItem mnuItCalenDelDay;
        private MenuItem mnuItCalenAddDay;
        private MenuItem mnuItCalenDelCluster;
        private MenuItem mnuItCalenRestore;
        private ToolStrip tlsViewChart;
        private ToolStripButton tbtnSelectChart;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripDropDownButton tbtnExportFile;
        private ToolStripButton tbtnLive;
        private ToolStripComboBox tcbxLive;
        private ToolStrip tlsPopup;
        private ToolStripButton tbtnTotal;
        private ToolStripButton tbtnZoom;
        private ToolStripComboBox tcbxDecimals;
        private ToolStripMenuItem mnuItOpen;
        private ToolStripMenuItem mnuItSave;
        private ToolStripSeparator mnuItSeparator1;
        private ToolStripMenuItem mnuItSaveAsTemplate;
        private ToolStripMenuItem mnuItOpenTemplate;
        private ToolStripMenuItem mnuItManageTemplates;
        private ToolStripSeparator mnuItSeparator2;
        private ToolStripMenuItem mnuItExportToFile;
        private ToolStripMenuItem mnuItCopy;
        private ToolStripSeparator mnuItSeparator3;
        private ToolStripMenuItem mnuItPreview;
        private ToolStripMenuItem mnuItSetupConfig;
        private ToolStripMenuItem mnuItPrint;
        private ToolStripMenuItem mnuItExportToImage;
        private PrintPreviewDialog printPreviewDialogClust;
        private System.Drawing.Printing.PrintDocument printDocumentClust;
        private Label lblShopClustering;
        private MenuItem mnuItRemoveSelection;
        private ToolTip toolTipControls;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel tlblLoading;
        private Button btnPrevInterval;
        private ToolStripButton tbtnChartType;
        private ToolStrip tlsPopupGroup;
        private ToolStripButton tbtnChartTypeGroup;
        private Button btnZoomView1Day;
        private Button btnZoomView15Days;
        private Button btnZoomView7Days;
        private Button btnZoomView365Days;
        private Button btnZoomView90Days;
        private Button btnZoomView30Days;
        private Button btnZoomViewLastData;
        private Label lblAnalysis;
        private ComboBox cmbDetailLevel;

		#endregion

		#region Properties

		/// <summary>
		/// The getter and setter go straight to the static field, so a value set here is seen by
		/// all instances. It must be non-null before LoadControl, because CreateDBCharts and
		/// LoadLastChart call through it.
		/// </summary>
		public PeCoGraphDataBusiness DataBusiness
		{
			get
			{
				return mdataBusiness;
			}//get
			set
			{
				mdataBusiness=value;
			}//set
		}//DataBusiness


		/// <summary>
		/// LoadControl reads this only during its first successful run, so a change made afterwards
		/// does not switch the loaded view. RefreshControl passes the current value on every call.
		/// </summary>
		public bool DisplayClusterOnly
		{
			get
			{
				return this.mblDisplayClusterOnly;
			}//DisplayClusterOnly

			set
			{
				this.mblDisplayClusterOnly = value;
			}//set
		}//DisplayClusterOnly

		#endregion

		#region Public Methods


		#region RefreshControl

        /// <summary>
        /// Redraws the chart without showing any dialog, using whatever interval
        /// GetSelectedInterval returns at call time.
        /// </summary>
        public void RefreshControl()
        {
            try
            {
                // A hidden ChartParams form redraws the current chart with the selected interval
                // and is then closed; any error is ignored and the field is always reset to null.
                frmChartParams = new ChartParams();
                frmChartParams.Visible = false;
                // The data layer, mode and owner are set on the form before LoadControl(false) and
                // ApplyGraphic, so those calls see the same settings as this control.
                frmChartParams.DataBusiness = mdataBusiness;
                frmChartParams.DisplayClusterOnly = mblDisplayClusterOnly;
                frmChartParams.Owner = this.ParentForm;
                frmChartParams.Interval = GetSelectedInterval();
                frmChartParams.LoadControl(false);
                frmChartParams.ApplyGraphic();
                frmChartParams.Close();
            }
            catch (Exception ex)
            {

            }
            finally
            {
                frmChartParams = null;
            }
        }//RefreshControl

		#endregion

		#region LoadControl
		/// <summary>
		/// Load Data
		/// </summary>
        public bool LoadControl()
        {
            // Starts as true, so a call made after a successful load does no work and still
            // reports success.
            bool ret = true;

            try
            {
                // Initialisation runs only once per control instance; mLoadControl is set only
                // after every step succeeds, so a failure lets a later call try again.
                if (!this.mLoadControl)
                {
                    // Captions and the detail level items are filled before the charts are created
                    // and loaded. CreateDBCharts also takes its chart names from
                    // Language.Messages.
                    RefreshLabels();
                    // CreateDBCharts and, below, LoadLastChart each catch and report their own
                    // exceptions. An error inside them therefore does not reach this method's
                    // catch, and the load is still marked done.
                    CreateDBCharts();

                    // Each image is read from an embedded resource by name. A missing resource
                    // gives a null stream, the Bitmap constructor then throws, and the catch
                    // returns false with mLoadControl still false, so the next call repeats the
                    // whole sequence.
                    tbtnSelectChart.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("DrabeTo.Images.SelectChart.bmp"));
                    tbtnExportFile.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("DrabeTo.Images.Export.bmp"));
                    tbtnTotal.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("DrabeTo.Images.Total.bmp"));
                    // The zoom image comes from the image list by key rather than from an embedded
                    // resource.
                    tbtnZoom.Image = imglstToolBar.Images["Zoom"];
                    tbtnLive.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("DrabeTo.Images.Connect.bmp"));
                    // The toolbar takes the control's own background colour so that it blends in
                    // with it.
                    tlsViewChart.BackColor = base.BackColor;

                    if (!this.DisplayClusterOnly)
                    {
                        // The decimals selector is filled only in chart mode; cluster-only mode
                        // skips it.
                        this.FilltspcbxDecimals();

                        LoadLastChart();
                    }
                    else
                    {
                        // Cluster-only mode limits the cluster level selector to the range 1 to 7.
                        this.nudClusterLevels.Minimum = 1;
                        this.nudClusterLevels.Maximum = 7;

                        // Cluster-only mode restores its previous state through LoadLastClustering
                        // instead of the saved chart definition.
                        LoadLastClustering();
                    }

                    mLoadControl = true;
                }//if
            }
            catch (Exception ex)
            {
                ret = false;
                // The error is reported with the class and method names; nothing is rethrown to
                // the caller.
                MisarelMessages.MsgError.UnexpectedError("MainGraphic", "LoadControl", ex);
            }

            return ret;
        }//LoadControl

		#endregion

		#region RefreshLabels

		/// <summary>
		/// Refresh Labels
		/// </summary>
        public void RefreshLabels()
        {
            try
            {
                // Every caption is looked up in Language.Messages by key. A single try covers the
                // whole method, so an exception on one key leaves all later captions and the
                // detail level list unset.
                tbtnSelectChart.Text = Language.Messages["LBL_TTIP_CHANGECHARPARAMS"];
                tbtnExportFile.Text = Language.Messages["LBL_TTIP_EXPORTDATA"];
                tbtnTotal.ToolTipText = Language.Messages["LBL_TTIP_VIEWLABELS"];
                tbtnZoom.ToolTipText = Language.Messages["LBL_TTIP_ZOOMOFF"];
                tbtnLive.Text = Language.Messages["LBL_TTIP_GOTO"];
                lblClusterLevels.Text = Language.Messages["LBL_CALENDARLEVEL"];

                // SetToolTip replaces any text already set for a control, so calling this method
                // again does not stack tooltips.
                this.toolTipControls.SetToolTip(this.btnPrevInterval, Language.Messages["LBL_TTIP_SHOWPREVINTERVAL"]);
                this.toolTipControls.SetToolTip(this.btnNextInterval, Language.Messages["LBL_TTIP_SHOWNEXTINTERVAL"]);
                this.toolTipControls.SetToolTip(this.btnZoomView1Day, Language.Messages["LBL_ZOOM_1DAY"]);
                this.toolTipControls.SetToolTip(this.btnZoomView7Days, Language.Messages["LBL_ZOOM_7DAYS"]);
                this.toolTipControls.SetToolTip(this.btnZoomView15Days, Language.Messages["LBL_ZOOM_15DAYS"]);
                this.toolTipControls.SetToolTip(this.btnZoomView30Days, Language.Messages["LBL_ZOOM_30DAYS"]);
                this.toolTipControls.SetToolTip(this.btnZoomView90Days, Language.Messages["LBL_ZOOM_90DAYS"]);
                this.toolTipControls.SetToolTip(this.btnZoomView365Days, Language.Messages["LBL_ZOOM_365DAYS"]);
                this.toolTipControls.SetToolTip(this.btnZoomViewLastData, Language.Messages["LBL_ZOOM_VIEWLASTDATA"]);

                this.tlblLoading.Text = Language.Messages["LBL_LOADING_GRAPHIC"];

                this.lblAnalysis.Text = Language.Messages["LBL_CLUSTERINGLONG"];

                // ToUpper here uses the current culture's casing rules.
                btnZoomViewLastData.Text = Language.Messages["LBL_TODAY"].ToUpper();
                // The button width is estimated at about 9 pixels per character plus 20 pixels of
                // padding; for example a 5-letter caption gives 65 pixels.
                btnZoomViewLastData.Width = (btnZoomViewLastData.Text.Length * 9) + 20;

                mnuItSave.Text = Language.Messages["MNU_SAVE"];
                mnuItSaveAsTemplate.Text = Language.Messages["MNU_SAVE_AS_TEMPLATE"];
                mnuItOpenTemplate.Text = Language.Messages["LBL_OPEN_TEMPLATE"];
                mnuItManageTemplates.Text = Language.Messages["LBL_MANAGE_TEMPLATES"];
                mnuItOpen.Text = Language.Messages["MNU_OPEN"];
                mnuItExportToImage.Text = Language.Messages["MNU_EXPORTIMAGE"];
                mnuItExportToFile.Text = Language.Messages["MNU_EXPORTCSV"];
                mnuItCopy.Text = Language.Messages["MNU_COPYCLIPBOARD"];
                mnuItPreview.Text = Language.Messages["MNU_PREVIEWPRINT"];
                mnuItSetupConfig.Text = Language.Messages["MNU_PAGESETUP"];
                mnuItPrint.Text = Language.Messages["MNU_PRINT"];
                mnuItCalenSelect.Text = Language.Messages["MNU_SELECTCLUSTER"];
                mnuItCalenDay.Text = Language.Messages["MNU_SELECTDAY"];
                mnuItCalenRestore.Text = Language.Messages["MNU_RESTORECLUSTERS"];
                mnuItCalenDelDay.Text = Language.Messages["LBL_CALENDARDELDAY"];
                mnuItCalenAddDay.Text = Language.Messages["LBL_CALENDARACCEPTDAY"];
                mnuItCalenDelCluster.Text = Language.Messages["LBL_CALENDARDELGROUP"];
                mnuItRemoveSelection.Text = Language.Messages["MNU_REMOVESELECTION"];

                // The list is cleared first so that repeated label refreshes, such as after a
                // language change, do not add duplicate entries.
                cmbDetailLevel.Items.Clear();
                // Items appear in the dropdown in the order Days, Hours, Weeks, Months. Each item
                // pairs its translated caption with the TypePieChartInterval value it stands for.
                cmbDetailLevel.Items.Add(new DetailLevelItems(Language.Messages["LBL_AXISXDAYS"], TypePieChartInterval.Days));
                cmbDetailLevel.Items.Add(new DetailLevelItems(Language.Messages["LBL_AXISXHOURS"], TypePieChartInterval.Hours));
                cmbDetailLevel.Items.Add(new DetailLevelItems(Language.Messages["LBL_WEEKS"], TypePieChartInterval.Weeks));
                cmbDetailLevel.Items.Add(new DetailLevelItems(Language.Messages["LBL_MONTHS"], TypePieChartInterval.Months));
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("MainGraphic", "RefreshLabels", ex);
            }
        }//RefreshLabels

		#endregion // RefreshLabels


		#endregion // Public Methods


		#region Private Methods

        /// <summary>
        /// Seeds the data layer with default chart definitions and writes them back in one update
        /// call. Colours are passed to AddNewChart as colour names in text form. Errors are
        /// reported here and are not passed on to LoadControl.
        /// </summary>
        private void CreateDBCharts()
        {
            bool bAdd = false;
            // These eight names form the first palette, used by charts 01 to 03 and by the
            // clustering chart.
            string sBackGroundColor = "Orange";
            string sHiddenBackColor = "White";
            string sBackGroundCmp = "Maroon";
            string sRightCmpColor = "Coral";
            string sLeftCmpColor = "Olive";
            string sRightCmpBackColor = "Khaki";
            string sAssignMetaColor = "DarkOrange";
            string sAlarmMetaColor = "White";
            // The second palette, used by charts 04 to 07.
            string sBackGroundColor2 = "RoyalBlue";
            string sHiddenBackColor2 = "White";
            string sBackGroundCmp2 = "Indigo";
            string sRightCmpColor2 = "Thistle";
            string sLeftCmpColor2 = "DarkBlue";
            string sRightCmpBackColor2 = "LightSteelBlue";
            string sAssignMetaColor2 = "MediumBlue";
            string sAlarmMetaColor2 = "White";

            try
            {
                // Default chart definitions are created only on an empty chart table, so existing
                // user charts are never overwritten.
                if (mdataBusiness.GetNumCharts() == 0)
                {
                    // Chart 01 and the clustering chart added last receive identical arguments
                    // apart from their names.
                    mdataBusiness.AddNewChart(Language.Messages["LBL_CHART01"], "", 0, sBackGroundColor, sHiddenBackColor, sBackGroundCmp, sRightCmpColor, "", "", sAssignMetaColor, sAlarmMetaColor, 8, (int)Chart_XRangeType.WeekRange, (int)Chart_XTickType.TotalDay, (int)Chart_XTickDefinition.HourDefiniton, (int)Chart_IntervalType.DefineWeek, (int)Chart_IntervalType.None, 4, (int)Chart_YScale.Absolute, 1);

                    // Chart 02 differs from chart 01 in its tick type and tick definition, in
                    // DefineDate as its first interval type, and in 52 where chart 01 passes 4.
                    mdataBusiness.AddNewChart(Language.Messages["LBL_CHART02"], "", 0, sBackGroundColor, sHiddenBackColor, sBackGroundCmp, sRightCmpColor, "", "", sAssignMetaColor, sAlarmMetaColor, 8, (int)Chart_XRangeType.WeekRange, (int)Chart_XTickType.TotalDayOfWeek, (int)Chart_XTickDefinition.DayOfWeekDefiniton, (int)Chart_IntervalType.DefineDate, (int)Chart_IntervalType.None, 52, (int)Chart_YScale.Absolute, 1);

                    // Chart 03 is the only one here that passes left and right comparison colours,
                    // and it uses DefineWeek for both interval type arguments.
                    mdataBusiness.AddNewChart(Language.Messages["LBL_CHART03"], "", 0, sBackGroundColor, sHiddenBackColor, sBackGroundCmp, sRightCmpColor, sLeftCmpColor, sRightCmpBackColor, sAssignMetaColor, sAlarmMetaColor, 8, (int)Chart_XRangeType.WeekRange, (int)Chart_XTickType.TotalDay, (int)Chart_XTickDefinition.HourDefiniton, (int)Chart_IntervalType.DefineWeek, (int)Chart_IntervalType.DefineWeek, 4, (int)Chart_YScale.Absolute, 1);

                    // Chart 04 switches to the second palette and to the Week range, with 0 and 2
                    // where chart 01 passes 4 and 1.
                    mdataBusiness.AddNewChart(Language.Messages["LBL_CHART04"], "", 0, sBackGroundColor2, sHiddenBackColor2, sBackGroundCmp2, sRightCmpColor2, sLeftCmpColor2, sRightCmpBackColor2, sAssignMetaColor2, sAlarmMetaColor2, 8, (int)Chart_XRangeType.Week, (int)Chart_XTickType.TotalDay, (int)Chart_XTickDefinition.HourDefiniton, (int)Chart_IntervalType.DefineWeek, (int)Chart_IntervalType.None, 0, (int)Chart_YScale.Absolute, 2);

                    // Chart 05 passes 1 as its third argument, Transparent for both meta colours,
                    // a Day range with Hour ticks, and the TotalPercent scale.
                    mdataBusiness.AddNewChart(Language.Messages["LBL_CHART05"], "", 1, sBackGroundColor2, sHiddenBackColor2, sBackGroundCmp2, sRightCmpColor2, "", "", "Transparent", "Transparent", 8, (int)Chart_XRangeType.Day, (int)Chart_XTickType.Hour, (int)Chart_XTickDefinition.None, (int)Chart_IntervalType.None, (int)Chart_IntervalType.None, 0, (int)Chart_YScale.TotalPercent, 3);

                    mdataBusiness.AddNewChart(Language.Messages["LBL_CLUSTERINGLONG"], "", 0, sBackGroundColor, sHiddenBackColor, sBackGroundCmp, sRightCmpColor, "", "", sAssignMetaColor, sAlarmMetaColor, 8, (int)Chart_XRangeType.WeekRange, (int)Chart_XTickType.TotalDay, (int)Chart_XTickDefinition.HourDefiniton, (int)Chart_IntervalType.DefineWeek, (int)Chart_IntervalType.None, 4, (int)Chart_YScale.Absolute, 1);
                    bAdd = true;
                }

                // Six charts is the count left by the first block; two more are added so that
                // tables holding exactly six charts also receive them, which means the first block
                // alone produces eight charts.
                if (mdataBusiness.GetNumCharts() == 6)
                {
                    // Charts 06 and 07 repeat chart 05's arguments except for their names and the
                    // Absolute scale in place of TotalPercent.
                    mdataBusiness.AddNewChart(Language.Messages["LBL_CHART06"], "", 1, sBackGroundColor2, sHiddenBackColor2, sBackGroundCmp2, sRightCmpColor2, "", "", "Transparent", "Transparent", 8, (int)Chart_XRangeType.Day, (int)Chart_XTickType.Hour, (int)Chart_XTickDefinition.None, (int)Chart_IntervalType.None, (int)Chart_IntervalType.None, 0, (int)Chart_YScale.Absolute, 3);
                    mdataBusiness.AddNewChart(Language.Messages["LBL_CHART07"], "", 1, sBackGroundColor2, sHiddenBackColor2, sBackGroundCmp2, sRightCmpColor2, "", "", "Transparent", "Transparent", 8, (int)Chart_XRangeType.Day, (int)Chart_XTickType.Hour, (int)Chart_XTickDefinition.None, (int)Chart_IntervalType.None, (int)Chart_IntervalType.None, 0, (int)Chart_YScale.Absolute, 3);
                    bAdd = true;
                }

                // Nothing is written back unless at least one chart was added in this call.
                if (bAdd)
                {
                    // A single write-back persists every chart added in this call.
                    mdataBusiness.UpdateDataBaseCharts();
                }

            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("MainGraphic", "CreateDBCharts", ex);
            }
        }//CreateDBCharts

        /// <summary>
        /// Restores the chart saved in the General configuration. If that chart cannot be drawn, it
        /// builds and saves a default Counter_Evaluation chart from the last manual download or
        /// from a shop, then draws it through ViewChart. Every path that ends without a drawn chart
        /// hides the chart controls.
        /// </summary>
        private void LoadLastChart()
        {
            try
            {
                bool blExist = false;
                // The configuration is loaded fresh on each call, so changes saved elsewhere are
                // picked up.
                Configurations.General general = new Configurations.General();

                // If loading fails, blExist stays false and the method goes straight to hiding the
                // controls.
                if (general.Load())
                {
                    // Zoom buttons and the detail level selector apply to every chart type except
                    // Matrix.
                    btnZoomView1Day.Visible =
                    btnZoomView7Days.Visible =
                    btnZoomView15Days.Visible =
                    btnZoomView30Days.Visible =
                    btnZoomView90Days.Visible =
                    btnZoomView365Days.Visible =
                    cmbDetailLevel.Visible = general.LastChart.TypeChart != TypeOfChart.Matrix;

                    // The X axis title is cleared for every type except Matrix, which keeps its
                    // title.
                    if (general.LastChart.TypeChart!=TypeOfChart.Matrix)
                    {
                        this.chartMain.ChartAreas[0].AxisX.Title = "";
                    }


                    // Each chart type has its own test for whether the saved definition can still
                    // be drawn; if none passes, a default chart is built below.
                    if (general.LastChart.TypeChart == TypeOfChart.ManyShops)
                    {
                        // A ManyShops chart is usable when it has a positive Group1Group and a
                        // non-null counter list.
                        if (general.LastChart.Group1Group > 0 && general.LastChart.arrlCountersVariable1 != null)
                        {
                            blExist = true;
                        }
                    }
                    else if (general.LastChart.TypeChart == TypeOfChart.Many_Variables)
                    {
                        // A Many_Variables chart needs only a positive ItemVariable; its counter
                        // list is not checked.
                        if (general.LastChart.ItemVariable > 0)
                        {
                            blExist = true;
                        }
                    }
                    else if (general.LastChart.TypeChart == TypeOfChart.ManyGroups)
                    {
                        // A ManyGroups chart needs a non-empty Group1Variable name and a non-null
                        // counter list.
                        if (general.LastChart.Group1Variable.Length > 0 && general.LastChart.arrlCountersVariable1 != null)
                        {
                            blExist = true;
                        }
                    }
                    else
                    {
                        // The remaining chart types start with the first counter's shop check.
                        if (general.LastChart.Count1Shop > 0 && general.LastChart.arrlCountersVariable1 != null)
                        {
                            blExist = true;
                        }

                        // blExist is only ever set to true here, so a two-counter comparison is
                        // usable when either the first or the second counter passes its check.
                        if (general.LastChart.TypeChart == TypeOfChart.Counter_Comparison2Counters)
                        {
                            if (general.LastChart.Count2Shop > 0 && general.LastChart.arrlCountersVariable2 != null)
                            {
                                blExist = true;
                            }
                        }
                        else
                        {
                            // For other single-shop chart types, the saved chart is usable only
                            // when its variable has one of the types Calculated to Differential;
                            // this result replaces the shop check above.
                            DataRow drVariable1;

                            drVariable1 = mdataBusiness.GetVariable(general.LastChart.Count1Variable);

                            // When no variable row is found, the result of the shop check above
                            // stands.
                            if (drVariable1 != null)
                            {
                                PeCoGraphDataBusinessLayer.VariablesType iType;

                                // The cast unboxes the column as an int, so a column of any other
                                // numeric type raises InvalidCastException, which the method's
                                // catch reports.
                                iType = ((PeCoGraphDataBusinessLayer.VariablesType)((int)drVariable1["IdTipoVariable"]));

                                // The test is inclusive at both ends and compares the enum's
                                // numeric values.
                                blExist = iType >= PeCoGraphDataBusinessLayer.VariablesType.Calculated
                                    && iType <= PeCoGraphDataBusinessLayer.VariablesType.Differential;
                            }
                        }
                    }


                    // Rebuilding the default chart needs at least one shop; with no shops, blExist
                    // stays false and the chart area is hidden at the end.
                    if (!blExist)
                    {
                        DataRow[] drShops;
                        DataRow drAux;
                        int iShop;
                        int iVariable;
                        DateTime dtAux;
                        string aux;
                        int iIdAux;

                        drShops = mdataBusiness.GetShops();

                        // With no shops at all, no default can be built and blExist stays false.
                        if (drShops.Length > 0)
                        {
                            iShop = 0;
                            iVariable = 0;
                            dtAux = System.DateTime.Now;
                            aux = mdataBusiness.GetParameter("LastDownloadManualItemType");

                            // An empty LastDownloadManualItemType means no manual download is
                            // recorded.
                            if (aux.Length > 0)
                            {
                                // A non-numeric value here makes Convert.ToInt32 throw, and the
                                // method's catch reports it. An id of zero or below skips both the
                                // shop and the group lookup.
                                iIdAux = Convert.ToInt32(mdataBusiness.GetParameter("LastDownloadManualItem"));

                                if (iIdAux > 0)
                                {
                                    // Type "0" is a single shop; type "1" is a shop group.
                                    if (aux == "0")
                                    {
                                        drAux = mdataBusiness.GetShop(iIdAux);

                                        if (drAux != null)
                                        {
                                            iShop = Convert.ToInt32(drAux["IdTienda"]);
                                            // Only the shop's variable named TotalIn is charted by
                                            // default.
                                            iVariable = mdataBusiness.GetIdVariableShop(iShop, "TotalIn");
                                            general.LastChart.Count1Shop = iShop;
                                            general.LastChart.Count1Variable = iVariable;
                                            general.LastChart.arrlCountersVariable1 = mdataBusiness.GetCountersVariable(iVariable);
                                        }
                                    }
                                    else if (aux == "1")
                                    {
                                        drAux = mdataBusiness.GetGroup(iIdAux);

                                        if (drAux != null)
                                        {
                                            iShop = Convert.ToInt32(drAux["IdGrupo"]);
                                            general.LastChart.Count1Shop = iShop;
                                            // For a group, the variable id is set to -1 and the
                                            // variable is given by name in Group1Variable.
                                            general.LastChart.Count1Variable = -1;
                                            general.LastChart.Group1Variable = "TotalIn";

                                            DataRow[] drGroupShops = mdataBusiness.GetShopsGroup(iShop);
                                            ArrayList arrlCounter = new ArrayList();

                                            // For each shop in the group, the counters of only the
                                            // first variable named TotalIn are taken.
                                            foreach (DataRow drGroupShop in drGroupShops)
                                            {
                                                foreach (DataRow drGroupVariable in mdataBusiness.GetVariablesShop(Convert.ToInt32(drGroupShop["IdTienda"])))
                                                {
                                                    if (drGroupVariable["Nombre"].ToString()=="TotalIn")
                                                    {
                                                        ArrayList arrlCounterVariable = mdataBusiness.GetCountersVariable(Convert.ToInt32(drGroupVariable["IdVariable"]));

                                                        // AddRange appends, so the counters of all shops in
                                                        // the group are collected into one list in the order
                                                        // the shops are returned.
                                                        arrlCounter.AddRange(arrlCounterVariable);

                                                        break;
                                                    }
                                                }
                                            }//foreach

                                            general.LastChart.arrlCountersVariable1 = arrlCounter;
                                        }

                                    }
                                }
                                


                                // If this parameter is empty, dtAux keeps the current date and
                                // time set above.
                                aux = mdataBusiness.GetParameter("LastDownloadManualDate");
                                
                                if (aux.Length > 0)
                                {
                                    // Convert.ToDateTime parses with the current culture; text it
                                    // cannot parse throws and is reported by the catch.
                                    dtAux = Convert.ToDateTime(aux);
                                    // The default chart starts one month before the last manual
                                    // download, truncated to midnight; for example a download on
                                    // 15 March at 10:30 gives a start of 15 February at 00:00.
                                    dtAux = dtAux.AddMonths(-1).Date;
                                }
                            }
                            else
                            {
                                // The shop named counter_demo is preferred, and the first returned
                                // shop is used otherwise.
                                drAux = mdataBusiness.GetShop("counter_demo");

                                if (drAux == null)
                                {
                                    drAux = drShops[0];
                                }

                                iShop = Convert.ToInt32(drAux["IdTienda"]);
                                // Unlike the manual download branch, this start keeps the current
                                // time of day, because it is not truncated with Date.
                                dtAux = System.DateTime.Now.AddMonths(-5);
                                general.LastChart.Count1Shop = iShop;
                                iVariable = mdataBusiness.GetIdVariableShop(iShop, "TotalIn");
                                general.LastChart.Count1Variable = iVariable;
                                general.LastChart.arrlCountersVariable1 = mdataBusiness.GetCountersVariable(iVariable);
                            }

                            // If the manual item id is not positive or its shop or group is not
                            // found, the counter fields keep the values loaded from the
                            // configuration, while the type, dates and hours below are still
                            // replaced.
                            general.LastChart.TypeChart = TypeOfChart.Counter_Evaluation;
                            general.LastChart.SerieChartType = SeriesChartType.Line.ToString();
                            this.tbtnChartType.Image = imglstToolBar.Images["Lines"];
                            general.LastChart.StartDate1 = dtAux;
                            general.LastChart.ByCalendar = false;
                            // With Days as the interval, a duration of 7 goes through the switch
                            // below to a range running from the start date to six days later.
                            general.LastChart.NumDuration = 7;
                            general.LastChart.PieChartInterval = TypePieChartInterval.Days;
                            general.LastChart.HFrom = general.StartWorkingTime;
                            // The default range covers a full 24-hour working day ending one hour
                            // before it starts; for example a start of 8 gives HTo = (8 + 23) % 24
                            // = 7, and a start of 0 gives 23.
                            general.LastChart.HTo = (general.StartWorkingTime + 24 - 1) % 24;
                            // The default definition is saved before drawing, so the next load
                            // finds a usable chart.
                            general.Save();
                            // From here the default definition is treated like a loaded one and
                            // goes through the same interval and drawing steps.
                            blExist = true;
                        }
                    }

                    if (blExist)
                    {
                        ActualViewInterval interval = new ActualViewInterval();
                        System.TimeSpan tDiffDates;

                        interval.dtFrom1 = general.LastChart.StartDate1;

                        // A calendar-based chart uses its saved end date as it stands, and the
                        // zoom buttons and detail level selector are hidden because they do not
                        // apply to a fixed range.
                        if (general.LastChart.ByCalendar)
                        {
                            interval.dtTo1 = general.LastChart.EndDate1;

                            this.btnZoomView1Day.Visible =
                            this.btnZoomView7Days.Visible =
                            this.btnZoomView15Days.Visible =
                            this.btnZoomView30Days.Visible =
                            this.btnZoomView90Days.Visible =
                            this.btnZoomView365Days.Visible =
                            this.cmbDetailLevel.Visible = false;
                        }
                        else
                        {
                            if (general.LastChart.TypeChart != TypeOfChart.Matrix)
                            {
                                // A PieChartInterval value not handled by this switch leaves dtTo1
                                // as the interval object holds it before the switch.
                                switch (general.LastChart.PieChartInterval)
                                {
                                    case TypePieChartInterval.Days:
                                        // Day and hour durations are inclusive of the first unit,
                                        // so a duration of 7 days starting on the 1st ends on the
                                        // 7th.
                                        interval.dtTo1 = interval.dtFrom1.AddDays(general.LastChart.NumDuration - 1);
                                        break;

                                    case TypePieChartInterval.Weeks:
                                        // Week durations are inclusive too (as the TODAY button
                                        // counts them): 2 weeks from the 1st end on the 14th.
                                        interval.dtTo1 = interval.dtFrom1.AddDays((general.LastChart.NumDuration * 7) - 1);
                                        break;

                                    case TypePieChartInterval.Hours:
                                        // Hours count inclusively as well; for example, 5 hours
                                        // from 08:00 end at 12:00.
                                        interval.dtTo1 = interval.dtFrom1.AddHours(general.LastChart.NumDuration - 1);
                                        break;

                                    case TypePieChartInterval.Months:
                                        // Month durations end on the day before the same date N
                                        // months later; for example 1 month from 10 January ends
                                        // on 9 February.
                                        interval.dtTo1 = interval.dtFrom1.AddMonths(general.LastChart.NumDuration);
                                        // The day is removed after the months are added, so that
                                        // month-end lengths are handled by AddMonths first.
                                        interval.dtTo1 = interval.dtTo1.AddDays(-1);
                                        break;
                                }                                
                            }
                            else
                            {
                                // Matrix charts always span whole weeks regardless of the saved
                                // interval type; a duration of 4 gives 27 days after the start
                                // date.
                                interval.dtTo1 = interval.dtFrom1.AddDays((general.LastChart.NumDuration * 7) - 1);
                            }
                        }

                        if (general.LastChart.TypeChart == TypeOfChart.Counter_Comparison2Periods)
                        {
                            // The second comparison range copies the whole-day length of the
                            // first; only TimeSpan.Days is used, so any partial-day remainder is
                            // dropped.
                            tDiffDates = interval.dtTo1 - interval.dtFrom1;
                            interval.dtFrom2 = general.LastChart.StartDate2;
                            // Example: a first range from 1 March to 7 March gives a length of 6
                            // days, so a second start of 1 April ends on 7 April. An hourly range
                            // shorter than a day gives 0 days, so dtTo2 equals dtFrom2.
                            interval.dtTo2 = interval.dtFrom2.AddDays(tDiffDates.Days);
                        }
                        else
                        {
                            // The second counter is drawn over the same period.
                            interval.dtFrom2 = interval.dtFrom1;
                            interval.dtTo2 = interval.dtTo1;
                        }

                        // The saved series type is matched against enum names as text. A value
                        // matching none of the three keeps the current mSChartType and leaves the
                        // button images unchanged.
                        if (general.LastChart.SerieChartType == SeriesChartType.StackedColumn.ToString())
                        {
                            this.mSChartType = SeriesChartType.StackedColumn;
                            tbtnChartType.Image = imglstToolBar.Images["Columns"];
                            tbtnChartType.ToolTipText = Language.Messages["LBL_TTIP_COLUMNS"];
                        }
                        else if (general.LastChart.SerieChartType == SeriesChartType.Line.ToString())
                        {
                            mSChartType = SeriesChartType.Line;
                            this.tbtnChartType.Image = imglstToolBar.Images["Lines"];
                            this.tbtnChartType.ToolTipText = Language.Messages["LBL_TTIP_LINES"];
                            // Only the Line case also resets the group chart button to the pie
                            // image.
                            this.tbtnChartTypeGroup.Image = imglstToolBar.Images["Pie"];
                            this.tbtnChartTypeGroup.ToolTipText = Language.Messages["LBL_TTIP_PIE"];
                        }
                        else if (general.LastChart.SerieChartType == SeriesChartType.StackedColumn100.ToString())
                        {
                            // The StackedColumn100 case updates only the group chart button,
                            // leaving tbtnChartType as it was.
                            this.mSChartType = SeriesChartType.StackedColumn100;
                            this.tbtnChartTypeGroup.Image = imglstToolBar.Images["Columns"];
                            this.tbtnChartTypeGroup.ToolTipText = Language.Messages["LBL_TTIP_COLUMNS"];
                        }

                        // The saved labels setting is applied to the toggle button and to the
                        // chart before drawing.
                        this.tbtnTotal.Checked = general.LastChart.GraphicLabels;
                        this.ViewLabels(this.tbtnTotal.Checked);
                        // ViewChart decides the final outcome; if drawing fails, the controls are
                        // hidden below.
                        blExist = ViewChart(interval, general);
                    }
                }

                // With no usable chart, every chart, navigation and export control is hidden or
                // disabled, leaving an empty view.
                if (!blExist)
                {
                    // Visibility and Enabled are set together through one chained assignment to
                    // false.
                    this.chartMain.Visible =
                    this.btnNextInterval.Visible =
                    this.btnPrevInterval.Visible =
                    this.btnZoomView1Day.Visible =
                    this.btnZoomView7Days.Visible =
                    this.btnZoomView15Days.Visible =
                    this.btnZoomView30Days.Visible =
                    this.btnZoomView90Days.Visible =
                    this.btnZoomView365Days.Visible =
                    this.cmbDetailLevel.Visible =
                    this.tbtnLive.Enabled =
                    this.tcbxLive.Enabled =
                    this.pnlCalendar.Visible =
                    this.lblClusterLevels.Visible =
                    this.nudClusterLevels.Visible =
                    this.tbtnExportFile.Enabled =
                    this.tlsPopup.Visible =
                    this.tlsPopupGroup.Visible =
                    this.tlblLoading.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception in the body skips the hiding step above, because that step is
                // inside the same try block, so the controls keep whatever state they had reached.
                MisarelMessages.MsgError.UnexpectedError("MainGraphic", "LoadLastChart", ex);
            }
        }//LoadLastChart

		#endregion //Private Methods
    }//MainGraphic class
}//DrabeTo
