/*
 * Tests the conversion of daily count CSV files into files laid out by a converter file, in day,
 * month and year granularity. Setup builds a source tree with one day of counts, a copy of the
 * model SQLite database holding the shop, its unit and its IP, settings that point at that
 * database, and a converter file that is saved and read back. Converter builds a ConverterObject
 * over the Shop1 folder for every date, with a flag that decides whether a changed header cancels
 * the run. The tests check the rows and file names written, counter columns per unit, how old
 * files with a different header are handled, and the same run driven through the options page's
 * dialogs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Configurations;
using Mono.Data.Sqlite;
using PriraVia;
using Xunit;

namespace Tests
{
    public class PriraViaTests
    {
        /// <summary>
        /// The header that the converter's six columns are expected to produce; the counter columns
        /// come last, and every line ends with a ';'.
        /// </summary>
        const string Header = "Date;Hour;City;IP;Location;Peco1In;Peco1Out;";

        /// <summary>A shop with one unit and a day of counts, the shop in a copy of the model database
        /// named in the settings, and a converter file naming date, hour, city, IP, location and In/Out.</summary>
        static XMLDataConverter Setup(string dir, ConversionGranularity grain)
        {
            string year = Directory.CreateDirectory(Path.Combine(dir, "src", "Shop1", "Unit1", "2024")).FullName;
            // Two hours of one counter: In and Out are 5/4 at 10:00 and 7/6 at 11:00.
            File.WriteAllLines(Path.Combine(year, "SN9-Front-1-20240301.csv"), new[] { "Hour;In;Out;WT", "10:00;5;4;60", "11:00;7;6;60" });
            string db = Path.Combine(dir, "cg.mdb");
            // The model database is found two folders above the test base directory, in bin.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin", "countergraph model_5_0.mdb"), db);
            using (SqliteConnection cn = new SqliteConnection("Data Source=" + db))
            {
                cn.Open();
                // The city, the address with its port, and the location entered here reappear in
                // every converted row as "Vigo", "unit.example:8080" and "Door".
                new SqliteCommand("INSERT INTO Tiendas (Nombre, Ciudad) VALUES ('Shop1', 'Vigo'); INSERT INTO Equipos (IdTienda, Nombre, Location) VALUES (1, 'Unit1', 'Door');" +
                    "INSERT INTO DireccionesIP (IdEquipo, DireccionIP, Puerto, Primaria) VALUES (1, 'unit.example', '8080', 1);", cn).ExecuteNonQuery();
            }
            General g = new General();
            g.DatabaseFile = db;
            g.Save();
            XMLDataConverter conv = new XMLDataConverter();
            conv.FileName = Path.Combine(dir, "my.converter");
            conv.DataParser = new XMLDataParser();
            conv.DataParser.Granularity = grain;
            // The columns are listed in the same order as Header: Date, Hour, City, IP, Location,
            // then the counter columns.
            conv.DataParser.columns = new[] { Col(1, 0, "Date"), Col(1, 1, "Hour"), Col(2, 2, "City"), Col(3, 3, "IP"), Col(3, 5, "Location"), Col(0, 3, "") };
            conv.WriteFileInDisk();
            // The converter is read back from disk, so each test uses the converter as parsed from
            // the saved file.
            conv = new XMLDataConverter();
            conv.FileName = Path.Combine(dir, "my.converter");
            conv.ReadFileFromDisk();
            return conv;
        }

        static SpvTransformXml Col(int type, int component, string text)
        {
            return new SpvTransformXml { ColumnConverterType = type.ToString(), ColumnComponent = component.ToString(), ColumnText = text };
        }

        static ConverterObject Converter(string dir, XMLDataParser parser, bool cancel)
        {
            return new ConverterObject(new List<string> { Path.Combine(dir, "src", "Shop1") }, Path.Combine(dir, "dst"), parser, DateTime.MinValue, DateTime.MaxValue, cancel);
        }

        [Theory]
        [InlineData(ConversionGranularity.day, "SN9-Front-1-20240301.csv")]
        [InlineData(ConversionGranularity.month, "Shop1_Unit1_2024_03.csv")]
        [InlineData(ConversionGranularity.year, "Shop1_Unit1_2024.csv")]
        public void ADayOfCountsIsConvertedIntoTheConverterFilesColumns(ConversionGranularity grain, string name)
        {
            string dir = TestFolder.Make();
            using (new DataFileGuard(General.FileName))
            {
                XMLDataConverter conv = Setup(dir, grain);
                List<string> errors = new List<string>();
                ConverterObject co = Converter(dir, conv.DataParser, false);
                co.ErrorFired += errors.Add;
                co.StartConversion();
                Assert.Empty(errors);
                // Day granularity keeps the source name, month gives Shop1_Unit1_2024_03.csv and
                // year gives Shop1_Unit1_2024.csv, all with the same three lines.
                Assert.Equal(new[] { Header, "20240301;10:00;Vigo;unit.example:8080;Door;5;4;", "20240301;11:00;Vigo;unit.example:8080;Door;7;6;" },
                    File.ReadAllLines(Path.Combine(dir, "dst", "Shop1", "Unit1", "2024", name)));
            }
        }

        [Fact]
        public void EachUnitGetsItsOwnCounterColumnsAndADayWithFewerGetsEmptyCells()
        {
            string dir = TestFolder.Make();
            using (new DataFileGuard(General.FileName))
            {
                XMLDataConverter conv = Setup(dir, ConversionGranularity.year);
                // Unit "Wide" (converted before Unit1 here) has one counter on 1 March and two on 2 March.
                string year = Directory.CreateDirectory(Path.Combine(dir, "src", "Shop1", "Wide", "2024")).FullName;
                File.WriteAllLines(Path.Combine(year, "SN8-Wide-1-20240301.csv"), new[] { "Hour;In;Out;WT", "10:00;5;4;60" });
                File.WriteAllLines(Path.Combine(year, "SN8-Wide-1-20240302.csv"), new[] { "Hour;In;Out;WT;In;Out;WT", "10:00;1;1;60;2;2;60" });
                using (SqliteConnection cn = new SqliteConnection("Data Source=" + Path.Combine(dir, "cg.mdb")))
                {
                    cn.Open();
                    new SqliteCommand("INSERT INTO Equipos (IdTienda, Nombre, Location) VALUES (1, 'Wide', 'Door');", cn).ExecuteNonQuery();
                }
                // One run over Shop1 converts both units; Unit1's output is unchanged by Wide's
                // extra counter.
                Converter(dir, conv.DataParser, false).StartConversion();
                Assert.Equal(new[] { Header, "20240301;10:00;Vigo;unit.example:8080;Door;5;4;", "20240301;11:00;Vigo;unit.example:8080;Door;7;6;" },
                    File.ReadAllLines(Path.Combine(dir, "dst", "Shop1", "Unit1", "2024", "Shop1_Unit1_2024.csv")));
                string[] wide = File.ReadAllLines(Path.Combine(dir, "dst", "Shop1", "Wide", "2024", "Shop1_Wide_2024.csv"));
                // Only the ends of the lines are compared. The header ends with Peco2Out, the 1
                // March row leaves two empty cells for the counter it lacks (";5;4;;;"), and the 2
                // March row fills all four (";1;1;2;2;").
                Assert.Equal(new[] { "Peco2Out;", ";5;4;;;", ";1;1;2;2;" }, new[] { wide[0].Substring(wide[0].Length - 9), wide[1].Substring(wide[1].Length - 7), wide[2].Substring(wide[2].Length - 9) });
            }
        }

        [Fact]
        public void AChangedHeaderCancelsTheTrialOrRenamesTheOldFile()
        {
            string dir = TestFolder.Make();
            using (new DataFileGuard(General.FileName))
            {
                XMLDataParser parser = Setup(dir, ConversionGranularity.year).DataParser;
                // The first run writes the year file with the original header.
                Converter(dir, parser, false).StartConversion();
                string file = Path.Combine(dir, "dst", "Shop1", "Unit1", "2024", "Shop1_Unit1_2024.csv");
                // Renaming City to Town changes the header that the next runs expect to write.
                parser.columns[2].ColumnText = "Town";

                ConverterObject co = Converter(dir, parser, true);
                co.StartConversion();
                Assert.True(co.ConversionCancelled);
                // A cancelled run leaves the existing file and its old header untouched.
                Assert.Equal(Header, File.ReadAllLines(file)[0]);

                List<string> fired = new List<string>();
                co = Converter(dir, parser, false);
                co.DiffHeadersFired += fired.Add;
                co.StartConversion();
                // Without the cancel flag, the header difference is reported once, the old file is
                // kept as ..._OldHeaders.csv, and a new file is written with the Town header.
                Assert.Single(fired);
                Assert.Equal(Header, File.ReadAllLines(Path.Combine(Path.GetDirectoryName(file), "Shop1_Unit1_2024_OldHeaders.csv"))[0]);
                Assert.Equal(new[] { Header.Replace("City", "Town"), "20240301;10:00;Vigo;unit.example:8080;Door;5;4;" }, File.ReadAllLines(file).Take(2));
            }
        }

        [Fact]
        public void AConverterEditedAndSavedInOptionsConvertsATrialShopInTheTestPanel()
        {
            string dir = TestFolder.Make();
            using (new DataFileGuard(General.FileName))
            {
                Setup(dir, ConversionGranularity.year);
                General g = new General();
                g.Load();
                g.FilesDirectory = Path.Combine(dir, "src");
                g.DestinationConverterPath = Path.Combine(dir, "dst");
                g.SelectedConverserPath = Path.Combine(dir, "my.converter");
                // The options page reads the source, destination and converter paths from these
                // saved settings.
                g.Save();
                DrabeTo.MainOptions page = new DrabeTo.MainOptions();
                page.LoadControl();
                Func<Form, string, Control> find = (f, name) => f.Controls.Find(name, true)[0];
                int step = 0;
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += delegate
                {
                    // The most recently opened form is the dialog being driven.
                    Form f = Application.OpenForms.Cast<Form>().Last();
                    if (step == 0) { ((ComboBox)find(f, "cmbGranularity")).SelectedIndex = 0; ((Button)find(f, "btnSave")).PerformClick(); ((Button)find(f, "btnTest")).PerformClick(); ((Button)find(f, "btnSelectAll")).PerformClick(); ((Button)find(f, "btnStartConversion")).PerformClick(); }
                    else if (find(f, "btnShowResults").Visible || step > 100) { ((Button)find(f, "btnGoBack")).PerformClick(); f.Close(); }
                    step++;
                };
                timer.Start();
                page.Controls.OfType<GroupBox>().Last().Controls.OfType<Button>().First().PerformClick();
                // The timer is disposed only after the dialog has closed and the click has
                // returned.
                timer.Dispose();
                XMLDataConverter saved = new XMLDataConverter { FileName = g.SelectedConverserPath };
                saved.ReadFileFromDisk();
                // The saved granularity is day, so the first entry in the granularity list is day,
                // and the output keeps the source file's name.
                Assert.Equal(ConversionGranularity.day, saved.DataParser.Granularity);
                Assert.Equal(Header, File.ReadAllLines(Path.Combine(dir, "dst", "Shop1", "Unit1", "2024", "SN9-Front-1-20240301.csv"))[0]);
            }
        }
    }
}
