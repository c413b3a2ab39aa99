/*
 * Tests of the shared libraries, each writing only into a folder made for it by TestFolder.Make.
 * They cover text lookup by language, a log that rotates its files, conversion of counter replies
 * into one CSV file per day, switch parsing of a command line, version comparison, and the Velnovo
 * filter. The filter is reached by reflection, and its gzip output is read back through Gunzip.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using garribex;
using Languages;
using Xunit;

namespace Tests
{
    public class BaseLibrariesTests
    {
        [Fact]
        public void TextsComeInTheChosenLanguageElseInEnglishElseNC()
        {
            // With one key the indexer returns the text alone; with more arguments, as on the next
            // line, the extra values fill the text's placeholders in order.
            Assert.Equal("Monday", new Language("en")["lbl_monday"]);
            // Both the French and the Portuguese objects answer in English here. The last value is
            // itself a looked-up text, placed into the message after the unit and the reason.
            Assert.Equal("Unit U1: download failed (refused). Last 2 years",
                new Language("fr")["LOG_SERVEREXCEPTION", "U1", "refused", new Language("pt")["LBL_LAST2YEARS"]]);
            // A key that no language holds yields the fixed text N/C.
            Assert.Equal("N/C", new Language("es")["NO_SUCH_KEY"]);
        }

        [Fact]
        public void LogFileWritesAndRotatesPastTwoMillionBytes()
        {
            string dir = TestFolder.Make();
            // The # in the name becomes a number: the current file is app1.log, and the one
            // rotated out becomes app2.log.
            var log = new LogMessages.LogFile(Path.Combine(dir, "app#.log"));
            log.Out("first");
            log.OutNoDate(new string('x', 2000000));
            // Right after the write that takes the log past two million bytes, the file has
            // already moved to app2.log, so no app1.log exists until the next write.
            Assert.False(File.Exists(Path.Combine(dir, "app1.log")));
            Assert.Contains("first", File.ReadAllText(Path.Combine(dir, "app2.log")));
            log.Out("next");
            // Out puts something ending in a space before the text, while OutNoDate writes the
            // text bare; the new app1.log holds this one line only.
            Assert.EndsWith(" next", File.ReadAllLines(Path.Combine(dir, "app1.log")).Single());
        }

        [Fact]
        public void ConvertFileWritesOneFilePerDayFromBothReplyFormats()
        {
            string dir = TestFolder.Make(), s = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            var saved = new Dictionary<DateTime, Dictionary<string, string>>();
            // Day files land in a year folder under PathName, named by Prefix plus the date as
            // yyyyMMdd.
            var conv = new ConvertFile { PathName = dir, Prefix = "U" };
            // A record repeated, and a day whose first hour is the day before's last.
            Assert.True(conv.ConvertData("peco,date,hour,in,out,worktime\r\nPeCo1,20100104,9,12,10,60\r\nPeCo1,20100104,9,12,10,60\r\nPeCo2,20100104,9,5,4,60\r\nPeCo1,20100105,10,3,2,60\r\nPeCo1,20100107,10,8,8,60\r\n", "7", ref saved));
            // This is the other reply format: a first line pairing counter names with NA fillers,
            // a line of names, then rows keyed by counter name. This overload takes no map of
            // saved files.
            conv.ConvertData("door,NA,NA,exit,NA,NA\r\nnames\r\ndoor,20100106,8,7,6,60\r\nexit,20100106,8,1,2,60\r\n");

            string[] day1 = File.ReadAllLines(Path.Combine(dir, "2010", "U20100104.csv"));
            // Counter names come out in lower case, each with In, Out and WorkTime columns, and
            // the hour is padded to two digits.
            Assert.StartsWith(string.Join(s, "Hour", "peco1In", "peco1Out", "peco1WorkTime", "peco2In"), day1[0]);
            // The repeated PeCo1 record counts once (12, not 24), and PeCo2's three values follow
            // on the same hour's row.
            Assert.Equal(string.Join(s, "09", "12", "10", "60", "5", "4", "60"), day1[1]);
            Assert.Equal(string.Join(s, "10", "3", "2", "60"), File.ReadAllLines(Path.Combine(dir, "2010", "U20100105.csv"))[1]);
            Assert.Equal(new[] { string.Join(s, "Hour", "doorIn", "doorOut", "doorWorkTime", "exitIn", "exitOut", "exitWorkTime"), string.Join(s, "08", "7", "6", "60", "1", "2", "60") },
                File.ReadAllLines(Path.Combine(dir, "2010", "U20100106.csv")));
            Assert.Equal(string.Join(s, "10", "8", "8", "60"), File.ReadAllLines(Path.Combine(dir, "2010", "U20100107.csv"))[1]);
            // Only the call given the map records its days, so 6 January, converted by the second
            // call, is absent. Each day maps the key passed as second argument to the written
            // file.
            Assert.Equal(new[] { new DateTime(2010, 1, 4), new DateTime(2010, 1, 5), new DateTime(2010, 1, 7) }, saved.Keys.OrderBy(d => d));
            Assert.True(File.Exists(saved[new DateTime(2010, 1, 5)]["7"]));

            // Blank lines alone, or a day file that can't be made (a folder stands in its place), convert nothing.
            Assert.False(conv.ConvertData("\r\n \r\n"));
            // A folder with the day file's name makes the write fail, and ConvertData then returns
            // false.
            Directory.CreateDirectory(Path.Combine(dir, "2010", "U20100108.csv"));
            Assert.False(conv.ConvertData("peco,date,hour,in,out,worktime\r\nPeCo1,20100108,9,1,1,60\r\n"));
        }

        [Fact]
        public void CmdParamSplitsSwitchesAndDropsRedirections()
        {
            // Each switch is split at its first colon, so the server value keeps its port. The key
            // keeps its case, and the redirection to out.txt is dropped.
            var args = new CmdParam("/s:127.0.0.1:8080 /U:admin /df:20100101 > out.txt", 0, 0).Arguments;
            Assert.Equal(new[] { "s=127.0.0.1:8080", "U=admin", "df=20100101" }, args.Select(a => a.Key + "=" + a.Value));
        }

        [Fact]
        public void VersionObjComparesPartByPart()
        {
            var v = new VersionObj("2.10.3");
            // Parts compare as numbers: 10 beats 9 in the middle part, which a text comparison of
            // "10" and "9" would get the other way round.
            Assert.True(v > "2.9.9" && v < "3.0.0" && v >= "2.10.3" && v <= "2.10.3" && v == "2.10.3" && v != "2.10.4");
            // A version with only two parts, or with parts that are not numbers, equals 0.0.0.
            Assert.True(new VersionObj("2.10") == "0.0.0" && new VersionObj("a.b.c") == "0.0.0");
        }

        [Fact]
        public void VelnovoSumsThePremisesUnitsHourByHour()
        {
            string root = TestFolder.Make(), target = Path.Combine(root, "out"), s = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            foreach (string unit in new[] { "A", "B" })
            {
                Directory.CreateDirectory(Path.Combine(root, "shop", unit, "2010"));
                File.WriteAllLines(Path.Combine(root, "shop", unit, "2010", unit + "20100104.csv"),
                    new[] { "Hour;c1In;c1Out;c1WorkTime;c2In;c2Out;c2WorkTime", "09;12;10;60;5;4;60" }.Select(l => l.Replace(";", s)));
            }
            // A copy of a day in another folder of the unit is counted once.
            Directory.CreateDirectory(Path.Combine(root, "shop", "A", "copy"));
            File.Copy(Path.Combine(root, "shop", "A", "2010", "A20100104.csv"), Path.Combine(root, "shop", "A", "copy", "A20100104.csv"));
            // Main is private and static, so it is found by reflection. Its arguments are the
            // premises code, the premises folder, the target folder, and the first and last day.
            Assembly.Load("Velnovo").GetType("Velnovo.Filter").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new[] { "S", Path.Combine(root, "shop"), target, "20100104", "20100104" } });

            string[] lines = Gunzip(Path.Combine(target, "CUSTOM_FREQUENCY_S_2010-01-04.dat.gz"));
            // Two lines per hour over 24 hours give 48.
            Assert.Equal(48, lines.Length);
            Assert.Equal(new[] { "S|2010-01-04|9|F|34", "S|2010-01-04|9|B|28" }, lines.Skip(18).Take(2));
            Assert.Equal(new[] { "2010-01-04 - 2010-01-04" }, Gunzip(Path.Combine(target, "ZZZZ_FinishedMark_S_2010-01-04.dat.gz")));
        }

        /// <summary>
        /// Returns the decompressed text split into lines on CRLF or LF, with empty lines dropped.
        /// </summary>
        static string[] Gunzip(string file)
        {
            using (var z = new System.IO.Compression.GZipStream(File.OpenRead(file), System.IO.Compression.CompressionMode.Decompress))
                return new StreamReader(z).ReadToEnd().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
