/*
 * Starts the desktop program's main window, frmMain, on settings written just before, and checks
 * what the start asks and shows. Start saves the given settings, clears the loaded messages and
 * runs a timer. On each tick the timer either closes the first modal form from outside the
 * program's assembly, such as a message box, or records the first modal form of the program and
 * hands it to the test's answer. Close disposes every open form. DataFileGuard keeps the user's
 * settings, database and manual out of the way and puts them back, and the options page test works
 * on MainOptions alone, without a main window.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Configurations;
using DrabeTo;
using Xunit;

namespace Tests
{
    /// <summary>The desktop program's start (frmMain) on settings of the test's own, the dialogs it opens answered.</summary>
    public class DesktopStartTests
    {
        /// <summary>
        /// Returns settings that point at a database and count folder inside a new test folder, so
        /// the start uses none of the user's files.
        /// </summary>
        static General Settings(string language)
        {
            string dir = TestFolder.Make();
            Directory.CreateDirectory(Path.Combine(dir, "CountFiles"));
            return new General { DatabaseFile = Path.Combine(dir, "countergraph.mdb"), FilesDirectory = Path.Combine(dir, "CountFiles"), Language = language };
        }

        /// <summary>Starts the main window; each dialog of the program that the start opens is noted and handed to
        /// answer, a message box is closed.</summary>
        static frmMain Start(General settings, Action<Form> answer, out string asked)
        {
            if (settings != null) settings.Save();
            // Clearing the messages makes the start load them again for the language under test.
            Languages.Language.Messages = null;
            string dialogs = "";
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                // One form is handled per tick; each dialog name is added with a trailing space,
                // so a single asked dialog reads "LanguageSelect ".
                foreach (Form f in Application.OpenForms)
                    if (f.Modal && f.GetType().Assembly != typeof(frmMain).Assembly) { f.Close(); break; }
                    else if (f.Modal) { dialogs += f.GetType().Name + " "; answer(f); break; }
            };
            timer.Start();
            frmMain main = new frmMain();
            // The timer is needed only while the constructor runs, which is when the start shows
            // its dialogs.
            timer.Dispose();
            asked = dialogs;
            return main;
        }

        static void Close(frmMain main)
        {
            // Forms are disposed from the end of OpenForms, since disposing a form removes it from
            // that list.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--) Application.OpenForms[i].Dispose();
            main.Dispose();
        }

        [Fact]
        public void AFirstStartInstallsTheSettingsAsksTheLanguageAndWithNoShopShowsTheShopsPage()
        {
            using (new DataFileGuard(General.FileName))
            using (new DataFileGuard("countergraph.mdb"))
            {
                string asked;
                // The language dialog's list is its first control and its confirm button its
                // second; index 1 is the language saved as es.
                frmMain main = Start(null, f =>
                {
                    ((ListBox)f.Controls[0]).SelectedIndex = 1;
                    ((Button)f.Controls[1]).PerformClick();
                }, out asked);
                General saved = new General();
                Assert.True(saved.Load());
                // With the database guarded away the start finds no shop, so the shops control
                // fills the window and the chart control is not docked.
                Assert.Equal(new object[] { "LanguageSelect ", "es", false, DockStyle.Fill, DockStyle.None },
                    new object[] { asked, saved.Language, main.IsDisposed, main.mucMainShop.Dock, main.mucMainGraphic.Dock });
                Close(main);
            }
        }

        [Fact]
        public void ASavedLanguageIsUsedWithoutAsking()
        {
            using (new DataFileGuard(General.FileName))
            {
                string asked;
                // With a saved language no dialog of the program is expected; any that did open
                // would be closed.
                frmMain main = Start(Settings("it"), f => f.Close(), out asked);
                General saved = new General();
                saved.Load();
                Assert.Equal(new object[] { "", "it", false }, new object[] { asked, saved.Language, main.IsDisposed });
                Close(main);
            }
        }

        [Fact]
        public void HelpContentsHandsTheManualOfTheLanguageToXdgOpen()
        {
            using (new DataFileGuard(General.FileName))
            using (new DataFileGuard("CounterGraph_UserManual_it.pdf"))
            {
                // PATH is kept here so it can be restored after the call.
                string asked, bin = TestFolder.Make(), opened = Path.Combine(bin, "opened"), path = Environment.GetEnvironmentVariable("PATH");
                frmMain main = Start(Settings("it"), f => f.Close(), out asked);
                string manual = Path.Combine(LogMessages.Miscellaneous.DataPath(), "CounterGraph_UserManual_it.pdf");
                File.WriteAllText(manual, "%PDF-1.1");
                // An xdg-open of the test's own, first on the path, writes down what it is given.
                File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > \"" + opened + "\"\n");
                System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
                Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
                // A message box (the error when the file is not handed on) is closed.
                Timer timer = new Timer { Interval = 300 };
                timer.Tick += delegate { foreach (Form f in Application.OpenForms) if (f.Modal) { f.Close(); break; } };
                timer.Start();
                // The help handler is private, so it is called by reflection, as a menu click
                // would call it.
                typeof(frmMain).GetMethod("mnuItHelpContent_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty });
                timer.Dispose();
                Environment.SetEnvironmentVariable("PATH", path);
                // The script runs in its own process, so the test waits up to five seconds for its
                // output.
                for (int i = 0; i < 50 && !File.Exists(opened); i++)
                    System.Threading.Thread.Sleep(100);
                // The handler must pass on the path of the manual for the saved language, it.
                Assert.Equal(manual, File.ReadAllText(opened).Trim());
                Close(main);
            }
        }

        [Fact]
        public void TheOptionsPageSavesANewLanguageForTheNextStartAndKeepsTheOtherSettings()
        {
            using (new DataFileGuard(General.FileName))
            {
                General settings = Settings("en");
                settings.Mail.To = "a@b";
                settings.Save();
                MainOptions page = new MainOptions();
                page.LoadControl();
                // Setting every combo box to index 1 picks the second language, which is saved as
                // es.
                foreach (Control c in page.Controls[0].Controls)
                    if (c is ComboBox) ((ComboBox)c).SelectedIndex = 1;
                // A digit typed over the start of the working day's "0".
                page.Controls[0].Controls.OfType<NumericUpDown>().First().Text = "7";
                // Saving a changed language also sets ChangeLanguage, and values the page does not
                // show, such as the mail address, are kept from the file.
                Assert.True(page.SaveControl());
                General saved = new General();
                saved.Load();
                Assert.Equal(new object[] { "es", true, settings.FilesDirectory, "a@b", 7 },
                    new object[] { saved.Language, saved.ChangeLanguage, saved.FilesDirectory, saved.Mail.To, saved.StartWorkingTime });
            }
        }
    }
}
