/*
 * Tests the download screen end to end against a counting unit started on a local port and a fresh
 * database. Screen builds the settings, database and screen in a fixed order, and an optional seed
 * callback adds shops or groups before the screen loads its lists. Download presses the run button
 * and pumps Windows Forms events until the screen's last download stops. The tests check the
 * files, log lines and post-command arguments a shop or group download leaves behind, the schedule
 * file kept by the scheduling dialog, and the layout of the logs dialog. DataFileGuard wraps each
 * data file a test changes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Configurations;
using DrabeTo;
using PeCoGraphDataBusinessLayer;
using Xunit;

namespace Tests
{
    public class DownloadScreenTests
    {
        // The download screen on new settings and database, with shop "Shop" and its unit "Door" at a counting-unit stand-in.
        static MainDownload Screen(Form form, General g, Action<PeCoGraphDataBusiness> seed = null)
        {
            string port;
            TestFolder.StartUnit(out port, "admin", "secret");
            string file = DataBusinessTests.NewFile();
            // The log folder is the new database's own folder and the count files go to its
            // CountFiles subfolder, so each run writes only into its own folder; saving before the
            // screen exists lets the download use these paths.
            g.LogFilesFolder = Path.GetDirectoryName(file);
            g.FilesDirectory = Path.Combine(g.LogFilesFolder, "CountFiles");
            g.Save();
            PeCoGraphDataBusiness db = DataBusinessTests.Connect(file);
            // The password is stored encoded with the same key string that DownloaderTests uses
            // when it adds units.
            int unit = db.AddUnit(db.AddShop("Shop", "", "", "", "", "", "", ""), "Door", "admin", LogMessages.Miscellaneous.EncodePassword("secret", "PASSWORD_ENCODING_KEY"), false, "", "0");
            db.AddIPAddress(unit, "127.0.0.1", port, true);
            db.UpdateDataBaseShop();
            // The seed runs after the shop and its unit exist and before the screen is built, so
            // anything it adds shows up in the screen's shop and group list.
            if (seed != null) seed(db);
            MainDownload md = new MainDownload { DataBusiness = db };
            form.Controls.Add(md);
            // The control is added to the form before InitializeDownload, and the form is shown
            // last.
            md.InitializeDownload();
            form.Show();
            return md;
        }

        // Download now, and the screen's events handled until it has ended.
        static void Download(MainDownload md)
        {
            md.btnDwnRun_Click(null, null);
            // Waits at most 1200 × 50 ms, about 60 seconds. DoEvents lets the screen handle its
            // queued events so that isDownloading can turn false, and the loop stops as soon as it
            // does. If the cap is reached the method simply returns, and the assertions that
            // follow fail.
            for (int i = 0; i < 1200 && md.LastDownload.isDownloading; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        [Fact]
        public void AShopsDownloadWritesItsUnitsCountFilesAndLogLines()
        {
            General g = new General();
            using (new DataFileGuard(General.FileName))
            using (new DataFileGuard("PostCommandsByUnit.bat"))
            using (Form form = new Form())
            {
                // The screen installs a missing post command where the downloads start it.
                string bat = Path.Combine(LogMessages.Miscellaneous.DataPath(), "PostCommandsByUnit.bat");
                File.Delete(bat);
                MainDownload md = Screen(form, g);
                Assert.True(File.Exists(bat));
                // The unit's post command writes down the unit folder it is given.
                string arg = Path.Combine(g.LogFilesFolder, "arg");
                File.WriteAllText(bat, "#!/bin/sh\necho \"$2\" > \"" + arg + ".tmp\" && mv \"" + arg + ".tmp\" \"" + arg + "\"\n");
                Download(md);
                Assert.Equal(eDownloadResult.OK, md.LastDownload.ResultDownload);
                Assert.Equal("Shop", md.LastDownload.ItemName);
                DateTime y = DateTime.Today.AddDays(-1);
                // On 2 March 2025, for example, the file expected is
                // CountFiles/Shop/Door/2025/00408C123456-Door-20250301.csv.
                Assert.True(File.Exists(Path.Combine(g.FilesDirectory, "Shop", "Door", y.ToString("yyyy"), "00408C123456-Door-" + y.ToString("yyyyMMdd") + ".csv")));
                // The log file changes each month (logfile_yyyyMM.log), and its fields are
                // separated by tabs.
                Assert.Contains("\tINFORMATION\t1\tShop\tDoor\t", File.ReadAllText(Path.Combine(g.LogFilesFolder, "logfile_" + DateTime.Now.ToString("yyyyMM") + ".log")));
                for (int i = 0; i < 100 && !File.Exists(arg); i++)
                    System.Threading.Thread.Sleep(100);
                Assert.Equal(Path.Combine(g.FilesDirectory, "Shop", "Door"), File.ReadAllText(arg).Trim());
            }
        }

        [Fact]
        public void AGroupsDownloadHandsEachPremisesScriptItsOwnStartDate()
        {
            General g = new General();
            using (new DataFileGuard(General.FileName))
            using (new DataFileGuard("PostCommandsByPremises.bat"))
            using (Form form = new Form())
            {
                // Group G holds "Abe", first by name and with no unit, and "Shop", whose unit was last downloaded up to 1 December 2024.
                MainDownload md = Screen(form, g, db =>
                {
                    db.AddShop("Abe", "", "", "", "", "", "", "");
                    db.UpdateDataBaseShop();
                    int group = db.AddGroup("G", "");
                    foreach (string shop in new[] { "Abe", "Shop" })
                        db.AddShopGroup(group, (int)db.GetShop(shop)["IdTienda"]);
                    db.UpdateDataBaseGroup();
                });
                string bat = Path.Combine(LogMessages.Miscellaneous.DataPath(), "PostCommandsByPremises.bat"), args = Path.Combine(g.LogFilesFolder, "premises");
                // This runs before the script is written on the next line, so the script left in
                // place is the test's own.
                DatabaseRecover.FactorySettings.VerifyPostCommandsFiles();
                // ">>" appends one line per run, which holds the first and third arguments; the
                // assertion expects these to be the premises name and its start date.
                File.WriteAllText(bat, "#!/bin/sh\necho \"$1 $3\" >> \"" + args + "\"\n");
                Directory.CreateDirectory(Path.Combine(g.FilesDirectory, "Shop", "Door"));
                // date.pgh holds the date in yyyyMMdd form, and the premises script is expected to
                // receive it unchanged.
                File.WriteAllText(Path.Combine(g.FilesDirectory, "Shop", "Door", "date.pgh"), "20241201");
                md.cbxSpsAndGrps.SelectedItem = md.cbxSpsAndGrps.Items.Cast<CustomUIControls.ImageComboBoxItem>().First(i => i.Text == "G");
                Download(md);
                Assert.Contains("Shop 20241201", File.ReadAllLines(args));
            }
        }

        [Fact]
        public void AScheduledDownloadIsSavedWithItsNextRunAndEditedInPlace()
        {
            using (new DataFileGuard(General.FileName))
            using (new DataFileGuard("downloadschedule.xml"))
            using (Form form = new Form())
            {
                MainDownload md = Screen(form, new General());
                foreach (ScheduleFrequency f in new[] { ScheduleFrequency.Weekly, ScheduleFrequency.Daily })
                    using (DialogScheduleDownload d = new DialogScheduleDownload { ListCbxSpsAndGrps = md.cbxSpsAndGrps })
                    {
                        UnitDownloadInfoXml old = DownloadData.DownloadInfoXml.units == null ? null : DownloadData.DownloadInfoXml.units[0];
                        d.SetParameters(8, 30, 18, 0, eDownloadType.Full, 0, f, "Friday", 1, old);
                        d.Show();
                        // A digit typed over the end minutes' "0".
                        d.Controls.OfType<NumericUpDown>().Last().Text = "7";
                        ((IButtonControl)d.AcceptButton).PerformClick();
                        Assert.Equal(DialogResult.OK, d.DialogResult);
                    }
                // The schedule is read back from disk, so the assertions check what was saved and
                // not what is held in memory.
                DownloadData.ReadFileFromDisk();
                UnitDownloadInfoXml u = Assert.Single(DownloadData.DownloadInfoXml.units);
                Assert.Equal(new[] { "1", "Shop", "0", "Daily", "7" }, new[] { u.isLocalOrGroup, u.localName, u.incremental, u.frequency, u.endMinute });
                DateTime next = u.GetNextExecution();
                Assert.Equal(new TimeSpan(8, 30, 0), next.TimeOfDay);
                // A daily run at 08:30 must fall between now and 24 hours from now.
                Assert.InRange(next, DateTime.Now, DateTime.Now.AddDays(1));
            }
        }

        [Fact]
        public void TheLogsHistoryHasItsListAndButtonsInside()
        {
            using (DialogViewLogs d = new DialogViewLogs())
                foreach (Control c in d.Controls)
                    Assert.True(d.ClientRectangle.Contains(c.Bounds), c.Name + " " + c.Bounds);
        }
    }
}
