/*
 * Fills the main chart for five chart kinds by turning counter data into one point per time
 * bucket, shop, shop-variable pair or group. Four of the methods load each shop's counter files
 * through CommonValidateData2.GetCounterFiles from a folder named after the shop under
 * config.FilesDirectory. They total those files with PGSeries.TotalDate and keep the imported file
 * at indxImported apart. The variable type decides whether the imported total is added, divided
 * against the counter total, or ignored. Three methods bind names and values to Series[0] and
 * colour each point from a Random seeded by its index, while the clustering method rebuilds
 * clusters, calendar and graph in a fixed order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PeCoGraphDataBusinessLayer;

using PecoDataDownloader;
using System.IO;
using Languages;
using LogMessages;
using Dundas.Charting.WinControl;
using System.Collections;
using System.Data;
using System.Timers;

namespace DrabeTo
{
    public partial class MainGraphic : UserControl
    {
        /// <summary>
        /// Builds two aligned series for a comparison. Variable 1 comes from the first shop's
        /// already loaded pgSeries1 and indxImported1. Variable 2 comes from the second shop, whose
        /// counter files are loaded here from the folder strShopName2 under config.FilesDirectory.
        /// Both series and the X labels use the first range dtFrom1..dtTo1 and hFrom..hTo. The
        /// bucket count comes from the interval: 24 per day for hours, otherwise the total days,
        /// weeks or months. blError is passed by ref to both calculations and then to
        /// VChartApplyAddSeries.
        /// </summary>
        private void Apply_C_Comparison_2Counters_Series(string strShopName1,
                                                                 string strShopName2,
                                                                 string strVariableName1,
                                                                 string strVariableName2,
                                                                 string TitSerie1,
                                                                 string TitSerie2,
                                                                 int intIdVariable1,
                                                                 int intIdVariable2,
                                                                 DateTime dtFrom1,
                                                                 DateTime dtTo1,
                                                                 int hFrom,
                                                                 int hTo,
                                                                 DateTime dtFrom2,
                                                                 DateTime dtTo2,
                                                                 ArrayList arrlCountersVariable1,
                                                                 ArrayList arrlCountersVariable2,
                                                                 Configurations.TypePieChartInterval PieChartInterval,
                                                                 int intTotalDays,
                                                                 int intTotalWeeks,
                                                                 int intTotalMonths,
                                                                 int offset,
                                                                 ArrayList pgSeries1,
                                                                 int indxImported1,
                                                                string strShopPath, Configurations.General config)
        {
            // Day names are indexed by (int)DayOfWeek, where Sunday is 0; the day and week labels
            // depend on that order.
            string[] arrWeekdays = GetWeekdays();

            ArrayList arrlCountersSerieVariable1 = null;
            ArrayList arrlCountersSerieVariable2 = null;
            bool blError = false;
            ArrayList arrlXSeries = null;
            string[] series = null;

            // Only one branch runs; with an interval outside these four, both counter lists and
            // the label array stay null when they are passed to VChartApplyAddSeries.
            if (PieChartInterval == Configurations.TypePieChartInterval.Hours)
            {
                int intXValues = 24; // Horario tienda
                // Hours need one value per hour of each day, so 3 days give 72 buckets; offset is
                // passed through unchanged and the literal 0 sits in the same position for both
                // variables.
                arrlCountersSerieVariable1 = GetCalculateCountersVariable(intXValues * intTotalDays, 
                    offset, 
                    pgSeries1, 
                    indxImported1, 
                    Configurations.TypePieChartInterval.Hours, 
                    ref blError,
                    arrlCountersVariable1,
                    dtFrom1, 
                    dtTo1, 
                    hFrom, 
                    hTo,
                    0, 
                    intIdVariable1
                   );




                // The second shop's files are loaded separately because pgSeries1 and
                // indxImported1 belong to the first shop; indxImported2 starts at -1 and goes by
                // ref so GetCounterFiles can report the imported file's position.
                ArrayList pgSeries2 = new ArrayList();
                int indxImported2 = -1;
                string strShopPath2 = System.IO.Path.Combine(config.FilesDirectory, strShopName2);
                // The second shop is read over dtFrom1 and dtTo1, the same range as the first, so
                // both series cover the same dates.
                pgSeries2 = PecoDataDownloader.CommonValidateData2.GetCounterFiles(mdataBusiness, strShopPath2, arrlCountersVariable2, intIdVariable2, dtFrom1, dtTo1, ref indxImported2);



                arrlCountersSerieVariable2 = GetCalculateCountersVariable(intXValues * intTotalDays,
                    offset,
                    pgSeries2,
                    indxImported2,
                    Configurations.TypePieChartInterval.Hours,
                    ref blError,
                    arrlCountersVariable2,
                    dtFrom1,
                    dtTo1,
                    hFrom,
                    hTo,
                    0,
                    intIdVariable2
                   );


                // FillXTableTexts builds the hourly labels from the day count, 24 values per day
                // and the start date dtFrom1.
                arrlXSeries = arrlXSeries = FillXTableTexts(intTotalDays, intXValues, config, dtFrom1, arrWeekdays);
                // ToArray with the string type yields a real string[], so the cast succeeds as
                // long as every label is a string.
                series = (string[])arrlXSeries.ToArray("".GetType());
                // Only the hourly branch resets the Y value type of the first series to Auto.
                chartMain.Series[0].YValueType = ChartValueTypes.Auto;
            }
            #region TPCI_DAYS: Personas por día
            else if (PieChartInterval == Configurations.TypePieChartInterval.Days)
            {
                // One bucket per day, so each shop gets intTotalDays values.
                arrlCountersSerieVariable1 = GetCalculateCountersVariable(intTotalDays,
                    offset, 
                    pgSeries1, 
                    indxImported1, 
                    Configurations.TypePieChartInterval.Days, 
                    ref blError,
                    arrlCountersVariable1, 
                    dtFrom1, 
                    dtTo1, 
                    hFrom, 
                    hTo,
                    0, 
                    intIdVariable1
                  );



                // The second shop is loaded the same way as in the hourly branch, over the first
                // shop's range.
                ArrayList pgSeries2 = new ArrayList();
                int indxImported2 = -1;
                string strShopPath2 = System.IO.Path.Combine(config.FilesDirectory, strShopName2);
                pgSeries2 = PecoDataDownloader.CommonValidateData2.GetCounterFiles(mdataBusiness, strShopPath2, arrlCountersVariable2, intIdVariable2, dtFrom1, dtTo1, ref indxImported2);

                arrlCountersSerieVariable2 = GetCalculateCountersVariable(intTotalDays, 
                    offset, 
                    pgSeries2, 
                    indxImported2, 
                    Configurations.TypePieChartInterval.Days, 
                    ref blError,
                    arrlCountersVariable2, 
                    dtFrom1,
                    dtTo1,
                    hFrom, 
                    hTo,
                    0, 
                    intIdVariable2
                  );




                // Labels are built after both calculations, so the one-day shift below moves only
                // the labels and not the data: with hFrom 2, StartWorkingTime 8 and dtFrom1 on the
                // 10th, the first label shows the 9th.
                arrlXSeries = new ArrayList();

                // La fecha va fuera del incremento.
                if (hFrom < config.StartWorkingTime)
                    dtFrom1 = dtFrom1.AddDays(-1);

                for (int i = 0; i < intTotalDays; i++)
                {
                    DateTime dt = dtFrom1.AddDays(i);

                    // The label has the form weekday-dd/MM/yyyy, with day and month padded to two
                    // digits, so day 5 of month 3 gives 05/03 followed by the four-digit year.
                    string sXValue = arrWeekdays[(int)(dt.DayOfWeek)] + "-" +
                                     dt.Day.ToString("00") + "/" +
                                     dt.Month.ToString("00") + "/" +
                                     dt.Year.ToString();

                    arrlXSeries.Add(sXValue);
                }
                series = (string[])arrlXSeries.ToArray("".GetType());
            }
            #endregion
            #region TPCI_WEEKS: Personas por semana
            else if (PieChartInterval == Configurations.TypePieChartInterval.Weeks)
            {
                // Weekly buckets, so each shop gets intTotalWeeks values.
                arrlCountersSerieVariable1 = GetCalculateCountersVariable(intTotalWeeks, 
                    offset, 
                    pgSeries1, 
                    indxImported1, 
                    Configurations.TypePieChartInterval.Weeks, 
                    ref blError,
                    arrlCountersVariable1, 
                    dtFrom1, 
                    dtTo1, 
                    hFrom, 
                    hTo,
                    0, 
                    intIdVariable1
                  );


                ArrayList pgSeries2 = new ArrayList();
                int indxImported2 = -1;
                string strShopPath2 = System.IO.Path.Combine(config.FilesDirectory, strShopName2);
                pgSeries2 = PecoDataDownloader.CommonValidateData2.GetCounterFiles(mdataBusiness, strShopPath2, arrlCountersVariable2, intIdVariable2, dtFrom1, dtTo1, ref indxImported2);

                // The second variable is computed over the same range and bucket count as the
                // first, so both lists have the same length.
                arrlCountersSerieVariable2 = GetCalculateCountersVariable(intTotalWeeks, 
                    offset, 
                    pgSeries2, 
                    indxImported2, 
                    Configurations.TypePieChartInterval.Weeks, 
                    ref blError,
                    arrlCountersVariable2, 
                    dtFrom1, 
                    dtTo1, 
                    hFrom, 
                    hTo,
                    0, 
                    intIdVariable2
                  );




                // The same label-only shift as in the day branch applies here.
                arrlXSeries = new ArrayList();

                // La fecha va fuera del incremento.
                if (hFrom < config.StartWorkingTime)
                    dtFrom1 = dtFrom1.AddDays(-1);

                for (int i = 0; i < intTotalWeeks; i++)
                {
                    // Each label starts 7 days after the previous one and shows weekday-dd/MM
                    // without the year.
                    DateTime dt = dtFrom1.AddDays(i * 7);

                    string sXValue = arrWeekdays[(int)(dt.DayOfWeek)] + "-" + dt.ToString("dd/MM");
                    arrlXSeries.Add(sXValue);
                }
                series = (string[])arrlXSeries.ToArray("".GetType());
            }
            #endregion
            #region TPCI_MONTHS Personas por meses
            else if (PieChartInterval == Configurations.TypePieChartInterval.Months)
            {
                // Monthly buckets, so each shop gets intTotalMonths values.
                arrlCountersSerieVariable1 = GetCalculateCountersVariable(intTotalMonths, 
                    offset, 
                    pgSeries1, 
                    indxImported1, 
                    Configurations.TypePieChartInterval.Months, 
                    ref blError,
                    arrlCountersVariable1, 
                    dtFrom1, 
                    dtTo1, 
                    hFrom, 
                    hTo,
                     0, 
                    intIdVariable1
                  );


                ArrayList pgSeries2 = new ArrayList();
                int indxImported2 = -1;
                string strShopPath2 = System.IO.Path.Combine(config.FilesDirectory, strShopName2);
                pgSeries2 = PecoDataDownloader.CommonValidateData2.GetCounterFiles(mdataBusiness, strShopPath2, arrlCountersVariable2, intIdVariable2, dtFrom1, dtTo1, ref indxImported2);

                arrlCountersSerieVariable2 = GetCalculateCountersVariable(intTotalMonths, 
                    offset, 
                    pgSeries2, 
                    indxImported2, 
                    Configurations.TypePieChartInterval.Months, 
                    ref blError,
                    arrlCountersVariable2, 
                    dtFrom1, 
                    dtTo1, 
                    hFrom, 
                    hTo,
                    0, 
                    intIdVariable2
                  );



                arrlXSeries = new ArrayList();

                // La fecha va fuera del incremento.
                if (hFrom < config.StartWorkingTime)
                    dtFrom1 = dtFrom1.AddDays(-1);

                for (int i = 0; i < intTotalMonths; i++)
                {
                    // Labels step by calendar month from the possibly shifted start and show only
                    // dd/MM; AddMonths clamps the day, so a start on day 31 yields day 30 for a
                    // 30-day month.
                    DateTime dt = dtFrom1.AddMonths(i);

                    string sXValue = dt.ToString("dd/MM");
                    arrlXSeries.Add(sXValue);
                }
                series = (string[])arrlXSeries.ToArray("".GetType());
            }
            #endregion

            // Both counter lists go by ref together with the labels and the two titles, which are
            // packed in an object array in the order series 1, then series 2.
            VChartApplyAddSeries(ref arrlCountersSerieVariable1,
                                   ref arrlCountersSerieVariable2,
                                   strShopName1,
                                   strVariableName1,
                                   strShopName2,
                                   strVariableName2,
                                            series,
                                                            ref chartMain,
                                                            blError, new object[] {TitSerie1, TitSerie2});

                        // Runs after the series are added, so the first series' border takes that
                        // series' colour.
                        chartMain.Series[0].BorderColor = chartMain.Series[0].Color;
                  
        }

        /// <summary>
        /// Totals one variable per shop over dtFrom1..dtTo1 and hFrom..hTo and binds one point per
        /// shop. Each entry of arrlCountersVariable1 is a DictionaryEntry whose Key is a shop id
        /// and whose Value is that shop's counter list. The variable id is looked up per shop by
        /// strVariableName1. pgSeries1, indxImported1 and strShopPath are overwritten for every
        /// shop, so the caller's pgSeries1 list matters only in that it is cleared on the first
        /// pass.
        /// </summary>
        private void Apply_C_Many_Shops_Series(string strVariableName1,
                                                            string TitSerie1,
                                                            DateTime dtFrom1,
                                                            DateTime dtTo1,
                                                            int hFrom, int hTo,
                                                            ArrayList arrlCountersVariable1,
                                                            ArrayList pgSeries1,
                                                            int indxImported1,
                                                            string strShopPath, Configurations.General config)
        {
            string[] series = null;
           
            tbtnChartType.Visible = false;

            // With no entries nothing is bound or coloured, and the chart keeps the points it
            // already had.
            if (arrlCountersVariable1.Count > 0)
            {
                // Entry i, label series[i] and value arrValues[i] stay aligned throughout,
                // including in the colour loop below.
                double[] arrValues = new double[arrlCountersVariable1.Count];
                series = new string[arrlCountersVariable1.Count];

                for (int i = 0; i < arrlCountersVariable1.Count; i++)
                {
                    DictionaryEntry entry = (DictionaryEntry)arrlCountersVariable1[i];
                    // The shop row's Nombre names both the point and the folder under
                    // config.FilesDirectory that holds the shop's counter files.
                    DataRow drShop = mdataBusiness.GetShop(Convert.ToInt32(entry.Key));
                    string strShopName = drShop["Nombre"].ToString();
                    series[i] = strShopName;

                    ArrayList arrCountersVariable2 = (ArrayList)entry.Value;
                    int idVariable = mdataBusiness.GetIdVariableShop((int)drShop["IdTienda"], strVariableName1);

                    // Clear runs before reassignment, so on the first shop it empties the list the
                    // caller passed in; later passes clear the previous shop's list.
                    pgSeries1.Clear();
                    indxImported1 = -1;
                    strShopPath = System.IO.Path.Combine(config.FilesDirectory, strShopName);
                    pgSeries1 = PecoDataDownloader.CommonValidateData2.GetCounterFiles(mdataBusiness, strShopPath, arrCountersVariable2, idVariable, dtFrom1, dtTo1, ref indxImported1);
                    // The slot is zeroed and then handed by ref to TotalDate for every
                    // non-imported file, so all counters of the shop feed the same total.
                    arrValues[i] = 0;
                    // Sumo sólo los contadores, no importados.
                    for (int j = 0; j < pgSeries1.Count; j++)
                    {
                        if (j != indxImported1)
                        {
                            DictionaryEntry p = (DictionaryEntry)pgSeries1[j];
                            ArrayList indexes = new ArrayList();
                            // Position j in pgSeries1 is paired with position j in the shop's
                            // counter list, whose Value is an int[] of indexes, so both lists must
                            // have the same order and length.
                            indexes.Add((int[])((DictionaryEntry)arrCountersVariable2[j]).Value);

                            ((Configurations.PGSeries)p.Value).TotalDate(dtFrom1, dtTo1, hFrom, hTo, ref arrValues[i], indexes);
                        }
                    }
                    // The variable type decides how the imported total combines with the counter
                    // total. Calculated and Ratio keep the counter total. Differential, or a shop
                    // with no imported file (index -1), also keeps it. The remaining types use the
                    // imported total below.
                    DataRow vRow = mdataBusiness.GetVariable(idVariable);
                    switch ((VariablesType)vRow["IdTipoVariable"])
                    {
                        case VariablesType.Calculated:
                        case VariablesType.Ratio: // Todas las variables de tipo porcentaje son calculadas.
                            break;
                        default:
                            if ((VariablesType)vRow["IdTipoVariable"] != VariablesType.Differential && indxImported1 >= 0)
                            {
                                DictionaryEntry p = (DictionaryEntry)pgSeries1[indxImported1];
                                ArrayList indexes = new ArrayList();
                                indexes.Add((int[])((DictionaryEntry)arrCountersVariable2[indxImported1]).Value);
                                double dTotalImported_ = 0;
                                ((Configurations.PGSeries)p.Value).TotalDate(dtFrom1, dtTo1, hFrom, hTo, ref dTotalImported_, indexes);

                                // With counters 200 and imported 50, CalculatedSumImported gives
                                // 250, CalculatedDivImported gives 4 and ImportedDivCalculated
                                // gives 0.25.
                                double ddefValue = 1e-14;
                                string defValue = tcbxDecimals.SelectedItem.ToString();
                                double dividendo = 0, divisor = 0;
                                switch ((VariablesType)vRow["IdTipoVariable"])
                                {
                                    case VariablesType.CalculatedSumImported:
                                        arrValues[i] += dTotalImported_;
                                        break;
                                    case VariablesType.ImportedDivCalculated:
                                        dividendo = dTotalImported_;
                                        divisor = arrValues[i];
                                        break;
                                    case VariablesType.CalculatedDivImported:
                                        dividendo = arrValues[i];
                                        divisor = dTotalImported_;
                                        break;
                                }
                                // Types numbered above CalculatedSumImported take the quotient
                                // path; a zero divisor stores 1e-14 instead of dividing by zero.
                                if (Convert.ToInt32(vRow["IdTipoVariable"]) > (int)VariablesType.CalculatedSumImported)
                                {
                                    if (divisor == 0)
                                        arrValues[i] = ddefValue;
                                    else
                                        arrValues[i] = dividendo / divisor;
                                }
                            }
                            break;
                    }
                }

                // DataBindXY replaces the points with one per shop, taking labels from series and
                // values from arrValues.
                this.chartMain.Series[0].Points.DataBindXY(series, arrValues);

                // Each value is cast to int before it is added, which drops the fraction of every
                // term: 2.7 and 3.6 total 5, not 6.
                int intTotal = 0;
                for (int i = 0; i < arrValues.Length; i++)
                    intTotal = intTotal + (int)arrValues[i];

                // The second title shows the caption, the localized total label and that truncated
                // sum.
                this.chartMain.Titles[1].Text = TitSerie1 + " (" + Language.Messages["LBL_TOTALLEGEND"] + ": " + intTotal.ToString() + ")";

                // Counts the points that have already received a pie tooltip.
                int pieTooltipIndex = 0;
                // Asigno colores.
                for (int i = 0; i < arrlCountersVariable1.Count; i++)
                {
                    // Seeding Random with the point index gives the same colour to the same
                    // position on every redraw.
                    Random r = new Random(i);
                    byte[] abyColor = new byte[3];
                    r.NextBytes(abyColor);
                    // The first two channels are capped at 185 before the bytes become the fill
                    // and border colour.
                    if (abyColor[0] > 185)
                        abyColor[0] = 185;
                    if (abyColor[1] > 185)
                        abyColor[1] = 185;
                    if (abyColor[1] > 185)
                        abyColor[1] = 185;

                    chartMain.Series[0].Points[i].Color = System.Drawing.Color.FromArgb((int)abyColor[0], (int)abyColor[1], (int)abyColor[2]);
                    chartMain.Series[0].Points[i].BorderColor = System.Drawing.Color.FromArgb((int)abyColor[0], (int)abyColor[1], (int)abyColor[2]);

                    // The gradient end lifts each channel by 70, or sets it to 255 when it is
                    // above 185; for example 100 becomes 170 and 185 becomes 255.
                    abyColor[0] = (byte)(abyColor[0] > 185 ? 255 : abyColor[0] + 70);
                    abyColor[1] = (byte)(abyColor[1] > 185 ? 255 : abyColor[1] + 70);
                    abyColor[2] = (byte)(abyColor[2] > 185 ? 255 : abyColor[2] + 70);

                    chartMain.Series[0].Points[i].BackGradientEndColor = System.Drawing.Color.FromArgb((int)abyColor[0], (int)abyColor[1], (int)abyColor[2]);
                    chartMain.Series[0].Points[i].BackGradientType = GradientType.VerticalCenter;

                    // In pie mode a tooltip is set only for positive values, and it goes on the
                    // next unused point rather than on point i: with values 5, 0, 8 the first and
                    // third labels go on points 0 and 1. Other chart types label point i with its
                    // own shop name.
                    if (mSChartType == SeriesChartType.Pie)
                    {
                        if (arrValues[i] > 0)
                        {
                            chartMain.Series[0].Points[pieTooltipIndex].ToolTip = series[i];
                            pieTooltipIndex++;
                        }
                    }
                    else
                    {
                        chartMain.Series[0].Points[i].ToolTip = series[i];
                    }
                }
            }
        }

        /// <summary>
        /// Switches the chart to the clustering view and rebuilds it. The cluster level is reset to
        /// 1 and the clustered flag is cleared before the calendar and clusters are refilled. The
        /// graph is drawn at that level with totalDias and 24 values, and only then is it moved to
        /// config.InitClusterLevel.
        /// </summary>
        private void Apply_C_Clustering_Series(Configurations.General config)
        {
           
            tbtnChartType.Visible = false;
            
            clusterized = false;
            nudClusterLevels.Value = 1;        // si cambiamos de grafica, reseteamos clusterización

            // The steps run in this order: fill the calendar, obtain clusters, restore clusters,
            // then restore the calendar; FillGraph below takes the clustering field after these
            // calls.
            FillCalendar();
            ObtainClusters(true);
            RestoreClusters();
            RestauraCalendario();


            // Each link of the chain is checked before the X axis title is cleared, so a chart
            // with no areas skips this step.
            if (this.chartMain != null && this.chartMain.ChartAreas != null && this.chartMain.ChartAreas.Count > 0 && this.chartMain.ChartAreas[0].AxisX != null )
            {
                this.chartMain.ChartAreas[0].AxisX.Title = "";
            }

            FillGraph(Convert.ToInt32(nudClusterLevels.Value), clustering, totalDias, 24, false, false);
            
            // The start level is capped at the control's maximum, so InitClusterLevel 5 with
            // Maximum 3 gives 3; a level below the minimum is not adjusted here.
            int clusterLevel = config.InitClusterLevel;
            if (clusterLevel > Convert.ToInt32(nudClusterLevels.Maximum))
                clusterLevel = Convert.ToInt32(nudClusterLevels.Maximum);
            // Tag is false only while PosActualLevel positions the level, and it is true again
            // before ChangeClusterLevel(true) runs.
            nudClusterLevels.Tag = false;
            PosActualLevel(clusterLevel);
            nudClusterLevels.Tag = true;
            ChangeClusterLevel(true);
        }

        /// <summary>
        /// Plots one point per shop-variable pair. Each key of arrlCountersVariable1 is a shop id
        /// and a variable id joined by a dot, and each value is a counter list. Ratio and
        /// Differential variables are computed from their A and B parts through
        /// GetVariableAOrVariableBSeries. Every other type is totalled from counter files as in the
        /// per-shop chart and then combined with the imported file according to its type.
        /// </summary>
        private void Apply_C_Many_Variables_Series(string TitSerie1,
                                                            DateTime dtFrom1,
                                                            DateTime dtTo1,
                                                            int hFrom, int hTo,
                                                            ArrayList arrlCountersVariable1,
                                                            Configurations.TypePieChartInterval PieChartInterval,
                                                            int intTotalDays,
                                                            int intTotalWeeks,
                                                            int intTotalMonths,
                                                            ArrayList pgSeries1,
                                                            int indxImported1,
                                                            string strShopPath, Configurations.General config)
        {
           string[] series = null;

            
            tbtnChartType.Visible = false;

            if (arrlCountersVariable1.Count > 0)
            {
                double[] arrValues = new double[arrlCountersVariable1.Count];
                series = new string[arrlCountersVariable1.Count];

                for (int i = 0; i < arrlCountersVariable1.Count; i++)
                {

                    DictionaryEntry entry = (DictionaryEntry)arrlCountersVariable1[i];

                    // Desglosar los indices compuestos variable.tienda
                    string[] keyParts = entry.Key.ToString().Split('.');
                    // The key "3.12" gives shop 3 and variable 12; a key without a dot, or with
                    // parts that are not numbers, throws here.
                    int intShopId = Convert.ToInt32(keyParts[0]);
                    int intVariableId = Convert.ToInt32(keyParts[1]);

                    DataRow drShop = mdataBusiness.GetShop(intShopId);
                    DataRow drVariable = mdataBusiness.GetVariable(intVariableId);

                    // The label joins the shop and variable names with a dash, while the shop name
                    // alone is the folder used for the files.
                    string strShopName = drShop["Nombre"].ToString() + "-" + drVariable["Nombre"].ToString();
                    series[i] = strShopName;

                    bool IsRatioVariable = ((drVariable != null) && ((VariablesType)drVariable["IdTipoVariable"] == VariablesType.Ratio));
                    bool IsDifferentialVariable = ((drVariable != null) && ((VariablesType)drVariable["IdTipoVariable"] == VariablesType.Differential));

                    // Ratio and Differential values come only from the A and B parts, and the
                    // continue below skips the counter-file path.
                    if (IsRatioVariable || IsDifferentialVariable)
                    {
                        bool blError = false;
                        strShopPath = System.IO.Path.Combine(config.FilesDirectory, drShop["Nombre"].ToString());
                        // The first call returns the A component and the later call returns B.
                        // Each result is a list of double arrays, and every element is added into
                        // one total.
                        ArrayList slResult =  GetVariableAOrVariableBSeries(true, // true. variableA, false. variableB
                            intVariableId,
                            dtFrom1,
                            dtTo1,
                            hFrom,
                            hTo,
                            0,
                            PieChartInterval,
                            intTotalDays,
                            intTotalWeeks,
                            intTotalMonths, 0, strShopPath,ref blError);

                        // Sums every element of every array in the A result into a single total.
                        double totalVariableA = 0;
                        for (int yy = 0; yy < slResult.Count; yy++)
                        {
                            double[] tmp = (double[])slResult[yy];
                            foreach (double dg in tmp)
                            {
                                totalVariableA += dg;
                            }
                        }

                        slResult = GetVariableAOrVariableBSeries(false, // true. variableA, false. variableB
                            intVariableId,
                            dtFrom1,
                            dtTo1,
                            hFrom,
                            hTo,
                            0, PieChartInterval, intTotalDays, intTotalWeeks, intTotalMonths, 0, strShopPath, ref blError);

                        double totalVariableB = 0;
                        for (int yy = 0; yy < slResult.Count; yy++)
                        {
                            double[] tmp = (double[])slResult[yy];
                            foreach(double dg in tmp)
                            {
                                totalVariableB += dg;
                            }
                        }

                        // Differential takes A minus B with no sign check, so A 120 and B 45 give
                        // 75, while A 45 and B 120 give -75.
                        if (IsRatioVariable)
                        {
                            // A percent needs both parts positive, otherwise it is 0. The quotient
                            // is scaled to a percentage and truncated to three decimals; for
                            // example, A=1 and B=3 gives 33.333.
                            if(totalVariableA > 0 && totalVariableB > 0)
                            {
                                double dd = (totalVariableA / totalVariableB);

                                dd = Math.Truncate((totalVariableA / totalVariableB) * 100 * 1000) / 1000;
                                arrValues[i] = dd;
                            }
                            else
                                arrValues[i] = 0;
                        }
                        else
                            arrValues[i] = totalVariableA - totalVariableB;


                        continue;
                    }

                    ArrayList arrCountersVariable2 = (ArrayList)entry.Value;

                    // As in the per-shop chart, the first pass clears the caller's pgSeries1
                    // before the variable is given the list returned by GetCounterFiles.
                    pgSeries1.Clear(); indxImported1 = -1;
                 
                    strShopPath = System.IO.Path.Combine(config.FilesDirectory, drShop["Nombre"].ToString());
                    pgSeries1 = PecoDataDownloader.CommonValidateData2.GetCounterFiles(mdataBusiness, strShopPath, arrCountersVariable2, intVariableId, dtFrom1, dtTo1, ref indxImported1);
                    arrValues[i] = 0;
                    // Sumo sólo los contadores, no importados.
                    for (int j = 0; j < pgSeries1.Count; j++)
                    {
                        if (j != indxImported1)
                        {
                            DictionaryEntry p = (DictionaryEntry)pgSeries1[j];
                            // Counter entry j must line up with file j; its Value is the int[] of
                            // indexes passed to TotalDate.
                            DictionaryEntry counterEntry = (DictionaryEntry)arrCountersVariable2[j];
                            ArrayList indexes = new ArrayList();
                            indexes.Add((int[])counterEntry.Value);
                            ((Configurations.PGSeries)p.Value).TotalDate(dtFrom1, dtTo1, hFrom, hTo, ref arrValues[i], indexes);
                        }
                        
                    }

                    // The same combination rules as in the per-shop chart apply; Ratio and
                    // Differential never reach this switch because of the continue above.
                    switch ((VariablesType)drVariable["IdTipoVariable"])
                    {
                        case VariablesType.Calculated:
                        case VariablesType.Ratio: // Todas las variables de tipo porcentaje son calculadas.
                            break;
                        default:
                            if ((VariablesType)drVariable["IdTipoVariable"] != VariablesType.Differential && indxImported1 >= 0)
                            {
                                DictionaryEntry p = (DictionaryEntry)pgSeries1[indxImported1];
                                ArrayList indexes = new ArrayList();
                                DictionaryEntry counterEntry = (DictionaryEntry)arrCountersVariable2[indxImported1];
                                indexes.Add((int[])counterEntry.Value);
                                
                               
                                double totalImported = 0;
                                ((Configurations.PGSeries)p.Value).TotalDate(dtFrom1, dtTo1, hFrom, hTo, ref totalImported, indexes);

                                double ddefValue = 1e-14;
                                string defValue = tcbxDecimals.SelectedItem.ToString();
                                double dividendo = 0, divisor = 0;
                                switch ((VariablesType)drVariable["IdTipoVariable"])
                                {
                                    case VariablesType.CalculatedSumImported:
                                        arrValues[i] += totalImported;
                                        break;
                                    case VariablesType.ImportedDivCalculated:
                                        dividendo = totalImported;
                                        divisor = arrValues[i];
                                        break;
                                    case VariablesType.CalculatedDivImported:
                                        dividendo = arrValues[i];
                                        divisor = totalImported;
                                        break;
                                }
                                // Only the quotient types replace the value, storing 1e-14 when
                                // the divisor is 0.
                                if (Convert.ToInt32(drVariable["IdTipoVariable"]) > (int)VariablesType.CalculatedSumImported)
                                {
                                    if (divisor == 0)
                                        arrValues[i] = ddefValue;
                                    else
                                        arrValues[i] = dividendo / divisor;
                                }

                                // The decimals selector is shown when the default text of the
                                // value contains a dot, as 0.25 does; the check runs only for
                                // values combined with an imported file.
                                if (arrValues[i].ToString().IndexOf('.') >= 0)
                                    tcbxDecimals.Visible = true;
                            }
                            break;
                    }
                }

                // Binds the labels and values, then titles the chart with the sum of the values,
                // each truncated to int before it is added.
                this.chartMain.Series[0].Points.DataBindXY(series, arrValues);

                // Calculamos los cálculos del total a mostrar
                int intTotal = 0;
                for (int i = 0; i < arrValues.Length; i++)
                    intTotal = intTotal + (int)arrValues[i];

                this.chartMain.Titles[1].Text = TitSerie1 + " (" + Language.Messages["LBL_TOTALLEGEND"] + ": " + intTotal.ToString() + ")";

                // Asigno colores.
                
                for (int i = 0; i < arrlCountersVariable1.Count; i++)
                {
                    // Uses the same seeded colours as the per-shop chart: fill and border from the
                    // capped bytes, and a gradient end lifted by 70 or set to 255.
                    Random r = new Random(i);
                    byte[] abyColor = new byte[3];
                    r.NextBytes(abyColor);
                    if (abyColor[0] > 185)
                        abyColor[0] = 185;
                    if (abyColor[1] > 185)
                        abyColor[1] = 185;
                    if (abyColor[1] > 185)
                        abyColor[1] = 185;

                    chartMain.Series[0].Points[i].Color = System.Drawing.Color.FromArgb((int)abyColor[0], (int)abyColor[1], (int)abyColor[2]);
                    chartMain.Series[0].Points[i].BorderColor = System.Drawing.Color.FromArgb((int)abyColor[0], (int)abyColor[1], (int)abyColor[2]);
                    // #VALY is a Dundas keyword that the chart replaces with the point's Y value,
                    // so the tooltip shows the name and the value.
                    chartMain.Series[0].Points[i].ToolTip = series[i] + ": #VALY";

                    abyColor[0] = (byte)(abyColor[0] > 185 ? 255 : abyColor[0] + 70);
                    abyColor[1] = (byte)(abyColor[1] > 185 ? 255 : abyColor[1] + 70);
                    abyColor[2] = (byte)(abyColor[2] > 185 ? 255 : abyColor[2] + 70);

                    chartMain.Series[0].Points[i].BackGradientEndColor = System.Drawing.Color.FromArgb((int)abyColor[0], (int)abyColor[1], (int)abyColor[2]);
                    chartMain.Series[0].Points[i].BackGradientType = GradientType.VerticalCenter;

                }
            }
        }

        /// <summary>
        /// Totals one variable per group. Keys are group, shop and variable ids joined by dots;
        /// only the group and shop parts are read, and the variable id comes from strVariableName1
        /// for each shop. For every group all entries are scanned. An entry whose group part
        /// matches IdGrupo is totalled as in the per-shop chart, and each positive total is added
        /// to the group's point.
        /// </summary>
        private void Apply_C_All_Groups_Series(string strVariableName1,
                                                                 DateTime dtFrom1,
                                                                 DateTime dtTo1,
                                                                 int hFrom,
                                                                 int hTo,
                                                                 ArrayList arrlCountersVariable1,
                                                                 ArrayList pgSeries1,
                                                                 int indxImported1,
                                                                 string strShopPath
                                                                 
                                                                 , Configurations.General config)
        {
           
            string[] series = null;

            
            tbtnChartType.Visible = false;
            if (arrlCountersVariable1.Count > 0)
            {
                // Points come from GetGroups and not from the entries, so a group with no matching
                // entry still gets a point with value 0.
                DataRow[] rows = mdataBusiness.GetGroups();

                double[] arrValues = new double[rows.Length];
                series = new string[rows.Length];

                for (int i = 0; i < rows.Length; i++)
                {
                    DataRow drGroup = rows[i];

                    double totalGroup = 0;
                    series[i] = drGroup["Nombre"].ToString();
                    for (int j = 0; j < arrlCountersVariable1.Count; j++)
                    {
                        // totalGroup is reset for every entry, so it holds one shop's total rather
                        // than a running group sum; the group sum builds up in arrValues[i].
                        totalGroup = 0;
                        DictionaryEntry entry = (DictionaryEntry)arrlCountersVariable1[j];

                        // Desglosar los indices compuestos g.t.v
                        string[] keyParts = entry.Key.ToString().Split('.');

                            // Ids are compared as strings, so IdGrupo 2 matches the key "2.5.9"
                            // but not "02.5.9".
                            if (drGroup["IdGrupo"].ToString() == keyParts[0])
                            {
                                int intShopId = Convert.ToInt32(keyParts[1]);
                                DataRow drShop = mdataBusiness.GetShop(intShopId);
                                string strShopName = drShop["Nombre"].ToString();

                                ArrayList arrCountersVariable2 = (ArrayList)entry.Value;
                                int idVariable = mdataBusiness.GetIdVariableShop((int)drShop["IdTienda"], strVariableName1);

                                // Each matching shop reloads its own files, and the first load
                                // clears the list the caller passed in.
                                pgSeries1.Clear(); indxImported1 = -1;
                                strShopPath = System.IO.Path.Combine(config.FilesDirectory, strShopName);
                                pgSeries1 = PecoDataDownloader.CommonValidateData2.GetCounterFiles(mdataBusiness, strShopPath, arrCountersVariable2, idVariable, dtFrom1, dtTo1, ref indxImported1);

                                for (int k = 0; k < pgSeries1.Count; k++)
                                {
                                    if (k != indxImported1)
                                    {
                                        DictionaryEntry p = (DictionaryEntry)pgSeries1[k];
                                        ArrayList indexes = new ArrayList();
                                        indexes.Add((int[])((DictionaryEntry)arrCountersVariable2[k]).Value);
                                        ((Configurations.PGSeries)p.Value).TotalDate(dtFrom1, dtTo1, hFrom, hTo, ref totalGroup, indexes);
                                    }
                                }

                                DataRow vRow = mdataBusiness.GetVariable(idVariable);
                                // The same type rules as the per-shop chart decide whether and how
                                // the imported total changes this shop's total.
                                switch ((VariablesType)vRow["IdTipoVariable"])
                                {
                                    case VariablesType.Calculated:
                                    case VariablesType.Ratio: // Todas las variables de tipo porcentaje son calculadas.
                                        break;
                                    default:
                                        if ((VariablesType)vRow["IdTipoVariable"] != VariablesType.Differential && indxImported1 >= 0)
                                        {
                                            DictionaryEntry p = (DictionaryEntry)pgSeries1[indxImported1];
                                            ArrayList indexes = new ArrayList();
                                            indexes.Add((int[])((DictionaryEntry)arrCountersVariable2[indxImported1]).Value);
                                            double dTotalImported_ = 0;
                                            ((Configurations.PGSeries)p.Value).TotalDate(dtFrom1, dtTo1, hFrom, hTo, ref dTotalImported_, indexes);

                                            double ddefValue = 1e-14;
                                            string defValue = tcbxDecimals.SelectedItem.ToString();
                                            double dividendo = 0, divisor = 0;
                                            switch ((VariablesType)vRow["IdTipoVariable"])
                                            {
                                                case VariablesType.CalculatedSumImported:
                                                    totalGroup += dTotalImported_;
                                                    break;
                                                case VariablesType.ImportedDivCalculated:
                                                    dividendo = dTotalImported_;
                                                    divisor = totalGroup;
                                                    break;
                                                case VariablesType.CalculatedDivImported:
                                                    dividendo = totalGroup;
                                                    divisor = dTotalImported_;
                                                    break;
                                            }
                                            if (Convert.ToInt32(vRow["IdTipoVariable"]) > (int)VariablesType.CalculatedSumImported)
                                            {
                                                if (divisor == 0)
                                                    totalGroup = ddefValue;
                                                else
                                                    totalGroup = dividendo / divisor;
                                            }
                                        }
                                        break;
                                }
                                
                            }
                           
                        // Only positive totals are added, so zero, negative and non-matching
                        // entries leave the sum unchanged, while 1e-14 from a zero divisor does
                        // count. Two matching entries totalling 100 and 40 give the group 140.
                        if (totalGroup > 0)
                            arrValues[i] = arrValues[i] + totalGroup;
                    }
                }

                // Unlike the other two point-per-item methods, this one writes no total into the
                // chart title.
                this.chartMain.Series[0].Points.DataBindXY(series, arrValues);

                // Colours are seeded by the group index, and each point's tooltip is the group
                // name.
                for (int i = 0; i < series.Length; i++)
                {
                    Random r = new Random(i);
                    byte[] abyColor = new byte[3];
                    r.NextBytes(abyColor);
                    if (abyColor[0] > 185)
                        abyColor[0] = 185;
                    if (abyColor[1] > 185)
                        abyColor[1] = 185;
                    if (abyColor[1] > 185)
                        abyColor[1] = 185;

                    chartMain.Series[0].Points[i].Color = System.Drawing.Color.FromArgb((int)abyColor[0], (int)abyColor[1], (int)abyColor[2]);
                    chartMain.Series[0].Points[i].BorderColor = System.Drawing.Color.FromArgb((int)abyColor[0], (int)abyColor[1], (int)abyColor[2]);

                    abyColor[0] = (byte)(abyColor[0] > 185 ? 255 : abyColor[0] + 70);
                    abyColor[1] = (byte)(abyColor[1] > 185 ? 255 : abyColor[1] + 70);
                    abyColor[2] = (byte)(abyColor[2] > 185 ? 255 : abyColor[2] + 70);

                    chartMain.Series[0].Points[i].BackGradientEndColor = System.Drawing.Color.FromArgb((int)abyColor[0], (int)abyColor[1], (int)abyColor[2]);
                    chartMain.Series[0].Points[i].BackGradientType = GradientType.VerticalCenter;
                    chartMain.Series[0].Points[i].ToolTip = series[i];
                }

            }

        }
        
    }
}
