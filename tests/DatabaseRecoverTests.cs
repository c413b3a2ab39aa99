/*
 * Runs DatabaseRecover's jobs on the real data folder, which the constructor moves aside so each
 * test starts empty and Dispose restores. Answering keeps a timer clicking the first button of any
 * modal form while a job runs, so the message boxes a job shows do not block it. Click builds the
 * form and calls one of its button handlers by reflection, and Sql reads results straight from a
 * database file. Each test starts with FactorySettings.VerifyInstalledFiles filling the empty
 * folder. It then checks what was installed, or what compacting the database or restoring the
 * settings leaves behind.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Configurations;
using DatabaseRecover;
using Mono.Data.Sqlite;
using Xunit;

namespace Tests
{
    /// <summary>DatabaseRecover on the program's data folder (fixed: Counter-Graph in CommonApplicationData),
    /// which each test moves aside and puts back after.</summary>
    public class DatabaseRecoverTests : IDisposable
    {
        /// <summary>
        /// Taken from a fresh General so the tests use exactly the folder the program uses.
        /// </summary>
        readonly string data = new General().FileDataPath;
        readonly string saved;

        public DatabaseRecoverTests()
        {
            // A random suffix keeps the moved folder's name from clashing with a leftover from an
            // earlier run.
            saved = data + ".testbak" + Guid.NewGuid().ToString("N");
            if (Directory.Exists(data)) Directory.Move(data, saved);
        }

        public void Dispose()
        {
            // Whatever the test made is deleted before the saved folder moves back, since
            // Directory.Move needs the target to be absent.
            if (Directory.Exists(data)) Directory.Delete(data, true);
            if (Directory.Exists(saved)) Directory.Move(saved, data);
        }

        /// <summary>Runs a job, answering each message box it shows with its first button (OK, Yes).</summary>
        static void Answering(Action job)
        {
            using (Timer t = new Timer { Interval = 100 })
            {
                t.Tick += delegate
                {
                    // Only the first Button among a modal form's direct controls is clicked, and
                    // then the tick ends, so at most one dialog is answered per tick.
                    foreach (Form f in Application.OpenForms)
                        if (f.Modal)
                            foreach (Control c in f.Controls)
                                if (c is Button) { ((Button)c).PerformClick(); return; }
                };
                t.Start();
                job();
            }
        }

        static void Click(string handler)
        {
            // Handlers are private instance methods taking a sender and EventArgs; null is passed
            // as the sender.
            using (Form f = new DatabaseRecover.DatabaseRecover())
                Answering(delegate { f.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty }); });
        }

        static string Sql(string db, string sql)
        {
            // FailIfMissing makes a wrong path fail instead of creating an empty database.
            using (SqliteConnection cn = new SqliteConnection("Data Source=" + db + ";FailIfMissing=True"))
            using (SqliteCommand cmd = new SqliteCommand(sql, cn))
            {
                cn.Open();
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void InstallsItsFilesIntoAnEmptyDataFolder()
        {
            Answering(FactorySettings.VerifyInstalledFiles);
            General g = new General();
            Assert.True(g.Load());
            Assert.Empty(g.LoadByParts());
            Assert.Equal(Path.Combine(data, "countergraph.mdb"), g.DatabaseFile);
            Assert.Equal(Path.Combine(data, "CountFiles"), g.FilesDirectory);
            // The installed model reports version 5.0, matching its file name.
            Assert.Equal("5.0", Sql(Path.Combine(data, "countergraph model_5_0.mdb"), "SELECT Valor FROM Parametros WHERE Nombre = 'Version'"));
            foreach (string bat in new[] { "PostCommandsByPremises.bat", "PostCommandsByUnit.bat", "PostCommandsFinal.bat" })
                using (Process p = Process.Start(Path.Combine(data, bat), "\"Unit 1\" \"" + data + "\" 20100301 20100302"))
                {
                    // Each post-command batch file is run with a unit name, the data folder and
                    // two dates, and must exit with 0.
                    p.WaitForExit();
                    Assert.Equal(0, p.ExitCode);
                }
            Assert.True(File.Exists(Path.Combine(data, "DefaultConverter.converter")));
            // The demo unit's days start nine months ago, date.pgh holds the day after the last.
            string unit = Path.Combine(g.FilesDirectory, "Counter Demo", "Counter Demo Unit");
            DateTime first = DateTime.Now.AddMonths(-9);
            Assert.Equal(7, Directory.GetFiles(unit, "*.csv", SearchOption.AllDirectories).Length);
            Assert.StartsWith("Hour;peco1In;peco1Out;peco1WorkTime", File.ReadAllText(Path.Combine(unit, first.ToString("yyyy"), "DEMO-Counter Demo Unit-" + first.ToString("yyyyMMdd") + ".csv")));
            Assert.Equal(first.AddDays(7).ToString("yyyyMMdd"), File.ReadAllText(Path.Combine(unit, "date.pgh")).Trim());
        }

        [Fact]
        public void CompactsTheDatabaseAndKeepsTheOldFile()
        {
            Answering(FactorySettings.VerifyInstalledFiles);
            string db = Path.Combine(data, "countergraph.mdb");
            File.Copy(Path.Combine(data, "countergraph model_5_0.mdb"), db);
            Sql(db, "INSERT INTO Tiendas (Nombre) VALUES ('A')");
            // Five hundred rows of a thousand hex characters each are added and then deleted,
            // leaving free pages that compacting should give back.
            Sql(db, "WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 500) INSERT INTO Tiendas (Nombre) SELECT hex(randomblob(500)) FROM n");
            Sql(db, "DELETE FROM Tiendas WHERE Nombre <> 'A'");
            Click("btnCompactDB_Click");
            // The compacted file must be smaller than the kept copy, which ends in .old5_0.
            Assert.True(new FileInfo(db).Length < new FileInfo(db + ".old5_0").Length);
            Assert.Equal("A", Sql(db, "SELECT group_concat(Nombre) FROM Tiendas"));
            // Only the database and that one copy exist afterwards.
            Assert.Equal(2, Directory.GetFiles(data, "countergraph.mdb*").Length);
        }

        [Fact]
        public void RestoresTheSettingsFileAndKeepsTheOldOne()
        {
            Answering(FactorySettings.VerifyInstalledFiles);
            General g = new General();
            g.Load();
            g.Language = "es";
            g.Save();
            // Restoring the settings keeps the old file as countergraph.exe.config_old, still
            // holding the saved language, while the new file loads with an empty language.
            Click("btnRemoveConf_Click");
            Assert.Contains("value=\"es\"", File.ReadAllText(Path.Combine(data, "countergraph.exe.config_old")));
            g = new General();
            Assert.True(g.Load());
            Assert.Equal("", g.Language);
        }
    }
}
