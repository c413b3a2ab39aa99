/*
 * Tests the counter download through the cg_counterget.exe console program, run under mono, and
 * through PecoDataDownloaderObject. It also covers the check of daily totals against a variable's
 * maximum, and a TaskCounterGet run on a batch file built from the database. StartUnit gives each
 * test its own counting unit on a free port. CounterGet runs the program in a temporary folder and
 * joins what it printed with its log file, so each test can look for log lines in a single string.
 * Settings and data files changed by the TaskCounterGet test are wrapped in DataFileGuard.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Configurations;
using LogMessages;
using PeCoGraphDataBusinessLayer;
using PecoDataDownloader;
using Xunit;

namespace Tests
{
    public class DownloaderTests
    {
        // A counting-unit stand-in on a free port; PeCo1's "in" for a day and hour is (day*7 + hour*3 + 1) % 50.
        static string StartUnit()
        {
            string port;
            TestFolder.StartUnit(out port, "admin", "secret");
            return "127.0.0.1:" + port;
        }

        // Runs cg_counterget.exe in dir as TaskCounterGet starts it, and returns what it printed and its log.
        static string CounterGet(string dir, string args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cg_counterget.exe");
            Process p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + args + " /l:log") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true });
            // Standard output is read to the end before WaitForExit, so the child process cannot
            // stall on a full output pipe.
            string printed = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            // Only the first logfile_*.log found is read, and indexing throws if the program wrote
            // none.
            return printed + File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "log"), "logfile_*.log")[0]);
        }

        [Fact]
        public void DownloadsAUnitInTwoPartsIntoPerDayFiles()
        {
            string dir = TestFolder.Make(), outDir = Path.Combine(dir, "out");
            string log = CounterGet(dir, "/s:" + StartUnit() + " /u:admin /p:secret /pn:Shop /sn:Door /id:7 /c:y /d:out /df:20240101 /dt:20240301");
            Assert.Contains("\tINFORMATION\t", log);
            Assert.Contains(Languages.Language.Messages["COUNTERGET_CONSOLE_FINALIZED_SUCCESSFULLY"], log);
            Assert.Equal(2, Directory.GetFiles(outDir, "*.csv").Length);
            // 1 January to 1 March 2024 gives 31 + 29 + 1 = 61 daily files in the year folder, and
            // date.pgh records the last day downloaded.
            Assert.Equal(61, Directory.GetFiles(Path.Combine(outDir, "2024")).Length);
            Assert.Equal("20240301", File.ReadAllText(Path.Combine(outDir, "date.pgh")).Trim());
            string[] day = File.ReadAllLines(Path.Combine(outDir, "2024", "00408C123456-Door-20240215.csv"));
            string sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            // Hour h of 15 February should hold (15*7 + h*3 + 1) % 50: for example, 6 for hour 0
            // and 9 for hour 1. The sum over all 24 hours is compared with the sum of each data
            // line's second field, split on the current culture's list separator, which is also
            // the separator the file is written with.
            Assert.Equal(Enumerable.Range(0, 24).Sum(h => (15 * 7 + h * 3 + 1) % 50), day.Skip(1).Sum(l => int.Parse(l.Split(new[] { sep }, 0)[1])));
        }

        [Fact]
        public void TheLastDayOfARangeIsDownloadedWhenItIsAPartOfItsOwn()
        {
            // 1 to 31 January, 1 February to 2 March, then 3 March alone.
            string dir = TestFolder.Make(), outDir = Path.Combine(dir, "out");
            CounterGet(dir, "/s:" + StartUnit() + " /u:admin /p:secret /pn:Shop /sn:Door /id:7 /c:y /d:out /df:20240101 /dt:20240303");
            // 31 + 29 + 3 = 63 daily files up to 3 March, so the last short part is downloaded
            // too.
            Assert.Equal(63, Directory.GetFiles(Path.Combine(outDir, "2024")).Length);
            Assert.Equal("20240303", File.ReadAllText(Path.Combine(outDir, "date.pgh")).Trim());
        }

        [Fact]
        public void AWrongPasswordIsLoggedAsRefused()
        {
            string dir = TestFolder.Make();
            string log = CounterGet(dir, "/s:" + StartUnit() + " /u:admin /p:wrong /pn:Shop /sn:Door /c:y /d:out /m:today");
            Assert.Contains("\tERROR\t", log);
            Assert.Contains(Languages.Language.Messages["ERR_MSGBOXTEXT_ACCESDANIED"], log);
            Assert.DoesNotContain(Languages.Language.Messages["COUNTERGET_CONSOLE_FINALIZED_SUCCESSFULLY"], log);
            // After a refused login, no year folder may be created under out.
            Assert.Empty(Directory.GetDirectories(Path.Combine(dir, "out")));
        }

        [Fact]
        public void ABatchDownloadsEachOfItsUnits()
        {
            string dir = TestFolder.Make(), unit = StartUnit();
            // The batch file holds one command line per unit, and each line sends its files to a
            // folder named after that unit. Each line asks for 1 to 3 January, so three daily
            // files are expected in each folder.
            File.WriteAllLines(Path.Combine(dir, "b.pgt"), new[] { "a", "b" }.Select(u => "/s:" + unit + " /pn:Shop /sn:" + u + " /id:1 /u:admin /p:secret /c:y /d:" + u + " /df:20240101 /dt:20240103"));
            CounterGet(dir, "/b:b.pgt");
            foreach (string u in new[] { "a", "b" })
                Assert.Equal(3, Directory.GetFiles(Path.Combine(dir, u, "2024")).Length);
        }

        [Fact]
        public void TheDownloaderObjectDownloadsItsUnitsAndRaisesFinishedWithTheDatesSaved()
        {
            string dir = TestFolder.Make(), unit = StartUnit();
            // Two units on the same server, with ids "1" and "2", named U1 and U2 and writing to
            // dir/1 and dir/2.
            var units = new[] { "1", "2" }.Select(id => new PecoDownloadData(new List<string> { unit }, "admin", "secret", "Shop", "U" + id, id, Path.Combine(dir, id), true, false, "")).ToList();
            // Unit 2's file of yesterday can't be made: a folder stands in its place.
            DateTime y = DateTime.Today.AddDays(-1);
            // A folder takes the path of unit 2's file for yesterday, so writing that file fails
            // while unit 1 is not affected.
            Directory.CreateDirectory(Path.Combine(dir, "2", y.ToString("yyyy"), "00408C123456-Door-" + y.ToString("yyyyMMdd") + ".csv"));
            var downloader = new PecoDataDownloaderObject("", Path.Combine(dir, "log"), units, null);
            var finished = new ManualResetEvent(false);
            downloader.DownloadDataFinished += delegate { finished.Set(); };
            downloader.BeginStartDownloadData(null, null);
            Assert.True(finished.WaitOne(60000));
            // DatesSaved is keyed by date and then by unit id. Only unit 1 appears for yesterday,
            // because unit 2's file could not be saved.
            Assert.Equal(new[] { "1" }, downloader.DatesSaved[y].Keys);
            // Progress still reaches 100 when one unit fails.
            Assert.Equal(100, downloader.DownloadProgress);
            string[] log = File.ReadAllLines(Directory.GetFiles(Path.Combine(dir, "log"))[0]);
            // The failed unit gets a WARNING line and no INFORMATION line.
            Assert.Contains(log, l => l.Contains("\tWARNING\t") && l.Contains("\tShop\tU2\t"));
            Assert.DoesNotContain(log, l => l.Contains("\tINFORMATION\t") && l.Contains("\tShop\tU2\t"));
        }
        [Fact]
        public void ADayOverAVariablesMaximumIsWarned()
        {
            string dir = TestFolder.Make();
            var db = DataBusinessTests.Connect(DataBusinessTests.NewFile());
            int shop = db.AddShop("Shop", "", "", "", "", "", "", "");
            int unit = db.AddUnit(shop, "Door", "admin", "", false, "", "");
            db.AddCountersNum(unit, 1, false);
            int variable = db.AddVariable(shop, "Visitors", 1, 100, 0, false, false, false, false, false, false, false, -1, -1);
            foreach (DataRow counter in db.GetCountersUnit(unit))
                db.AddCounterVariable(variable, (int)counter["IdContador"]);
            db.UpdateDataBaseShop();
            // The shop and unit ids are read back by name after the update, and these are the ids
            // passed to ValidateData and used as the DatesSaved key.
            shop = (int)db.GetShop("Shop")["IdTienda"];
            unit = (int)db.GetUnitsShop(shop)[0]["IdEquipo"];
            Directory.CreateDirectory(Path.Combine(dir, "Shop", "Door", "2024"));
            // Only hour 10 has counts; the log expects the total 120, which is In 90 plus Out 30.
            File.WriteAllLines(Path.Combine(dir, "Shop", "Door", "2024", "Door20240215.csv"), new[] { "Hour,c1In,c1Out,c1WorkTime", "10,90,30,60" });
            // The same shape the downloader fills in: the day, then the unit id with an empty
            // value.
            var datesSaved = new Dictionary<DateTime, Dictionary<string, string>> { { new DateTime(2024, 2, 15), new Dictionary<string, string> { { unit.ToString(), "" } } } };
            using (var downloader = new PecoDataDownloaderObject("", Path.Combine(dir, "log"), new List<PecoDownloadData>(), null))
                CommonValidateData2.ValidateData(datesSaved, downloader, new General { FilesDirectory = dir }, db, shop, false);
            string log = File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "log"))[0]);
            // The unit field of the warning is "-" and the field before the shop is empty.
            Assert.Contains("\tWARNING\t\tShop\t-\tVariable Visitors:", log);
            Assert.Contains("(120) is over the maximum 100", log);
        }

        // TaskCounterGet's round: the batch file that PeCoGraphDataBusinessLayer's BatchFile writes for a shop, run by TaskCounterGet through cg_counterget.
        [Fact]
        public void TaskCounterGetRunsARoundOnTheBatchFileOfAShop()
        {
            string[] server = StartUnit().Split(':');
            var db = DataBusinessTests.Connect(DataBusinessTests.NewFile());
            string name = "Round" + Guid.NewGuid().ToString("N");
            int shop = db.AddShop(name, "", "", "", "", "", "", "");
            foreach (string u in new[] { "A", "B" })
                db.AddIPAddress(db.AddUnit(shop, u, "admin", Miscellaneous.EncodePassword("secret", "PASSWORD_ENCODING_KEY"), false, "", ""), server[0], server[1], true);
            var batch = new BatchFile { DataBusiness = db };
            var config = new General();
            config.Load();
            string arg = Path.Combine(TestFolder.Make(), "arg");
            using (new DataFileGuard("counterget_at.pgt"))
            using (new DataFileGuard("round.pgt"))
            using (new DataFileGuard(General.FileName))
            using (new DataFileGuard("PostCommandsByPremises.bat"))
            {
                // The batch file and TaskCounterGet read the count files folder from the settings; the
                // premises' post command writes down the premises folder it is given.
                config.Save();
                // Builds the shop's counter batch file and then the round file that names it;
                // TaskCounterGet is handed the round file.
                batch.Create("counterget_at.pgt", true, shop.ToString(), false);
                batch.CreateTask("round.pgt");
                // Called before the premises script is written on the next line, so the script
                // left in place is the test's own.
                DatabaseRecover.FactorySettings.VerifyPostCommandsFiles();
                File.WriteAllText(Path.Combine(Miscellaneous.DataPath(), "PostCommandsByPremises.bat"), "#!/bin/sh\necho \"$2\" > \"" + arg + "\"\n");
                string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TaskCounterGet.exe");
                // The process is waited for inside the guards, so the changed files are still in
                // place while it runs.
                Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + Path.Combine(Miscellaneous.DataPath(), "round.pgt") + "\"") { UseShellExecute = false }).WaitForExit();
            }
            foreach (string u in new[] { "A", "B" })
                Assert.True(File.Exists(Path.Combine(config.FilesDirectory, name, u, "date.pgh")));
            Assert.Equal(Path.Combine(config.FilesDirectory, name), File.ReadAllText(arg).Trim());
            Directory.Delete(Path.Combine(config.FilesDirectory, name), true);
        }
    }
}
