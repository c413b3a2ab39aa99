/*
 * Runs the export program's Main in a temporary data folder and checks either the CSV it writes or
 * the last line of counts.log. Each test lays out daily files with Day and a Startup.config that
 * points MisarelDataFolder at that folder.
 */
using System;
using System.IO;
using ExportCounts;
using Xunit;

namespace Tests
{
    public class ExportCountsTests
    {
        /// <summary>
        /// Main finds Startup.config, the output and counts.log through the current directory, so
        /// the directory is switched to root and restored in finally even if Main throws. args
        /// needs at least five items, because args[4] names the output.
        /// </summary>
        static string Run(string root, params string[] args)
        {
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = root;
            try { Program.Main(args); } finally { Environment.CurrentDirectory = cwd; }
            return Path.Combine(root, args[4]);
        }

        static void Day(string root, string store, string date, params string[] lines)
        {
            // The year folder comes from the first four characters of the date: "20100104" becomes
            // A/Door/2010/Door20100104.csv.
            string year = Path.Combine(root, store, "Door", date.Substring(0, 4));
            Directory.CreateDirectory(year);
            File.WriteAllLines(Path.Combine(year, "Door" + date + ".csv"), lines);
        }

        [Fact]
        public void ExportsTwoStoresTwoDaysIntoTheirColumnsAndHours()
        {
            string root = TestFolder.Make();
            Day(root, "A", "20100104", "Hour;misarel1In;misarel1Out;misarel1WorkTime", "09;12;10;60");
            Day(root, "B", "20100105", "Hour;misarel1In;misarel1Out;misarel1WorkTime;misarel2In;misarel2Out;misarel2WorkTime", "10;7;6;60;1;1;60");
            File.WriteAllText(Path.Combine(root, "Startup.config"), "<AppSettings><MisarelDataFolder>" + root + "</MisarelDataFolder><ListSeparator>;</ListSeparator></AppSettings>");

            string[] lines = File.ReadAllLines(Run(root, "A,B", "misarel1In,misarel1Out", "20100104", "20100105", "out.csv"));

            Assert.Equal(49, lines.Length);
            Assert.Equal("Date - Hour;A - Door - misarel1In;A - Door - misarel1Out;B - Door - misarel1In;B - Door - misarel1Out;", lines[0]);
            Assert.Equal(CommonData.TimeToString(new DateTime(2010, 1, 4, 9, 0, 0)) + ";12;10;0;0;", lines[10]);
            Assert.Equal(CommonData.TimeToString(new DateTime(2010, 1, 5, 10, 0, 0)) + ";0;0;7;6;", lines[35]);
        }

        [Fact]
        public void RefusesABadDateWithItsMessage()
        {
            string root = TestFolder.Make();
            // The dashed date fails the yyyyMMdd check, so no output is written.
            string output = Run(root, "A", "", "2010-01-04", "20100105", "out.csv");

            Assert.False(File.Exists(output));
            Assert.EndsWith("Not a valid date. The date format is yyyyMMdd", File.ReadAllText(Path.Combine(root, "counts.log")).Trim());
        }
    }
}
