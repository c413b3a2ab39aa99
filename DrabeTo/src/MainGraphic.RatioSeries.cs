/*
 * Builds the chart panel and fills it with series that combine two counters of one variable,
 * either as a percentage ratio or as a difference. LoadViewChart sets which toolbar and menu items
 * are shown, then replaces the chart's area, legend, series and title with a fixed styled set.
 * Each Apply_* method calls GetRatioSeries, which loads the A and B counter series through
 * GetVariableAOrVariableBSeries and combines them element by element. It then builds X-axis label
 * strings for the chosen interval and passes series and labels to VChartApplyAddSeries. chartMain
 * is the shared state: Series[0] is read before VChartApplyAddSeries in the hourly cases, so the
 * chart must already hold series by then.
 */
namespace DrabeTo
{
    using Dundas.Charting.WinControl;
    using PeCoGraphDataBusinessLayer;
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Languages;
    using PecoDataDownloader;
    using Configurations;
    using System.Drawing.Imaging;

    public partial class MainGraphic : UserControl
    {
        /// <summary>
        /// Sets up the control for chart viewing: it hides the calendar, clustering and analysis
        /// controls and shows the popup toolbars and the file, template, export and setup menu
        /// items. It then rebuilds the chart from scratch, with one area named Default, one legend,
        /// two series S1 and S2 and one title.
        /// </summary>
        private void LoadViewChart()
        {
            this.pnlCalendar.Visible = false;
            this.lblClusterLevels.Visible = false;
            this.nudClusterLevels.Visible = false;
            this.tlsPopup.Visible = true;
            this.tlsPopup.BringToFront();
            this.tlsPopupGroup.Visible = false;
            // The group toolbar is hidden and then shown again, and its final state is visible and
            // in front.
            this.tlsPopupGroup.Visible = true;
            this.tlsPopupGroup.BringToFront();			
            this.tbtnTotal.Visible = true;
            this.mnuItOpen.Visible = true;
            this.mnuItSave.Visible = true;
            this.mnuItSaveAsTemplate.Visible = this.mnuItOpenTemplate.Visible = this.mnuItManageTemplates.Visible = true;
            this.mnuItSeparator1.Visible = true;
            this.mnuItExportToFile.Visible = true;
            this.mnuItExportToImage.Visible = true;
            this.lblShopClustering.Visible = false;
            this.mnuItSetupConfig.Visible = true;
            this.lblAnalysis.Visible = false;
            //--********CONFIGURACIÓN DEL PANEL DEL GRÁFICO*********--
            ChartArea area1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Series series2 = new Series();
            Title title1 = new Title();
            //--****************************
            // Panel configuration
            //--****************************
            this.chartMain.BackColor = Color.SteelBlue;
            this.chartMain.BackGradientEndColor = Color.SkyBlue;
            this.chartMain.BackGradientType = GradientType.TopBottom;
            this.chartMain.BorderLineColor = Color.Black;
            this.chartMain.BorderSkin.FrameBackColor = Color.CornflowerBlue;
            this.chartMain.BorderSkin.PageColor = Color.AliceBlue;
            area1.AlignOrientation = AreaAlignOrientation.All;
            area1.Area3DStyle.Light = LightStyle.Realistic;
            area1.Area3DStyle.RightAngleAxes = false;
            area1.Area3DStyle.WallWidth = 0;
            area1.Area3DStyle.XAngle = 0;
            area1.Area3DStyle.YAngle = 0;
            // An X interval of 1 puts a label, grid line and tick on every point, so each hour,
            // day, week or month label built by the Apply_* methods is shown. Auto-fit is off, so
            // the fixed 8pt font is kept.
            area1.AxisX.Interval = 1.0;
            area1.AxisX.LabelsAutoFit = false;
            area1.AxisX.LabelStyle.Font = new Font("Verdana", 8f);
            area1.AxisX.LabelStyle.Interval = 1.0;
            area1.AxisX.LabelStyle.IntervalOffset = 0.0;
            area1.AxisX.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Auto;
            area1.AxisX.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
            // The grid on the primary X axis is offset by one interval, while its labels and ticks
            // start at offset 0.
            area1.AxisX.LabelStyle.ShowEndLabels = false;
            area1.AxisX.MajorGrid.Interval = 1.0;
            area1.AxisX.MajorGrid.IntervalOffset = 1.0;
            area1.AxisX.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
            area1.AxisX.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
            area1.AxisX.MajorGrid.LineColor = Color.LightGray;
            area1.AxisX.MajorTickMark.Interval = 1.0;
            area1.AxisX.MajorTickMark.IntervalOffset = 0.0;
            area1.AxisX.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
            area1.AxisX.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
            area1.AxisX.ScrollBar.Buttons = ScrollBarButtonStyle.SmallScroll;
            // An interval of 0 on the secondary axes and on the Y axis leaves the spacing to the
            // chart control.
            area1.AxisX2.LabelStyle.Interval = 0.0;
            area1.AxisX2.LabelStyle.IntervalOffset = 0.0;
            area1.AxisX2.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Auto;
            area1.AxisX2.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
            area1.AxisX2.MajorGrid.Interval = 0.0;
            area1.AxisX2.MajorGrid.IntervalOffset = 0.0;
            area1.AxisX2.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
            area1.AxisX2.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
            area1.AxisX2.MajorGrid.LineColor = Color.LightGray;
            area1.AxisX2.MajorTickMark.Interval = 0.0;
            area1.AxisX2.MajorTickMark.IntervalOffset = 0.0;
            area1.AxisX2.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
            area1.AxisX2.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
            area1.AxisY.LabelsAutoFit = false;
            area1.AxisY.LabelStyle.Font = new Font("Verdana", 8f);
            area1.AxisY.LabelStyle.Interval = 0.0;
            area1.AxisY.LabelStyle.IntervalOffset = 0.0;
            area1.AxisY.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Auto;
            area1.AxisY.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
            area1.AxisY.LineStyle = ChartDashStyle.NotSet;
            area1.AxisY.MajorGrid.Interval = 0.0;
            area1.AxisY.MajorGrid.IntervalOffset = 0.0;
            area1.AxisY.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
            area1.AxisY.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
            area1.AxisY.MajorGrid.LineColor = Color.LightGray;
            // The Y axis draws no major tick marks, so the dash-dot tick style set below has no
            // visible effect.
            area1.AxisY.MajorTickMark.Enabled = false;
            area1.AxisY.MajorTickMark.Interval = 0.0;
            area1.AxisY.MajorTickMark.IntervalOffset = 0.0;
            area1.AxisY.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
            area1.AxisY.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
            area1.AxisY.MajorTickMark.LineStyle = ChartDashStyle.DashDot;
            area1.AxisY2.LabelStyle.Interval = 0.0;
            area1.AxisY2.LabelStyle.IntervalOffset = 0.0;
            area1.AxisY2.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Auto;
            area1.AxisY2.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
            area1.AxisY2.MajorGrid.Interval = 0.0;
            area1.AxisY2.MajorGrid.IntervalOffset = 0.0;
            area1.AxisY2.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
            area1.AxisY2.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
            area1.AxisY2.MajorGrid.LineColor = Color.LightGray;
            area1.AxisY2.MajorTickMark.Interval = 0.0;
            area1.AxisY2.MajorTickMark.IntervalOffset = 0.0;
            area1.AxisY2.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
            area1.AxisY2.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
            area1.BackColor = Color.SkyBlue;
            area1.BackGradientEndColor = Color.Lavender;
            area1.BackGradientType = GradientType.TopBottom;
            area1.BorderColor = Color.Transparent;
            // This lets the user select a range along the X axis with the cursor.
            area1.CursorX.UserSelection = true;
            area1.Name = "Default";
            // Clearing each collection before adding keeps repeated calls from stacking extra
            // areas, legends, series or titles. The Apply_* methods rely on the series at index 0
            // and 1.
            this.chartMain.ChartAreas.Clear();
            this.chartMain.ChartAreas.Add(area1);
            legend1.Alignment = StringAlignment.Center;
            legend1.AutoFitText = false;
            legend1.BackColor = Color.White;
            legend1.BorderColor = Color.Black;
            legend1.BorderStyle = ChartDashStyle.NotSet;
            // The legend is docked above the chart area, outside it, and lists its entries as a
            // table.
            legend1.Docking = LegendDocking.Top;
            legend1.DockInsideChartArea = false;
            legend1.LegendStyle = LegendStyle.Table;
            legend1.Name = "Default";
            legend1.ShadowColor = Color.Black;
            legend1.ShadowOffset = 2;
            this.chartMain.Legends.Clear();
            this.chartMain.Legends.Add(legend1);
            this.chartMain.Name = "chartMain";
            this.chartMain.Palette = ChartColorPalette.Pastel;
            series1.BackGradientEndColor = Color.Coral;
            series1.BackGradientType = GradientType.VerticalCenter;
            series1.BackImageTranspColor = Color.Transparent;
            series1.BorderColor = Color.FromArgb(0x40, 0x40, 0x40);
            series1.Color = Color.Black;
            // Both series label their points at the top right and rotate the text by -45 degrees,
            // so the labels stay readable when there are many points.
            series1.CustomAttributes = "LabelStyle=TopRight";
            series1.Font = new Font("Verdana", 8f);
            series1.FontAngle = -45;
            series1.Name = "S1";
            series1.ShadowOffset = 1;
            // The values are typed as Double here. The hourly Apply_* paths later switch the first
            // series' Y type to Auto.
            series1.XValueType = ChartValueTypes.Double;
            series1.YValueType = ChartValueTypes.Double;
            series2.BackGradientEndColor = Color.Khaki;
            series2.BackGradientType = GradientType.VerticalCenter;
            series2.BorderColor = Color.FromArgb(0x40, 0x40, 0x40);
            series2.Color = Color.Olive;
            series2.CustomAttributes = "LabelStyle=TopRight";
            series2.Font = new Font("Verdana", 8f);
            series2.FontAngle = -45;
            series2.Name = "S2";
            series2.ShadowOffset = 1;
            series2.XValueType = ChartValueTypes.Double;
            series2.YValueType = ChartValueTypes.Double;
            this.chartMain.Series.Clear();
            this.chartMain.Series.Add(series1);
            this.chartMain.Series.Add(series2);
            this.chartMain.TabIndex = 0x1c;
            title1.Alignment = ContentAlignment.TopCenter;
            title1.Color = Color.White;
            title1.Font = new Font("Verdana", 12f, FontStyle.Bold);
            // This is a placeholder title that the code building the chart is expected to
            // overwrite.
            title1.Text = "Título";
            this.chartMain.Titles.Clear();
            this.chartMain.Titles.Add(title1);
        }


        /// <summary>
        /// Returns one X-axis label per hour for intTotalDays days, 24 per day, so the list has
        /// intTotalDays × 24 entries. Each day's hours start at config.StartWorkingTime and wrap
        /// modulo intTotalHours.
        /// </summary>
        private ArrayList FillXTableTexts(int intTotalDays, int intTotalHours, Configurations.General config, DateTime dateStart, string[] weekdays)
        {
            ArrayList results = new ArrayList();
            for (int i = 0; i < intTotalDays; i++)
            {
                // The loop bound StartWorkingTime + 23 yields exactly 24 values of j per day.
                for (int j = config.StartWorkingTime; j <= (config.StartWorkingTime + 0x17); j++)
                {
                    // For example, with StartWorkingTime 6 and intTotalHours 24, j runs from 6 to
                    // 29 and the hours come out as 6…23 and then 0…5.
                    int hour = j % intTotalHours;
                    // When more than one day is shown, the midnight slot is labelled with the
                    // weekday and date of dateStart plus i (for example "Mon-03/04" if that is the
                    // short name), which marks the day boundaries. For a single day, midnight
                    // stays a plain "0".
                    if ((intTotalDays > 1) && (hour == 0))
                    {
                        DateTime time = dateStart.AddDays((double)i);
                        string str = weekdays[(int)time.DayOfWeek] + "-" + time.ToString("dd/MM");
                        results.Add(str);
                    }
                    else
                    {
                        // The N0 format prints the hour as an integer with no decimals.
                        results.Add(hour.ToString("N0"));
                    }
                }
            }
            return results;
        }
        /// <summary>
        /// Returns the localized short weekday names in Sunday-first order, so they can be indexed
        /// directly with (int)DateTime.DayOfWeek, where Sunday is 0.
        /// </summary>
        private string[] GetWeekdays()
        {
            return new string[] { Language.Messages["LBL_SUNDAYSHORT"],Language.Messages["LBL_MONDAYSHORT"],Language.Messages["LBL_TUESDAYSHORT"],Language.Messages["LBL_WEDNESDAYSHORT"],
						Language.Messages["LBL_THURSDAYSHORT"],Language.Messages["LBL_FRIDAYSHORT"],Language.Messages["LBL_SATURDAYSHORT"]};
        }
        /// <summary>
        /// Loads the per-period values of one side of a variable. isVariableA chooses whether the
        /// counter id is read from the VariableA or the VariableB column of the variable row. It
        /// loads that counter's files for the date range and computes the number of periods
        /// expected for the interval. GetCalculateCountersVariable then aggregates the data into
        /// the ArrayList of double[] that GetRatioSeries consumes.
        /// </summary>
        private ArrayList GetVariableAOrVariableBSeries(bool isVariableA, int intIdVariable1, DateTime dtFrom1, DateTime dtTo1, int hFrom, int hTo, int intDayOfWeek, Configurations.TypePieChartInterval PieChartInterval, int intTotalDays, int intTotalWeeks, int intTotalMonths, int intNumDayWeekInterval, string strShopPath, ref bool blError)
        {

            ArrayList pgSeries = null;
            int intNumPeriods = -1;
            int intHours = 24;
            int intIndxImported = -1;
            DataRow drVariable = mdataBusiness.GetVariable(intIdVariable1);
            // The column value is cast straight to int, so the row must hold a non-null integer in
            // the chosen column.
            int intIdCounter = isVariableA ? (int)drVariable["VariableA"] : (int)drVariable["VariableB"];
            // These are the counters linked to the chosen counter id. They go both to the file
            // loader and to the calculation.
            ArrayList alCounters2 = mdataBusiness.GetCountersVariable(intIdCounter);
            // Preparamos las series
            pgSeries = CommonValidateData2.GetCounterFiles(mdataBusiness, strShopPath, alCounters2, intIdCounter, dtFrom1, dtTo1, ref intIndxImported);

            // Sets the period count from the interval. Hours gives 24 × intTotalDays, for example
            // 72 for three days. Days, Weeks and Months use their totals. Weekday uses the number
            // of matching weekdays in the range, and any other interval keeps -1.
            if (PieChartInterval == Configurations.TypePieChartInterval.Hours)
            {
                intNumPeriods = intHours * intTotalDays;
            }
            else if (PieChartInterval == TypePieChartInterval.Days)
            {
                intNumPeriods = intTotalDays;
            }
            else if (PieChartInterval == TypePieChartInterval.Weeks)
            {
                intNumPeriods = intTotalWeeks;
            }
            else if (PieChartInterval == TypePieChartInterval.Months)
            {
                intNumPeriods = intTotalMonths;
            }
            else if (PieChartInterval == TypePieChartInterval.Weekday)
            {
                intNumPeriods = intNumDayWeekInterval;
            }
            // blError is passed on by reference, so an error reported during the calculation
            // reaches the caller's flag.
            return GetCalculateCountersVariable(intNumPeriods, 0, pgSeries, -1, PieChartInterval, ref blError, alCounters2, dtFrom1, dtTo1, hFrom, hTo, intDayOfWeek, intIdCounter);
        }
        /// <summary>
        /// Combines the A and B series of one variable position by position. For Ratio the value is
        /// A / B × 100, truncated to three decimals. For any other varType it is A − B. The result
        /// has the same number of arrays, with the same lengths, as the A series.
        /// </summary>
        private ArrayList GetRatioSeries(int intIdVariable1, DateTime dtFrom1, DateTime dtTo1, int hFrom, int hTo, int intDayOfWeek, Configurations.TypePieChartInterval PieChartInterval, int intTotalDays, int intTotalWeeks, int intTotalMonths, int intNumDayWeekInterval, string strShopPath, VariablesType varType, ref bool blError)
        {
            ArrayList _result = new ArrayList();

            // Both calls write to the same blError flag, and the B series must have at least as
            // many arrays and elements as the A series, because it is indexed by A's bounds.
            ArrayList serie1A = GetVariableAOrVariableBSeries(true, intIdVariable1, dtFrom1, dtTo1, hFrom, hTo, intDayOfWeek, PieChartInterval, intTotalDays, intTotalWeeks, intTotalMonths, intNumDayWeekInterval, strShopPath, ref blError);
            ArrayList serie1B = GetVariableAOrVariableBSeries(false, intIdVariable1, dtFrom1, dtTo1, hFrom, hTo, intDayOfWeek, PieChartInterval, intTotalDays, intTotalWeeks, intTotalMonths, intNumDayWeekInterval, strShopPath, ref blError);
            for (int j = 0; j < serie1A.Count; j++)
            {
                _result.Add(new double[((double[])serie1A[j]).Length]);
                for (int i = 0; i < ((double[])serie1A[j]).Length; i++)
                {
                    double dvalue1A = ((double[])serie1A[j])[i];
                    double dvalue1B = ((double[])serie1B[j])[i];
                    // A ratio with a zero on either side is shown as 0, which also avoids dividing
                    // by zero. For a difference the zero check has no effect and the subtraction
                    // below still runs.
                    if (dvalue1A == 0 || dvalue1B == 0)
                    {
                        if (varType == VariablesType.Ratio)
                        {
                            ((double[])_result[j])[i] = 0;
                            continue;
                        }
                    }
                    if (varType == VariablesType.Ratio)
                    {
                        ((double[])_result[j])[i] = ((dvalue1A / dvalue1B) * 100.00);
                        double value = ((double[])_result[j])[i];
                        // Math.Truncate cuts toward zero and does not round, so 30.8339 becomes
                        // 30.833 and not 30.834.
                        value = Math.Truncate(value * 1000.0) / 1000.0;
                        ((double[])_result[j])[i] = value;
                    }
                    else
                    {
                        ((double[])_result[j])[i] = dvalue1A - dvalue1B;
                    }
                }
            }
            return _result;
        }
        /// <summary>
        /// Draws the ratio or difference of one variable over one date range as a single series
        /// (serie2 stays null). It computes the values first and then builds labels for Hours,
        /// Days, Weeks or Months. For any other interval strXAxisLabels stays null when it is
        /// passed to VChartApplyAddSeries.
        /// </summary>
        private void Apply_C_Evaluation_Counter_Ratio_Series(string strShopName1, string strVariableName1, string TitSerie1,
            int intIdVariable1, DateTime dtFrom1, DateTime dtTo1, int hFrom, int hTo, Configurations.TypePieChartInterval PieChartInterval,
            int intTotalDays, int intTotalWeeks, int intTotalMonths, int offset, string strShopPath, Configurations.General config, VariablesType varType)
        {
            string[] weekdays = GetWeekdays();
            ArrayList serie2 = null;
            ArrayList alXTableIdentifiers = null;
            string[] strXAxisLabels = null;
            int intHours = 24;

            bool blError = false;
            // The data is fetched with the original dtFrom1. The one-day shift applied in the
            // label branches below changes only the label dates.
            ArrayList serie1 = GetRatioSeries(intIdVariable1, dtFrom1, dtTo1, hFrom, hTo, 0, PieChartInterval, intTotalDays, intTotalWeeks, intTotalMonths, 0, strShopPath, varType, ref blError);
            if ((PieChartInterval == Configurations.TypePieChartInterval.Hours))
            {
                alXTableIdentifiers = FillXTableTexts(intTotalDays, intHours, config, dtFrom1, weekdays);
                // ToArray with the string type produces a typed string[], which is what the direct
                // cast needs.
                strXAxisLabels = (string[])alXTableIdentifiers.ToArray(("".GetType()));
                chartMain.Series[0].YValueType = ChartValueTypes.Auto;
            }
            else if (PieChartInterval == Configurations.TypePieChartInterval.Days)
            {
                alXTableIdentifiers = new ArrayList();
                // When the requested start hour comes before the configured working-day start, the
                // labels begin one calendar day earlier.
                if (hFrom < config.StartWorkingTime)
                    dtFrom1 = dtFrom1.AddDays(-1);
                for (int i = 0; i < intTotalDays; i++)
                {
                    DateTime date = dtFrom1.AddDays(i);
                    // This builds a "Wd-dd/MM/yyyy" label by zero-padding day and month by hand.
                    // For example, 5 March 2024 becomes the Tuesday short name followed by
                    // "-05/03/2024".
                    string s = weekdays[(int)date.DayOfWeek] + "-" + (date.Day < 10 ? "0" + date.Day.ToString() : date.Day.ToString()) + "/" + (date.Month < 10 ? "0" + date.Month.ToString() : date.Month.ToString()) + "/" + date.Year.ToString();
                    alXTableIdentifiers.Add(s);
                }
                strXAxisLabels = (string[])alXTableIdentifiers.ToArray(("".GetType()));
            }
            else if (PieChartInterval == Configurations.TypePieChartInterval.Weeks)
            {
                alXTableIdentifiers = new ArrayList();
                if (hFrom < config.StartWorkingTime)
                    dtFrom1 = dtFrom1.AddDays(-1);
                for (int i = 0; i < intTotalWeeks; i++)
                {
                    // Week labels step seven days from the start date, so each label shows the
                    // weekday and date on which that week begins.
                    DateTime indicatedDate = dtFrom1.AddDays(i * 7);
                    string s = weekdays[(int)indicatedDate.DayOfWeek] + "-" + indicatedDate.ToString("dd/MM");
                    alXTableIdentifiers.Add(s);
                }
                strXAxisLabels = (string[])alXTableIdentifiers.ToArray(("".GetType()));
            }
            else if (PieChartInterval == Configurations.TypePieChartInterval.Months)
            {
                alXTableIdentifiers = new ArrayList();
                if (hFrom < config.StartWorkingTime)
                    dtFrom1 = dtFrom1.AddDays(-1);
                for (int i = 0; i < intTotalMonths; i++)
                {
                    // AddMonths keeps the day of the month where it can, and clamps to the last
                    // day of a shorter month. For example, 31/01 plus one month gives 29/02 in a
                    // leap year.
                    DateTime date = dtFrom1.AddMonths(i);
                    string s = date.ToString("dd/MM");
                    alXTableIdentifiers.Add(s);
                }
                strXAxisLabels = (string[])alXTableIdentifiers.ToArray(("".GetType()));
            }
            // The second shop, variable and series arguments are null because only one series is
            // drawn here.
            VChartApplyAddSeries(ref serie1, ref serie2, strShopName1, strVariableName1, null, null, strXAxisLabels, ref chartMain, blError, TitSerie1);
			// The first series' border takes its fill colour, so the bars have no contrasting
			// outline.
			chartMain.Series[0].BorderColor = chartMain.Series[0].Color;
        }

        /// <summary>
        /// Draws one series for a single weekday across the range, with one value per occurrence of
        /// intDayOfWeek. The labels are the dates of those occurrences, seven days apart.
        /// </summary>
        private void Apply_C_Evaluation_DayOfWeek_Ratio_Series(string strShopName1, string strVariableName1, string TitSerie1, int intIdVariable1, DateTime dtFrom1, DateTime dtTo1, int hFrom, int hTo,
			int intDayOfWeek, TypePieChartInterval PieChartInterval, string strShopPath, VariablesType varType)
        {
            ArrayList serie2 = null;
            ArrayList alXTableTexts = null;
            bool blError = false;
			// dtFrom1 is passed by reference, so both the data fetch and the labels below use
			// whatever start date NumDayWeekOfInterval leaves in it. The returned count sets both
			// the number of periods and the number of labels.
			int intNumDayWeekInterval = NumDayWeekOfInterval(ref dtFrom1, dtTo1, hFrom, hTo, intDayOfWeek);
			// The day, week and month totals are passed as 0 because only the weekday count is
			// used for this interval.
			ArrayList serie1 = GetRatioSeries(intIdVariable1, dtFrom1, dtTo1, hFrom, hTo, intDayOfWeek, PieChartInterval, 0, 0, 0, intNumDayWeekInterval, strShopPath, varType, ref blError);
            alXTableTexts = new ArrayList();
            for (int i = 0; i < intNumDayWeekInterval; i++)
            {
                // For example, if dtFrom1 ends up on Monday 01/04/2024, the labels read
                // "01/04/2024", "08/04/2024" and so on, one per counted week.
                DateTime date = dtFrom1.AddDays(7 * i);
                string s = (date.Day < 10 ? "0" + date.Day.ToString() : date.Day.ToString()) + "/" + (date.Month < 10 ? "0" + date.Month.ToString() : date.Month.ToString()) + "/" + date.Year.ToString();
                alXTableTexts.Add(s);
            }
            string[] strXAxisLabels = (string[])alXTableTexts.ToArray(("".GetType()));
            chartMain.ChartAreas[0].AxisX.Title = Language.Messages["LBL_AXISXDAYS"];
            VChartApplyAddSeries(ref serie1, ref serie2, strShopName1, strVariableName1, null, null, strXAxisLabels, ref chartMain, blError, TitSerie1);
			chartMain.Series[0].BorderColor = chartMain.Series[0].Color;
        }
        /// <summary>
        /// Compares the same variable over two date ranges by computing one ratio or difference
        /// series for each, using the same totals. It draws both series with identical labels taken
        /// from the first range, and for hourly and daily intervals it adds each range's date to
        /// the tooltips. For an interval other than these four, VChartApplyAddSeries is not called.
        /// </summary>
        private void Apply_C_Comparison_2Periods_Ratio_Series(string strShopName1, string strVariableName1, string TitSerie1, string TitSerie2,
            int intIdVariable1, DateTime dtFrom1, DateTime dtTo1, int hFrom, int hTo, DateTime dtFrom2, DateTime dtTo2, Configurations.TypePieChartInterval PieChartInterval,
            int intTotalDays, int intTotalWeeks, int intTotalMonths, int offset, string strShopPath, Configurations.General config, VariablesType varType)
        {
            string[] weekdays = GetWeekdays();
            ArrayList alXTableTexts = null;
            string[] strXAxisLabels = null;
            int intHours = 24;

            bool blError = false;
            ArrayList serie1 = GetRatioSeries(intIdVariable1, dtFrom1, dtTo1, hFrom, hTo, 0, PieChartInterval, intTotalDays, intTotalWeeks, intTotalMonths, 0, strShopPath, varType, ref blError);
            // Both periods use intTotalDays, intTotalWeeks and intTotalMonths, so the second range
            // produces the same number of periods as the first and the two series line up point by
            // point.
            ArrayList serie2 = GetRatioSeries(intIdVariable1, dtFrom2, dtTo2, hFrom, hTo, 0, PieChartInterval, intTotalDays, intTotalWeeks, intTotalMonths, 0, strShopPath, varType, ref blError);
            if ((PieChartInterval == Configurations.TypePieChartInterval.Hours))
            {
                alXTableTexts = FillXTableTexts(intTotalDays, intHours, config, dtFrom1, weekdays);
                strXAxisLabels = (string[])alXTableTexts.ToArray(("".GetType()));
                // Only the first series' Y type is switched to Auto, and this happens before the
                // series are re-added.
                chartMain.Series[0].YValueType = ChartValueTypes.Auto;
                chartMain.ChartAreas[0].AxisX.Title = Language.Messages["LBL_AXISXHOURS"];
                VChartApplyAddSeries(ref serie1, ref serie2, strShopName1, strVariableName1, strShopName1, strVariableName1, strXAxisLabels, ref chartMain, blError, TitSerie1, TitSerie2);
                // Only the first 24 points of each series get a date appended to their tooltip,
                // and it is the start date of each range. Each series therefore needs at least 24
                // points.
                for (int i = 0; i < intHours; i++)
                {
                    DataPoint dp = chartMain.Series[0].Points[i];
                    dp.ToolTip = dp.ToolTip + "\r" + dtFrom1.ToShortDateString();
                    DataPoint dp2 = chartMain.Series[1].Points[i];
                    dp2.ToolTip = dp2.ToolTip + "\r" + dtFrom2.ToShortDateString();
                }

            }
            else if (PieChartInterval == Configurations.TypePieChartInterval.Days)
            {
                alXTableTexts = new ArrayList();
                if (hFrom < config.StartWorkingTime)
                    dtFrom1 = dtFrom1.AddDays(-1);
                for (int i = 0; i < intTotalDays; i++)
                {
                    DateTime date = dtFrom1.AddDays(i);
                    // Day labels hold only the weekday name, because the two ranges can have
                    // different dates at the same position. The actual dates go into the tooltips
                    // below.
                    string s = weekdays[(int)date.DayOfWeek];
                    alXTableTexts.Add(s);
                }
                strXAxisLabels = (string[])alXTableTexts.ToArray(("".GetType()));
                VChartApplyAddSeries(ref serie1, ref serie2, strShopName1, strVariableName1, strShopName1, strVariableName1, strXAxisLabels, ref chartMain, blError, TitSerie1, TitSerie2);
                // Point i of each series gets its own range's start date plus i days, on a new
                // tooltip line. dtFrom1 here may already be shifted back one day by the
                // working-time check above, while dtFrom2 is not.
                for (int i = 0; i < intTotalDays; i++)
                {
                    DataPoint dp = chartMain.Series[0].Points[i];
                    dp.ToolTip = dp.ToolTip + "\r" + dtFrom1.AddDays(i).ToShortDateString();
                    DataPoint dp2 = chartMain.Series[1].Points[i];
                    dp2.ToolTip = dp2.ToolTip + "\r" + dtFrom2.AddDays(i).ToShortDateString();

                }

            }
            else if (PieChartInterval == Configurations.TypePieChartInterval.Weeks)
            {
                alXTableTexts = new ArrayList();
                // As in the single-series version, the earlier hour start moves the week labels
                // back one day. The label dates come from the first range only.
                if (hFrom < config.StartWorkingTime)
                    dtFrom1 = dtFrom1.AddDays(-1);
                for (int i = 0; i < intTotalWeeks; i++)
                {
                    DateTime indicatedDate = dtFrom1.AddDays(i * 7);
                    string s = weekdays[(int)indicatedDate.DayOfWeek] + "-" + indicatedDate.ToString("dd/MM");
                    alXTableTexts.Add(s);
                }
                strXAxisLabels = (string[])alXTableTexts.ToArray(("".GetType()));
                VChartApplyAddSeries(ref serie1, ref serie2, strShopName1, strVariableName1, strShopName1, strVariableName1, strXAxisLabels, ref chartMain, blError, TitSerie1, TitSerie2);
            }
            else if (PieChartInterval == Configurations.TypePieChartInterval.Months)
            {
                alXTableTexts = new ArrayList();
                if (hFrom < config.StartWorkingTime)
                    dtFrom1 = dtFrom1.AddDays(-1);
                for (int i = 0; i < intTotalMonths; i++)
                {
                    DateTime date = dtFrom1.AddMonths(i);
                    string s = date.ToString("dd/MM");
                    alXTableTexts.Add(s);
                }
                strXAxisLabels = (string[])alXTableTexts.ToArray(("".GetType()));
                VChartApplyAddSeries(ref serie1, ref serie2, strShopName1, strVariableName1, strShopName1, strVariableName1, strXAxisLabels, ref chartMain, blError, TitSerie1, TitSerie2);

            }
			// Each series' border takes its fill colour, so both series draw without a contrasting
			// outline.
			chartMain.Series[0].BorderColor = chartMain.Series[0].Color;
			chartMain.Series[1].BorderColor = chartMain.Series[1].Color;
        }
    }
}
