/*
 * Turns the MainGraphic control's current chart into a CSV text table, an image file, a clipboard
 * bitmap or a printout, and fills the line chart that shows clustering results. ExportToFile asks
 * CreateTextTable for the lines and writes them, Latin-1 encoded, to a path from a save dialog, or
 * from the data folder when a test script is configured; ExportToImage picks its path the same
 * way. For the clustering chart, copy, preview and print all call CaptureScreen first, because it
 * fills the shared memoryImage field that the clipboard and printDocumentClust_PrintPage then use.
 * Other chart types use the chart component's own image saving and printing. FillGraph rebuilds
 * the 2*NDIAS-1 line series for one clustering step and can recolour the calendar days.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Windows.Forms;


using Configurations;
using Languages;
using LogMessages;
using System.Collections.Generic;

namespace DrabeTo
{
    /// <summary>
    /// Control para visualizar los resultados en una gráfica
    /// </summary>
    public partial class MainGraphic : System.Windows.Forms.UserControl
	{
        #region Funciones publicas
		/// <summary>
		/// Exporta los datos del control MainGraphic a un fichero separado por ";" 
		/// </summary>
		public void ExportToFile(string strFileName)
        {
            // The outer catch covers building the table and the dialog. The inner catch covers
            // only the file write, and both report through the same message.
            try
            {
                // obtener character set de la aplicación
                string listSeparator = CultureInfo.CurrentUICulture.TextInfo.ListSeparator;

                // The table is built before any dialog is shown, so it is computed even when the
                // user then cancels.
                ArrayList data = CreateTextTable(listSeparator);

                // FilterIndex is 1-based, so 0 here behaves like the first and only CSV entry.
                System.Windows.Forms.SaveFileDialog fileDialog = new SaveFileDialog();
                fileDialog.Filter = "CSV (*.csv)|*.csv";
                fileDialog.FilterIndex = 0;
                fileDialog.RestoreDirectory = true;

                // The settings are loaded again on each call, so the test-script mode read below
                // is always the current stored value.
                General general = new General();
                general.Load();

                // With a test script configured and a non-empty name, the dialog is skipped and
                // the file goes under Miscellaneous.DataPath(). An empty name still opens the
                // dialog.
                if (general.TestScript != Configurations.General.Script.None && strFileName.Length > 0)
                {
                    fileDialog.FileName = System.IO.Path.Combine(Miscellaneous.DataPath(), strFileName);
                }
                else
                {
                    // Cancelling clears FileName, which the length check below turns into "write
                    // nothing".
                    if (fileDialog.ShowDialog() != DialogResult.OK)
                    {
                        fileDialog.FileName = "";
                    }
                }

                // The suffix test is case-sensitive and uses the current culture. A name such as
                // "a.CSV" from a script is silently skipped.
                if (fileDialog.FileName.Length > 0 && fileDialog.FileName.EndsWith("csv"))
                {
                    try
                    {

                        // The false argument overwrites any existing file instead of appending.
                        // The using block closes the file even if a WriteLine throws.
                        using (System.IO.StreamWriter stream = new System.IO.StreamWriter(fileDialog.FileName, false, System.Text.Encoding.GetEncoding("latin1")))
                        {

                            // ArrayList items are cast to string here. Null entries left by
                            // CreateTextTable become empty lines, because WriteLine(null) writes
                            // just a line break.
                            foreach (string line in data)
                            {
                                stream.WriteLine(line);
                            }

                        }

                    }
                    catch (Exception ex)
                    {
                        MisarelMessages.MsgError.UnexpectedError("MainGraphic", "ExportToFile", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("MainGraphic", "ExportToFile", ex);
            }

        }


        /// <summary>
        /// Genera las líneas de texto con los datos de la gráfica actual.
        /// </summary>
        /// <param name="listSeparator">separador de lista de la cultura actual</param>
        /// <returns></returns>
        private ArrayList CreateTextTable(string listSeparator)
        {

            // Holds one output line per entry. Whatever was added before an exception is still
            // returned, so a partial table can be written.
            ArrayList TextTable = new ArrayList();

            try
            {
                // determinar el carácter separador
                char[] characters = listSeparator.ToCharArray();
                // The separator char is worked out but not used below; the joins use the
                // listSeparator string, or a literal ';' in the date rows.
                char sep = ';';
                if (characters.Length > 0)
                {
                    sep = characters[0];
                }

                String text = "";

                // The first line is always the main chart title. An exception here, for example
                // with no titles, leaves the table empty.
                text = this.chartMain.Titles[0].Text;
                TextTable.Add(text);

                // Shop and group charts get a label, value and percentage table built from
                // Series[0].
                if ((mActualTypeGraphic == TypeOfChart.ManyShops) ||
                    (mActualTypeGraphic == TypeOfChart.ManyGroups))
                {
                    // The subtitle is stored as ';'-separated parts. The loop joins the first
                    // three as "a-b(c)", e.g. "X;Y;Z;W" gives "X-Y(Z)", and ignores any further
                    // parts.
                    string[] titulo = this.chartMain.Titles[1].Text.Split(';');

                    for (int i = 0; i < titulo.Length; i++)
                    {
                        if (i == 0)
                        {
                            text = titulo[i];
                        }
                        else if (i == 1)
                        {
                            text += "-" + titulo[i];
                        }
                        else if (i == 2)
                        {
                            text += "(" + titulo[i] + ")";
                        }
                    }
                    TextTable.Add(text);

                    // An empty line separates the title block from the column header.
                    text = "";
                    TextTable.Add(text);

                    text = Languages.Language.Messages["LBL_SHOP"] + listSeparator + Languages.Language.Messages["LBL_AXISYTOTAL"] + listSeparator + Languages.Language.Messages["LBL_PERCENTAGE"];
                    TextTable.Add(text);

                    // The first pass sums all Y values so the second pass can give each point's
                    // share of the total.
                    double val_total = 0;
                    for (int index = 0; index < this.chartMain.Series[0].Points.Count; index++)
                    {
                        double val = this.chartMain.Series[0].Points[index].YValues[0];
                        val_total += val;
                    }

                    for (int index = 0; index < this.chartMain.Series[0].Points.Count; index++)
                    {
                        text = this.chartMain.Series[0].Points[index].AxisLabel;
                        double val = this.chartMain.Series[0].Points[index].YValues[0];
                        text = text + listSeparator + val;
                        // Example: with values 30 and 10 the total is 40, so the rows show 75.0
                        // and 25.0. A zero total makes this double division give NaN or infinity
                        // instead of throwing.
                        double porc = (val * 100) / val_total;
                        text = text + listSeparator + porc.ToString("0.0");
                        TextTable.Add(text);
                    }

                }
                else if (mActualTypeGraphic == TypeOfChart.Many_Variables)
                {
                    // Variable charts repeat the subtitle logic above but list only label and
                    // value, with no percentage column.
                    string[] titulo = this.chartMain.Titles[1].Text.Split(';');

                    for (int i = 0; i < titulo.Length; i++)
                    {
                        if (i == 0)
                        {
                            text = titulo[i];
                        }
                        else if (i == 1)
                        {
                            text += "-" + titulo[i];
                        }
                        else if (i == 2)
                        {
                            text += "(" + titulo[i] + ")";
                        }
                    }
                    TextTable.Add(text);

                    text = "";
                    TextTable.Add(text);

                    text = Languages.Language.Messages["LBL_VARIABLE"] + listSeparator + Languages.Language.Messages["LBL_AXISYTOTAL"];
                    TextTable.Add(text);

                    // This total is summed in the same way as for shop charts, but this branch
                    // writes no percentage.
                    double val_total = 0;
                    for (int index = 0; index < this.chartMain.Series[0].Points.Count; index++)
                    {
                        double val = this.chartMain.Series[0].Points[index].YValues[0];
                        val_total += val;
                    }

                    for (int index = 0; index < this.chartMain.Series[0].Points.Count; index++)
                    {
                        text = this.chartMain.Series[0].Points[index].AxisLabel;
                        double val = this.chartMain.Series[0].Points[index].YValues[0];
                        text = text + listSeparator + val;
                        TextTable.Add(text);
                    }

                }
                else
                {
                    // The remaining chart types carry their descriptive text in Series[0].Name as
                    // ';'-separated parts, not in a subtitle.
                    string[] complTitle = this.chartMain.Series[0].Name.Split(';');

                    // Comparison charts title the table "a-b-c" from the first three name parts.
                    // Other types use only the third part.
                    if ((mActualTypeGraphic == TypeOfChart.Counter_Comparison2Periods) ||
                        (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Counters))
                    {
                        // With fewer than three parts, text still holds the main title, so the
                        // title line is written a second time.
                        if (complTitle.Length >= 3)
                        {
                            text = complTitle[0] + "-" + complTitle[1] + "-" + complTitle[2];
                        }
                    }
                    else
                    {
                        if (complTitle.Length >= 3)
                        {
                            string title = complTitle[2];
                            // Cuts at the character before the first "(", dropping a " (…)"
                            // suffix: "A (B)" gives "A". A "(" at position 0 is left in place.
                            if (title.IndexOf("(") > 0)
                                title = title.Substring(0, title.IndexOf("(") - 1);
                            text = title;
                        }
                    }

                                        
                    TextTable.Add(text);
                    #region añadir valores constantes
                    // Comparison charts add a second title line for Series[1], but only while that
                    // series is shown.
                    if ((mActualTypeGraphic == TypeOfChart.Counter_Comparison2Periods) ||
                        (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Counters))
                    {
                        if (this.chartMain.Series[1].Enabled)
                        {
                            complTitle = this.chartMain.Series[1].Name.Split(';');

                            // If the second series name has fewer than three parts, text keeps the
                            // first series' line and repeats it.
                            if (complTitle.Length >= 3)
                            {
                                text = complTitle[0] + "-" + complTitle[1] + "-" + complTitle[2];
                            }
                            TextTable.Add(text);
                        }
                    }
                    #endregion

                    text = "";
                    TextTable.Add(text);

                    // The first series name is split again to build the value column header,
                    // variable, and its label, tipo_variable.
                    string[] vars_adic = this.chartMain.Series[0].Name.Split(';');
           
                    string variable = "";
                    string tipo_variable = "";

                    // For a period comparison the header names the interval from the third part.
                    // Otherwise it is "first-second" plus any unit suffix in parentheses.
                    if (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Periods)
                    {
                        tipo_variable = Languages.Language.Messages["LBL_INTERVAL"];

                        if (vars_adic.Length > 2)
                            variable = vars_adic[2];
                    }
                    else
                    {
                        tipo_variable = Languages.Language.Messages["LBL_VARIABLE"];

                        if (vars_adic.Length > 1)
                            variable = vars_adic[0] + "-" + vars_adic[1];

                        // añadir posible tipo de variable (YKAT)
                        string uom = this.chartMain.Series[0].Name;
                        // Takes everything from the first "(" to the end of the whole series name,
                        // e.g. "A;B;C (u)" gives variable "A-B (u)".
                        if (uom.IndexOf("(") > 0)
                        {
                            uom = " " + uom.Substring(uom.IndexOf("("));
                        }
                        else
                        {
                            uom = "";
                        }

                        variable += uom;                       
                    }
                    // Slot 0 is the column header and slots 1..Count hold one row per point of
                    // Series[0].
                    string[] lineasCab = new string[this.chartMain.Series[0].Points.Count + 1];
                    
                    // When both ends of the first interval are equal, the rows hold only the axis
                    // labels, with no values or dates.
                    if (this.mactualViewInterval.dtFrom1 == this.mactualViewInterval.dtTo1)
                    {
                        lineasCab[0] = tipo_variable;
                        for (int index = 1; index <= this.chartMain.Series[0].Points.Count; index++)
                        {
                            lineasCab[index] = ((Dundas.Charting.WinControl.DataPointAttributes)(this.chartMain.Series[0].Points[index - 1])).AxisLabel;
                        }
                    }
                    else
                    {
                        // The date step between rows comes from the stored pie chart interval, not
                        // from the chart itself, so both must agree for the dates to line up.
                        Configurations.General general = new General();
                        general.Load();
                        // The unit line, e.g. "(days)", is added to the table before lineasCab, so
                        // it comes just after the blank line. Cont_Days adds no unit line.
                        switch (general.LastChart.PieChartInterval)
                        {
                            // In the columns below, period comparisons show a date and value for
                            // each period, counter comparisons share one date column for two
                            // values, and other charts show a date and value.
                            case TypePieChartInterval.Days:
                                // Headers in this switch join columns with a literal ';', not the
                                // culture list separator used in the shop and variable tables.
                                TextTable.Add("(" + Languages.Language.Messages["LBL_AXISXDAYS"] + ")");
                                if (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Periods)
                                    lineasCab[0] = Languages.Language.Messages["LBL_DATE"] + "1" + ";" + Languages.Language.Messages["LBL_VALUE"] + "1" + ";" + Languages.Language.Messages["LBL_DATE"] + "2" + ";" + Languages.Language.Messages["LBL_VALUE"] + "2";
                                else if (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Counters)
                                    lineasCab[0] = Languages.Language.Messages["LBL_DATE"] + "1" + ";" + Languages.Language.Messages["LBL_VALUE"] + "1" + ";" + Languages.Language.Messages["LBL_VALUE"] + "2"; 
                                else
                                    lineasCab[0] = Languages.Language.Messages["LBL_DATE"] + ";" + variable;
                                break;
                            case TypePieChartInterval.Weeks:
                                TextTable.Add("(" + Languages.Language.Messages["LBL_WEEKS"] + ")");
                                if (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Periods)
                                    lineasCab[0] = Languages.Language.Messages["LBL_DATE"] + "1" + ";" + Languages.Language.Messages["LBL_VALUE"] + "1" + ";" + Languages.Language.Messages["LBL_DATE"] + "2" + ";" + Languages.Language.Messages["LBL_VALUE"] + "2";
                                else if (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Counters)
                                    lineasCab[0] = Languages.Language.Messages["LBL_DATE"] + "1" + ";" + Languages.Language.Messages["LBL_VALUE"] + "1" + ";" + Languages.Language.Messages["LBL_VALUE"] + "2";
                                else
                                    lineasCab[0] = Languages.Language.Messages["LBL_DATE"] + ";" + variable;
                                break;
                            case TypePieChartInterval.Months:
                                TextTable.Add("(" + Languages.Language.Messages["LBL_MONTHS"] + ")");
                                if (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Periods)
                                    lineasCab[0] = Languages.Language.Messages["LBL_DATE"] + "1" + ";" + Languages.Language.Messages["LBL_VALUE"] + "1" + ";" + Languages.Language.Messages["LBL_DATE"] + "2" + ";" + Languages.Language.Messages["LBL_VALUE"] + "2";
                                else if (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Counters)
                                    lineasCab[0] = Languages.Language.Messages["LBL_DATE"] + "1" + ";" + Languages.Language.Messages["LBL_VALUE"] + "1" + ";" + Languages.Language.Messages["LBL_VALUE"] + "2";
                                else
                                    lineasCab[0] = Languages.Language.Messages["LBL_DATE"] + ";" + variable;
                                break;
                            // The hourly layout adds an hour column after each date column.
                            case TypePieChartInterval.Hours:
                                TextTable.Add("(" + Languages.Language.Messages["LBL_AXISXHOURS"] + ")");
                                if (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Periods)
                                    lineasCab[0] = Languages.Language.Messages["LBL_DATE"] + "1" + ";" + Languages.Language.Messages["LBL_TIMELOG"] + ";" + Languages.Language.Messages["LBL_VALUE"] + "1" + ";" + Languages.Language.Messages["LBL_DATE"] + "2" + ";" + Languages.Language.Messages["LBL_TIMELOG"] + ";" + Languages.Language.Messages["LBL_VALUE"] + "2";
                                else if (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Counters)
                                    lineasCab[0] = Languages.Language.Messages["LBL_DATE"] + "1" + ";" + Languages.Language.Messages["LBL_TIMELOG"] + ";" + Languages.Language.Messages["LBL_VALUE"] + "1" + ";" + Languages.Language.Messages["LBL_VALUE"] + "2";
                                else
                                    lineasCab[0] = Languages.Language.Messages["LBL_DATE"] + ";" + Languages.Language.Messages["LBL_TIMELOG"] + ";" + variable;
                                break;
                            // Cont_Days always uses the single date and value header, whatever the
                            // chart type.
                            case TypePieChartInterval.Cont_Days:
                                lineasCab[0] = Languages.Language.Messages["LBL_DATE"] + ";" + variable;
                                break;
                        }

                        // For an interval that no case matches, the header and the rows stay null
                        // and come out as empty lines in the file.
                        for (int index = 1; index <= this.chartMain.Series[0].Points.Count; index++)
                        {
                            // Row n is dated n-1 steps after dtFrom1, or after dtFrom2 for the
                            // second period. For example, with Weeks, row 3 is dtFrom1 plus 14
                            // days.
                            switch (general.LastChart.PieChartInterval)
                            {
                                // Cont_Days shares the daily stepping: row n is n - 1 days after
                                // the start.
                                case TypePieChartInterval.Cont_Days:
                                // Comparison rows read Series[1] at the same index, so that series
                                // needs at least as many points as Series[0].
                                case TypePieChartInterval.Days:
                                    if (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Periods)
                                        lineasCab[index] = this.mactualViewInterval.dtFrom1.AddDays(index - 1).ToShortDateString() + ";" + this.chartMain.Series[0].Points[index - 1].YValues[0].ToString() + ";" + this.mactualViewInterval.dtFrom2.AddDays(index - 1).ToShortDateString() + ";" + this.chartMain.Series[1].Points[index - 1].YValues[0].ToString();
                                    else if (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Counters)
                                        lineasCab[index] = this.mactualViewInterval.dtFrom1.AddDays(index - 1).ToShortDateString() + ";" + this.chartMain.Series[0].Points[index - 1].YValues[0].ToString() + ";" + this.chartMain.Series[1].Points[index - 1].YValues[0].ToString();
                                    else
                                        lineasCab[index] = this.mactualViewInterval.dtFrom1.AddDays(index - 1).ToShortDateString() + ";" + this.chartMain.Series[0].Points[index - 1].YValues[0].ToString();
                                    break;
                                case TypePieChartInterval.Weeks:
                                    if (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Periods)
                                        lineasCab[index] = this.mactualViewInterval.dtFrom1.AddDays((index - 1) * 7).ToShortDateString() + ";" + this.chartMain.Series[0].Points[index - 1].YValues[0].ToString() + ";" + this.mactualViewInterval.dtFrom2.AddDays((index - 1) * 7).ToShortDateString() + ";" + this.chartMain.Series[1].Points[index - 1].YValues[0].ToString();
                                    else if (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Counters)
                                        lineasCab[index] = this.mactualViewInterval.dtFrom1.AddDays((index - 1) * 7).ToShortDateString() + ";" + this.chartMain.Series[0].Points[index - 1].YValues[0].ToString() + ";" + this.chartMain.Series[1].Points[index - 1].YValues[0].ToString();
                                    else
                                        lineasCab[index] = this.mactualViewInterval.dtFrom1.AddDays((index - 1) * 7).ToShortDateString() + ";" + this.chartMain.Series[0].Points[index - 1].YValues[0].ToString();
                                    break;
                                // AddMonths keeps the day of the month where possible and clamps
                                // it to the month's last day.
                                case TypePieChartInterval.Months:
                                    if (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Periods)
                                        lineasCab[index] = this.mactualViewInterval.dtFrom1.AddMonths(index - 1).ToShortDateString() + ";" + this.chartMain.Series[0].Points[index - 1].YValues[0].ToString() + ";" + this.mactualViewInterval.dtFrom2.AddMonths(index - 1).ToShortDateString() + ";" + this.chartMain.Series[1].Points[index - 1].YValues[0].ToString();
                                    else if (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Counters)
                                        lineasCab[index] = this.mactualViewInterval.dtFrom1.AddMonths(index - 1).ToShortDateString() + ";" + this.chartMain.Series[0].Points[index - 1].YValues[0].ToString() + ";" + this.chartMain.Series[1].Points[index - 1].YValues[0].ToString();
                                    else
                                        lineasCab[index] = this.mactualViewInterval.dtFrom1.AddMonths(index - 1).ToShortDateString() + ";" + this.chartMain.Series[0].Points[index - 1].YValues[0].ToString();
                                    break;
                                // The "HH" format writes the hour as two digits, 00 to 23, beside
                                // the short date.
                                case TypePieChartInterval.Hours:
                                    if (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Periods)
                                    {
                                        DateTime date1 = this.mactualViewInterval.dtFrom1.AddHours(index - 1);
                                        DateTime date2 = this.mactualViewInterval.dtFrom2.AddHours(index - 1);
                                        lineasCab[index] = date1.ToShortDateString() + ";" + date1.ToString("HH") + ";" + this.chartMain.Series[0].Points[index - 1].YValues[0].ToString() + ";" + date2.ToShortDateString() + ";" + date2.ToString("HH") + ";" + this.chartMain.Series[1].Points[index - 1].YValues[0].ToString();
                                    }
                                    else if (mActualTypeGraphic == TypeOfChart.Counter_Comparison2Counters)
                                    {
                                        DateTime date1 = this.mactualViewInterval.dtFrom1.AddHours(index - 1);
                                        lineasCab[index] = date1.ToShortDateString() + ";" + date1.ToString("HH") + ";" + this.chartMain.Series[0].Points[index - 1].YValues[0].ToString() + ";" + this.chartMain.Series[1].Points[index - 1].YValues[0].ToString();
                                    }
                                    else
                                    {
                                        DateTime date = this.mactualViewInterval.dtFrom1.AddHours(index - 1);
                                        lineasCab[index] = date.ToShortDateString() + ";" + date.ToString("HH") + ";" + this.chartMain.Series[0].Points[index - 1].YValues[0].ToString();
                                    }
                                    break;
                            }
                        }

                    }

                    // The header and the data rows are added last, after any unit line.
                    TextTable.AddRange(lineasCab);
                }
            }
            catch (Exception ex)
            {
                // The failure is reported and the lines built so far are still returned below.
                MisarelMessages.MsgError.UnexpectedError("MainGraphic", "mnuItExportToFile_Click", ex);
            }

           
            return TextTable;
        }
        #endregion

        #region Eventos clic controles

        /// <summary>
        /// Exporta los datos del control MainGraphic a un fichero de imagen
        /// </summary>
        private void mnuItExportToImage_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty name means the test-script path is never taken, so the save dialog
                // always opens.
                ExportToImage("");
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("MainGraphic", "mnuItExportToImage_Click", ex);
            }
        }

        /// <summary>
        /// Exporta los datos del control MainGraphic a un fichero de imagen
        /// </summary>
        public void ExportToImage(string strFileName)
        {
            try
            {
                // This method is public and reached from the menu handler above with an empty
                // name. A test script can pass a name to skip the dialog.
                System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog();

                // Six filters are listed. The format below is chosen from the name's suffix, not
                // from the filter the user picked.
                fileDialog.Filter = "Bitmap (*.bmp)|*.bmp|JPEG (*.jpg)|*.jpg|EMF (*.emf)|*.emf|PNG (*.png)|*.png|GIF (*.gif)|*.gif|TIFF (*.tif)|*.tif";
                // FilterIndex is 1-based, so 2 preselects JPEG.
                fileDialog.FilterIndex = 2;
                fileDialog.RestoreDirectory = true;

                General general = new General();
                general.Load();

                // As in the CSV export, a configured test script plus a non-empty name skips the
                // dialog and saves under the data folder.
                if (general.TestScript != Configurations.General.Script.None && strFileName.Length > 0)
                {
                    fileDialog.FileName = System.IO.Path.Combine(Miscellaneous.DataPath(), strFileName);
                }
                else
                {
                    if (fileDialog.ShowDialog() != DialogResult.OK)
                    {
                        fileDialog.FileName = "";
                    }
                }

                if (fileDialog.FileName.Length > 0)
                {
                    // Bmp is the default, so a name matching none of the suffixes below, compared
                    // case-sensitively, is saved as a bitmap.
                    Dundas.Charting.WinControl.ChartImageFormat format = Dundas.Charting.WinControl.ChartImageFormat.Bmp;

                    if (fileDialog.FileName.EndsWith("bmp"))
                    {
                        format = Dundas.Charting.WinControl.ChartImageFormat.Bmp;
                    }
                    else if (fileDialog.FileName.EndsWith("jpg"))
                    {
                        format = Dundas.Charting.WinControl.ChartImageFormat.Jpeg;
                    }
                    else if (fileDialog.FileName.EndsWith("emf"))
                    {
                        format = Dundas.Charting.WinControl.ChartImageFormat.Emf;
                    }
                    else if (fileDialog.FileName.EndsWith("gif"))
                    {
                        format = Dundas.Charting.WinControl.ChartImageFormat.Gif;
                    }
                    else if (fileDialog.FileName.EndsWith("png"))
                    {
                        format = Dundas.Charting.WinControl.ChartImageFormat.Png;
                    }
                    else if (fileDialog.FileName.EndsWith("tif"))
                    {
                        format = Dundas.Charting.WinControl.ChartImageFormat.Tiff;
                    }

                    // The chart is saved at its current state, so an unchanged chart gives the
                    // same image for the same name and format.
                    this.chartMain.SaveAsImage(fileDialog.FileName, format);
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("MainGraphic", "ExportToImage", ex);
            }
        }

        /// <summary>
        /// Copia el control MainGraphic al portapapeles
        /// </summary>
        private void mnuItCopy_Click(object sender, EventArgs e)
        {
            try
            {

                // The clustering view is copied from the screen, so the copy includes the controls
                // around the chart in the panel. Other chart types are drawn by the chart
                // component itself.
                if (mActualTypeGraphic != TypeOfChart.Clustering)
                {
                    // The chart is first rendered into this memory stream as BMP, and the Bitmap
                    // is then built from that stream.
                    System.IO.MemoryStream ms = new System.IO.MemoryStream();

                    // Guardar como imagen en un stream en memoria
                    this.chartMain.SaveAsImage(ms, System.Drawing.Imaging.ImageFormat.Bmp);

                    // Generar un objeto gráfico a partir del stream de memoria
                    Bitmap b = new Bitmap(ms);
                    // establecerlo en el portapapeles
                    Clipboard.SetDataObject(b);
                }
                else
                {
                    // Actualizar gráfica 
                    this.Refresh();

                    
                    // CaptureScreen replaces memoryImage. If it fails, it only reports the error,
                    // so the clipboard gets whatever memoryImage held before.
                    CaptureScreen();

                    // The false argument leaves the image on the clipboard only while the
                    // application is running.
                    Clipboard.SetDataObject(memoryImage, false);

                   
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("MainGraphic", "mnuItCopy_Click", ex);
            }
        }

        /// <summary>
        /// Visualiza una preview del  control MainGraphic
        /// </summary>
        private void mnuItPreview_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The clustering view is previewed from a screen capture through its own print
                // document, not the chart component's printing.
                if (mActualTypeGraphic != TypeOfChart.Clustering)
                {
                    this.chartMain.Printing.PrintPreview();
                }
                else
                {
                    // Actualizar gráfica 
                    this.Refresh();

                    // Capturar visualización 
                    CaptureScreen();

                    // printDocumentClust's PrintPage handler draws memoryImage, so the capture
                    // just above must come first.
                    printPreviewDialogClust.Document = printDocumentClust;

                    // Landscape is set through the document's default settings, so later direct
                    // prints inherit it too.
                    printPreviewDialogClust.Document.DefaultPageSettings.Landscape = true;

                    printPreviewDialogClust.ShowDialog();

                   
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("MainGraphic", "mnuItPreview_Click", ex);
            }
        }


        /// <summary>
        /// Visualiza del cuadro de configuración de impresión
        /// </summary>
        private void mnuItSetupConfig_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only the chart component's page setup is shown. The clustering print path sets
                // its own orientation.
                this.chartMain.Printing.PageSetup();
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("MainGraphic", "mnuItSetupConfig_Click", ex);
            }
        }

        /// <summary>
        /// Imprime el control MainGraphic
        /// </summary>
        private void mnuItPrint_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (mActualTypeGraphic != TypeOfChart.Clustering)
                {
                    // true shows the print dialog first.
                    this.chartMain.Printing.Print(true);
                }
                else
                {
                    // Actualizar gráfica 
                    this.Refresh();

                    // Capturar visualización 
                    CaptureScreen();

                    // Orientation is forced on each print, whatever the page setup dialog chose.
                    printDocumentClust.DefaultPageSettings.Landscape = true;

                    // Mono's print preview leaves its own controller on the document, which would take this print.
                    printDocumentClust.PrintController = new StandardPrintController();
                    // The page is drawn by printDocumentClust_PrintPage from the image captured
                    // just above.
                    printDocumentClust.Print();


                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("MainGraphic", "mnuItPrint_Click", ex);
            }
        }
        #endregion
        #region Eventos gráfico personalizado
        /// <summary>
        /// Draws memoryImage scaled by the smaller of the width and height ratios, so it keeps its
        /// aspect and fits the margins. Example: margins 1000×700 and an image of 800×400 give k =
        /// min(1.25, 1.75) = 1.25, so it is drawn 1000×500 at a y offset of 100. HasMorePages stays
        /// false, so only one page is printed.
        /// </summary>
        void printDocumentClust_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                // Fits the captured image into the margins, centred (Mono gives the page bounds
                // unturned in landscape).
                Rectangle m = e.MarginBounds;
                float k = Math.Min((float)m.Width / memoryImage.Width, (float)m.Height / memoryImage.Height);
                e.Graphics.DrawImage(memoryImage, m.X + (m.Width - memoryImage.Width * k) / 2, m.Y + (m.Height - memoryImage.Height * k) / 2, memoryImage.Width * k, memoryImage.Height * k);
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("MainGraphic", "printDocumentClust_PrintPage", ex);
            }
           
        }
        #endregion
        #region funciones
        /// <summary>
        /// Capturar pantalla de panel
        /// </summary>
        private void CaptureScreen()
        {
            try
            {
                // The popup's visibility is remembered so that it can be shown again only if it
                // was visible before.
                bool visible = this.tlsPopup.Visible;

                // ocultar controles flotantes, and the File menu, still open while its item's click runs
                this.tbtnExportFile.HideDropDown();
                // Floating controls are hidden so they do not appear in the captured pixels.
                this.tlsPopup.Visible = false;
                this.lblClusterLevels.Visible = false;
                this.nudClusterLevels.Visible = false;

                // presentar los cambios realizados: all painted before the screen is copied
                this.Refresh();
                // DoEvents lets pending paint messages run, so the hidden controls are really gone
                // from the screen before the copy.
                Application.DoEvents();

                using (System.Drawing.Graphics myGraphics = this.pnlGraphic.CreateGraphics())
                {
                    Size s = this.pnlGraphic.Size;

                    // The new bitmap takes its resolution from the panel's graphics and is the
                    // panel's size. A zero size makes this constructor throw, which the catch
                    // reports.
                    memoryImage = new Bitmap(s.Width, s.Height, myGraphics);

                    // Copies the panel's pixels from the screen into the bitmap (as gdi32 BitBlt,
                    // which is Windows-only, did). Any window covering the panel is copied too.
                    using (System.Drawing.Graphics memoryGraphics = Graphics.FromImage(memoryImage))
                    {
                        // Copies from the screen point of the panel's top-left corner to the
                        // bitmap's origin.
                        memoryGraphics.CopyFromScreen(this.pnlGraphic.PointToScreen(Point.Empty), Point.Empty, s);
                    }
                }

                // reaparecer controles flotantes
                if (visible)
                {
                    this.tlsPopup.Visible = true;
                    this.tlsPopup.BringToFront();
                }

                // The cluster level label and up-down control are always shown again, whatever
                // their visibility was before.
                this.lblClusterLevels.Visible = true;
                this.nudClusterLevels.Visible = true;
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("MainGraphic", "CaptureScreen", ex);
            }
        }


        /// <summary>
        /// Rellena el gráfico
        /// </summary>
        /// <param name="etapa">última etapa a considerar</param>
        /// <param name="paintDays">boolean a false si no quieres que se pinten días</param>
        private void FillGraph(int etapa, Clustering g, int NDIAS, int NHORAS, bool force, bool paintDays)
        {
            try
            {
                // Selects the row of stepVector for this step. The series enabled for display are
                // the ones marked in that row.
                int nSerUsed = NDIAS - etapa;

                // Both arrays have NHORAS slots, but the label loop below writes indices 0 to 23,
                // so NHORAS must be at least 24.
                double[] dY = new double[NHORAS];
                string[] dX = new string[NHORAS];

                // With paintDays or no centroids, all twelve calendars get their first colours
                // back before any recolouring.
                if (paintDays || NDIAS == 0)
                {
                    // Deja los días como fueron coloreados inicialmente
                    for (int i = 0; i < 12; i++)
                    {
                        calendars[i].RestoreColors();
                    }
                }

                // no pintar la gráfica hasta suspensión el layout
                this.chartMain.SuspendLayout();

                // Insertar series nuevas (si es que no están ya insertadas) 
                // No borramos explicitamente las anteriores, pues podrían seguir siendo tratadas por el usuario
                // Cuando se intenten destruir los centroides n si hay registros pasaremos solo un record -> WARNING
                if (NDIAS == 0) // Se han destruido todos los centroides
                {
                    // Reseteo del gráfico
                    this.chartMain.Series.Clear();
                    // With no centroids the series are cleared and the chart is disabled; the rest
                    // of the method is skipped.
                    this.chartMain.Enabled=false;
                }
                else
                {
                    Configurations.General general = new General();
                    general.Load();
                    // Rotates the hour labels so the working day starts at index 0. With
                    // StartWorkingTime 6, desp is i-6 modulo 24, so dX[0] is "6h", dX[18] is "0h"
                    // and dX[23] is "5h".
                    int despl = 24 - general.StartWorkingTime;

                    int desp;

                    for (int i = general.StartWorkingTime; i <= general.StartWorkingTime + 23; i++)
                    {
                        desp = (i + despl) % 24;
                        dX[desp] = (i % 24).ToString("0") + "h";
                    }
                    
                    // The chart holds NDIAS day series plus NDIAS-1 merged series, so 2*NDIAS-1 in
                    // total. The checks below change the existing collection only when its count
                    // differs or force is set.
                    this.chartMain.Enabled = true;

                    // Si la gráfica contiene series de más -> eliminarlas
                    if (this.chartMain.Series.Count > 2 * NDIAS - 1)
                    {
                        // Only the single last series is removed here, so a count two or more
                        // above target still differs when checked below.
                        this.chartMain.Series.RemoveAt(this.chartMain.Series.Count - 1);
                    }
                    // Las series no incluyen la serie del centroide -> añadir series
                    if (this.chartMain.Series.Count != 2 * NDIAS - 1 || force)
                    {
                        // si tenemos todas las series del centroide y force -> NO BORRAMOS LA ÚLTIMA
                        if (this.chartMain.Series.Count == 2 * NDIAS && !force)
                        {
                            // quitamos la última el serie del centrora
                            this.chartMain.Series.RemoveAt(this.chartMain.Series.Count - 1);
                        }
                        else
                        {
                            // The series are rebuilt from scratch as hidden lines named
                            // "S0".."S(2*NDIAS-2)". Only those in the current step are enabled
                            // later.
                            this.chartMain.Series.Clear();
                            // añadimos (2*NDIAS-1) series, curvas, todas deshabilitadas
                            for (int i = 0; i < 2 * NDIAS - 1; i++)
                            {
                                this.chartMain.Series.Add("S" + i.ToString());
                                this.chartMain.Series[i].Type = Dundas.Charting.WinControl.SeriesChartType.Line;
                                ((Dundas.Charting.WinControl.DataPointAttributes)(this.chartMain.Series[i])).BorderWidth = 1;
                                this.chartMain.Series[i].ShadowColor = System.Drawing.Color.FromArgb(128, 0, 0);
                                this.chartMain.Series[i].ShadowOffset = 1;
                                this.chartMain.Series[i].Enabled = false;
                            }
                        }

                    }
                    else
                    {
                        // deshabilitar curvas
                        for (int i = 0; i < this.chartMain.Series.Count; i++)
                        {
                            // With the right count and no force the series are kept but all
                            // hidden, so the loop below re-enables just the current step's series.
                            this.chartMain.Series[i].Enabled = false;
                        }
                    }

                    // Calcular todos los días seleccionados en cada serie individual
                    bool[][] composedByVector = g.ObtainVectorComposedBy();
                    // Calcular el días incluidos en el Centroide concreto (a partir de la etapa actual)
                    bool[][] stepVector = g.ObtainStepComposedBy();
                    // Obtenenemos los vectores involucrados
                    double[][] vector = g.ObtainVectorValues();

                    // Looks at up to seven of the last stepVector rows, NDIAS-1 down to
                    // limiteInferior+1, and at every series marked in them, keeping the largest
                    // hourly value. With NDIAS 10 this covers rows 9 to 3.
                    double maximo = 0;
                    int limiteInferior = (NDIAS - 1 - 7) < 0 ? 0 : (NDIAS - 1 - 7);
                    for (int i = NDIAS - 1; i > limiteInferior; i--)   // Sólo necesitamos calcular los máximos del último bloque generado
                    {
                        // No sólo serán interesantes las series finales de cada iteración, sino que entre las iteraciones
                        // podrán haber valores que se salgan de los máximos de las gráficas iniciales
                        for (int j = 0; j < 2 * NDIAS - 1; j++)
                        {
                            if (stepVector[i][j])
                            {
                                for (int k = 0; k < NHORAS; k++)
                                {
                                    maximo = (vector[j][k] > maximo) ? vector[j][k] : maximo;
                                }
                            }
                        }
                    }

                    // AutoScroll On 
                    this.chartMain.ChartAreas[0].AxisY.Maximum = System.Double.NaN;
                    // Setting both Y limits to NaN returns the axis to automatic scaling.
                    this.chartMain.ChartAreas[0].AxisY.Minimum = System.Double.NaN;

                    // Añadir parámetros a todas las series incluidas en la etapa actual
                    for (int i = 0; i < 2 * NDIAS - 1; i++)
                    {
                        // Only series marked in the current step get data and are shown; the rest
                        // stay hidden from above.
                        if (stepVector[nSerUsed][i])
                        {

                            for (int j = 0; j < NHORAS; j++)
                            {
                                // Rounds each value to two decimals by formatting and parsing it
                                // back. Both steps use the current culture, so the decimal
                                // separator matches.
                                dY[j] = System.Convert.ToDouble(vector[i][j].ToString("0.00"));
                            }
                            // The rotated hour labels from dX become the X values and dY the Y
                            // values. The same dY array is refilled for each series.
                            this.chartMain.Series[i].Points.DataBindXY(dX, new System.Array[] { dY });

                            // The "#VALY" tooltip set on each point below shows that point's Y
                            // value.
                            this.chartMain.Series[i].Enabled = true;

                            for (int j = 0; j < this.chartMain.Series[i].Points.Count; j++)
                            {
                                ((Dundas.Charting.WinControl.DataPointAttributes)(this.chartMain.Series[i].Points[j])).ToolTip = "#VALY";
                            }


                        }

                    }

                    // Pinta líneas de colores alrdedor de los centroides calculados
                    PintaSeries(etapa);

                    // reset opciones de menú
                    this.mnuItCalenDay.Checked = false;
                    this.mnuItCalenDay.Text = Languages.Language.Messages["MNU_SELECTDAY"];

                    // Permite recalcular la leyenda de valores
                    this.chartMain.ChartAreas[0].ReCalc();

                    // pintar ahora la gráfica
                    this.chartMain.ResumeLayout();

                    // Si se solicita, pintar días coloreados asociados a Centroides
                    if (paintDays)
                    {
                        // Pinta calendarios con colores
                        for (int i = 0; i < 2 * NDIAS - 1; i++)
                        {
                            if (stepVector[nSerUsed][i])
                            {
                                // Series below NDIAS map one-to-one to a day in fechas. Higher
                                // series are merged groups, and their member days come from
                                // composedByVector[i - NDIAS].
                                if (i < NDIAS)
                                {
                                    // Characters 4-5 of a fechas entry are read as the month and
                                    // 6-7 as the day; the same layout is used for the excluded
                                    // days.
                                    int mes = System.Convert.ToInt32(fechas[i].Substring(4, 2));
                                    int dia = System.Convert.ToInt32(fechas[i].Substring(6, 2));
                                    PintaDia(mes, dia, this.chartMain.Series[i].Color);
                                }
                                else
                                {
                                    // j maps a merged series to its row in composedByVector. Each
                                    // true entry k marks the day fechas[k] as a member, and that
                                    // day is painted in the merged series' colour.
                                    for (int j = i - NDIAS, k = 0; k < composedByVector[j].Length; k++)
                                    {
                                        if (composedByVector[j][k])
                                        {
                                            int mes2 = System.Convert.ToInt32(fechas[k].Substring(4, 2));
                                            int dia2 = System.Convert.ToInt32(fechas[k].Substring(6, 2));
                                            PintaDia(mes2, dia2, this.chartMain.Series[i].Color);
                                        }
                                    }
                                }
                            }
                        }

                        // Pinta días excluidos del análisis de CLUSTERS
                        if (this.excludedDays != null)
                        {
                            // Excluded days are painted light grey after the centroid colours, so
                            // they win when a day appears in both.
                            for (int i = 0; i < this.excludedDays.Count; i++)
                            {
                                string dia = (string)this.excludedDays[i];
                                int mes = System.Convert.ToInt32(dia.Substring(4, 2));
                                int diaN = System.Convert.ToInt32(dia.Substring(6, 2));
                                PintaDia(mes, diaN, Color.LightGray);
                            }
                        }
                    }
                }                
            }
            catch (Exception ex)
            {
                // Any failure is only reported. If it happens after SuspendLayout, the
                // ResumeLayout call above is never reached.
                MisarelMessages.MsgError.UnexpectedError("MainGraphic", "FillGraph", ex);
            }
        }
        #endregion
    }
}
