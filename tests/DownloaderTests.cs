using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PecoDataDownloader;
using Xunit;

namespace Tests
{
    public class DownloaderTests
    {
        // A counting-unit stand-in on a free port; PeCo1's "in" for a day and hour is (day*7 + hour*3 + 1) % 50.
        static string StartUnit()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            string port = ((IPEndPoint)l.LocalEndpoint).Port.ToString();
            l.Stop();
            CountingUnit.Unit.Start(new[] { port, "admin", "secret", "00408C123456", "Door", "1.4.12" });
            return "127.0.0.1:" + port;
        }

        // Runs cg_counterget.exe in dir as 016 starts it, and returns its log.
        static string CounterGet(string dir, string args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cg_counterget.exe");
            Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + args + " /l:log") { WorkingDirectory = dir, UseShellExecute = false }).WaitForExit();
            return File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "log"), "logfile_*.log")[0]);
        }

        [Fact]
        public void DownloadsAUnitInTwoPartsIntoPerDayFiles()
        {
            string dir = TestFolder.Make(), outDir = Path.Combine(dir, "out");
            Assert.Contains("\tINFORMATION\t", CounterGet(dir, "/s:" + StartUnit() + " /u:admin /p:secret /pn:Shop /sn:Door /id:7 /c:y /d:out /df:20240101 /dt:20240301"));
            Assert.Equal(2, Directory.GetFiles(outDir, "*.csv").Length);
            Assert.Equal(61, Directory.GetFiles(Path.Combine(outDir, "2024")).Length);
            Assert.Equal("20240301", File.ReadAllText(Path.Combine(outDir, "date.pgh")).Trim());
            string[] day = File.ReadAllLines(Path.Combine(outDir, "2024", "00408C123456-Door-20240215.csv"));
            string sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            Assert.Equal(Enumerable.Range(0, 24).Sum(h => (15 * 7 + h * 3 + 1) % 50), day.Skip(1).Sum(l => int.Parse(l.Split(new[] { sep }, 0)[1])));
        }

        [Fact]
        public void AWrongPasswordIsLoggedAsRefused()
        {
            string dir = TestFolder.Make();
            string log = CounterGet(dir, "/s:" + StartUnit() + " /u:admin /p:wrong /pn:Shop /sn:Door /c:y /d:out /m:today");
            Assert.Contains("\tERROR\t", log);
            Assert.Contains(Languages.Language.Messages["ERR_MSGBOXTEXT_ACCESDANIED"], log);
            Assert.Empty(Directory.GetDirectories(Path.Combine(dir, "out")));
        }

        [Fact]
        public void ABatchDownloadsEachOfItsUnits()
        {
            string dir = TestFolder.Make(), unit = StartUnit();
            File.WriteAllLines(Path.Combine(dir, "b.pgt"), new[] { "a", "b" }.Select(u => "/s:" + unit + " /pn:Shop /sn:" + u + " /id:1 /u:admin /p:secret /c:y /d:" + u + " /df:20240101 /dt:20240103"));
            CounterGet(dir, "/b:b.pgt");
            foreach (string u in new[] { "a", "b" })
                Assert.Equal(3, Directory.GetFiles(Path.Combine(dir, u, "2024")).Length);
        }

        [Fact]
        public void TheDownloaderObjectDownloadsItsUnitsAndRaisesFinishedWithTheDatesSaved()
        {
            string dir = TestFolder.Make(), unit = StartUnit();
            var units = new[] { "1", "2" }.Select(id => new PecoDownloadData(new List<string> { unit }, "admin", "secret", "Shop", "U" + id, id, Path.Combine(dir, id), true, false, "")).ToList();
            var downloader = new PecoDataDownloaderObject("", Path.Combine(dir, "log"), units, null);
            var finished = new ManualResetEvent(false);
            downloader.DownloadDataFinished += delegate { finished.Set(); };
            downloader.BeginStartDownloadData(null, null);
            Assert.True(finished.WaitOne(60000));
            Assert.Equal(new[] { "1", "2" }, downloader.DatesSaved[DateTime.Today.AddDays(-1)].Keys.OrderBy(k => k));
            Assert.Equal(100, downloader.DownloadProgress);
        }
    }
}
