/*
 * Drives MainGraphic through reflection on its private fields and methods. One test prints a red
 * capture onto a landscape page and checks where the pixels land. The other builds a database and
 * a folder of daily count files and saves a clustering setup in General. It then checks the groups
 * and day colours the view produces, what excluding a day does at levels 2 and 1, and a reload
 * after moving to an empty month and back.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Configurations;
using DrabeTo;
using LogMessages;
using Xunit;

namespace Tests
{
    public class ClusteringViewTests
    {
        /// <summary>
        /// A wrong name makes GetField return null and the GetValue call throw, so a renamed field
        /// fails the test at once.
        /// </summary>
        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // Under Mono a landscape page's bounds stay portrait (827 x 1169): the printed capture fits the margins, centred.
        [Fact]
        public void ThePrintedTrendViewFitsTheLandscapeMargins()
        {
            using (var view = new MainGraphic())
            using (Bitmap page = new Bitmap(1169, 827))
            using (Graphics g = Graphics.FromImage(page))
            {
                // The capture is 950 x 590 and the margins 969 x 627. The width ratio, about 1.02,
                // is smaller than the height ratio, about 1.06. So the capture is drawn about 969
                // x 602, fills the margin width from x 100 to 1069, and is centred with about 12.6
                // pixels above and below, from y about 113 to 714.
                Bitmap capture = new Bitmap(950, 590);
                Graphics.FromImage(capture).Clear(Color.Red);
                // Setting memoryImage directly gives the print handler a known picture to draw.
                view.GetType().GetField("memoryImage", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, capture);
                view.GetType().GetMethod("printDocumentClust_PrintPage", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view, new object[] { null, new PrintPageEventArgs(g, new Rectangle(100, 100, 969, 627), new Rectangle(0, 0, 827, 1169), new PageSettings()) });
                // Both points lie inside the centred capture, near its left and right edges.
                Assert.Equal(Color.Red.ToArgb(), page.GetPixel(101, 120).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), page.GetPixel(1067, 700).ToArgb());
                // The point (95, 400) is left of the margin, and (600, 725) is below the capture
                // though still inside the margin. Both keep the zero alpha of the new bitmap.
                Assert.Equal(0, page.GetPixel(95, 400).A);
                Assert.Equal(0, page.GetPixel(600, 725).A);
            }
        }

        // A shop's door counts 4 weeks of January 2024: working days peak in the morning, weekends in the evening.
        [Fact]
        public void TwoWeeklyPatternsMakeTwoGroupsAndAnExcludedDayLeavesTheNextClustering()
        {
            MisarelMessages.MsgError.DisplayMsgbox = false;
            // The database file's folder is also used as FilesDirectory, and the count files go
            // under it in Shop/Door/2024.
            string file = DataBusinessTests.NewFile(), dir = Path.GetDirectoryName(file);
            var db = DataBusinessTests.Connect(file);
            int shop = db.AddShop("Shop", "", "", "", "", "", "", "");
            db.AddCountersNum(db.AddUnit(shop, "Door", "admin", "secret", false, "door", ""), 1, false);
            db.UpdateDataBaseShop();
            // The database is closed and reopened, and the shop id is read back by name from
            // IdTienda, so the rest of the test works from what was stored.
            db.DisconnectDB();
            db = DataBusinessTests.Connect(file);
            shop = (int)db.GetShop("Shop")["IdTienda"];
            Directory.CreateDirectory(Path.Combine(dir, "Shop", "Door", "2024"));
            // Each day gets a header and 24 hourly rows. On working days aIn is 100 at hour 9 and
            // 5 at every other hour. On days with d % 7 of 6 or 0 (6, 7, 13, 14, 20, 21, 27 and
            // 28) it is 5 at hour 9 and 100 at every other hour.
            for (int d = 1; d <= 28; d++)
                File.WriteAllLines(Path.Combine(dir, "Shop", "Door", "2024", "Door-202401" + d.ToString("00") + ".csv"), new[] { "Hour;aIn;aOut;aWorkTime" }
                    .Concat(Enumerable.Range(0, 24).Select(h => h + ";" + ((h == 9) == (d % 7 == 6 || d % 7 == 0) ? 5 : 100) + ";0;60")));
            General g = new General();
            g.Load();
            g.FilesDirectory = dir;
            g.InitClusterLevel = 2;
            g.StartWorkingTime = 0;
            // Saved below with g.Save(); LoadControl and LoadLastClustering work from this setup.
            ConfLastChart c = g.LastClustering;
            c.Count1Shop = shop;
            c.Count1Variable = db.GetIdVariableShop(shop, "TotalIn");
            c.arrlCountersVariable1 = db.GetCountersVariable(c.Count1Variable);
            c.StartDate1 = new DateTime(2024, 1, 1);
            c.EndDate1 = new DateTime(2024, 1, 28);
            c.ByCalendar = true;
            c.HFrom = 0;
            c.HTo = 23;
            g.Save();

            var view = new MainGraphic { DataBusiness = db, DisplayClusterOnly = true };
            view.LoadControl();
            // Level 2 (InitClusterLevel): two mean curves, and the days coloured by their group.
            Assert.Equal(2, ((Dundas.Charting.WinControl.Chart)Field(view, "chartMain")).Series.Cast<Dundas.Charting.WinControl.Series>().Count(s => s.Enabled));
            var january = ((ZensaNor.Calendar[])Field(view, "calendars"))[0];
            // A day's colour is the first entry of its row in the calendar's private colors array,
            // with day 1 at index 0.
            Func<int, Color> colour = day => ((Color[][])Field(january, "colors"))[day - 1][0];
            Assert.Equal(2, Enumerable.Range(1, 28).Select(colour).Distinct().Count());
            // Each weekend day must match day 6 and each other day must match day 1. For example,
            // d = 14 gives 14 % 7 = 0, so colour(14) must equal colour(6).
            Assert.All(Enumerable.Range(1, 28), d => Assert.Equal(colour(d % 7 == 6 || d % 7 == 0 ? 6 : 1), colour(d)));

            // Right-click on a day, then "exclude from the grouping".
            Action<int> exclude = day =>
            {
                january.SelectedDate = new DateTime(2024, 1, day);
                // OnMouseUp is protected, so reflection calls it with a right-button release on
                // the selected day, as a right-click would, before the menu item is clicked.
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(january, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
                ((MenuItem)Field(view, "mnuItCalenDelDay")).PerformClick();
            };
            // Day 3 is a working day. Once it is excluded, it leaves fechas, totalDias drops to 27
            // and the day turns LightGray. Days 1 and 2 still share one group's colour, and day 6
            // keeps the other.
            exclude(3);
            Assert.DoesNotContain("20240103", (string[])Field(view, "fechas"));
            Assert.Equal(27, Field(view, "totalDias"));
            Assert.Equal(Color.LightGray, colour(3));
            Assert.Equal(colour(1), colour(2));
            Assert.NotEqual(colour(1), colour(6));
            // At level 1 an excluded day leaves the view at level 1.
            var levels = (NumericUpDown)Field(view, "nudClusterLevels");
            // The level is set to 1 before day 10, another working day, is excluded. The assert
            // then checks that the reclustering keeps level 1 rather than going back to
            // InitClusterLevel 2.
            levels.Value = 1;
            exclude(10);
            Assert.Equal(1, levels.Value);

            // Previous (December, no counts), then next: the trend view draws January's two groups again.
            foreach (DateTime start in new[] { new DateTime(2023, 12, 1), new DateTime(2024, 1, 1) })
            {
                g.Load();
                g.LastClustering.StartDate1 = start;
                g.LastClustering.EndDate1 = start.AddDays(27);
                g.Save();
                typeof(MainGraphic).GetMethod("LoadLastClustering", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);
            }
            Assert.Equal(2, ((Dundas.Charting.WinControl.Chart)Field(view, "chartMain")).Series.Cast<Dundas.Charting.WinControl.Series>().Count(s => s.Enabled));
        }
    }
}
