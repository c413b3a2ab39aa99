/*
 * Starts the download service through a subclass that exposes OnStart and OnStop. Before that, it
 * writes a settings file pointing at an empty copy of the model database and a schedule with one
 * future entry and one overdue entry. It waits for the overdue entry's run to finish, stops the
 * service, and rereads the schedule to check both entries.
 */
using System;
using System.IO;
using System.Threading;
using Configurations;
using Xunit;

namespace Tests
{
    public class ServiceTests
    {
        class Service : PecoGraphService.PecoGraphService
        {
            /// <summary>
            /// OnStart and OnStop are protected, so the subclass exposes them.
            /// </summary>
            public void Start() { OnStart(null); }
            public void Stop() { OnStop(); }
        }

        static UnitDownloadInfoXml Entry(string shop, DateTime next)
        {
            // This is a daily entry with a window from 00:00 to 23:00.
            UnitDownloadInfoXml u = new UnitDownloadInfoXml { isLocalOrGroup = "1", localId = shop, localName = "S" + shop, incremental = "1", initHour = "0", initMinute = "0", endHour = "23", endMinute = "0", frequency = "Daily" };
            u.SetNextExecution(next);
            return u;
        }

        [Fact]
        public void TheServiceRunsTheFirstDueEntryAndSetsItsNextRun()
        {
            string dir = TestFolder.Make();
            using (new DataFileGuard(General.FileName))
            using (new DataFileGuard("downloadschedule.xml"))
            {
                // An empty database of the model, so that connecting shows nothing.
                General g = new General { DatabaseFile = Path.Combine(dir, "cg.mdb"), FilesDirectory = dir, LogFilesFolder = dir };
                // The model database is found through a path relative to the test's base
                // directory.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin", "countergraph model_5_0.mdb"), g.DatabaseFile);
                g.Save();
                // Only shop 8's entry is past due; shop 7's is an hour ahead.
                DownloadData.DownloadInfoXml = new DownloadInfo { units = new[] { Entry("7", DateTime.Now.AddHours(1)), Entry("8", DateTime.Now.AddMinutes(-1)) } };
                DownloadData.WriteFileInDisk();
                string file = Path.Combine(g.FileDataPath, "downloadschedule.xml");

                Service s = new Service();
                s.Start();
                // Until the entry's run is written and its download has finished (state back to Idle).
                for (int i = 0; i < 100 && !(File.ReadAllText(file).Contains("lastExecution") && File.ReadAllText(file).Contains(">Idle<")); i++)
                    Thread.Sleep(200);
                // The wait is at most 100 × 200 ms, so the asserts still run if the service is
                // slow.
                s.Stop();

                DownloadData.ReadFileFromDisk();
                UnitDownloadInfoXml[] u = DownloadData.DownloadInfoXml.units;
                Assert.Null(u[0].lastExecution);
                Assert.True(u[0].GetNextExecution() > DateTime.Now);
                Assert.True((DateTime.Now - u[1].GetLastExecution()).TotalSeconds < 30);
                // The next run is tomorrow at the entry's start time of 00:00.
                Assert.Equal(DateTime.Today.AddDays(1), u[1].GetNextExecution());
                Assert.Equal(ServiceState.Stopped, DownloadData.DownloadInfoXml.service_state);
            }
        }
    }
}
