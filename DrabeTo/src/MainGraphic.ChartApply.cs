/*
 * Builds the main chart of this control for one request. VChartApply saves the chosen counters if
 * asked, adjusts the hour range and the detail interval, fills the detail-level combo, sets up
 * chartMain for the chart type, finds out whether the variable is a ratio or differential one, and
 * hands the work to the matching Apply_C_* method. ShowScrollBar then limits the visible x range;
 * it reads mActualTypeGraphic, which VChartApply sets just before calling it.
 * GetCalculateCountersVariable adds the per-counter series of one variable into one array of
 * interval slots and combines an imported counter through RatioExternalCounter. The methods share
 * chartMain, cmbDetailLevel with its fireChangesInCmbDetailLevel flag, mactualViewInterval and
 * mdataBusiness.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Dundas.Charting.WinControl;
using PeCoGraphDataBusinessLayer;
using LogMessages;
using PecoDataDownloader;


namespace DrabeTo
{
    public partial class MainGraphic : UserControl
    {
        #region Public Methods


        /// <summary>
        /// Draws one chart request end to end. The first period (dtFrom1 to dtTo1) sets the number
        /// of x slots; dtFrom2/dtTo2 reach only the two-period and two-counter comparisons. hFrom
        /// and hTo are hours of the day and may wrap past midnight. The interval can be changed to
        /// Days before drawing. Any exception is reported through MsgError and not rethrown.
        /// </summary>
        public void VChartApply(string strShopName1, string strShopName2, string strVariableName1, int intIdVariable1, string strVariableName2, int intIdVariable2, DateTime dtFrom1, DateTime dtTo1, DateTime dtFrom2, DateTime dtTo2, int hFrom, int hTo, ArrayList arrlCountersVariable1, ArrayList arrlCountersVariable2, string TitSerie1, string TitSerie2, int intDayOfWeek, string sDayOfWeek, Configurations.TypeOfChart toc, Configurations.TypePieChartInterval PieChartInterval, bool bSave)
        {
            try
            {
                tlblLoading.Visible = true;
                this.Cursor = Cursors.WaitCursor;
                // Lets the loading label and the wait cursor repaint before the long work below
                // blocks the UI thread.
                Application.DoEvents();

                ArrayList alCounterFiles = new ArrayList();
                alCounterFiles = new ArrayList();
                // This one loaded instance supplies FilesDirectory, StartWorkingTime and the
                // LastChart settings, and is the same object written back by Save when bSave is
                // true.
                Configurations.General pecoGraphConfig = new Configurations.General();
                pecoGraphConfig.Load();
                // Counter files are looked up under the first shop's folder; every Apply_C_* call
                // that takes a folder receives this path.
                string sCounterFolder = System.IO.Path.Combine(pecoGraphConfig.FilesDirectory, strShopName1);

                // The dates are stored before the one-day shifts further down, so
                // mactualViewInterval keeps the dates as the caller passed them.
                mactualViewInterval.dtFrom1 = dtFrom1;
                mactualViewInterval.dtTo1 = dtTo1;
                mactualViewInterval.dtFrom2 = dtFrom2;
                mactualViewInterval.dtTo2 = dtTo2;


                #region Save List Selected.
                //Salvamos en la configuración de PEConNET.
                if (bSave)
                {
                    // Clustering keeps its own saved list and saves no interval; every other chart
                    // type writes into LastChart.
                    if (toc == Configurations.TypeOfChart.Clustering)
                    {
                        //Grabamos la lista actual en Clustering.
                        pecoGraphConfig.LastClustering.arrlCountersVariable1 = arrlCountersVariable1;
                    }
                    else
                    {
                        // The three multi-series types keep their mixed list of shops, variables
                        // or groups as the group list instead of as a variable list.
                        if ((toc == Configurations.TypeOfChart.ManyShops)
                            || (toc == Configurations.TypeOfChart.Many_Variables)
                            || (toc == Configurations.TypeOfChart.ManyGroups))
                        {
                            pecoGraphConfig.LastChart.arrlCountersGroup = arrlCountersVariable1;
                        }
                        else
                        {
                            pecoGraphConfig.LastChart.arrlCountersVariable1 = arrlCountersVariable1;
                            // Only the two-counter comparison has a second list worth keeping.
                            if (toc == Configurations.TypeOfChart.Counter_Comparison2Counters)
                            {
                                pecoGraphConfig.LastChart.arrlCountersVariable2 = arrlCountersVariable2;
                            }
                        }
                        // This saves the interval as requested, before the fallback to Days below
                        // can change it.
                        pecoGraphConfig.LastChart.PieChartInterval = PieChartInterval;
                    }
                    // Persists the settings only when bSave is set; otherwise the edits above stay
                    // in this local instance.
                    pecoGraphConfig.Save();
                }
                #endregion

                // -1 means no imported counter. Only GetCounterFiles in the single-variable branch
                // below can change it through its ref argument, so every other chart type passes
                // -1 on.
                int intIndxImported = -1;

                #region Configuramos el Chart.
                // Layout stays suspended until ResumeLayout near the end, so the many chart
                // changes in between are not laid out one by one.
                chartMain.SuspendLayout();
                chartMain.Visible = true;
                tbtnExportFile.Enabled = true;
                tbtnLive.Enabled = true;
                tcbxLive.Enabled = true;
                tbtnZoom.Visible = false;
                tcbxDecimals.Visible = false;
                ZoomOff();
                #endregion

                // The start hour is moved up to StartWorkingTime when the range would otherwise
                // begin before the working day. With a start of 9: hFrom 7 and hTo 21 gives hFrom
                // 9; hFrom 2 and hTo 1 (wrapping) also gives 9. hFrom 7 and hTo 8, which ends
                // before 9, is left as it is.
                if (pecoGraphConfig.StartWorkingTime > hFrom)
                {
                    // La primera hora no está validada.
                    // Comprobando las horas de inicio con el horario comercial.
                    if (((hFrom < hTo) && hTo > pecoGraphConfig.StartWorkingTime) || ((hFrom > hTo) && hTo < pecoGraphConfig.StartWorkingTime))
                    {
                        hFrom = pecoGraphConfig.StartWorkingTime;
                    }
                }

                #region Series

                // The count includes both end days: 1 Jan to 10 Jan is 9 days apart, so 10 slots.
                TimeSpan elapsedSpan = dtTo1 - dtFrom1;
                int intTotalSeries = elapsedSpan.Days + 1;
                // Weeks are rounded up, so 10 days give 10 / 7 = 1 plus 1 for the 3 days left
                // over, which makes 2 weeks.
                int intNumWeeks = intTotalSeries / 7;
                if ((intTotalSeries % 7) != 0)
                {
                    intNumWeeks++;

                }
                // intLastMonth starts at -1, so the first day always counts as a month. Each later
                // change of Month counts once more. Example: 20 Jan to 5 Mar gives 3.
                int intLastMonth = -1;
                int intNumMonths = 0;
                for (int x = 0; x < intTotalSeries; x++)
                {
                    DateTime tmpDate = dtFrom1.AddDays(x);
                    if (tmpDate.Month != intLastMonth)
                    {
                        intNumMonths++;
                        intLastMonth = tmpDate.Month;
                    }
                }

                // An interval that the combo below does not offer for the span is drawn by days,
                // as ChartParams' zoom does.
                if (intTotalSeries > 1 && ((PieChartInterval == Configurations.TypePieChartInterval.Weeks && intTotalSeries < 7)
                    || (intTotalSeries < 28 && (PieChartInterval == Configurations.TypePieChartInterval.Months
                        || (PieChartInterval == Configurations.TypePieChartInterval.Hours && intTotalSeries > 15)))))
                {
                    // For example, 10 days asked as Weeks, 20 days asked as Months, or 20 days
                    // asked as Hours are all drawn by Days. A single day is never changed here,
                    // because the whole test needs more than one day.
                    PieChartInterval = Configurations.TypePieChartInterval.Days;
                }

                // Agregando combo de niveles de detalles
                cmbDetailLevel.Items.Clear();
                // The flag stays false while the items and the selection are set, and is set to
                // true again only after the combo is filled.
                fireChangesInCmbDetailLevel = false;
                // For Weekday the combo is left empty. This if has no braces, so it governs the
                // whole if/else-if chain below.
                if(PieChartInterval != Configurations.TypePieChartInterval.Weekday)
                    
                    if (intTotalSeries == 1)
                    {
                        cmbDetailLevel.Items.Add(new DetailLevelItems(Languages.Language.Messages["LBL_AXISXDAYS"], Configurations.TypePieChartInterval.Days));
                        cmbDetailLevel.Items.Add(new DetailLevelItems(Languages.Language.Messages["LBL_AXISXHOURS"], Configurations.TypePieChartInterval.Hours));
                        // For one day, any interval other than Days selects the Hours entry, Weeks
                        // and Months included, since the fallback above skips single days.
                        cmbDetailLevel.SelectedItem = PieChartInterval == Configurations.TypePieChartInterval.Days ? cmbDetailLevel.Items[0] : cmbDetailLevel.Items[1];
                    }
                    else if (intTotalSeries <= 15)
                    {
                        cmbDetailLevel.Items.Add(new DetailLevelItems(Languages.Language.Messages["LBL_AXISXDAYS"], Configurations.TypePieChartInterval.Days));
                        cmbDetailLevel.Items.Add(new DetailLevelItems(Languages.Language.Messages["LBL_AXISXHOURS"], Configurations.TypePieChartInterval.Hours));
                        // The Weeks entry appears only from 7 days up, so Items[2] exists only
                        // then; Months is not offered here (drawn by days above).
                        if (intTotalSeries >= 7)
                        {
                            cmbDetailLevel.Items.Add(new DetailLevelItems(Languages.Language.Messages["LBL_WEEKS"], Configurations.TypePieChartInterval.Weeks));
                        }
                        // The Weeks entry at index 2 is only selected when it exists: Weeks on
                        // fewer than 7 days was already turned into Days above.
                        switch (PieChartInterval)
                        {
                            case Configurations.TypePieChartInterval.Weeks:
                                cmbDetailLevel.SelectedItem = cmbDetailLevel.Items[2];
                                break;
                            case Configurations.TypePieChartInterval.Days:
                                cmbDetailLevel.SelectedItem = cmbDetailLevel.Items[0];
                                break;
                            case Configurations.TypePieChartInterval.Hours:
                                cmbDetailLevel.SelectedItem = cmbDetailLevel.Items[1];
                                break;
                            case Configurations.TypePieChartInterval.Months:
                                cmbDetailLevel.SelectedItem = cmbDetailLevel.Items[3];
                                break;
                        }
                    }
                    else
                    {
                        // Spans over 15 days offer no Hours entry; Hours on such spans was already
                        // turned into Days.
                        cmbDetailLevel.Items.Add(new DetailLevelItems(Languages.Language.Messages["LBL_AXISXDAYS"], Configurations.TypePieChartInterval.Days));
                        cmbDetailLevel.Items.Add(new DetailLevelItems(Languages.Language.Messages["LBL_WEEKS"], Configurations.TypePieChartInterval.Weeks));
                        if (intTotalSeries >= 28)
                        {
                            cmbDetailLevel.Items.Add(new DetailLevelItems(Languages.Language.Messages["LBL_MONTHS"], Configurations.TypePieChartInterval.Months));
                        }
                        // Index 2 is Months, and it exists only from 28 days. Any interval that is
                        // neither Weeks nor Days here can only be Months on a span of 28 days or
                        // more.
                        cmbDetailLevel.SelectedItem = (PieChartInterval == Configurations.TypePieChartInterval.Weeks ? cmbDetailLevel.Items[1] : (PieChartInterval == Configurations.TypePieChartInterval.Days ? cmbDetailLevel.Items[0] : cmbDetailLevel.Items[2]));
                    }
                fireChangesInCmbDetailLevel = true;
                // The second argument is true when the last chart was not set by calendar.
                EnableShortCuts(PieChartInterval, !pecoGraphConfig.LastChart.ByCalendar );

                #endregion

                #region Gráfico

                // This runs after the slot counts are fixed, so the counts still match the
                // requested days. A range that wraps past midnight ends on the next calendar day,
                // so the end dates move one day later. A start hour before StartWorkingTime also
                // moves the start dates, since such hours lie on the calendar day after the
                // working day they belong to. Example with start 9: hFrom 9 and hTo 1 shifts only
                // the end dates; hFrom 7 and hTo 8 shifts both.
                if ((hFrom > hTo) || (hFrom < pecoGraphConfig.StartWorkingTime))
                {
                    if (hFrom < pecoGraphConfig.StartWorkingTime)
                    {
                        dtFrom1 = dtFrom1.AddDays(1);
                        if (toc == Configurations.TypeOfChart.Counter_Comparison2Periods)
                            dtFrom2 = dtFrom2.AddDays(1);
                    }
                    dtTo1 = dtTo1.AddDays(1);
                    if (toc == Configurations.TypeOfChart.Counter_Comparison2Periods)
                        dtTo2 = dtTo2.AddDays(1);

                }
                if (toc != Configurations.TypeOfChart.Clustering)
                {
                    LoadViewChart();
                    // Many-shop charts use the group toolbar and pick their template from the
                    // current series chart type: template 4 for Pie, template 3 for everything
                    // else.
                    if (toc == Configurations.TypeOfChart.ManyShops)
                    {
                        tlsPopup.Visible = false;
                        tlsPopupGroup.Visible = true;
                        tlsPopupGroup.BringToFront();
                        if (mSChartType == SeriesChartType.Pie)
                        {
                            ChartTemplate_4(chartMain);
                            tbtnChartTypeGroup.Image = imglstToolBar.Images["Pie"];
                            tbtnChartTypeGroup.ToolTipText = Languages.Language.Messages["LBL_TTIP_PIE"];
                        }
                        else
                        {
                            ChartTemplate_3(chartMain);
                            tbtnChartTypeGroup.Image = imglstToolBar.Images["Columns"];
                            tbtnChartTypeGroup.ToolTipText = Languages.Language.Messages["LBL_TTIP_COLUMNS"];
                        }
                    }
                    else if (toc == Configurations.TypeOfChart.Many_Variables)
                    {
                        tlsPopup.Visible = true;
                        tlsPopup.BringToFront();
                        tlsPopupGroup.Visible = false;
                        ChartTemplate_4(chartMain);
                    }
                    else if (toc == Configurations.TypeOfChart.ManyGroups)
                    {
                        tlsPopup.Visible = true;
                        tlsPopup.BringToFront();
                        tlsPopupGroup.Visible = false;
                        ChartTemplate_4(chartMain);
                    }
                    else
                    {
                        tlsPopupGroup.Visible = false;
                        ChartTemplate_1(chartMain, false);
                        // Only the single-shop chart types fetch counter files here, using the
                        // shifted dates. The other types pass on the empty alCounterFiles list.
                        if (arrlCountersVariable1 != null && arrlCountersVariable1.Count > 0)
                        {
                            sCounterFolder = System.IO.Path.Combine(pecoGraphConfig.FilesDirectory, strShopName1);
                            alCounterFiles = CommonValidateData2.GetCounterFiles(mdataBusiness, sCounterFolder, arrlCountersVariable1, intIdVariable1, dtFrom1, dtTo1, ref intIndxImported);
                        }
                    }
                    
                    // These run for every chart type except Clustering, after the template has
                    // been applied.
                    chartMain.ChartAreas[0].AxisY.Title = Languages.Language.Messages["LBL_AXISYTOTAL"];
                    ApplyMainChartStyle(toc, TitSerie1, TitSerie2);
                    ViewLabels(tbtnTotal.Checked);
                }
                else
                {
                    // The clustering title is "shop - variable" only when both names are
                    // non-empty. Beyond 61 characters it is cut to 58 plus "...", so a
                    // 70-character title shows as 61.
                    LoadClustering();
                    string sTitle = "";
                    if (strShopName1.Length > 0 && strVariableName1.Length > 0)
                        sTitle = strShopName1 + " - " + strVariableName1;
                    if (sTitle.Length > 61)
                        lblShopClustering.Text = sTitle.Substring(0, 58) + "...";
                    else
                        lblShopClustering.Text = sTitle;
                }

                #endregion

                if ((hFrom < pecoGraphConfig.StartWorkingTime) && (hFrom > hTo))
                {
                    hFrom = pecoGraphConfig.StartWorkingTime;
                }
                // The offset counts hours from the start of the working day to hFrom, wrapping
                // past midnight. With a start of 9: hFrom 12 gives 3; hFrom 2 gives 2 + 24 - 9 =
                // 17.
                int intOffset = hFrom - pecoGraphConfig.StartWorkingTime >= 0 ? hFrom - pecoGraphConfig.StartWorkingTime : hFrom + 24 - pecoGraphConfig.StartWorkingTime;
                tbtnChartType.Visible = true;

                // A negative id means there is no single variable row. Both flags then stay false,
                // unless the many-shop or many-group lookups below set them.
                DataRow dr1 = intIdVariable1 >= 0 ? mdataBusiness.GetVariable(intIdVariable1) : null;
                bool bRatio1 = dr1 != null && (VariablesType) dr1["IdTipoVariable"] == VariablesType.Ratio;
                bool bAverage1 = dr1 != null && (VariablesType)dr1["IdTipoVariable"] == VariablesType.Differential;

                // In a many-shop list, each key is a shop id. The variable type is read from the
                // first shop's variable with the same name, and it decides ratio versus plain
                // drawing for all shops.
                if (toc == Configurations.TypeOfChart.ManyShops && arrlCountersVariable1 != null &&  arrlCountersVariable1.Count > 0)
                {
                    DictionaryEntry de1 = (DictionaryEntry)arrlCountersVariable1[0];
                    DataRow drShop = mdataBusiness.GetShop(Convert.ToInt32(de1.Key));
                    int intVariableId = mdataBusiness.GetIdVariableShop((int)drShop["IdTienda"], strVariableName1);
                    DataRow drVariable = mdataBusiness.GetVariable(intVariableId);
                    bRatio1 = (VariablesType)drVariable["IdTipoVariable"] == VariablesType.Ratio;
                    bAverage1 = (VariablesType)drVariable["IdTipoVariable"] == VariablesType.Differential;
                }
                else if (toc == Configurations.TypeOfChart.ManyGroups && arrlCountersVariable1 != null && arrlCountersVariable1.Count > 0)
                {
                    // Group keys have the form "group.shop". The first entry belonging to the
                    // first group returned by GetGroups provides the shop whose variable decides
                    // the type. If no entry matches, the flags from dr1 are kept.
                    var dataRows = mdataBusiness.GetGroups();
                    if (dataRows.Length > 0)
                    {
                        var drGroup = dataRows[0];
                        for (int i = 0; i < arrlCountersVariable1.Count; i++)
                        {
                            var de1 = (DictionaryEntry)arrlCountersVariable1[i];
                            var arrayParts = de1.Key.ToString().Split('.');
                            if (drGroup["IdGrupo"].ToString() == arrayParts[0])
                            {
                                DataRow drShop = mdataBusiness.GetShop(Convert.ToInt32(arrayParts[1]));
                                int intVariableId = mdataBusiness.GetIdVariableShop((int) drShop["IdTienda"], strVariableName1);
                                DataRow drVariable = mdataBusiness.GetVariable(intVariableId);
                                bRatio1 = (VariablesType)drVariable["IdTipoVariable"] == VariablesType.Ratio;
                                bAverage1 = (VariablesType)drVariable["IdTipoVariable"] == VariablesType.Differential;
                                break;
                            }
                        }
                    }
                }
                // Ratio charts get one " (%)" suffix on the main title, added only if it is
                // missing. Other charts have every " (%)" removed from the title, wherever it
                // appears.
                if (chartMain.Titles != null && chartMain.Titles.Count > 0 && !String.IsNullOrEmpty(chartMain.Titles[0].Text))
                {
                    string sPercentSuffix = " (%)";
                    if (bRatio1 && !chartMain.Titles[0].Text.EndsWith(sPercentSuffix))
                        chartMain.Titles[0].Text += sPercentSuffix;
                    else if (!bRatio1 && chartMain.Titles[0].Text.EndsWith(sPercentSuffix))
                        chartMain.Titles[0].Text = chartMain.Titles[0].Text.Replace(sPercentSuffix,"");
                }

                // Ratio and differential variables go to the *_Ratio_* methods, which take the
                // counter folder and the variable type. Plain variables go to the methods that
                // take the counter lists, the fetched files and the imported index.
                switch (toc)
                {
                    case Configurations.TypeOfChart.Counter_Evaluation:

                        if (bRatio1 || bAverage1)
                        {
                            Apply_C_Evaluation_Counter_Ratio_Series(strShopName1, strVariableName1, TitSerie1, intIdVariable1, dtFrom1, dtTo1, hFrom, hTo, PieChartInterval, intTotalSeries, intNumWeeks,
                                                intNumMonths, intOffset, sCounterFolder, pecoGraphConfig, bRatio1 ? VariablesType.Ratio: VariablesType.Differential);
                        }
                        else
                        {
                            Apply_C_Evaluation_Counter_Series(strShopName1, strVariableName1, TitSerie1, intIdVariable1, dtFrom1, dtTo1, hFrom, hTo, arrlCountersVariable1,
                                              PieChartInterval, intTotalSeries, intNumWeeks, intNumMonths, intOffset, alCounterFiles, intIndxImported, pecoGraphConfig);
                        }
                        break;

                    case Configurations.TypeOfChart.Counter_EvaluationDayOfWeek:
                        if (bRatio1 || bAverage1)
                        {
                            Apply_C_Evaluation_DayOfWeek_Ratio_Series(strShopName1, strVariableName1, TitSerie1, intIdVariable1, dtFrom1, dtTo1, hFrom, hTo, intDayOfWeek, PieChartInterval, sCounterFolder,
                                                        bRatio1 ? VariablesType.Ratio :VariablesType.Differential);

                        }
                        else
                        {
                            Apply_C_Evaluation_DayOfWeek_Series(strShopName1, strVariableName1, TitSerie1, intIdVariable1, dtFrom1, dtTo1, hFrom, hTo, arrlCountersVariable1, intDayOfWeek, PieChartInterval, alCounterFiles, intIndxImported);
                        }
                        break;

                    case Configurations.TypeOfChart.Counter_Comparison2Periods:

                        if (bRatio1 || bAverage1)
                        {
                            Apply_C_Comparison_2Periods_Ratio_Series(strShopName1, strVariableName1, TitSerie1, TitSerie2, intIdVariable1, dtFrom1, dtTo1, hFrom, hTo, dtFrom2, dtTo2, PieChartInterval, intTotalSeries,
                                                                        intNumWeeks, intNumMonths, intOffset, sCounterFolder, pecoGraphConfig,
                                                                        bRatio1 ? VariablesType.Ratio : VariablesType.Differential);
                        }
                        else
                        {
                            Apply_C_Comparison_2Periods_Series(strShopName1, strVariableName1, TitSerie1, TitSerie2, intIdVariable1, dtFrom1, dtTo1, hFrom, hTo, dtFrom2, dtTo2, arrlCountersVariable1, PieChartInterval, intTotalSeries,
                                                                        intNumWeeks, intNumMonths, intOffset, alCounterFiles, intIndxImported, sCounterFolder, pecoGraphConfig);

                        }

                        break;

                    case Configurations.TypeOfChart.Counter_Comparison2Counters:

                        // Only the first variable's type chooses the method, even when the two
                        // counters belong to different variables.
                        if (bRatio1 || bAverage1)
                        {
                            Apply_C_Comparison_2Counters_Ratio_Series(strShopName1, strShopName2, strVariableName1, strVariableName2, TitSerie1, TitSerie2, intIdVariable1, intIdVariable2, dtFrom1, dtTo1, hFrom, hTo, dtFrom2, dtTo2, PieChartInterval, intTotalSeries,
                                                        intNumWeeks, intNumMonths, intOffset, sCounterFolder, pecoGraphConfig,
                                                        bRatio1 ? VariablesType.Ratio : VariablesType.Differential);
                        }
                        else
                        {
                            Apply_C_Comparison_2Counters_Series(strShopName1, strShopName2, strVariableName1, strVariableName2, TitSerie1, TitSerie2, intIdVariable1, intIdVariable2, dtFrom1, dtTo1, hFrom, hTo, dtFrom2, dtTo2, arrlCountersVariable1, arrlCountersVariable2,
                                                        PieChartInterval, intTotalSeries, intNumWeeks, intNumMonths, intOffset, alCounterFiles, intIndxImported, sCounterFolder, pecoGraphConfig);
                        }

                        break;

                    case Configurations.TypeOfChart.ManyShops:

                        if (bRatio1 || bAverage1)
                        {
                            Apply_C_Many_Shops_Ratio_Series(strVariableName1, TitSerie1, dtFrom1, dtTo1, hFrom, hTo, PieChartInterval, intTotalSeries,
                                                    intNumWeeks, intNumMonths, arrlCountersVariable1, sCounterFolder, pecoGraphConfig, 
                                                    bRatio1 ? VariablesType.Ratio : VariablesType.Differential);
                        }
                        else
                        {
                            Apply_C_Many_Shops_Series(strVariableName1, TitSerie1, dtFrom1, dtTo1, hFrom, hTo, arrlCountersVariable1, alCounterFiles, intIndxImported, sCounterFolder, pecoGraphConfig);
                        }

                        break;

                    case Configurations.TypeOfChart.Clustering:

                        // Clustering needs only the configuration; the dates and counters are not
                        // used.
                        Apply_C_Clustering_Series(pecoGraphConfig);
                        break;
                    case Configurations.TypeOfChart.Many_Variables:
                        // Many_Variables has no ratio variant, so it is called the same way
                        // whatever the variable type is.
                        Apply_C_Many_Variables_Series(TitSerie1, dtFrom1, dtTo1, hFrom, hTo, arrlCountersVariable1, PieChartInterval, intTotalSeries,
                                                    intNumWeeks, intNumMonths, alCounterFiles, intIndxImported, sCounterFolder, pecoGraphConfig);
                        break;
                    case Configurations.TypeOfChart.ManyGroups:
                        if (bRatio1 || bAverage1)
                        {

                            Apply_C_All_Groups_Ratio_Series(strVariableName1, dtFrom1, dtTo1, hFrom, hTo, PieChartInterval, intTotalSeries,
                                                       intNumWeeks, intNumMonths, arrlCountersVariable1, alCounterFiles, sCounterFolder, pecoGraphConfig,
                                                       bRatio1 ? VariablesType.Ratio : VariablesType.Differential);
                        }
                        else
                        {

                            Apply_C_All_Groups_Series(strVariableName1, dtFrom1, dtTo1, hFrom, hTo, arrlCountersVariable1, alCounterFiles, intIndxImported, sCounterFolder, pecoGraphConfig);
                        }
                        break;
                }
                // While the detail-level combo is shown, it stands in for the x-axis title.
                if (cmbDetailLevel.Visible)
                {
                    this.chartMain.ChartAreas[0].AxisX.Title = "";
                }

                // It must be set before ShowScrollBar, which reads it to decide on the view size.
                mActualTypeGraphic = toc;
                ShowScrollBar();

                chartMain.ResumeLayout();

                // Setea la fecha, y tienda en combo de control (para escanear en el futuro cuando desea ver datos en vivo)
                FillcbxLive(pecoGraphConfig);

                this.Cursor = Cursors.Default;
                tlblLoading.Visible = false;
            }
            catch (Exception ex)
            {
                // On failure, the flag is left false.
                fireChangesInCmbDetailLevel = false;
                MisarelMessages.MsgError.UnexpectedError("MainGraphic", "VChartApply", ex);
            }
        }

        /// <summary>
        /// Limits the x axis to a scrollable window when the first series has more points than fit.
        /// Clustering charts are never changed. The chart must have at least one series; otherwise
        /// the exception is caught and reported.
        /// </summary>
        private void ShowScrollBar()
        {
            try
            {
                if (mActualTypeGraphic == Configurations.TypeOfChart.Many_Variables || 
                    mActualTypeGraphic == Configurations.TypeOfChart.ManyShops || 
                    mActualTypeGraphic == Configurations.TypeOfChart.ManyGroups)
                {
                    // Multi-series charts show 17 categories at a time: 30 points show the first
                    // 17, and the scroll bar reaches the other 13.
                    var intViewSize = 17;
                    if (chartMain.Series[0].Points.Count > intViewSize)
                    {
                        chartMain.ChartAreas[0].AxisX.View.Size = intViewSize;
                        chartMain.ChartAreas[0].AxisX.ScrollBar.Size = 15;
                        chartMain.ChartAreas[0].AxisX.ScrollBar.Buttons = ScrollBarButtonStyle.SmallScroll;
                        chartMain.ChartAreas[0].AxisX.ScrollBar.PositionInside = true;
                        chartMain.ChartAreas[0].AxisX.ScrollBar.BackColor = Color.LightGray;
                        chartMain.ChartAreas[0].AxisX.ScrollBar.ButtonColor = BackColor;
                        chartMain.ChartAreas[0].AxisX.ScrollBar.LineColor = Color.Black;
                    }
                }
                else if (mActualTypeGraphic != Configurations.TypeOfChart.Clustering)
                {
                    // Other charts use mintMaxViewDays as the window size, with the same scroll
                    // bar style.
                    if (chartMain.Series[0].Points.Count > mintMaxViewDays)
                    {
                        chartMain.ChartAreas[0].AxisX.View.Size = mintMaxViewDays;
                        chartMain.ChartAreas[0].AxisX.ScrollBar.Size = 15;
                        chartMain.ChartAreas[0].AxisX.ScrollBar.Buttons = ScrollBarButtonStyle.SmallScroll;
                        chartMain.ChartAreas[0].AxisX.ScrollBar.PositionInside = true;
                        chartMain.ChartAreas[0].AxisX.ScrollBar.BackColor = Color.LightGray;
                        chartMain.ChartAreas[0].AxisX.ScrollBar.ButtonColor = BackColor;
                        chartMain.ChartAreas[0].AxisX.ScrollBar.LineColor = Color.Black;
                    }
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("MainGraphic", "ShowScrollBar", ex);
            }
        }

        /// <summary>
        /// Sums all counters of one variable into a single double array of intTotalSeries slots,
        /// which is returned as element 0 of the list. The counter at indxImported is left out of
        /// the sum. For variable types other than Normal, Ratio or Average, that counter is instead
        /// combined through RatioExternalCounter. Errors are reported, not thrown, and whatever has
        /// been summed so far is returned.
        /// </summary>
        ArrayList GetCalculateCountersVariable(int intTotalSeries, int offset, ArrayList pgSeries, int indxImported, Configurations.TypePieChartInterval typePieChartInterval, ref bool blError, ArrayList arrlCountersVariable, DateTime dtFrom, DateTime dtTo, int hFrom, int hTo, int intDayOfWeek, int intIdVariable)
        {
            // The list always holds exactly one double array with intTotalSeries slots, so a
            // caught exception still returns zeros for the slots not yet filled.
            var series = new ArrayList();
            try
            {
                series.Add(new double[intTotalSeries]);

                #region Valores.

                DateTime dtFromAux = dtFrom;
                // Hours over more than one day is treated as a run of whole days. Each day is
                // fetched by itself and its 24 values are placed one after another: 72 slots give
                // 3 days, with day two in slots 24 to 47.
                if (typePieChartInterval == Configurations.TypePieChartInterval.Hours && intTotalSeries > 24)
                {
                    int intDays = intTotalSeries / 24;
                    for (int x = 0; x < intDays; x++)
                    {
                        for (int n = 0; n < pgSeries.Count; n++)
                        {
                            ArrayList aux = new ArrayList();
                            ArrayList idcounters = new ArrayList();
                            // pgSeries and arrlCountersVariable are indexed in parallel, so both
                            // lists must be in the same counter order and be at least as long as
                            // pgSeries.
                            idcounters.Add((int[])((DictionaryEntry)arrlCountersVariable[n]).Value);
                            if (n == indxImported)
                                continue;
                            ((Configurations.PGSeries)((DictionaryEntry)pgSeries[n]).Value).HourlyOneDay(dtFromAux, dtFromAux, offset, hFrom, hTo, out aux, idcounters);
                            for (int j = 0; j < 24; j++)
                            {
                                // Slot x * 24 + j holds hour j of day x; the result of each
                                // HourlyOneDay call must have at least 24 values.
                                int intIndx = x * 24 + j;
                                ((double[])series[0])[intIndx] += ((double[])aux[0])[j];
                            }
                        }
                        dtFromAux = dtFromAux.AddDays(1);
                    }
                }
                else
                {
                    // Other intervals fetch each counter once over the whole period, except Weeks
                    // and Months, which fetch once per slot.
                    for (int n = 0; n < pgSeries.Count; n++)
                    {
                        if (n != indxImported)
                        {
                            ArrayList aux = new ArrayList();
                            ArrayList idcounters = new ArrayList();
                            idcounters.Add((int[])((DictionaryEntry)arrlCountersVariable[n]).Value);
                            switch (typePieChartInterval)
                            {
                                // For Hours, Days and Weekday, aux[0] must hold at least
                                // intTotalSeries values; they are added slot by slot after the
                                // switch.
                                case Configurations.TypePieChartInterval.Hours:
                                    ((Configurations.PGSeries)((DictionaryEntry)pgSeries[n]).Value).HourlyOneDay(dtFrom, dtTo, offset, hFrom, hTo, out aux, idcounters);
                                    break;
                                case Configurations.TypePieChartInterval.Days:
                                    ((Configurations.PGSeries)((DictionaryEntry)pgSeries[n]).Value).DailySeveralDays(dtFrom, dtTo, hFrom, hTo, out aux, idcounters);
                                    break;
                                case Configurations.TypePieChartInterval.Weekday:
                                    ((Configurations.PGSeries)((DictionaryEntry)pgSeries[n]).Value).OneWeekDayInSeveralDays(dtFrom, intTotalSeries, hFrom, hTo, out aux, intDayOfWeek, idcounters);
                                    break;
                                case Configurations.TypePieChartInterval.Weeks:
                                    // Here intTotalSeries counts weeks. Slot i covers the 7 days
                                    // from dtFrom plus 7 * i, cut off at dtTo. With 1 Mar to 10
                                    // Mar, slot 1 is 8 Mar to 10 Mar, and its daily values are
                                    // added into one sum.
                                    for (int i = 0; i < intTotalSeries; i++)
                                    {
                                        DateTime dtFrom2 = dtFrom.AddDays(7 * i);
                                        DateTime dtTo2 = dtFrom2.AddDays(6);
                                        if (dtTo2 > dtTo)
                                            dtTo2 = dtTo;

                                        ((Configurations.PGSeries)((DictionaryEntry)pgSeries[n]).Value).DailySeveralDays(dtFrom2, dtTo2, hFrom, hTo, out aux, idcounters);
                                        for (int j = 0; j < ((double[])aux[0]).Length; j++)
                                        {
                                            ((double[])series[0])[i] += ((double[])aux[0])[j];
                                        }
                                    }
                                    break;
                                case Configurations.TypePieChartInterval.Months:
                                    // Here intTotalSeries counts months. From 15 Jan, slot 1 runs
                                    // from 15 Feb to 14 Mar, and slot 0 from 15 Jan to 14 Feb.
                                    for (int i = 0; i < intTotalSeries; i++)
                                    {
                                        DateTime dtFrom2 = dtFrom.AddMonths(i);
                                        // Month i runs from dtFrom plus i months to the day
                                        // before one month later, clipped to dtTo. A month that
                                        // starts after dtTo is skipped and its slot stays 0.
                                        DateTime dtTo2 = dtFrom2.AddMonths(1).AddDays(-1);
                                        if (dtTo2 > dtTo)
                                            dtTo2 = dtTo;
                                        if (dtFrom2 <= dtTo2)
                                        {
                                            ((Configurations.PGSeries)((DictionaryEntry)pgSeries[n]).Value).DailySeveralDays(dtFrom2, dtTo2, hFrom, hTo, out aux, idcounters);
                                            for (int j = 0; j < ((double[])aux[0]).Length; j++)
                                            {
                                                ((double[])series[0])[i] += ((double[])aux[0])[j];
                                            }
                                        }
                                    }
                                    break;
                            }
                            // Weeks and Months have already been added inside their loops, so
                            // adding aux again here would count them twice.
                            if (typePieChartInterval != Configurations.TypePieChartInterval.Weeks && typePieChartInterval != Configurations.TypePieChartInterval.Months)
                            {
                                for (int j = 0; j < intTotalSeries; j++)
                                {
                                    ((double[])series[0])[j] += ((double[])aux[0])[j];
                                }
                            }
                        }
                    }
                }
                #endregion

                // The imported counter is only combined when the variable row exists.
                if (intIdVariable >= 0)
                {
                    DataRow dr = mdataBusiness.GetVariable(intIdVariable);
                    if (dr != null)
                    {
                        // Calculated, Ratio and Differential variables keep the plain sum. Any
                        // other type, such as a normal one, combines the imported counter when
                        // there is one.
                        switch ((VariablesType)dr["IdTipoVariable"])
                        {
                            case VariablesType.Calculated:
                            case VariablesType.Ratio:
                            case VariablesType.Differential:
                                break;
                            default:
                                // The imported counter is fetched in the same interval shape, but
                                // for weeks and months its per-period results are appended into
                                // aux instead of being summed. RatioExternalCounter then combines
                                // aux with the summed series and returns the error flag.
                                if (indxImported >= 0)
                                {
                                    ArrayList aux = new ArrayList();
                                    ArrayList idcounters = new ArrayList();
                                    idcounters.Add((int[])((DictionaryEntry)arrlCountersVariable[indxImported]).Value);
                                    switch (typePieChartInterval)
                                    {
                                        case Configurations.TypePieChartInterval.Hours:
                                            ((Configurations.PGSeries)((DictionaryEntry)pgSeries[indxImported]).Value).HourlyOneDay(dtFrom, dtTo, offset, hFrom, hTo, out aux, idcounters);
                                            break;
                                        case Configurations.TypePieChartInterval.Days:
                                            ((Configurations.PGSeries)((DictionaryEntry)pgSeries[indxImported]).Value).DailySeveralDays(dtFrom, dtTo, hFrom, hTo, out aux, idcounters);
                                            break;
                                        case Configurations.TypePieChartInterval.Weekday:
                                            ((Configurations.PGSeries)((DictionaryEntry)pgSeries[indxImported]).Value).OneWeekDayInSeveralDays(dtFrom, intTotalSeries, hFrom, hTo, out aux, intDayOfWeek, idcounters);
                                            break;
                                        case Configurations.TypePieChartInterval.Weeks:
                                            // Each period's result list is appended to aux in slot
                                            // order, not summed, so aux holds one entry per week
                                            // or month.
                                            for (int i = 0; i < intTotalSeries; i++)
                                            {
                                                ArrayList arrlAux = new ArrayList();
                                                DateTime dtFrom2 = dtFrom.AddDays(7 * i);
                                                DateTime dtTo2 = dtFrom2.AddDays(6);
                                                if (dtTo2 > dtTo)
                                                    dtTo2 = dtTo;

                                                ((Configurations.PGSeries)((DictionaryEntry)pgSeries[indxImported]).Value).DailySeveralDays(dtFrom2, dtTo2, hFrom, hTo, out arrlAux, idcounters);
                                                aux.AddRange(arrlAux);
                                            }
                                            break;
                                        case Configurations.TypePieChartInterval.Months:
                                            for (int i = 0; i < intTotalSeries; i++)
                                            {
                                                ArrayList arrlAux = new ArrayList();
                                                DateTime dtFrom2 = dtFrom.AddMonths(i);
                                                DateTime dtTo2 = dtFrom2.AddMonths(1).AddDays(-1);
                                                if (dtTo2 > dtTo)
                                                    dtTo2 = dtTo;
                                                ((Configurations.PGSeries)((DictionaryEntry)pgSeries[indxImported]).Value).DailySeveralDays(dtFrom2, dtTo2, hFrom, hTo, out arrlAux, idcounters);
                                                aux.AddRange(arrlAux);
                                            }
                                            break;
                                    }
                                    // blError is set only here. In every other case, the method
                                    // leaves the caller's value as it was.
                                    blError = RatioExternalCounter((VariablesType)dr["IdTipoVariable"], intTotalSeries, aux, ref series);
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is reported and swallowed, so callers get the partial series and
                // cannot tell this failure from a normal result.
                MisarelMessages.MsgError.UnexpectedError("MainGraphic", "GetCalculteCountersVariable", ex);
            }
            return series;
        }

        #endregion


    }
}
