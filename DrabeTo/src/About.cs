/*
 * Builds the About dialog in code, loading the General settings first. It lays out three controls:
 * a bold name label taken from the configured window caption, a label with the assembly version
 * and the paths of the settings file, database file and count files directory, and an OK button.
 * Every caption is read from a Language.Messages key.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Configurations;
using Languages;
using LogMessages;

namespace DrabeTo
{
    /// <summary>
    /// Help → About: the program's name and version, and where its settings, database and count files are.
    /// </summary>
    public class About : Form
    {
        public About()
        {
            General confg = new General();
            // Load fills confg, which must happen before WindowCaption, DatabaseFile and
            // FilesDirectory are read below.
            confg.Load();
            this.Text = Language.Messages["MNU_ABOUT"];
            Label lblName = new Label();
            lblName.Font = new Font(this.Font.FontFamily, 14F, FontStyle.Bold);
            lblName.Text = confg.WindowCaption;
            lblName.SetBounds(12, 12, 456, 30);
            Label lblInfo = new Label();
            lblInfo.Text = Language.Messages["LBL_VERSION"] + ": " + Assembly.GetExecutingAssembly().GetName().Version + "\n\n" +
                Language.Messages["LBL_CONF_FILE"] + ": " + Path.Combine(Miscellaneous.DataPath(), General.FileName) + "\n" +
                Language.Messages["LBL_DBFILE"] + ": " + confg.DatabaseFile + "\n" +
                Language.Messages["LBL_COUNTPATH"] + ": " + confg.FilesDirectory;
            lblInfo.SetBounds(12, 50, 456, 100);
            Button btnOK = new Button();
            btnOK.Text = Language.Messages["BTN_OK"];
            // With ShowDialog, a click on this button closes the dialog with OK, and AcceptButton
            // makes Enter do the same.
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(393, 160, 75, 23);
            this.AcceptButton = btnOK;
            this.Controls.AddRange(new Control[] { lblName, lblInfo, btnOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(480, 195);
        }
    }
}
