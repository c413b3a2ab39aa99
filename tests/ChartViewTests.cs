/*
 * Drives the chart view against a database copied from the model file and seeded with three shops,
 * two units and three variables, plus daily count files for January 2024. The constructor saves
 * settings pointing at them and loads a MainGraphic on a form. Each test then draws a chart,
 * either from saved settings or through VChartApply, and reads the plotted values back from the
 * private chart through Values. Dispose releases the settings guard and the form.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Configurations;
using DrabeTo;
using Dundas.Charting.WinControl;
using Mono.Data.Sqlite;
using PeCoGraphDataBusinessLayer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The chart view (DrabeTo's MainGraphic) drawn from sample count files of January 2024: shop S1's
    /// unit counts d in at 9h and 10 in at 10h on day d, and one out at each; shop S2's counts 2 in
    /// at each; shop S3 has no unit; group G1 holds S1 and S2, G2 holds S2.
    /// </summary>
    public class ChartViewTests : IDisposable
    {
        /// <summary>
        /// Flags used to reach the private fields and methods of MainGraphic and ChartParams.
        /// </summary>
        static readonly BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        static readonly DateTime Jan1 = new DateTime(2024, 1, 1);
        /// <summary>
        /// Held for the test's whole life, because the constructor and the tests rewrite the
        /// settings file through General.Save.
        /// </summary>
        readonly DataFileGuard settings = new DataFileGuard(General.FileName);
        readonly PeCoGraphDataBusiness db;
        readonly Form form = new Form();
        readonly MainGraphic mg = new MainGraphic();

        public ChartViewTests()
        {
            string file = DataBusinessTests.NewFile();
            // The database starts as a copy of the model file, which is then opened here as
            // SQLite.
            File.Copy(Path.Combine(new General().FileDataPath, "countergraph model_5_0.mdb"), file);
            using (var cn = new SqliteConnection("Data Source=" + file))
            {
                cn.Open();
                // Counter 1 feeds S1's TotalIn (variable 1) and counter 2 its TotalOut (variable
                // 2). Counter 3, S2's only counter, feeds S2's TotalIn (variable 3). S3 gets no
                // unit or variable.
                new SqliteCommand("INSERT INTO Tiendas (IdTienda, Nombre) VALUES (1,'S1'),(2,'S2'),(3,'S3');"
                    + " INSERT INTO Equipos (IdEquipo, IdTienda, Nombre) VALUES (1,1,'U1'),(2,2,'U2');"
                    + " INSERT INTO Contadores (IdContador, IdEquipo, Nombre) VALUES (1,1,'PeCo01In'),(2,1,'PeCo01Out'),(3,2,'PeCo01In');"
                    + " INSERT INTO Variables (IdVariable, IdTienda, Nombre, IdTipoVariable) VALUES (1,1,'TotalIn',1),(2,1,'TotalOut',1),(3,2,'TotalIn',1);"
                    + " INSERT INTO ContadoresVariables VALUES (1,1),(2,2),(3,3);"
                    + " INSERT INTO Grupos (IdGrupo, Nombre) VALUES (1,'G1'),(2,'G2'); INSERT INTO GruposTiendas VALUES (1,1),(1,2),(2,2);", cn).ExecuteNonQuery();
            }
            string files = Path.Combine(Path.GetDirectoryName(file), "CountFiles");
            for (int d = 1; d <= 31; d++)
            {
                // S1's TotalIn on day d is d + 10, so 11 on 1 January and 41 on the 31st, and its
                // TotalOut is 2 a day. S2's TotalIn is 4 a day and its TotalOut 0.
                CountFile(files, "S1/U1", d, "09;" + d + ";1;60", "10;10;1;60");
                CountFile(files, "S2/U2", d, "09;2;0;60", "10;2;0;60");
            }
            General g = new General();
            g.DatabaseFile = file;
            g.FilesDirectory = files;
            g.StartWorkingTime = 0;
            g.TestScript = (General.Script)1;
            g.Save();
            db = DataBusinessTests.Connect(file);
            mg.DataBusiness = db;
            form.Controls.Add(mg);
            // LoadControl runs only once the chart control is on the form.
            mg.LoadControl();
        }

        public void Dispose()
        {
            settings.Dispose();
            form.Dispose();
        }

        static void CountFile(string files, string unit, int day, params string[] rows)
        {
            string folder = Path.Combine(files, unit, "2024");
            Directory.CreateDirectory(folder);
            // The file is named U plus the date day - 1 days after 1 January, so day 32 writes 1
            // February's file, still under the 2024 folder.
            File.WriteAllLines(Path.Combine(folder, "U" + Jan1.AddDays(day - 1).ToString("yyyyMMdd") + ".csv"),
                new[] { "Hour;PeCo01In;PeCo01Out;PeCo01WorkTime" }.Concat(rows));
        }

        double[] Values(int series)
        {
            // chartMain is private; each point's first Y value is the plotted number.
            Chart chart = (Chart)typeof(MainGraphic).GetField("chartMain", Private).GetValue(mg);
            return chart.Series[series].Points.Select(p => p.YValues[0]).ToArray();
        }

        void Draw(TypeOfChart kind, int days, ArrayList counters1, ArrayList counters2 = null, string shop2 = "S1", int variable2 = 1, int dayOfWeek = 0)
        {
            // The second period has the same length and starts 8 January, a week after the first.
            // The four counter kinds pass 1 as the fourth argument and the others -1. Hours run
            // from 0 to 23.
            mg.VChartApply("S1", shop2, "TotalIn", kind == TypeOfChart.Counter_Evaluation || kind == TypeOfChart.Counter_EvaluationDayOfWeek || kind == TypeOfChart.Counter_Comparison2Periods || kind == TypeOfChart.Counter_Comparison2Counters ? 1 : -1,
                "TotalIn", variable2, Jan1, Jan1.AddDays(days - 1), Jan1.AddDays(7), Jan1.AddDays(6 + days), 0, 23, counters1, counters2, "t1", "t2", dayOfWeek, "", kind, TypePieChartInterval.Days, false);
        }

        /// <summary>
        /// Builds the keyed list that the many-item charts take. Arguments alternate key and
        /// counter list, so they must come in pairs.
        /// </summary>
        static ArrayList Keyed(params object[] keysAndCounters)
        {
            ArrayList list = new ArrayList();
            for (int i = 0; i < keysAndCounters.Length; i += 2)
                list.Add(new DictionaryEntry(keysAndCounters[i], keysAndCounters[i + 1]));
            return list;
        }

        [Fact]
        public void ChartParamsDrawsTheSavedChartItsZoomAndDetailLevel()
        {
            General g = new General();
            g.Load();
            // A saved Counter_Evaluation chart of S1's TotalIn over 7 days from 1 January is drawn
            // when the control refreshes.
            g.LastChart.TypeChart = TypeOfChart.Counter_Evaluation;
            g.LastChart.Count1Shop = 1;
            g.LastChart.Count1Variable = 1;
            g.LastChart.arrlCountersVariable1 = db.GetCountersVariable(1);
            g.LastChart.StartDate1 = Jan1;
            g.LastChart.NumDuration = 7;
            g.LastChart.PieChartInterval = TypePieChartInterval.Days;
            g.LastChart.ByCalendar = false;
            g.LastChart.HFrom = 0;
            g.LastChart.HTo = 23;
            g.Save();
            mg.RefreshControl();
            // Days 1 to 7 give 11 to 17.
            Assert.Equal(new double[] { 11, 12, 13, 14, 15, 16, 17 }, Values(0));

            // ChangeDuration is private; a duration of 3 redraws only the first three days.
            typeof(MainGraphic).GetMethod("ChangeDuration", Private).Invoke(mg, new object[] { 3 });
            Assert.Equal(new double[] { 11, 12, 13 }, Values(0));

            form.Show();
            ((ComboBox)typeof(MainGraphic).GetField("cmbDetailLevel", Private).GetValue(mg)).SelectedIndex = 1; // hours
            // Index 1 is hours: 3 days of 24 points each, which sum to the days' inputs, 11 + 12 +
            // 13 = 36.
            Assert.Equal(72, Values(0).Length);
            Assert.Equal(36, Values(0).Sum());
        }

        [Fact]
        public void ChartParamsTicksTheSavedItems()
        {
            // For Many_Variables, key 1.2 names shop 1's variable 2, checked as S1.TotalOut. For
            // ManyGroups, key 2.2 starts with group 2, checked as G2.
            foreach (var saved in new[] { Tuple.Create(TypeOfChart.Many_Variables, "1.2", "S1.TotalOut"), Tuple.Create(TypeOfChart.ManyGroups, "2.2", "G2") })
            {
                General g = new General();
                g.Load();
                g.LastChart.TypeChart = saved.Item1;
                g.LastChart.Count1Shop = g.LastChart.ItemVariable = 1;
                g.LastChart.IsPremises = true;
                g.LastChart.arrlCountersGroup = Keyed(saved.Item2, db.GetCountersVariable(2));
                g.Save();
                ChartParams cp = new ChartParams { DataBusiness = db };
                // LoadControl(true) fills the item list from the saved chart.
                cp.LoadControl(true);
                Assert.Equal(new[] { saved.Item3 }, ((CheckedListBox)typeof(ChartParams).GetField("clbItems", Private).GetValue(cp)).CheckedItems.Cast<object>().Select(i => i.ToString()));
                cp.Dispose();
            }
        }

        [Fact]
        public void ChartParamsAsksForTheVariableOfAPremisesThatHasNone()
        {
            General g = new General();
            g.Load();
            g.LastChart.TypeChart = TypeOfChart.Counter_Comparison2Counters;
            g.LastChart.Count1Shop = g.LastChart.Count1Variable = g.LastChart.Count2Shop = g.LastChart.Count2Variable = 1;
            g.Save();
            foreach (string premises in new[] { "cmbItem1", "cmbItem2" })
                using (ChartParams cp = new ChartParams { DataBusiness = db })
                {
                    cp.LoadControl(true);
                    cp.Show();
                    ComboBox item = (ComboBox)typeof(ChartParams).GetField(premises, Private).GetValue(cp);
                    // S3 has no variable, so the choice must be refused.
                    item.SelectedItem = item.Items.Cast<object>().First(i => i.ToString() == "S3");
                    // An Invalid data box is the only box, and the dialog stays open without a
                    // result.
                    Assert.Equal("Invalid data;", ConfigScreensTests.Answering(cp.Controls.OfType<Button>().First().PerformClick, null));
                    Assert.True(cp.Visible && cp.DialogResult == DialogResult.None, premises);
                }
            g.Load();
            // The refused choice leaves the saved chart as it was.
            Assert.Equal(new[] { 1, 1 }, new[] { g.LastChart.Count1Variable, g.LastChart.Count2Shop });
        }

        [Fact]
        public void ValueLabelsAndChartTypeRepaintTheChartAtOnce()
        {
            form.Show();
            Draw(TypeOfChart.Counter_Evaluation, 3, db.GetCountersVariable(1));
            Chart chart = (Chart)typeof(MainGraphic).GetField("chartMain", Private).GetValue(mg);
            foreach (string button in new[] { "tbtnTotal", "tbtnChartType" })
            {
                bool repainted = false;
                // The flag is reset for each button, so each click must cause its own invalidation
                // of the chart.
                chart.Invalidated += (s, e) => repainted = true;
                ((ToolStripButton)typeof(MainGraphic).GetField(button, Private).GetValue(mg)).PerformClick();
                Assert.True(repainted, button);
            }
            // After one click each, labels show values and the columns are stacked.
            Assert.True(chart.Series[0].ShowLabelAsValue);
            Assert.Equal(SeriesChartType.StackedColumn, chart.Series[0].Type);
        }

        [Fact]
        public void MonthsSumTheirOwnDays()
        {
            General g = new General();
            g.Load();
            CountFile(g.FilesDirectory, "S1/U1", 32, "09;7;0;60"); // 1 February
            mg.VChartApply("S1", "S1", "TotalIn", 1, "TotalIn", 1, Jan1, Jan1.AddDays(31), Jan1, Jan1.AddDays(31), 0, 23,
                db.GetCountersVariable(1), null, "t1", "t2", 0, "", TypeOfChart.Counter_Evaluation, TypePieChartInterval.Months, false);
            // January sums d + 10 over 31 days, 496 + 310 = 806; February holds only its 7.
            Assert.Equal(new double[] { 806, 7 }, Values(0));
        }

        [Fact]
        public void AnIntervalThatTheSpanDoesNotOfferIsDrawnByDays()
        {
            // Error boxes are shown, so an error while drawing would appear in Answering's list.
            LogMessages.MisarelMessages.MsgError.DisplayMsgbox = true;
            // Months over 10 days, weeks over 3 and hours over 20 are intervals these spans do not
            // offer.
            foreach (var span in new[] { Tuple.Create(TypePieChartInterval.Months, 10), Tuple.Create(TypePieChartInterval.Weeks, 3), Tuple.Create(TypePieChartInterval.Hours, 20) })
            {
                Assert.Equal("", ConfigScreensTests.Answering(() => mg.VChartApply("S1", "S1", "TotalIn", 1, "TotalIn", 1, Jan1, Jan1.AddDays(span.Item2 - 1), Jan1, Jan1.AddDays(span.Item2 - 1), 0, 23,
                    db.GetCountersVariable(1), null, "t1", "t2", 0, "", TypeOfChart.Counter_Evaluation, span.Item1, false), null));
                // Drawn by days instead, n days give 11 up to 10 + n.
                Assert.Equal(Enumerable.Range(11, span.Item2).Select(v => (double)v), Values(0));
            }
        }

        [Fact]
        public void AGroupsLastDownloadGivesTheDefaultChart()
        {
            General g = new General();
            g.Load();
            g.LastChart.TypeChart = TypeOfChart.Counter_Evaluation;
            // With no saved shop or variable, the chart comes from the last manual download set
            // below: item type 1 and item 1, that is G1, dated 1 February.
            g.LastChart.Count1Shop = g.LastChart.Count1Variable = 0;
            g.Save();
            db.UpdateParameter("LastDownloadManualItemType", "1");
            db.UpdateParameter("LastDownloadManualItem", "1");
            db.UpdateParameter("LastDownloadManualDate", Jan1.AddMonths(1).ToString());
            typeof(MainGraphic).GetMethod("LoadLastChart", Private).Invoke(mg, null);
            // Seven points, one per day.
            Assert.Equal(new double[] { 15, 16, 17, 18, 19, 20, 21 }, Values(0));

            // A group deleted since its download gives no error.
            g.Save();
            LogMessages.MisarelMessages.MsgError.DisplayMsgbox = true;
            // There is no group 99.
            db.UpdateParameter("LastDownloadManualItem", "99");
            Assert.Equal("", ConfigScreensTests.Answering(() => typeof(MainGraphic).GetMethod("LoadLastChart", Private).Invoke(mg, null), null));
        }

        [Fact]
        public void OneWeekdayGivesOnePointPerOccurrence()
        {
            // 1 January 2024 is a Monday, and weekday 1 picks Mondays here: 1 and 8 January,
            // giving 11 and 18.
            Draw(TypeOfChart.Counter_EvaluationDayOfWeek, 14, db.GetCountersVariable(1), dayOfWeek: 1);
            Assert.Equal(new double[] { 11, 18 }, Values(0));
        }

        [Fact]
        public void TwoPeriodsGiveTwoSeries()
        {
            // Period 1 is 1 to 3 January (11, 12, 13) and period 2 is 8 to 10 January (18, 19,
            // 20).
            Draw(TypeOfChart.Counter_Comparison2Periods, 3, db.GetCountersVariable(1));
            Assert.Equal(new double[] { 11, 12, 13 }, Values(0));
            Assert.Equal(new double[] { 18, 19, 20 }, Values(1));
        }

        [Fact]
        public void TwoCountersOfTwoShops()
        {
            // The second series is S2's TotalIn, variable 3, at 4 a day.
            Draw(TypeOfChart.Counter_Comparison2Counters, 3, db.GetCountersVariable(1), db.GetCountersVariable(3), "S2", 3);
            Assert.Equal(new double[] { 11, 12, 13 }, Values(0));
            Assert.Equal(new double[] { 4, 4, 4 }, Values(1));
        }

        [Fact]
        public void ManyShopsGiveOneTotalPerShop()
        {
            // Over two days, S1 gives 11 + 12 = 23 and S2 gives 4 + 4 = 8.
            Draw(TypeOfChart.ManyShops, 2, Keyed(1, db.GetCountersVariable(1), 2, db.GetCountersVariable(3)));
            Assert.Equal(new double[] { 23, 8 }, Values(0));
        }

        [Fact]
        public void ManyVariablesGiveOneTotalPerVariable()
        {
            // TotalIn gives 23 over the two days; TotalOut at 2 a day gives 4.
            Draw(TypeOfChart.Many_Variables, 2, Keyed("1.1", db.GetCountersVariable(1), "1.2", db.GetCountersVariable(2)));
            Assert.Equal(new double[] { 23, 4 }, Values(0));
        }

        [Fact]
        public void ManyGroupsGiveOneTotalPerGroup()
        {
            // Keys are group.shop: G1 sums S1 and S2, 23 + 8 = 31, while G2 holds only S2, 8.
            Draw(TypeOfChart.ManyGroups, 2, Keyed("1.1", db.GetCountersVariable(1), "1.2", db.GetCountersVariable(3), "2.2", db.GetCountersVariable(3)));
            Assert.Equal(new double[] { 31, 8 }, Values(0));
        }

        [Fact]
        public void CsvExportWritesADateAndValueRowPerPoint()
        {
            // Three days from 1 January, under a title whose parts are split by semicolons.
            mg.VChartApply("S1", "S1", "TotalIn", 1, "TotalIn", 1, Jan1, Jan1.AddDays(2), Jan1, Jan1.AddDays(2), 0, 23,
                db.GetCountersVariable(1), null, "S1; TotalIn; 3 days", "", 0, "", TypeOfChart.Counter_Evaluation, TypePieChartInterval.Days, false);
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US"); // list separator ','
            General g = new General();
            g.Load();
            // Both day intervals must export the same rows.
            foreach (TypePieChartInterval interval in new[] { TypePieChartInterval.Days, TypePieChartInterval.Cont_Days })
            {
                g.LastChart.PieChartInterval = interval;
                g.Save();
                mg.ExportToFile("chart.csv");
                string file = Path.Combine(new General().FileDataPath, "chart.csv");
                string[] rows = File.ReadAllLines(file);
                File.Delete(file);
                // The header row, fourth from the end, begins with the date label and the series
                // name. The file lies in FileDataPath and is deleted once read.
                Assert.StartsWith(Languages.Language.Messages["LBL_DATE"] + ";S1- TotalIn", rows[rows.Length - 4]);
                // Then comes one row per point: the short date and the value, joined by a
                // semicolon.
                Assert.Equal(new[] { Jan1.ToShortDateString() + ";11", Jan1.AddDays(1).ToShortDateString() + ";12", Jan1.AddDays(2).ToShortDateString() + ";13" }, rows.Skip(rows.Length - 3));
            }

            // A file that can't be written (a folder of that name) is reported.
            LogMessages.MisarelMessages.MsgError.DisplayMsgbox = true;
            // A folder named like the export file makes the write fail, which is reported by a box
            // titled Error.
            string folder = Path.Combine(g.FileDataPath, "folder.csv");
            Directory.CreateDirectory(folder);
            Assert.Equal("Error;", ConfigScreensTests.Answering(() => mg.ExportToFile("folder.csv"), null));
            Directory.Delete(folder);
            // Restores the UI culture changed above.
            Thread.CurrentThread.CurrentUICulture = culture;
        }
    }
}
