/*
 * Checks the General settings object against its XML file in the program's data folder. It saves
 * and loads back the values of each section, reports a missing file, a missing section or a bad
 * value per section while the rest still loads, and shows that a chart template keeps the chart
 * settings but not their shop counts. DataFileGuard moves the real file aside for the length of a
 * test, so each test starts with no settings file and the user's file comes back afterwards. Both
 * tests rely on Save writing, and Load reading, the same path that the guard moves.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Configurations;
using Xunit;

namespace Tests
{
    /// <summary>Moves a file of the program's data folder aside for a test and puts it back after.</summary>
    sealed class DataFileGuard : IDisposable
    {
        /// <summary>
        /// Full path of the guarded file under CommonApplicationData/Counter-Graph, the folder
        /// whose name FileDataPath is checked to end with.
        /// </summary>
        readonly string path;
        public DataFileGuard(string name)
        {
            path = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Counter-Graph"), name);
            // Renames an existing file to a .testbak neighbour so the test sees the file as
            // absent; when there is no file nothing is moved.
            if (File.Exists(path)) File.Move(path, path + ".testbak");
        }
        public void Dispose()
        {
            // Deletes whatever the test wrote first, so the move back cannot collide with an
            // existing file; with no backup the folder is simply left without the file.
            File.Delete(path);
            if (File.Exists(path + ".testbak")) File.Move(path + ".testbak", path);
        }
    }

    public class SettingsTests
    {
        [Fact]
        public void SettingsAreSavedAndLoadedBackSectionBySection()
        {
            using (new DataFileGuard(General.FileName))
            {
                General g = new General();
                // With the file moved aside, Load fails and LoadByParts names the whole file,
                // rather than a section, as the failure.
                Assert.False(g.Load());
                Assert.True(g.LoadByParts().ContainsKey(ConfFail.NotConfigurationFile));
                Assert.EndsWith("Counter-Graph", g.FileDataPath);

                g.DatabaseFile = "/db/x.mdb"; g.FilesDirectory = "/counts"; g.maximum = 2.5; g.ZeroAdviseS = true;
                // NextNumDownload is called once before Save so the advanced number is stored; a
                // further call on the loaded copy is then expected to give "2".
                g.Language = "es"; g.StartWorkingTime = 6; g.TestScript = (General.Script)1; g.NextNumDownload();
                g.Mail.To = "a@b;c@d"; g.Mail.Port = 2525; g.Mail.SendWhenOK = true;
                g.LastChart.TypeChart = TypeOfChart.ManyGroups; g.LastChart.PieChartInterval = TypePieChartInterval.Weeks;
                g.LastChart.StartDate1 = new DateTime(2024, 3, 1, 6, 0, 0); g.LastChart.Count1Shop = 7;
                // A counters entry keys a unit id to an eight-slot int array; slots 2 and 7 are
                // checked after loading to show that the array comes back position by position.
                g.LastChart.arrlCountersVariable1.Add(new DictionaryEntry(4, new[] { 1, 0, 3, 0, 0, 0, 0, 2 }));
                // Group entries nest one level deeper: a string key holds an ArrayList of the same
                // unit-to-array entries.
                g.LastChart.arrlCountersGroup.Add(new DictionaryEntry("9.5", new ArrayList { new DictionaryEntry(5, new[] { 2, 1 }) }));
                g.LastClustering.HFrom = 8;
                Assert.True(g.Save());

                General r = new General();
                Assert.True(r.Load());
                Assert.Equal(new object[] { "/db/x.mdb", "/counts", 2.5, true, "es", 6, (General.Script)1, "2" },
                    new object[] { r.DatabaseFile, r.FilesDirectory, r.maximum, r.ZeroAdviseS, r.Language, r.StartWorkingTime, r.TestScript, r.NextNumDownload() });
                Assert.Equal(new object[] { "a@b;c@d", 2525, true }, new object[] { r.Mail.To, r.Mail.Port, r.Mail.SendWhenOK });
                // The date is compared with the value set on g, so it must come back with its time
                // of day, 6:00, and not only the date.
                Assert.Equal(new object[] { TypeOfChart.ManyGroups, TypePieChartInterval.Weeks, g.LastChart.StartDate1, 7, 8 },
                    new object[] { r.LastChart.TypeChart, r.LastChart.PieChartInterval, r.LastChart.StartDate1, r.LastChart.Count1Shop, r.LastClustering.HFrom });
                DictionaryEntry e = (DictionaryEntry)r.LastChart.arrlCountersVariable1[0];
                Assert.Equal(new object[] { 4, 3, 2 }, new object[] { e.Key, ((int[])e.Value)[2], ((int[])e.Value)[7] });
                Assert.Equal("9.5", ((DictionaryEntry)r.LastChart.arrlCountersGroup[0]).Key);
                e = (DictionaryEntry)((ArrayList)((DictionaryEntry)r.LastChart.arrlCountersGroup[0]).Value)[0];
                Assert.Equal(new[] { 2, 1 }, (int[])e.Value);

                // The files section is what TaskCounterGet reads by itself.
                XmlDocument doc = new XmlDocument();
                // Read straight from disk, not through General, to check the element path that the
                // files section is read by.
                doc.Load(Path.Combine(g.FileDataPath, General.FileName));
                Assert.Equal("/counts", doc.SelectSingleNode("/configuration/files/add[@key='directory']/@value").Value);

                // A missing section and a bad value are each reported, and the rest still loads.
                doc.DocumentElement.RemoveChild(doc.SelectSingleNode("/configuration/mail"));
                // A non-numeric hfrom makes the lastchart section fail; together with the removed
                // mail section this gives two failures.
                doc.SelectSingleNode("/configuration/lastchart/add[@key='hfrom']/@value").Value = "x";
                doc.Save(Path.Combine(g.FileDataPath, General.FileName));
                r = new General();
                // LoadByParts returns one key per failing section, MailData and then LastGraph,
                // while the files section still loads, as FilesDirectory shows.
                Assert.Equal("MailData LastGraph", string.Join(" ", r.LoadByParts().Keys));
                Assert.Equal("/counts", r.FilesDirectory);
                // Load is still expected to report success although two sections failed.
                Assert.True(r.Load());
            }
        }

        [Fact]
        public void ATemplateKeepsTheChartButNotItsDataSource()
        {
            using (new DataFileGuard(General.FileName))
            {
                General g = new General();
                g.LastChart.TypeChart = TypeOfChart.Clustering; g.LastChart.HTo = 20; g.LastChart.Count1Shop = 7;
                g.Save();
                // A unique name keeps this template from clashing with any existing one; its file
                // is deleted again right after it is read.
                string name = "t" + Guid.NewGuid().ToString("N");
                Assert.True(PGTemplates.SaveTemplate(name, false));
                ConfLastChart c = PGTemplates.GetTemplate(PGTemplates.GetAllTemplates()[name]);
                File.Delete(PGTemplates.GetAllTemplates()[name]);
                // Chart type and hour range come from the saved LastChart, while Count1Shop comes
                // back as 0 instead of 7, so the template does not keep the data source.
                Assert.Equal(new object[] { TypeOfChart.Clustering, 20, 0 }, new object[] { c.TypeChart, c.HTo, c.Count1Shop });
            }
        }
    }
}
