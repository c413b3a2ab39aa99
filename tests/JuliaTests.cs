/*
 * Loads the Julia assembly by name and invokes its private static Filter.Main with a unit name, a
 * unit folder, a target folder and a date range. It then checks the text file written for each
 * day.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Tests
{
    public class JuliaTests
    {
        [Fact]
        public void ConvertsEachDayOfAUnitFolderIntoItsOwnTextFile()
        {
            // Count files as garribex writes them (one header line, the culture's list separator) and as the demo unit's are (';').
            string root = TestFolder.Make(), s = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            string unit = Path.Combine(root, "unit");
            Directory.CreateDirectory(Path.Combine(unit, "2010"));
            File.WriteAllLines(Path.Combine(unit, "2010", "Unit20100104.csv"), new[] {
                "Hour;c1In;c1Out;c1WorkTime;c2In;c2Out;c2WorkTime;c3In;c3Out;c3WorkTime", "00;0;0;0;0;0;0;0;0;0", "09;12;10;60;5;4;60;7;1;60", "10;20;18;60;6;3;60;8;2;60" }.Select(l => l.Replace(";", s)));
            File.WriteAllLines(Path.Combine(unit, "2010", "Unit20100105.csv"), new[] {
                "Hour;c1In;c1Out;c1WorkTime", "00;0;0;0", "09;3;2;60" });
            string target = Path.Combine(root, "out");

            // The Julia assembly must be loadable from the test run's folder.
            Type filter = Assembly.Load("Julia").GetType("Julia.Filter");
            filter.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new[] { "U", unit, target, "20100101", "20100131" } });

            // Each line reads name/ddMMyyyy/HH:mm, followed by the In counts of counters 1 to 3
            // (12, 5, 7 at 09:00), so Out and WorkTime are dropped. The one-counter day pads the
            // rest with 0, as in 3/0/0.
            Assert.Equal(new[] { "[COUNT 20100104]", "U/04012010/00:00/0/0/0", "U/04012010/09:00/12/5/7", "U/04012010/10:00/20/6/8" },
                File.ReadAllLines(Path.Combine(target, "U20100104.txt")));
            Assert.Equal(new[] { "[COUNT 20100105]", "U/05012010/00:00/0/0/0", "U/05012010/09:00/3/0/0" },
                File.ReadAllLines(Path.Combine(target, "U20100105.txt")));
        }
    }
}
