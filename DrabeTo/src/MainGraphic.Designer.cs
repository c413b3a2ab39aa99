using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

using CustomUIControls;
using Dundas.Charting.WinControl;

namespace DrabeTo
{
	public partial class MainGraphic : System.Windows.Forms.UserControl
	{		
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainGraphic));
			Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();
			Dundas.Charting.WinControl.Legend legend1 = new Dundas.Charting.WinControl.Legend();
			Dundas.Charting.WinControl.Series series1 = new Dundas.Charting.WinControl.Series();
			Dundas.Charting.WinControl.DataPoint dataPoint1 = new Dundas.Charting.WinControl.DataPoint(0, 0);
			Dundas.Charting.WinControl.DataPoint dataPoint2 = new Dundas.Charting.WinControl.DataPoint(0, 0);
			Dundas.Charting.WinControl.Series series2 = new Dundas.Charting.WinControl.Series();
			this.imglstToolBar = new System.Windows.Forms.ImageList(this.components);
			this.pnlGraphic = new System.Windows.Forms.Panel();
			this.btnPrevInterval = new System.Windows.Forms.Button();
			this.btnNextInterval = new System.Windows.Forms.Button();
			this.btnZoomView1Day = new System.Windows.Forms.Button();
			this.btnZoomView7Days = new System.Windows.Forms.Button();
			this.btnZoomView15Days = new System.Windows.Forms.Button();
			this.btnZoomView30Days = new System.Windows.Forms.Button();
			this.btnZoomView90Days = new System.Windows.Forms.Button();
			this.btnZoomView365Days = new System.Windows.Forms.Button();
			this.btnZoomViewLastData = new System.Windows.Forms.Button();
			this.cmbDetailLevel = new System.Windows.Forms.ComboBox();
			this.lblClusterLevels = new System.Windows.Forms.Label();
			this.nudClusterLevels = new System.Windows.Forms.NumericUpDown();
			this.chartMain = new Dundas.Charting.WinControl.Chart();
			this.pnlCalendar = new System.Windows.Forms.Panel();
			this.lblShopClustering = new System.Windows.Forms.Label();
			this.tlsPopup = new System.Windows.Forms.ToolStrip();
			this.tbtnTotal = new System.Windows.Forms.ToolStripButton();
			this.tbtnZoom = new System.Windows.Forms.ToolStripButton();
			this.tcbxDecimals = new System.Windows.Forms.ToolStripComboBox();
			this.tbtnChartType = new System.Windows.Forms.ToolStripButton();
			this.ctxMenuCalendar = new System.Windows.Forms.ContextMenu();
			this.mnuItCalenSelect = new System.Windows.Forms.MenuItem();
			this.mnuItCalenDay = new System.Windows.Forms.MenuItem();
			this.mnuItRemoveSelection = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuItCalenDelDay = new System.Windows.Forms.MenuItem();
			this.mnuItCalenAddDay = new System.Windows.Forms.MenuItem();
			this.mnuItCalenDelCluster = new System.Windows.Forms.MenuItem();
			this.mnuItCalenRestore = new System.Windows.Forms.MenuItem();
			this.tlsViewChart = new System.Windows.Forms.ToolStrip();
			this.tbtnSelectChart = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tbtnExportFile = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnuItOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuItSave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuItSaveAsTemplate = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuItOpenTemplate = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuItManageTemplates = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuItSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuItExportToFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuItExportToImage = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuItCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuItSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuItSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuItPreview = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuItSetupConfig = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuItPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tlblLoading = new System.Windows.Forms.ToolStripLabel();
			this.tbtnLive = new System.Windows.Forms.ToolStripButton();
			this.tcbxLive = new System.Windows.Forms.ToolStripComboBox();
			this.printPreviewDialogClust = new System.Windows.Forms.PrintPreviewDialog();
			this.printDocumentClust = new System.Drawing.Printing.PrintDocument();
			this.toolTipControls = new System.Windows.Forms.ToolTip(this.components);
			this.tlsPopupGroup = new System.Windows.Forms.ToolStrip();
			this.tbtnChartTypeGroup = new System.Windows.Forms.ToolStripButton();
			this.lblAnalysis = new System.Windows.Forms.Label();
			this.pnlGraphic.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudClusterLevels)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartMain)).BeginInit();
			this.pnlCalendar.SuspendLayout();
			this.tlsPopup.SuspendLayout();
			this.tlsViewChart.SuspendLayout();
			this.tlsPopupGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// imglstToolBar
			// 
			this.imglstToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstToolBar.ImageStream")));
			this.imglstToolBar.TransparentColor = System.Drawing.Color.Red;
			this.imglstToolBar.Images.SetKeyName(0, "");
			this.imglstToolBar.Images.SetKeyName(1, "");
			this.imglstToolBar.Images.SetKeyName(2, "SelectChart2");
			this.imglstToolBar.Images.SetKeyName(3, "Export");
			this.imglstToolBar.Images.SetKeyName(4, "Zoom");
			this.imglstToolBar.Images.SetKeyName(5, "");
			this.imglstToolBar.Images.SetKeyName(6, "Total");
			this.imglstToolBar.Images.SetKeyName(7, "Live");
			this.imglstToolBar.Images.SetKeyName(8, "Columns2");
			this.imglstToolBar.Images.SetKeyName(9, "Lines");
			this.imglstToolBar.Images.SetKeyName(10, "Pie2");
			this.imglstToolBar.Images.SetKeyName(11, "Pie");
			this.imglstToolBar.Images.SetKeyName(12, "Lines3");
			this.imglstToolBar.Images.SetKeyName(13, "Columns");
			this.imglstToolBar.Images.SetKeyName(14, "1day");
			this.imglstToolBar.Images.SetKeyName(15, "7days");
			this.imglstToolBar.Images.SetKeyName(16, "15days");
			this.imglstToolBar.Images.SetKeyName(17, "30days");
			this.imglstToolBar.Images.SetKeyName(18, "90days");
			this.imglstToolBar.Images.SetKeyName(19, "365days");
			// 
			// pnlGraphic
			// 
			this.pnlGraphic.Controls.Add(this.btnPrevInterval);
			this.pnlGraphic.Controls.Add(this.btnNextInterval);
			this.pnlGraphic.Controls.Add(this.btnZoomView1Day);
			this.pnlGraphic.Controls.Add(this.btnZoomView7Days);
			this.pnlGraphic.Controls.Add(this.btnZoomView15Days);
			this.pnlGraphic.Controls.Add(this.btnZoomView30Days);
			this.pnlGraphic.Controls.Add(this.btnZoomView90Days);
			this.pnlGraphic.Controls.Add(this.btnZoomView365Days);
			this.pnlGraphic.Controls.Add(this.btnZoomViewLastData);
			this.pnlGraphic.Controls.Add(this.cmbDetailLevel);
			this.pnlGraphic.Controls.Add(this.lblClusterLevels);
			this.pnlGraphic.Controls.Add(this.nudClusterLevels);
			this.pnlGraphic.Controls.Add(this.chartMain);
			this.pnlGraphic.Controls.Add(this.pnlCalendar);
			this.pnlGraphic.Location = new System.Drawing.Point(0, 42);
			this.pnlGraphic.Name = "pnlGraphic";
			this.pnlGraphic.Size = new System.Drawing.Size(944, 550);
			this.pnlGraphic.TabIndex = 23;
			this.pnlGraphic.Text = "pnlGraphic";
			// 
			// btnPrevInterval
			// 
			this.btnPrevInterval.BackColor = System.Drawing.Color.Transparent;
			this.btnPrevInterval.ImageIndex = 0;
			this.btnPrevInterval.ImageList = this.imglstToolBar;
			this.btnPrevInterval.Location = new System.Drawing.Point(4, 517);
			this.btnPrevInterval.Name = "btnPrevInterval";
			this.btnPrevInterval.Size = new System.Drawing.Size(32, 32);
			this.btnPrevInterval.TabIndex = 28;
			this.btnPrevInterval.UseVisualStyleBackColor = false;
			this.btnPrevInterval.Click += new System.EventHandler(this.btnPrevInterval_Click);
			// 
			// btnNextInterval
			// 
			this.btnNextInterval.BackColor = System.Drawing.Color.Transparent;
			this.btnNextInterval.ImageIndex = 1;
			this.btnNextInterval.ImageList = this.imglstToolBar;
			this.btnNextInterval.Location = new System.Drawing.Point(910, 517);
			this.btnNextInterval.Name = "btnNextInterval";
			this.btnNextInterval.Size = new System.Drawing.Size(32, 32);
			this.btnNextInterval.TabIndex = 22;
			this.btnNextInterval.UseVisualStyleBackColor = false;
			this.btnNextInterval.Click += new System.EventHandler(this.btnNextInterval_Click);
			// 
			// btnZoomView1Day
			// 
			this.btnZoomView1Day.BackColor = System.Drawing.Color.Transparent;
			this.btnZoomView1Day.ImageIndex = 14;
			this.btnZoomView1Day.ImageList = this.imglstToolBar;
			this.btnZoomView1Day.Location = new System.Drawing.Point(68, 522);
			this.btnZoomView1Day.Name = "btnZoomView1Day";
			this.btnZoomView1Day.Size = new System.Drawing.Size(26, 24);
			this.btnZoomView1Day.TabIndex = 29;
			this.btnZoomView1Day.UseVisualStyleBackColor = false;
			this.btnZoomView1Day.Click += new System.EventHandler(this.btnZoomView1Day_Click);
			// 
			// btnZoomView7Days
			// 
			this.btnZoomView7Days.BackColor = System.Drawing.Color.Transparent;
			this.btnZoomView7Days.ImageIndex = 15;
			this.btnZoomView7Days.ImageList = this.imglstToolBar;
			this.btnZoomView7Days.Location = new System.Drawing.Point(98, 522);
			this.btnZoomView7Days.Name = "btnZoomView7Days";
			this.btnZoomView7Days.Size = new System.Drawing.Size(26, 24);
			this.btnZoomView7Days.TabIndex = 30;
			this.btnZoomView7Days.UseVisualStyleBackColor = false;
			this.btnZoomView7Days.Click += new System.EventHandler(this.btnZoomView7Days_Click);
			// 
			// btnZoomView15Days
			// 
			this.btnZoomView15Days.BackColor = System.Drawing.Color.Transparent;
			this.btnZoomView15Days.ImageIndex = 16;
			this.btnZoomView15Days.ImageList = this.imglstToolBar;
			this.btnZoomView15Days.Location = new System.Drawing.Point(128, 522);
			this.btnZoomView15Days.Name = "btnZoomView15Days";
			this.btnZoomView15Days.Size = new System.Drawing.Size(26, 24);
			this.btnZoomView15Days.TabIndex = mintMaxViewDays;
			this.btnZoomView15Days.UseVisualStyleBackColor = false;
			this.btnZoomView15Days.Click += new System.EventHandler(this.btnZoomView15Days_Click);
			// 
			// btnZoomView30Days
			// 
			this.btnZoomView30Days.BackColor = System.Drawing.Color.Transparent;
			this.btnZoomView30Days.ImageIndex = 17;
			this.btnZoomView30Days.ImageList = this.imglstToolBar;
			this.btnZoomView30Days.Location = new System.Drawing.Point(158, 523);
			this.btnZoomView30Days.Name = "btnZoomView30Days";
			this.btnZoomView30Days.Size = new System.Drawing.Size(26, 24);
			this.btnZoomView30Days.TabIndex = 32;
			this.btnZoomView30Days.UseVisualStyleBackColor = false;
			this.btnZoomView30Days.Click += new System.EventHandler(this.btnZoomView30Days_Click);
			// 
			// btnZoomView90Days
			// 
			this.btnZoomView90Days.BackColor = System.Drawing.Color.Transparent;
			this.btnZoomView90Days.ImageIndex = 18;
			this.btnZoomView90Days.ImageList = this.imglstToolBar;
			this.btnZoomView90Days.Location = new System.Drawing.Point(188, 523);
			this.btnZoomView90Days.Name = "btnZoomView90Days";
			this.btnZoomView90Days.Size = new System.Drawing.Size(26, 24);
			this.btnZoomView90Days.TabIndex = 33;
			this.btnZoomView90Days.UseVisualStyleBackColor = false;
			this.btnZoomView90Days.Click += new System.EventHandler(this.btnZoomView90Days_Click);
			// 
			// btnZoomView365Days
			// 
			this.btnZoomView365Days.BackColor = System.Drawing.Color.Transparent;
			this.btnZoomView365Days.ImageIndex = 19;
			this.btnZoomView365Days.ImageList = this.imglstToolBar;
			this.btnZoomView365Days.Location = new System.Drawing.Point(218, 523);
			this.btnZoomView365Days.Name = "btnZoomView365Days";
			this.btnZoomView365Days.Size = new System.Drawing.Size(26, 24);
			this.btnZoomView365Days.TabIndex = 34;
			this.btnZoomView365Days.UseVisualStyleBackColor = false;
			this.btnZoomView365Days.Click += new System.EventHandler(this.btnZoomView365Days_Click);
			// 
			// btnZoomViewLastData
			// 
			this.btnZoomViewLastData.BackColor = System.Drawing.Color.Transparent;
			this.btnZoomViewLastData.Font = new System.Drawing.Font("Arial Black", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnZoomViewLastData.Location = new System.Drawing.Point(248, 523);
			this.btnZoomViewLastData.Name = "btnZoomViewLastData";
			this.btnZoomViewLastData.Size = new System.Drawing.Size(63, 24);
			this.btnZoomViewLastData.TabIndex = 20;
			this.btnZoomViewLastData.Text = "TODAY";
			this.btnZoomViewLastData.UseVisualStyleBackColor = false;
			this.btnZoomViewLastData.Click += new System.EventHandler(this.btnZoomViewLastData_Click);
			// 
			// cmbDetailLevel
			// 
			this.cmbDetailLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDetailLevel.FormattingEnabled = true;
			this.cmbDetailLevel.Location = new System.Drawing.Point(430, 520);
			this.cmbDetailLevel.Name = "cmbDetailLevel";
			this.cmbDetailLevel.Size = new System.Drawing.Size(121, 21);
			this.cmbDetailLevel.TabIndex = 1;
			this.cmbDetailLevel.SelectedIndexChanged += new System.EventHandler(this.cmbDetailLevel_SelectedIndexChanged);
			// 
			// lblClusterLevels
			// 
			this.lblClusterLevels.AutoSize = true;
			this.lblClusterLevels.BackColor = System.Drawing.Color.Transparent;
			this.lblClusterLevels.Location = new System.Drawing.Point(599, 6);
			this.lblClusterLevels.Name = "lblClusterLevels";
			this.lblClusterLevels.Size = new System.Drawing.Size(96, 13);
			this.lblClusterLevels.TabIndex = 27;
			this.lblClusterLevels.Text = "Nº de Tendencias:";
			this.lblClusterLevels.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nudClusterLevels
			// 
			this.nudClusterLevels.AutoSize = true;
			this.nudClusterLevels.Location = new System.Drawing.Point(700, 4);
			this.nudClusterLevels.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
			this.nudClusterLevels.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudClusterLevels.Name = "nudClusterLevels";
			this.nudClusterLevels.Size = new System.Drawing.Size(41, 20);
			this.nudClusterLevels.TabIndex = 26;
			this.nudClusterLevels.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudClusterLevels.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudClusterLevels.ValueChanged += new System.EventHandler(this.nudClusterLevels_ValueChanged);
			this.nudClusterLevels.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudClusterLevels_KeyPress);
			this.nudClusterLevels.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudClusterLevels_KeyDown);
			// 
			// chartMain
			// 
			this.chartMain.BackColor = System.Drawing.SystemColors.Control;
			this.chartMain.BorderLineColor = System.Drawing.Color.Black;
			this.chartMain.BorderLineStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
			chartArea1.Area3DStyle.Light = Dundas.Charting.WinControl.LightStyle.Realistic;
			chartArea1.AxisX.Crossing = -1.7976931348623157E+308;
			chartArea1.AxisX.LabelsAutoFit = false;
			chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
			chartArea1.AxisX.LabelStyle.Interval = 0;
			chartArea1.AxisX.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisX.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
			chartArea1.AxisX.LineWidth = 5;
			chartArea1.AxisX.MajorGrid.Interval = 1;
			chartArea1.AxisX.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.DarkGray;
			chartArea1.AxisX.MajorTickMark.Interval = 0;
			chartArea1.AxisX.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisX.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.Margin = false;
			chartArea1.AxisX.ScrollBar.Buttons = Dundas.Charting.WinControl.ScrollBarButtonStyle.SmallScroll;
			chartArea1.AxisX.Title = "Hours";
			chartArea1.AxisX.TitleAlignment = System.Drawing.StringAlignment.Far;
			chartArea1.AxisX2.LabelStyle.Interval = 0;
			chartArea1.AxisX2.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisX2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.Interval = 0;
			chartArea1.AxisX2.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisX2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorTickMark.Interval = 0;
			chartArea1.AxisX2.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisX2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.LabelsAutoFit = false;
			chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
			chartArea1.AxisY.LabelStyle.Interval = 0;
			chartArea1.AxisY.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.Interval = 0;
			chartArea1.AxisY.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.DarkGray;
			chartArea1.AxisY.MajorTickMark.Interval = 0;
			chartArea1.AxisY.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.Minimum = 0;
			chartArea1.AxisY.ScrollBar.Buttons = Dundas.Charting.WinControl.ScrollBarButtonStyle.SmallScroll;
			chartArea1.AxisY.Title = "Count";
			chartArea1.AxisY.TitleAlignment = System.Drawing.StringAlignment.Far;
			chartArea1.AxisY.View.Zoomable = false;
			chartArea1.AxisY2.LabelStyle.Interval = 0;
			chartArea1.AxisY2.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.Interval = 0;
			chartArea1.AxisY2.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorTickMark.Interval = 0;
			chartArea1.AxisY2.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.BackColor = System.Drawing.SystemColors.Control;
			chartArea1.CursorX.UserSelection = true;
			chartArea1.InnerPlotPosition.Auto = false;
			chartArea1.InnerPlotPosition.Height = 88.47046F;
			chartArea1.InnerPlotPosition.Width = 86.29647F;
			chartArea1.InnerPlotPosition.X = 12.028F;
			chartArea1.InnerPlotPosition.Y = 1.67553F;
			chartArea1.Name = "Default";
			chartArea1.Position.Auto = false;
			chartArea1.Position.Height = 94F;
			chartArea1.Position.Width = 94F;
			chartArea1.Position.X = 3F;
			chartArea1.Position.Y = 3F;
			this.chartMain.ChartAreas.Add(chartArea1);
			legend1.Enabled = false;
			legend1.Name = "Default";
			this.chartMain.Legends.Add(legend1);
			this.chartMain.Location = new System.Drawing.Point(448, 0);
			this.chartMain.Name = "chartMain";
			this.chartMain.Palette = Dundas.Charting.WinControl.ChartColorPalette.SemiTransparent;
			series1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			series1.BorderWidth = 2;
			series1.ChartType = "Line";
			series1.LabelFormat = "#";
			series1.Name = "Series1";
			series1.Points.Add(dataPoint1);
			series1.Points.Add(dataPoint2);
			series1.ShadowOffset = 1;
			series1.ShowLabelAsValue = true;
			series1.XValueType = Dundas.Charting.WinControl.ChartValueTypes.Double;
			series1.YValueType = Dundas.Charting.WinControl.ChartValueTypes.Double;
			series2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			series2.BorderWidth = 2;
			series2.ChartType = "Line";
			series2.Name = "Series2";
			series2.ShadowOffset = 1;
			series2.XValueType = Dundas.Charting.WinControl.ChartValueTypes.Double;
			series2.YValueType = Dundas.Charting.WinControl.ChartValueTypes.Double;
			this.chartMain.Series.Add(series1);
			this.chartMain.Series.Add(series2);
			this.chartMain.Size = new System.Drawing.Size(493, 547);
			this.chartMain.TabIndex = 0;
			this.chartMain.Text = "chartMain";
			this.chartMain.GetToolTipText += new Dundas.Charting.WinControl.Chart.ToolTipEventHandler(this.chartMain_GetToolTipText);
			this.chartMain.AxisViewChanged += new Dundas.Charting.WinControl.ViewEventHandler(this.chartMain_AxisViewChanged);
			// 
			// pnlCalendar
			// 
			this.pnlCalendar.Controls.Add(this.lblShopClustering);
			this.pnlCalendar.Location = new System.Drawing.Point(0, 0);
			this.pnlCalendar.Name = "pnlCalendar";
			this.pnlCalendar.Size = new System.Drawing.Size(446, 550);
			this.pnlCalendar.TabIndex = 25;
			this.pnlCalendar.Text = "pnlCalendar";
			// 
			// lblShopClustering
			// 
			this.lblShopClustering.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblShopClustering.Location = new System.Drawing.Point(3, 0);
			this.lblShopClustering.Name = "lblShopClustering";
			this.lblShopClustering.Size = new System.Drawing.Size(439, 19);
			this.lblShopClustering.TabIndex = 0;
			this.lblShopClustering.Text = "Shop - TotalIn";
			this.lblShopClustering.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// tlsPopup
			// 
			this.tlsPopup.Text = "tlsPopup";
			this.tlsPopup.Dock = System.Windows.Forms.DockStyle.None;
			this.tlsPopup.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tlsPopup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnTotal,
            this.tbtnZoom,
            this.tcbxDecimals,
            this.tbtnChartType});
			this.tlsPopup.Location = new System.Drawing.Point(0, 39);
			this.tlsPopup.Name = "tlsPopup";
			this.tlsPopup.Size = new System.Drawing.Size(149, 25);
			this.tlsPopup.TabIndex = 29;
			this.tlsPopup.Text = "tlsPopup";
			// 
			// tbtnTotal
			// 
			this.tbtnTotal.CheckOnClick = true;
			this.tbtnTotal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnTotal.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnTotal.Name = "tbtnTotal";
			this.tbtnTotal.Size = new System.Drawing.Size(23, 22);
			this.tbtnTotal.Click += new System.EventHandler(this.tbtnTotal_Click);
			// 
			// tbtnZoom
			// 
			this.tbtnZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnZoom.Image = ((System.Drawing.Image)(resources.GetObject("tbtnZoom.Image")));
			this.tbtnZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnZoom.Name = "tbtnZoom";
			this.tbtnZoom.Size = new System.Drawing.Size(23, 22);
			this.tbtnZoom.Text = "toolStripButton1";
			this.tbtnZoom.Click += new System.EventHandler(this.tbtnZoom_Click);
			// 
			// tcbxDecimals
			// 
			this.tcbxDecimals.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tcbxDecimals.Name = "tcbxDecimals";
			this.tcbxDecimals.Size = new System.Drawing.Size(75, 25);
			this.tcbxDecimals.SelectedIndexChanged += new System.EventHandler(this.tcbxDecimals_SelectedIndexChanged);
			// 
			// tbtnChartType
			// 
			this.tbtnChartType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnChartType.Image = ((System.Drawing.Image)(resources.GetObject("tbtnChartType.Image")));
			this.tbtnChartType.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnChartType.Name = "tbtnChartType";
			this.tbtnChartType.Size = new System.Drawing.Size(23, 22);
			this.tbtnChartType.Text = "toolStripButton1";
			this.tbtnChartType.Click += new System.EventHandler(this.tbtnChartType_Click);
			// 
			// ctxMenuCalendar
			// 
			this.ctxMenuCalendar.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuItCalenSelect,
            this.mnuItCalenDay,
            this.mnuItRemoveSelection,
            this.menuItem2,
            this.mnuItCalenDelDay,
            this.mnuItCalenAddDay,
            this.mnuItCalenDelCluster,
            this.mnuItCalenRestore});
			// 
			// mnuItCalenSelect
			// 
			this.mnuItCalenSelect.Index = 0;
			this.mnuItCalenSelect.Text = "Seleccionar grupo";
			this.mnuItCalenSelect.Click += new System.EventHandler(this.mnuItCalenSelect_Click);
			// 
			// mnuItCalenDay
			// 
			this.mnuItCalenDay.Index = 1;
			this.mnuItCalenDay.Text = "Seleccionar día";
			this.mnuItCalenDay.Click += new System.EventHandler(this.mnuItCalenDay_Click);
			// 
			// mnuItRemoveSelection
			// 
			this.mnuItRemoveSelection.Index = 2;
			this.mnuItRemoveSelection.Text = "Quitar Selección";
			this.mnuItRemoveSelection.Click += new System.EventHandler(this.mnuItRemoveSelection_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 3;
			this.menuItem2.Text = "-";
			// 
			// mnuItCalenDelDay
			// 
			this.mnuItCalenDelDay.Index = 4;
			this.mnuItCalenDelDay.Text = "Eliminar de la agrupación";
			this.mnuItCalenDelDay.Click += new System.EventHandler(this.mnuItCalenDelDay_Click);
			// 
			// mnuItCalenAddDay
			// 
			this.mnuItCalenAddDay.Index = 5;
			this.mnuItCalenAddDay.Text = "Añadir a la agrupación";
			this.mnuItCalenAddDay.Visible = false;
			this.mnuItCalenAddDay.Click += new System.EventHandler(this.mnuItCalenAddDay_Click);
			// 
			// mnuItCalenDelCluster
			// 
			this.mnuItCalenDelCluster.Index = 6;
			this.mnuItCalenDelCluster.Text = "Eliminar cluster";
			this.mnuItCalenDelCluster.Click += new System.EventHandler(this.mnuItCalenDelCluster_Click);
			// 
			// mnuItCalenRestore
			// 
			this.mnuItCalenRestore.Index = 7;
			this.mnuItCalenRestore.Text = "Restablecer gráfico";
			this.mnuItCalenRestore.Click += new System.EventHandler(this.mnuItCalenRestore_Click);
			// 
			// tlsViewChart
			// 
			this.tlsViewChart.AllowItemReorder = true;
			this.tlsViewChart.AutoSize = false;
			this.tlsViewChart.BackColor = System.Drawing.Color.LightGray;
			this.tlsViewChart.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tlsViewChart.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.tlsViewChart.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.tlsViewChart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnSelectChart,
            this.toolStripSeparator1,
            this.tbtnExportFile,
            this.toolStripSeparator2,
            this.tlblLoading,
            this.tbtnLive,
            this.tcbxLive});
			this.tlsViewChart.Location = new System.Drawing.Point(0, 0);
			this.tlsViewChart.Name = "tlsViewChart";
			this.tlsViewChart.Size = new System.Drawing.Size(944, 39);
			this.tlsViewChart.TabIndex = 24;
			// 
			// tbtnSelectChart
			// 
			this.tbtnSelectChart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnSelectChart.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.tbtnSelectChart.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnSelectChart.Name = "tbtnSelectChart";
			this.tbtnSelectChart.Size = new System.Drawing.Size(23, 36);
			this.tbtnSelectChart.Text = "prueba";
			this.tbtnSelectChart.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.tbtnSelectChart.Click += new System.EventHandler(this.tbtnSelectChart_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
			// 
			// tbtnExportFile
			// 
			this.tbtnExportFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnExportFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItOpen,
            this.mnuItSave,
            this.mnuItSeparator1,
            this.mnuItSaveAsTemplate,
            this.mnuItOpenTemplate,
            this.mnuItManageTemplates,
            this.mnuItSeparator2,
            this.mnuItExportToFile,
            this.mnuItExportToImage,
            this.mnuItCopy,
            this.mnuItSeparator3,
            this.mnuItPreview,
            this.mnuItSetupConfig,
            this.mnuItPrint});
			this.tbtnExportFile.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnExportFile.Name = "tbtnExportFile";
			this.tbtnExportFile.Size = new System.Drawing.Size(13, 36);
			this.tbtnExportFile.Text = "toolStripDropDownButton1";
			// 
			// mnuItOpen
			// 
			this.mnuItOpen.Name = "mnuItOpen";
			this.mnuItOpen.Size = new System.Drawing.Size(218, 22);
			this.mnuItOpen.Text = "Abrir";
			this.mnuItOpen.Click += new System.EventHandler(this.mnuItOpen_Click);
			// 
			// mnuItSave
			// 
			this.mnuItSave.Name = "mnuItSave";
			this.mnuItSave.Size = new System.Drawing.Size(218, 22);
			this.mnuItSave.Text = "Guardar";
			this.mnuItSave.Click += new System.EventHandler(this.mnuItSave_Click);
			// 
			// mnuItSeparator1
			// 
			this.mnuItSeparator1.Name = "mnuItSeparator1";
			this.mnuItSeparator1.Size = new System.Drawing.Size(215, 6);
			// 
			// mnuItSaveAsTemplate
			// 
			this.mnuItSaveAsTemplate.Name = "mnuItSaveAsTemplate";
			this.mnuItSaveAsTemplate.Size = new System.Drawing.Size(218, 22);
			this.mnuItSaveAsTemplate.Text = "Guardar template";
			this.mnuItSaveAsTemplate.Click += new System.EventHandler(this.mnuItSaveAsTemplate_Click);
			// 
			// mnuItOpenTemplate
			// 
			this.mnuItOpenTemplate.Name = "mnuItOpenTemplate";
			this.mnuItOpenTemplate.Size = new System.Drawing.Size(218, 22);
			this.mnuItOpenTemplate.Text = "Abrir plantilla";
			this.mnuItOpenTemplate.Click += new System.EventHandler(this.mnuItOpenTemplate_Click);
			// 
			// mnuItManageTemplates
			// 
			this.mnuItManageTemplates.Name = "mnuItManageTemplates";
			this.mnuItManageTemplates.Size = new System.Drawing.Size(218, 22);
			this.mnuItManageTemplates.Text = "Gestionar plantillas";
			this.mnuItManageTemplates.Click += new System.EventHandler(this.mnuItManageTemplates_Click);
			// 
			// mnuItSeparator2
			// 
			this.mnuItSeparator2.Name = "mnuItSeparator2";
			this.mnuItSeparator2.Size = new System.Drawing.Size(215, 6);
			// 
			// mnuItExportToFile
			// 
			this.mnuItExportToFile.Name = "mnuItExportToFile";
			this.mnuItExportToFile.Size = new System.Drawing.Size(218, 22);
			this.mnuItExportToFile.Text = "Exportar a archivo de texto";
			this.mnuItExportToFile.Click += new System.EventHandler(this.mnuItExportToFile_Click);
			// 
			// mnuItExportToImage
			// 
			this.mnuItExportToImage.Name = "mnuItExportToImage";
			this.mnuItExportToImage.Size = new System.Drawing.Size(218, 22);
			this.mnuItExportToImage.Text = "Exportar a imagen";
			this.mnuItExportToImage.Click += new System.EventHandler(this.mnuItExportToImage_Click);
			// 
			// mnuItCopy
			// 
			this.mnuItCopy.Name = "mnuItCopy";
			this.mnuItCopy.Size = new System.Drawing.Size(218, 22);
			this.mnuItCopy.Text = "Copiar al portapapeles";
			this.mnuItCopy.Click += new System.EventHandler(this.mnuItCopy_Click);
			// 
			// mnuItSeparator3
			// 
			this.mnuItSeparator3.Name = "mnuItSeparator3";
			this.mnuItSeparator3.Size = new System.Drawing.Size(215, 6);
			// 
			// mnuItPreview
			// 
			this.mnuItPreview.Name = "mnuItPreview";
			this.mnuItPreview.Size = new System.Drawing.Size(218, 22);
			this.mnuItPreview.Text = "Vista preliminar";
			this.mnuItPreview.Click += new System.EventHandler(this.mnuItPreview_Click);
			// 
			// mnuItSetupConfig
			// 
			this.mnuItSetupConfig.Name = "mnuItSetupConfig";
			this.mnuItSetupConfig.Size = new System.Drawing.Size(218, 22);
			this.mnuItSetupConfig.Text = "Configurar página...";
			this.mnuItSetupConfig.Click += new System.EventHandler(this.mnuItSetupConfig_Click);
			// 
			// mnuItPrint
			// 
			this.mnuItPrint.Name = "mnuItPrint";
			this.mnuItPrint.Size = new System.Drawing.Size(218, 22);
			this.mnuItPrint.Text = "Imprimir";
			this.mnuItPrint.Click += new System.EventHandler(this.mnuItPrint_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
			// 
			// tlblLoading
			// 
			this.tlblLoading.Name = "tlblLoading";
			this.tlblLoading.Size = new System.Drawing.Size(94, 36);
			this.tlblLoading.Text = "Loading graphic...";
			// 
			// tbtnLive
			// 
			this.tbtnLive.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tbtnLive.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnLive.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tbtnLive.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnLive.Name = "tbtnLive";
			this.tbtnLive.Size = new System.Drawing.Size(23, 36);
			this.tbtnLive.Text = "toolStripButton2";
			this.tbtnLive.Click += new System.EventHandler(this.tbtnLive_Click);
			// 
			// tcbxLive
			// 
			this.tcbxLive.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tcbxLive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tcbxLive.Name = "tcbxLive";
			this.tcbxLive.Size = new System.Drawing.Size(250, 39);
			this.tcbxLive.SelectedIndexChanged += new System.EventHandler(this.tcbxLive_SelectedIndexChanged);
			// 
			// printPreviewDialogClust
			// 
			this.printPreviewDialogClust.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialogClust.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialogClust.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialogClust.Enabled = true;
			this.printPreviewDialogClust.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialogClust.Icon")));
			this.printPreviewDialogClust.Name = "printPreviewDialogClust";
			this.printPreviewDialogClust.ShowIcon = false;
			this.printPreviewDialogClust.Visible = false;
			// 
			// printDocumentClust
			// 
			this.printDocumentClust.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentClust_PrintPage);
			// 
			// tlsPopupGroup
			// 
			this.tlsPopupGroup.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tlsPopupGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnChartTypeGroup});
			this.tlsPopupGroup.Location = new System.Drawing.Point(0, 39);
			this.tlsPopupGroup.Name = "tlsPopupGroup";
			this.tlsPopupGroup.Size = new System.Drawing.Size(944, 25);
			this.tlsPopupGroup.TabIndex = 1;
			this.tlsPopupGroup.Text = "tlsPopupGroup";
			// 
			// tbtnChartTypeGroup
			// 
			this.tbtnChartTypeGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnChartTypeGroup.Image = ((System.Drawing.Image)(resources.GetObject("tbtnChartTypeGroup.Image")));
			this.tbtnChartTypeGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnChartTypeGroup.Name = "tbtnChartTypeGroup";
			this.tbtnChartTypeGroup.Size = new System.Drawing.Size(23, 22);
			this.tbtnChartTypeGroup.Text = "toolStripButton1";
			this.tbtnChartTypeGroup.Click += new System.EventHandler(this.tbtnChartTypeGroup_Click);
			// 
			// lblAnalysis
			// 
			this.lblAnalysis.AutoSize = true;
			this.lblAnalysis.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAnalysis.Location = new System.Drawing.Point(278, 8);
			this.lblAnalysis.Name = "lblAnalysis";
			this.lblAnalysis.Size = new System.Drawing.Size(198, 24);
			this.lblAnalysis.TabIndex = 30;
			this.lblAnalysis.Text = "Analisís de tendencias";
			// 
			// MainGraphic
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.lblAnalysis);
			this.Controls.Add(this.tlsPopupGroup);
			this.Controls.Add(this.tlsPopup);
			this.Controls.Add(this.tlsViewChart);
			this.Controls.Add(this.pnlGraphic);
			this.Name = "MainGraphic";
			this.Size = new System.Drawing.Size(944, 592);
			this.Leave += new System.EventHandler(this.MainGraphic_Leave);
			this.pnlGraphic.ResumeLayout(false);
			this.pnlGraphic.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudClusterLevels)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartMain)).EndInit();
			this.pnlCalendar.ResumeLayout(false);
			this.tlsPopup.ResumeLayout(false);
			this.tlsPopup.PerformLayout();
			this.tlsViewChart.ResumeLayout(false);
			this.tlsViewChart.PerformLayout();
			this.tlsPopupGroup.ResumeLayout(false);
			this.tlsPopupGroup.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
