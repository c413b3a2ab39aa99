/*
 * Prints through Mono's printing stack to a PDF printer and reads the pages back with pdftotext.
 * One test sends a one-row list through FxPrintControl's private print path. The other previews
 * and then prints the trend view. Printed polls the PDF folder for files written after the test
 * began.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DrabeTo;
using Xunit;

namespace Tests
{
    /// <summary>A list printed through FxPrintControl to CUPS's default printer, cups-pdf, which writes ~/PDF (README, Printing and opening files).</summary>
    public class PrintingTests
    {
        [Fact]
        public void APrintedListHasItsTexts()
        {
            // A random suffix means a match can only come from this run's PDF.
            string shop = "Printed " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Type fx = typeof(FxPrintControl), row = fx.Assembly.GetType("DrabeTo.FxPrintExportData");
            // The row type isn't reachable at compile time, so both it and a List of it are built
            // by reflection.
            IList data = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(row));
            // Constructor arguments are positional: the second is the shop and the third the
            // address, and both are looked for in the PDF.
            data.Add(Activator.CreateInstance(row, "", shop, "Main St 1", "Town", "", "", "", "", "U1", "admin", "127.0.0.1", true, "", "", ""));
            // Starting a second back counts a PDF whose write time falls in the same second.
            DateTime start = DateTime.Now.AddSeconds(-1);
            using (FxPrintControl control = new FxPrintControl(null))
            {
                control.BeforePrintDocument += (s, e) => fx.GetMethod("InitializeValues", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                // Each print runs InitializeValues, then PrintOrExportData with the event
                // arguments and the list. Print on the private printDocument raises these events.
                control.BeginPrintDocument += (s, e) => fx.GetMethod("PrintOrExportData", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { e, null, data, false });
                ((PrintDocument)fx.GetField("printDocument", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control)).Print();
            }
            string text = Printed(start, shop);
            Assert.Contains(shop, text);
            Assert.Contains("Main St 1", text);
        }

        /// <summary>The texts of the PDFs printed since start, once one holds the expected text (or after 30 seconds).</summary>
        static string Printed(DateTime start, string expected)
        {
            // HOME must be set, or Path.Combine throws.
            string pdfs = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF"), text = "";
            // text accumulates over the passes, so a PDF read again is appended again; only
            // Contains matters. A missing PDF folder yields no files on that pass.
            for (int i = 0; i < 60 && !text.Contains(expected); i++, Thread.Sleep(500))
                foreach (string pdf in Directory.Exists(pdfs) ? Directory.GetFiles(pdfs, "*.pdf").Where(f => File.GetLastWriteTime(f) > start) : new string[0])
                    using (Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }))
                        text += p.StandardOutput.ReadToEnd();
            return text;
        }

        // Mono's print preview leaves its own controller on the trend view's document; the print after it still reaches the printer.
        [Fact]
        public void TheTrendViewPrintsAfterAPreview()
        {
            using (Form form = new Form())
            using (MainGraphic view = new MainGraphic())
            {
                form.Controls.Add(view);
                form.Show();
                // The chart type is set before the menu clicks, so the preview and the print draw
                // the clustering chart.
                typeof(MainGraphic).GetField("mActualTypeGraphic", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, Configurations.TypeOfChart.Clustering);
                DateTime start = DateTime.Now.AddSeconds(-1);
                foreach (string item in new[] { "mnuItPreview", "mnuItPrint" })
                    ConfigScreensTests.Answering(((ToolStripMenuItem)typeof(MainGraphic).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).PerformClick, null);
                Assert.Contains("\f", Printed(start, "\f")); // pdftotext ends each page with a form feed
            }
        }
    }
}
