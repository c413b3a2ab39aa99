/*
 * Handles the calendar side of the cluster chart. Clicks on the month calendars store the chosen
 * day, and menu items then mark that day, highlight its cluster, exclude days or clusters from
 * clustering, or restore them; further handlers serve the cluster-level selector and the zoom and
 * detail controls. BuscaFecha turns a day into its index in fechas, which is also that day's chart
 * series: indexes totalDias to 2*totalDias-2 are merged clusters, and slot 2*totalDias-1 holds an
 * optional dashed single-day overlay. Excluding or re-including days edits the yyyyMMdd keys in
 * excludedDays and reclusters at level 1. The selector is then stepped back up with painting held
 * off through its Tag, and zoom and detail changes go through a hidden ChartParams form or the
 * saved chart configuration.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;

using Dundas.Charting.WinControl;

using PeCoGraphDataBusinessLayer;

namespace DrabeTo {
    public partial class MainGraphic : UserControl {

        /// <summary>
        /// Draws the 24 hourly values of the given day as a dashed black overlay series named
        /// S&lt;index&gt;_only and, when border is set, frames that day on its calendar. It returns
        /// true only when an overlay was added, and false when the day was already the overlay, is
        /// not in fechas, or an error was logged.
        /// </summary>
        private bool MarcaDia(int month, int day, bool border) {
            bool blnRet = false;

            try {
                double[] vy = new double[24];
                string[] vx = new string[24];
                string strSerieName = "";
                int seriesIndex = BuscaFecha(day, month);

                // Indexes 0 to 2*totalDias-2 are the day and cluster series, so a series past them
                // is the single-day overlay; with 10 days it sits at index 19. Its name is kept
                // before removal so the toggle test below can compare it.
                if (chartMain.Series.Count > (2 * totalDias) - 1) {
                    strSerieName = chartMain.Series[2 * totalDias - 1].Name;
                    chartMain.Series.RemoveAt(2 * totalDias - 1);
                }

                // Marking works as a toggle. If the overlay just removed belongs to this same day,
                // nothing is added and false is returned, so a second call on a marked day clears
                // it. An index of -1 means the day is not in the loaded range.
                if (strSerieName != "S" + seriesIndex.ToString() + "_only" && seriesIndex > -1) {
                    // The name carries the day index, which is what the toggle test matches on.
                    chartMain.Series.Add("S" + seriesIndex.ToString() + "_only");
                    chartMain.Series[chartMain.Series.Count - 1].Type = SeriesChartType.Line;
                    chartMain.Series[chartMain.Series.Count - 1].BorderStyle = ChartDashStyle.Dash;
                    chartMain.Series[chartMain.Series.Count - 1].Color = Color.FromArgb(0, 0, 0);
                    chartMain.Series[chartMain.Series.Count - 1].BorderWidth = 2;
                    chartMain.Series[chartMain.Series.Count - 1].ShadowColor = Color.FromArgb(128, 0, 0);
                    chartMain.Series[chartMain.Series.Count - 1].ShadowOffset = 1;
                    // With the "#" format each hourly value is labelled as a whole number, and a
                    // value of 0 gets an empty label.
                    chartMain.Series[chartMain.Series.Count - 1].ShowLabelAsValue = true;
                    chartMain.Series[chartMain.Series.Count - 1].LabelFormat = "#";
                    chartMain.Series[chartMain.Series.Count - 1].Enabled = true;

                    // Rows of the vector values are indexed like the day series, so row seriesIndex
                    // holds that day's 24 hourly readings.
                    double[][] values = clustering.ObtainVectorValues();

                    // X labels are the hour numbers 0 to 23 as strings, paired with the values
                    // copied from the day's row.
                    for (int i = 0; i < 24; i++) {
                        vx[i] = i.ToString();
                        vy[i] = values[seriesIndex][i];
                    }
                    chartMain.Series[chartMain.Series.Count - 1].Points.DataBindXY(
                        vx, vy
                    );
                    chartMain.Series[chartMain.Series.Count - 1].ToolTip = "#VALY";

                    // BorderDay only runs once the overlay exists, so an exception above leaves
                    // the calendar unframed.
                    if (border) {
                        BorderDay(month, day, Color.Black);
                    }
                    blnRet = true;
                }
            }
            catch (Exception e) {
                blnRet = false;
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                    "MainGraphic",
                    "RestauraCalendario",
                    e
                );
            }
            return blnRet;
        }

        /// <summary>
        /// Highlights the series that stands for the given day at the selected cluster level and
        /// fades the other enabled day and cluster series, leaving the overlay alone. The day's own
        /// series is chosen when it is still on its own at this level, otherwise the merged series
        /// that holds it.
        /// </summary>
        private void MarcaSerie(int month, int day) {
            try {
                int sel = 0;
                bool[][] composedBy;
                int toSelect;

                // RestoreClusters runs before any new highlighting, the same step
                // RemoveSelectGroup uses to clear a group selection.
                RestoreClusters();

                int seriesIndex = BuscaFecha(day, month);
                if (seriesIndex != -1) {
                    // The selector value picks the row totalDias - clusterLevel of the step table:
                    // with 10 days, level 1 reads row 9 and level 10 reads row 0.
                    int clusterLevel = Convert.ToInt32(nudClusterLevels.Value);

                    composedBy = clustering.ObtainStepComposedBy();

                    bool[][] composedByVector = clustering.ObtainVectorComposedBy();

                    // A true entry at the day's own index means the day is drawn as its own series
                    // at this level, so that series gets bold labels and markers.
                    if (composedBy[totalDias - clusterLevel][seriesIndex] == true) {
                        chartMain.Series[seriesIndex].ShowLabelAsValue = true;
                        chartMain.Series[seriesIndex].LabelFormat = "00";
                        chartMain.Series[seriesIndex].Font = new Font(chartMain.Series[seriesIndex].Font, FontStyle.Bold);
                        chartMain.Series[seriesIndex].MarkerStyle = MarkerStyle.Circle;
                        chartMain.Series[seriesIndex].MarkerSize = 3;
                        chartMain.Series[seriesIndex].BorderWidth = 2;
                        chartMain.Series[seriesIndex].LabelFormat = "#";
                        chartMain.Series[seriesIndex].MarkerColor = Color.Black;

                        sel = seriesIndex;
                    }
                    else {
                        toSelect = 0;
                        // Only merged series are scanned. With 10 days that is indexes 10 to 18,
                        // and row i - 10 of the vector table lists the days in series i.
                        for (int i = totalDias; i < 2 * totalDias - 1; i++) {
                            if (composedBy[totalDias - clusterLevel][i] == true) {
                                // Because i starts at totalDias, j is i - totalDias on every pass.
                                int j = (i < totalDias) ? i : i - totalDias;
                                if (composedByVector[j][seriesIndex] == true) {
                                    // The row holds the day itself, so toSelect becomes i here.
                                    for (int s = 0; s < composedByVector[j].Length; s++) {
                                        if (composedByVector[j][s] == true) {
                                            toSelect = i;
                                        }
                                    }
                                    // The first visible cluster that holds the day wins;
                                    // DeleteSerie keeps scanning instead.
                                    break;
                                }
                            }
                        }

                        chartMain.Series[toSelect].ShowLabelAsValue = true;
                        chartMain.Series[toSelect].LabelFormat = "00";
                        chartMain.Series[toSelect].Font = new Font(chartMain.Series[toSelect].Font, FontStyle.Regular);
                        chartMain.Series[toSelect].MarkerStyle = MarkerStyle.Circle;
                        chartMain.Series[toSelect].MarkerSize = 3;
                        chartMain.Series[toSelect].LabelFormat = "#";
                        chartMain.Series[toSelect].BorderWidth = 2;
                        chartMain.Series[toSelect].MarkerColor = Color.Black;

                        sel = toSelect;
                    }

                    // The overlay is skipped by its _only name and only sel keeps its strong
                    // colour. A series whose colour is not one of the seven in BrightnessColor
                    // keeps its colour.
                    for (int i = 0; i < chartMain.Series.Count; i++) {
                        if (i != sel && chartMain.Series[i].Name.IndexOf("_only") < 0 && chartMain.Series[i].Enabled) {
                            Color col = chartMain.Series[i].Color;
                            chartMain.Series[i].Color = BrightnessColor(col, true);
                        }
                    }
                }
            }
            catch (Exception e) {
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                    "MainGraphic",
                    "MarcaSerie",
                    e
                );
            }
        }


        /// <summary>
        /// Adds to excludedDays the date keys that the given day stands for at the current level:
        /// its own date when it is shown alone, or every member date of each visible cluster
        /// holding it. No reclustering happens here; mnuItCalenDelCluster does that afterwards.
        /// </summary>
        private void DeleteSerie(int month, int day) {
            try {
                int seriesIndex = BuscaFecha(day, month);
                if (seriesIndex != -1) {
                    // With no list nothing is recorded; mnuItCalenDelCluster creates the list
                    // before calling.
                    if (excludedDays != null) {
                        int clusterLevel = Convert.ToInt32(nudClusterLevels.Value);
                        bool[][] composedBy = clustering.ObtainStepComposedBy();
                        bool[][] composedByVector = clustering.ObtainVectorComposedBy();

                        // fechas entries are the same yyyyMMdd keys the calendar menus build, so
                        // mnuItCalenAddDay can match dates excluded here.
                        if (composedBy[totalDias - clusterLevel][seriesIndex] == true) {
                            excludedDays.Add(fechas[seriesIndex]);
                        }
                        else {
                            // This is the scan from MarcaSerie without the break: each visible
                            // merged series whose member row holds the day contributes all of its
                            // days.
                            for (int i = totalDias; i < 2 * totalDias - 1; i++) {
                                if (composedBy[totalDias - clusterLevel][i] == true) {
                                    int j = (i < totalDias) ? i : i - totalDias;
                                    if (composedByVector[j][seriesIndex] == true) {
                                        for (int s = 0; s < composedByVector[j].Length; s++) {
                                            // The IndexOf check stops a date already excluded from
                                            // being added again.
                                            if (composedByVector[j][s] == true && excludedDays.IndexOf(fechas[s]) < 0) {
                                                excludedDays.Add(fechas[s]);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception e) {
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                    "MainGraphic",
                    "DeleteSerie",
                    e
                );
            }
        }

        /// <summary>
        /// Maps seven series colours to pale tints when mode is true and back when it is false; any
        /// other colour comes back unchanged. Dark red and red get tints one step apart (192
        /// against 193), as do purple and magenta, so each tint maps back to exactly one colour.
        /// System.Drawing Color equality also compares how a colour was made, so a named colour
        /// such as Color.Red does not match FromArgb(255, 0, 0).
        /// </summary>
        private Color BrightnessColor(Color c, bool mode) {
            Color ret = c;
            try {
                if (mode) {
                    // Example: (128, 0, 0) fades to (255, 192, 192), and mode false turns that
                    // back into (128, 0, 0).
                    if (c == Color.FromArgb(128, 0, 0))
                        ret = Color.FromArgb(255, 192, 192);
                    if (c == Color.FromArgb(255, 0, 0))
                        ret = Color.FromArgb(255, 193, 193);
                    if (c == Color.FromArgb(128, 0, 128))
                        ret = Color.FromArgb(255, 192, 255);
                    if (c == Color.FromArgb(0, 0, 128))
                        ret = Color.FromArgb(193, 193, 255);
                    if (c == Color.FromArgb(255, 153, 0))
                        ret = Color.FromArgb(255, 255, 193);
                    if (c == Color.FromArgb(0, 128, 0))
                        ret = Color.FromArgb(193, 255, 193);
                    if (c == Color.FromArgb(255, 0, 255))
                        ret = Color.FromArgb(255, 193, 255);
                }
                else {
                    if (c == Color.FromArgb(255, 192, 192))
                        ret = Color.FromArgb(128, 0, 0);
                    if (c == Color.FromArgb(255, 193, 193))
                        ret = Color.FromArgb(255, 0, 0);
                    if (c == Color.FromArgb(255, 192, 255))
                        ret = Color.FromArgb(128, 0, 128);
                    if (c == Color.FromArgb(193, 193, 255))
                        ret = Color.FromArgb(0, 0, 128);
                    if (c == Color.FromArgb(255, 255, 193))
                        ret = Color.FromArgb(255, 153, 0);
                    if (c == Color.FromArgb(193, 255, 193))
                        ret = Color.FromArgb(0, 128, 0);
                    if (c == Color.FromArgb(255, 193, 255))
                        ret = Color.FromArgb(255, 0, 255);
                }
            }
            catch (Exception e) {
                ret = c;
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                    "MainGraphic",
                    "BrightnessColor",
                    e
                );
            }
            return ret;
        }

        /// <summary>
        /// Returns the index in fechas of the date built from mes and dia, which is also that day's
        /// chart series, or -1 when fechas is null, the date is not loaded, or an error is logged.
        /// </summary>
        private int BuscaFecha(int dia, int mes) {
            int iRet = -1;
            try {
                if (fechas != null) {
                    int actualYear;
                    // The view may cross a year end. The year comes from monthSelected: a month at
                    // or after the start month of dtFrom1 takes its year, and an earlier month
                    // takes the next one. With a view starting in October, a click in March looks
                    // in the following year.
                    if (monthSelected >= mactualViewInterval.dtFrom1.Month) {
                        actualYear = mactualViewInterval.dtFrom1.Year;
                    }
                    else {
                        actualYear = mactualViewInterval.dtFrom1.Year + 1;
                    }

                    // Builds the key compared with fechas; mes 3 and dia 5 give a key ending in
                    // 0305.
                    string cad = actualYear.ToString("0000") + mes.ToString("00") + dia.ToString("00");
                    for (int i = 0; i < fechas.Length; i++) {
                        if (cad == fechas[i]) {
                            iRet = i;
                            break;
                        }
                    }
                }
            }
            catch (Exception e) {
                iRet = -1;
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                    "MainGraphic",
                    "BuscaFecha",
                    e
                );
            }
            return iRet;
        }

        /// <summary>
        /// Redraws the chart for the level in nudClusterLevels, after clearing the group selection
        /// check and calling RestoreClusters. paint reaches FillGraph and decides whether
        /// RestauraCalendario runs. Nothing is drawn while clusterized is false.
        /// </summary>
        private void ChangeClusterLevel(bool paint) {
            try {
                mnuItCalenSelect.Checked = false;

                if (clusterized) {
                    RestoreClusters();

                    if (paint) {
                        RestauraCalendario();
                    }

                    // 24 is the count of hourly values per day, matching the overlay width in
                    // MarcaDia.
                    FillGraph(Convert.ToInt32(nudClusterLevels.Value), clustering, totalDias, 24, false, paint);
                }
            }
            catch (Exception e) {
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                    "MainGraphic",
                    "ChangeClusterLevel",
                    e
                );
            }
        }

        #region Events Handlers

        #region Events Handlers de los calendarios

        /// <summary>
        /// Only records the clicked day, month and year from the calendar that raised the event,
        /// for the menu items to use. A sender that is not a ZensaNor.Calendar fails the cast and
        /// the error is logged.
        /// </summary>
        private void calendar_ClickDayEvent(object sender, int day, MouseButtons mousebutton) {
            try {
                daySelected = day;
                monthSelected = ((ZensaNor.Calendar)sender).SelectedDate.Month;
                yearSelected = ((ZensaNor.Calendar)sender).SelectedDate.Year;
            }
            catch (Exception e) {
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                    "MainGraphic",
                    "calendar_ClickDayEvent",
                    e
                );
            }
        }

        #endregion

        #region Events Handlers del selector de niveles de clusters

        /// <summary>
        /// Tag carries the paint flag. Null or true repaints, and false lets the exclusion handlers
        /// step through levels without redrawing the calendar each time.
        /// </summary>
        private void nudClusterLevels_ValueChanged(object sender, EventArgs e) {
            try {
                bool paint = true;
                if (nudClusterLevels.Tag != null) {
                    paint = (bool)nudClusterLevels.Tag;
                }
                ChangeClusterLevel(paint);
            }
            catch (Exception ex) {
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                    "MainGraphic",
                    "nudClusterLevels_ValueChanged",
                    ex
                );
            }
        }


        /// <summary>
        /// Every character is marked handled, so the level can't be typed into the box.
        /// </summary>
        private void nudClusterLevels_KeyPress(object sender, KeyPressEventArgs e) {
            try {
                e.Handled = true;
            }
            catch (Exception ex) {
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                    "MainGraphic",
                    "nudClusterLevels_KeyPress",
                    ex
                );
            }
        }

        /// <summary>
        /// Key-down events are swallowed as well as KeyPress.
        /// </summary>
        private void nudClusterLevels_KeyDown(object sender, KeyEventArgs e) {
            try {
                e.Handled = true;
            }
            catch (Exception ex) {
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                    "MainGraphic",
                    "nudClusterLevels_KeyDown",
                    ex
                );
            }
        }
        #endregion

        #region Events Handlers de los items de menu flotante

        #region Events Handlers de los items del Menu Calendario

        /// <summary>
        /// Replaces any earlier group highlight with the one for the clicked day. The call waits
        /// until both a month and a day have been set.
        /// </summary>
        private void mnuItCalenSelect_Click(object sender, EventArgs e) {
            try {
                RemoveSelectGroup();

                if (monthSelected > 0 && daySelected > 0) {
                    MarcaSerie(monthSelected, daySelected);
                    mnuItCalenSelect.Checked = true;
                }
            }
            catch (Exception ex) {
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                    "MainGraphic",
                    "mnuItCalenSelect_Click",
                    ex
                );
            }
        }

        /// <summary>
        /// Leaves the clicked day overlaid either way. When a day was already marked, each of the
        /// two calls clears the overlay and marks the clicked day again.
        /// </summary>
        private void calendar_DoubleClickDayEvent(object sender, EventArgs e) {
            try {
                if (mnuItCalenDay.Checked) {
                    mnuItCalenDay_Click(sender, e);
                }
                mnuItCalenDay_Click(sender, e);
            }
            catch (Exception ex) {
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                    "MainGraphic",
                    "calendar_DoubleClickDayEvent",
                    ex
                );
            }
        }

        /// <summary>
        /// Marks the clicked day with the dashed overlay and a calendar border, and puts its short
        /// date into the menu text. RemoveSelectDay runs first, so any earlier overlay and check
        /// are gone before MarcaDia runs.
        /// </summary>
        private void mnuItCalenDay_Click(object sender, EventArgs e) {
            try {
                RemoveSelectDay();

                // With totalDias at 0 there are no series to mark, so nothing happens.
                if (totalDias > 0 && monthSelected > 0 && daySelected > 0) {
                    // Borders are cleared on all twelve month calendars before MarcaDia draws the
                    // new one.
                    for (int m = 0; m < 12; m++) {
                        calendars[m].SelectedDayWithBorder = 0;
                    }

                    string opt = Languages.Language.Messages["MNU_SELECTDAY"] + " (" + (new DateTime(yearSelected, monthSelected, daySelected).ToShortDateString()) + ")";

                    if (mnuItCalenDay.Checked && opt == mnuItCalenDay.Text) {
                        mnuItCalenDay.Checked = false;
                        mnuItCalenDay.Text = Languages.Language.Messages["MNU_SELECTDAY"];
                        MarcaDia(monthSelected, daySelected, false);
                    }
                    else if (MarcaDia(monthSelected, daySelected, true)) {
                        // The check and dated text are set only when MarcaDia reports that an
                        // overlay was added.
                        mnuItCalenDay.Checked = true;
                        mnuItCalenDay.Text = Languages.Language.Messages["MNU_SELECTDAY"] + " (" + (new DateTime(yearSelected, monthSelected, daySelected).ToShortDateString()) + ")";
                    }
                }
            }
            catch (Exception ex) {
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                    "MainGraphic",
                    "mnuItCalenDay_Click",
                    ex
                );
            }
        }

        /// <summary>
        /// Clears both kinds of selection: the cluster highlight and the single-day overlay.
        /// </summary>
        private void mnuItRemoveSelection_Click(object sender, EventArgs e) {
            try {
                RemoveSelectGroup();
                RemoveSelectDay();
            }
            catch (Exception ex) {
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                   "MainGraphic",
                   "mnuItRemoveSelection_Click",
                   ex
                );
            }
        }

        /// <summary>
        /// Acts only while the day item is checked. It resets the item's text, removes the series
        /// at slot 2*totalDias-1 if there is one, and clears every calendar border.
        /// </summary>
        private void RemoveSelectDay() {
            try {
                if (mnuItCalenDay.Checked) {
                    mnuItCalenDay.Checked = false;
                    mnuItCalenDay.Text = Languages.Language.Messages["MNU_SELECTDAY"];

                    if (chartMain.Series.Count > (2 * totalDias) - 1) {
                        chartMain.Series.RemoveAt(2 * totalDias - 1);
                    }

                    for (int m = 0; m < 12; m++) {
                        calendars[m].SelectedDayWithBorder = 0;
                    }
                }
            }
            catch (Exception ex) {
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                   "MainGraphic",
                   "RemoveSelectGroup",
                   ex
                );
            }
        }

        /// <summary>
        /// With mnuItCalenSelect unchecked this does nothing.
        /// </summary>
        private void RemoveSelectGroup() {
            try {
                if (mnuItCalenSelect.Checked) {
                    mnuItCalenSelect.Checked = false;
                    RestoreClusters();
                }
            }
            catch (Exception ex) {
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                   "MainGraphic",
                   "RemoveSelectGroup",
                   ex
                );
            }
        }

        /// <summary>
        /// Excludes the clicked day from clustering and rebuilds the clusters. The selector then
        /// returns to the level shown before, capped at the new maximum. A day already in
        /// excludedDays is ignored.
        /// </summary>
        private void mnuItCalenDelDay_Click(object sender, EventArgs e) {
            try {
                if (monthSelected > 0 && daySelected > 0) {
                    // Same year rule as BuscaFecha, so the key matches the entries in fechas.
                    int actualYear;
                    if (monthSelected >= mactualViewInterval.dtFrom1.Month) {
                        actualYear = mactualViewInterval.dtFrom1.Year;
                    }
                    else {
                        actualYear = mactualViewInterval.dtFrom1.Year + 1;
                    }

                    if (excludedDays == null) {
                        excludedDays = new ArrayList();
                    }

                    // The DateTime constructor throws for a day that does not exist in actualYear,
                    // which lands in the catch before anything is excluded.
                    DateTime d = new DateTime(actualYear, monthSelected, daySelected);
                    string cad = actualYear.ToString("0000") + monthSelected.ToString("00") + daySelected.ToString("00");
                    int indexof = excludedDays.IndexOf(cad);

                    if (indexof < 0) {
                        excludedDays.Add(cad);

                        // With clusterized false, the ValueChanged event raised by setting the
                        // selector to 1 only clears the group check inside ChangeClusterLevel.
                        clusterized = false;
                        int n_anterior = Convert.ToInt32(nudClusterLevels.Value);
                        nudClusterLevels.Value = 1;
                        ObtainClusters(false);
                        RestoreClusters();
                        RestauraCalendario();

                        // Level 1 is drawn with paint false after ObtainClusters, RestoreClusters
                        // and RestauraCalendario have run in that order.
                        FillGraph(Convert.ToInt32(nudClusterLevels.Value), clustering, totalDias, 24, false, false);
                        // The selector's Maximum can drop after reclustering, so the old level is
                        // capped: at level 12 with a new Maximum of 10, the target becomes 10.
                        if (n_anterior > Convert.ToInt32(nudClusterLevels.Maximum)) {
                            n_anterior = Convert.ToInt32(nudClusterLevels.Maximum);
                        }

                        Configurations.General gc = new Configurations.General();
                        gc.Load();

                        // With Tag false, each increment also raises ValueChanged with paint
                        // false. For an old level of 4, the loop moves 1 to 2 to 3, the step below
                        // moves to 4, and only the final ChangeClusterLevel(true) repaints.
                        nudClusterLevels.Tag = false;
                        while (nudClusterLevels.Value < n_anterior - 1) {
                            nudClusterLevels.Value++;
                            ChangeClusterLevel(false);
                        }
                        if (nudClusterLevels.Value < n_anterior) {
                            nudClusterLevels.Value++;
                        }
                        // Tag goes back to true so later user changes in the selector repaint
                        // again.
                        nudClusterLevels.Tag = true;
                        ChangeClusterLevel(true);

                        // excludedDays now holds at least one key, so restoring has something to
                        // undo.
                        mnuItCalenRestore.Enabled = true;
                    }
                }
            }
            catch (Exception ex) {
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                   "MainGraphic",
                   "mnuItCalenDelDay_Click",
                   ex
                );
            }
        }

        /// <summary>
        /// Removes the clicked day's key from excludedDays. Only if it was there are the clusters
        /// rebuilt and the selector stepped back to its previous level, in the same sequence as
        /// mnuItCalenDelDay_Click.
        /// </summary>
        private void mnuItCalenAddDay_Click(object sender, EventArgs e) {
            try {
                if (monthSelected > 0 && daySelected > 0) {
                    bool bDone = false;
                    int actualYear;
                    if (monthSelected >= mactualViewInterval.dtFrom1.Month) {
                        actualYear = mactualViewInterval.dtFrom1.Year;
                    }
                    else {
                        actualYear = mactualViewInterval.dtFrom1.Year + 1;
                    }

                    DateTime d = new DateTime(actualYear, monthSelected, daySelected);
                    string cad = actualYear.ToString("0000") + monthSelected.ToString("00") + daySelected.ToString("00");

                    // Only the first matching key is removed; the loop stops there.
                    if (excludedDays != null) {
                        for (int i = 0; i < excludedDays.Count; i++) {
                            if (cad == (string)excludedDays[i]) {
                                excludedDays.RemoveAt(i);
                                bDone = true;
                                break;
                            }
                        }
                    }

                    if (bDone) {
                        clusterized = false;
                        int n_anterior = Convert.ToInt32(nudClusterLevels.Value);
                        nudClusterLevels.Value = 1;
                        ObtainClusters(false);
                        RestoreClusters();
                        RestauraCalendario();

                        FillGraph(Convert.ToInt32(nudClusterLevels.Value), clustering, totalDias, 24, false, false);
                        if (n_anterior > Convert.ToInt32(nudClusterLevels.Maximum)) {
                            n_anterior = Convert.ToInt32(nudClusterLevels.Maximum);
                        }

                        Configurations.General gc = new Configurations.General();
                        gc.Load();

                        nudClusterLevels.Tag = false;
                        while (nudClusterLevels.Value < n_anterior - 1) {
                            nudClusterLevels.Value++;
                            ChangeClusterLevel(false);
                        }
                        if (nudClusterLevels.Value < n_anterior) {
                            nudClusterLevels.Value++;
                        }
                        nudClusterLevels.Tag = true;
                        ChangeClusterLevel(true);
                    }
                }
            }
            catch (Exception ex) {
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                   "MainGraphic",
                   "mnuItCalenAddDay_Click",
                   ex
                );
            }
        }

        /// <summary>
        /// Excludes every day the clicked day stands for at the current level through DeleteSerie,
        /// then rebuilds the clusters and steps back to the old level. There is no check on whether
        /// anything was added, and FillCalendar runs before ObtainClusters.
        /// </summary>
        private void mnuItCalenDelCluster_Click(object sender, EventArgs e) {
            try {
                if (monthSelected > 0 && daySelected > 0) {
                    if (excludedDays == null) {
                        excludedDays = new ArrayList();
                    }

                    // DeleteSerie reads the selector's current level, so it has to run before the
                    // selector is reset to 1 below.
                    DeleteSerie(monthSelected, daySelected);

                    clusterized = false;
                    int n_anterior = Convert.ToInt32(nudClusterLevels.Value);
                    nudClusterLevels.Value = 1;
                    FillCalendar();
                    ObtainClusters(false);
                    RestoreClusters();
                    RestauraCalendario();

                    FillGraph(Convert.ToInt32(nudClusterLevels.Value), clustering, totalDias, 24, false, false);
                    if (n_anterior > Convert.ToInt32(nudClusterLevels.Maximum)) {
                        n_anterior = Convert.ToInt32(nudClusterLevels.Maximum);
                    }

                    Configurations.General gc = new Configurations.General();
                    gc.Load();

                    nudClusterLevels.Tag = false;
                    while (nudClusterLevels.Value < n_anterior - 1) {
                        nudClusterLevels.Value++;
                        ChangeClusterLevel(false);
                    }
                    if (nudClusterLevels.Value < n_anterior) {
                        nudClusterLevels.Value++;
                    }
                    nudClusterLevels.Tag = true;
                    ChangeClusterLevel(true);
                    mnuItCalenRestore.Enabled = true;
                }
            }
            catch (Exception ex) {
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                   "MainGraphic",
                   "mnuItCalenDelCluster_Click",
                   ex
                );
            }
        }

        private void mnuItCalenRestore_Click(object sender, EventArgs e) {
            try {
                CalendarRestore();
            }
            catch (Exception ex) {
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                   "MainGraphic",
                   "mnuItCalenRestore_Click",
                   ex
                );
            }
        }

        /// <summary>
        /// Empties excludedDays and, when clusters exist, rebuilds them with every day included and
        /// returns the selector to its old level, capped at the new maximum. The old level is read
        /// before anything changes, and the restore item is disabled at the end.
        /// </summary>
        public void CalendarRestore() {
            try {
                int n_anterior = Convert.ToInt32(nudClusterLevels.Value);
                // The list is cleared even when clusterized is false; in that case nothing is
                // redrawn and the restore item keeps its state.
                if (excludedDays != null) {
                    excludedDays.Clear();
                }

                if (clusterized) {
                    clusterized = false;
                    nudClusterLevels.Value = 1;
                    ObtainClusters(false);
                    RestoreClusters();
                    RestauraCalendario();

                    FillGraph(Convert.ToInt32(nudClusterLevels.Value), clustering, totalDias, 24, false, false);
                    if (n_anterior > Convert.ToInt32(nudClusterLevels.Maximum)) {
                        n_anterior = Convert.ToInt32(nudClusterLevels.Maximum);
                    }

                    Configurations.General gc = new Configurations.General();
                    gc.Load();

                    nudClusterLevels.Tag = false;
                    while (nudClusterLevels.Value < n_anterior - 1) {
                        nudClusterLevels.Value++;
                        ChangeClusterLevel(false);
                    }
                    if (nudClusterLevels.Value < n_anterior) {
                        nudClusterLevels.Value++;
                    }
                    nudClusterLevels.Tag = true;
                    ChangeClusterLevel(true);
                    mnuItCalenRestore.Enabled = false;
                }
            }
            catch (Exception ex) {
                LogMessages.MisarelMessages.MsgError.UnexpectedError(
                    "MainGraphic",
                    "CalendarRestore",
                    ex
                );
            }
        }
        #endregion

        #endregion

        #endregion

        #region Chart Events

        private void chartMain_GetToolTipText(object sender, ToolTipEventArgs e) {
        }

        #endregion


        #region Chart Duration

        /// <summary>
        /// Applies a new duration in days through a hidden ChartParams form set up like the current
        /// chart, with the same data layer, cluster-only flag, owner and detail interval.
        /// LoadControl runs before ChangeDurationDays and ApplyGraphic, and the finally block drops
        /// the form reference whether or not an error was swallowed.
        /// </summary>
        private void ChangeDuration(int days) {
            try {
                frmChartParams = new ChartParams();
                frmChartParams.Visible = false;

                frmChartParams.DataBusiness = mdataBusiness;

                frmChartParams.DisplayClusterOnly = mblDisplayClusterOnly;

                frmChartParams.Owner = this.ParentForm;

                frmChartParams.Interval = GetSelectedInterval();

                frmChartParams.LoadControl(false);

                frmChartParams.ChangeDurationDays(days);
                frmChartParams.ApplyGraphic();

                frmChartParams.Close();
            }
            catch {
                // Ignorar errores: no ha sido llamado a loadcontrol todavia
            }
            finally {
                frmChartParams = null;
            }
        }

        /// <summary>
        /// The zoom buttons differ only in the day count passed on: 1, 7, 15, 30, 90 or 365.
        /// </summary>
        private void btnZoomView1Day_Click(object sender, EventArgs e) {
            ChangeDuration(1);
        }

        private void btnZoomView7Days_Click(object sender, EventArgs e) {
            ChangeDuration(7);
        }

        private void btnZoomView15Days_Click(object sender, EventArgs e) {
            ChangeDuration(15);
        }

        private void btnZoomView30Days_Click(object sender, EventArgs e) {
            ChangeDuration(30);
        }

        private void btnZoomView90Days_Click(object sender, EventArgs e) {
            ChangeDuration(90);
        }

        private void btnZoomView365Days_Click(object sender, EventArgs e) {
            ChangeDuration(365);
        }

        /// <summary>
        /// Moves the saved chart window forward so it reaches today, saves the configuration and
        /// refreshes the control. Nothing happens when the configuration fails to load or the
        /// window already reaches today.
        /// </summary>
        private void btnZoomViewLastData_Click(object sender, EventArgs e) {
            Configurations.General gc = new Configurations.General();

            if (gc.Load()) {
                // For calendar-based windows, all three dates shift by the gap between today and
                // EndDate1. The gap can include a fraction of a day when EndDate1 carries a time.
                if (gc.LastChart.ByCalendar) {
                    // All days to the right
                    TimeSpan sp = DateTime.Today - gc.LastChart.EndDate1;
                    if (sp.TotalDays > 0) {
                        gc.LastChart.EndDate1 = DateTime.Today;
                        gc.LastChart.StartDate1 = gc.LastChart.StartDate1.AddDays(sp.TotalDays);
                        gc.LastChart.StartDate2 = gc.LastChart.StartDate2.AddDays(sp.TotalDays);

                        gc.Save();

                        RefreshControl();
                    }
                }
                else {
                    // Only to the far right (with detail levels)
                    DateTime endGraph1 = DateTime.Today;
                    DateTime endGraph2 = DateTime.Today;

                    // Each window's end is worked out from its start and NumDuration in the saved
                    // unit. In days, a start on day 1 with NumDuration 7 ends on day 7, because
                    // the start day counts.
                    switch (gc.LastChart.PieChartInterval) {
                        case Configurations.TypePieChartInterval.Days:
                            endGraph1 = gc.LastChart.StartDate1.AddDays(gc.LastChart.NumDuration - 1);
                            endGraph2 = gc.LastChart.StartDate2.AddDays(gc.LastChart.NumDuration - 1);
                            break;
                        case Configurations.TypePieChartInterval.Weeks:
                            // Weeks count as NumDuration * 7 days, so 2 weeks from day 1 end on
                            // day 14.
                            endGraph1 = gc.LastChart.StartDate1.AddDays(gc.LastChart.NumDuration * 7 - 1);
                            endGraph2 = gc.LastChart.StartDate2.AddDays(gc.LastChart.NumDuration * 7 - 1);
                            break;
                        case Configurations.TypePieChartInterval.Hours:
                            // 24 hours from midnight end at 23:00 of the same day.
                            endGraph1 = gc.LastChart.StartDate1.AddHours(gc.LastChart.NumDuration - 1);
                            endGraph2 = gc.LastChart.StartDate2.AddHours(gc.LastChart.NumDuration - 1);
                            break;
                        case Configurations.TypePieChartInterval.Months:
                            // One month from the 1st ends on the last day of that month.
                            endGraph1 = gc.LastChart.StartDate1.AddMonths(gc.LastChart.NumDuration);
                            endGraph1 = endGraph1.AddDays(-1);
                            endGraph2 = gc.LastChart.StartDate2.AddMonths(gc.LastChart.NumDuration);
                            endGraph2 = endGraph2.AddDays(-1);
                            break;
                    }

                    TimeSpan sp = DateTime.Today - endGraph1;
                    // The window moves only when its end falls before today's midnight and not on
                    // today's date.
                    if (DateTime.Today != endGraph1.Date && sp.TotalHours > 0) {
                        // Ranges that start on the first of a month are moved by whole months so
                        // they stay aligned to months. The month difference counts whole years too.
                        // Example: a start in November with today in February of the next year
                        // gives 12 + 2 - 11 = 3 months.
                        if (gc.LastChart.PieChartInterval == Configurations.TypePieChartInterval.Months &&
                            gc.LastChart.StartDate1.Day == 1) {
                                int monthsToMove = (DateTime.Today.Year - gc.LastChart.StartDate1.Year) * 12 + (DateTime.Today.Month - gc.LastChart.StartDate1.Month);
                                if (monthsToMove < 0) {
                                    // The count is negative only when StartDate1 lies after today.
                                    // It is then taken as if today were in the year after the
                                    // start month.
                                    monthsToMove = DateTime.Today.Month + 12 - gc.LastChart.StartDate1.Month;
                                }

                                gc.LastChart.StartDate1 = gc.LastChart.StartDate1.AddMonths(monthsToMove);
                                gc.LastChart.StartDate2 = gc.LastChart.StartDate2.AddMonths(monthsToMove);
                        }
                        else if (gc.LastChart.PieChartInterval == Configurations.TypePieChartInterval.Hours) {
                            // Hourly windows move by their gap in days plus one, and by at least
                            // one day. Each window uses its own gap, so graph 2 moves by sp2.
                            gc.LastChart.StartDate1 = gc.LastChart.StartDate1.AddDays(Math.Max(1, sp.TotalDays + 1));
                            TimeSpan sp2 = DateTime.Today - endGraph2;
                            gc.LastChart.StartDate2 = gc.LastChart.StartDate2.AddDays(Math.Max(1, sp2.TotalDays + 1));
                        }
                        else {
                            // Other units move by the gap in days, at least one. A 7-day window on
                            // days 1 to 7 with today on day 10 has a gap of 3, so it becomes days
                            // 4 to 10.
                            gc.LastChart.StartDate1 = gc.LastChart.StartDate1.AddDays(Math.Max(1, sp.TotalDays));
                            TimeSpan sp2 = DateTime.Today - endGraph2;
                            gc.LastChart.StartDate2 = gc.LastChart.StartDate2.AddDays(Math.Max(1, sp2.TotalDays));
                        }

                        gc.Save();

                        RefreshControl();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Reapplies the chart at the newly chosen detail level through the same hidden ChartParams
        /// sequence as ChangeDuration, leaving the duration as it is. While
        /// fireChangesInCmbDetailLevel is false, selection changes are ignored.
        /// </summary>
        private void cmbDetailLevel_SelectedIndexChanged(object sender, EventArgs e) {
            if (fireChangesInCmbDetailLevel) {
                try {
                    frmChartParams = new ChartParams();
                    frmChartParams.Visible = false;

                    frmChartParams.DataBusiness = mdataBusiness;

                    frmChartParams.DisplayClusterOnly = mblDisplayClusterOnly;

                    frmChartParams.Owner = this.ParentForm;

                    frmChartParams.Interval = GetSelectedInterval();

                    frmChartParams.LoadControl(false);

                    frmChartParams.ApplyGraphic();

                    frmChartParams.Close();
                }
                catch {
                    // Ignorar errores: no ha sido llamado a loadcontrol todavia
                }
                finally {
                    frmChartParams = null;
                }
            }
        }

        /// <summary>
        /// Returns the interval from the detail combo when it is visible and has a selection;
        /// otherwise it returns the interval of the last saved chart. The Hours starting value is
        /// replaced on both paths.
        /// </summary>
        private Configurations.TypePieChartInterval GetSelectedInterval() {
            Configurations.TypePieChartInterval interval = Configurations.TypePieChartInterval.Hours;

            if (cmbDetailLevel.Visible && cmbDetailLevel.SelectedItem != null) {
                interval = ((DetailLevelItems)cmbDetailLevel.SelectedItem).Interval;
            }
            else {
                Configurations.General gc = new Configurations.General();
                gc.Load();
                interval = gc.LastChart.PieChartInterval;
            }

            return interval;
        }
    }
}
