/*
 * Drives the JoinCSV form through its private fields: it points txtFolder at a unit folder with
 * two year subfolders and clicks both join buttons. It then compares the two joined files the form
 * writes, unit_new.csv and unit.csv. A timer keeps any other open form closed, so the clicks don't
 * block.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Globalization;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class JoinCSVTests
    {
        [Fact]
        public void JoinsTheDailyFilesOfTheYearFoldersInBothLayouts()
        {
            string unit = Path.Combine(TestFolder.Make(), "unit");
            Directory.CreateDirectory(Path.Combine(unit, "2009"));
            Directory.CreateDirectory(Path.Combine(unit, "2010"));
            File.WriteAllLines(Path.Combine(unit, "2010", "Unit20100101.csv"), new[] { "Hour;c1In;c1Out;c1WorkTime", "10;9;8;60" });
            // The 2009 file has two counters and the 2010 file has one. Both outputs list 2009
            // rows first, so the year folders are read in date order.
            File.WriteAllLines(Path.Combine(unit, "2009", "Unit20091231.csv"), new[] {
                "Hour;c1In;c1Out;c1WorkTime;c2In;c2Out;c2WorkTime", "00;1;2;60;3;4;60", "09;5;6;60;7;8;60" });

            using (Form form = new JoinCSV.JoinCSV())
            using (Timer closer = new Timer { Interval = 200 })
            {
                // Closes the form's "finish" message box.
                closer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) if (f != form) f.Close(); };
                closer.Start();
                form.Show();
                // The fields are found by name. If one is renamed, GetField returns null and the
                // test fails with a NullReferenceException rather than an assertion.
                Func<string, Control> control = name => (Control)typeof(JoinCSV.JoinCSV).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                control("txtFolder").Text = unit;
                ((Button)control("btnJoin")).PerformClick();
                ((Button)control("btnJoinOldWay")).PerformClick();
            }

            string sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            // The new layout's header always lists eight counter triples, whatever the files hold.
            // Each row is the date and the culture's separator, followed by the file's own line as
            // written with ';'.
            Assert.Equal(new[] { "Date" + sep + "Hour" + sep + string.Join(sep, Enumerable.Range(1, 8).Select(i => "IN Count" + i + sep + "OUT Count" + i + sep + "Working Time" + i)),
                "20091231" + sep + "00;1;2;60;3;4;60", "20091231" + sep + "09;5;6;60;7;8;60", "20100101" + sep + "10;9;8;60" },
                File.ReadAllLines(Path.Combine(unit, "unit_new.csv")));
            // The old layout writes one row per counter per hour, named PeCo plus the counter's
            // position. Within a day, all of counter 1's hours come before counter 2's.
            Assert.Equal(new[] { "PeCo;Date;Hour;IN Count;OUT Count;Working Time", "PeCo1;20091231;00;1;2;60", "PeCo1;20091231;09;5;6;60",
                "PeCo2;20091231;00;3;4;60", "PeCo2;20091231;09;7;8;60", "PeCo1;20100101;10;9;8;60" },
                File.ReadAllLines(Path.Combine(unit, "unit.csv")));
        }
    }
}
