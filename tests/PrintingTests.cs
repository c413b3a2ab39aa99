using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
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
            string shop = "Printed " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Type fx = typeof(FxPrintControl), row = fx.Assembly.GetType("DrabeTo.FxPrintExportData");
            IList data = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(row));
            data.Add(Activator.CreateInstance(row, "", shop, "Main St 1", "Town", "", "", "", "", "U1", "admin", "127.0.0.1", true, "", "", ""));
            DateTime start = DateTime.Now.AddSeconds(-1);
            using (FxPrintControl control = new FxPrintControl(null))
            {
                control.BeforePrintDocument += (s, e) => fx.GetMethod("InitializeValues", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                control.BeginPrintDocument += (s, e) => fx.GetMethod("PrintOrExportData", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { e, null, data, false });
                ((PrintDocument)fx.GetField("printDocument", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control)).Print();
            }
            string pdfs = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF"), text = "";
            for (int i = 0; i < 60 && !text.Contains(shop); i++, Thread.Sleep(500))
                foreach (string pdf in Directory.Exists(pdfs) ? Directory.GetFiles(pdfs, "*.pdf").Where(f => File.GetLastWriteTime(f) > start) : new string[0])
                    using (Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }))
                        text += p.StandardOutput.ReadToEnd();
            Assert.Contains(shop, text);
            Assert.Contains("Main St 1", text);
        }
    }
}
