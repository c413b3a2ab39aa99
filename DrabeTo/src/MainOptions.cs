/*
 * Builds a settings page in code: each group box is added by AddGroup and filled top to bottom by
 * AddRow and AddPath, with the group's Tag counting its rows. LoadControl copies a newly loaded
 * General into the controls, clamping each number into its box's range. SaveControl checks the
 * database and count paths, loads General again, copies every control back and saves. The
 * visibility handler calls LoadControl each time the page appears. The "..." buttons only change
 * their text boxes, and the stored settings change only on Save.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Configurations;
using Languages;
using LogMessages;
using PeCoGraphDataBusinessLayer;
using PriraVia;
using static LogMessages.MisarelMessages;

namespace DrabeTo
{
    /// <summary>
    /// Configuration → Options: the settings the program reads and no other screen sets, loaded from General
    /// each time the page is shown and saved through it. A new language, database or folder is used from the
    /// next start: frmMain reads General.ChangeLanguage then and renames the "all" group and the charts.
    /// </summary>
    public class MainOptions : UserControl
    {
        /// <summary>
        /// Resource keys for the weekday check boxes, Monday first; index i is the same day in
        /// chkZeroAdvise and in the ZeroAdvise L, M, X, J, V, S, D order that LoadControl and
        /// SaveControl use.
        /// </summary>
        private static readonly string[] days = { "LBL_MONDAYSHORT", "LBL_TUESDAYSHORT", "LBL_WEDNESDAYSHORT", "LBL_THURSDAYSHORT",
            "LBL_FRIDAYSHORT", "LBL_SATURDAYSHORT", "LBL_SUNDAYSHORT" };

        private PeCoGraphDataBusiness mdataBusiness;
        /// <summary>
        /// Holds the settings between a load and a save: LoadControl replaces it with a new
        /// General, and SaveControl loads it again before writing the controls into it.
        /// </summary>
        private General mConfg = new General();

        private ComboBox cbxLanguage = new ComboBox();
        private NumericUpDown nudStartWorkingTime = new NumericUpDown(), nudInitClusterLevel = new NumericUpDown(),
            nudMaximum = new NumericUpDown(), nudMinimum = new NumericUpDown(), nudPort = new NumericUpDown();
        private TextBox txtDatabaseFile = new TextBox(), txtFilesDirectory = new TextBox(), txtLogFilesFolder = new TextBox(),
            txtServer = new TextBox(), txtUserName = new TextBox(), txtPassword = new TextBox(), txtFrom = new TextBox(), txtTo = new TextBox();
        private CheckBox chkSSL = new CheckBox(), chkWhenError = new CheckBox(), chkWhenOK = new CheckBox(),
            chkDetails = new CheckBox(), chkCsvFiles = new CheckBox();
        /// <summary>
        /// Filled by the constructor, one box per entry of days.
        /// </summary>
        private CheckBox[] chkZeroAdvise = new CheckBox[7];
        private TextBox txtConverter = new TextBox(), txtConverterDest = new TextBox();

        public MainOptions()
        {
            GroupBox gbx = AddGroup("LBL_GENERAL", 10, 10, 110);
            cbxLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            // LoadControl and SaveControl map item indices to LanguageSelect.Codes, so these items
            // are taken to be in that same order.
            LanguageSelect.FillLanguages(cbxLanguage.Items);
            AddRow(gbx, "LBL_LANGUAGE", cbxLanguage, 150);
            // Minimum stays at its default of 0, so the start hour ranges from 0 to 23.
            nudStartWorkingTime.Maximum = 23;
            AddRow(gbx, "LBL_STARTWORKINGTIME", nudStartWorkingTime, 60);
            nudInitClusterLevel.Minimum = 1;
            nudInitClusterLevel.Maximum = 7;
            AddRow(gbx, "LBL_DEFAULTLEVELS", nudInitClusterLevel, 60);

            gbx = AddGroup("LBL_FILE", 10, 130, 110);
            AddPath(gbx, "LBL_DBFILE", txtDatabaseFile);
            AddPath(gbx, "LBL_COUNTPATH", txtFilesDirectory);
            AddPath(gbx, "LBL_LOGPATH", txtLogFilesFolder);

            gbx = AddGroup("LBL_VALIDATE_DATA", 10, 250, 110);
            // Both boxes run from the default Minimum of 0 up to one million.
            nudMaximum.Maximum = nudMinimum.Maximum = 1000000;
            AddRow(gbx, "LBL_VALIDATE_MAX", nudMaximum, 100);
            AddRow(gbx, "LBL_VALIDATE_MIN", nudMinimum, 100);
            FlowLayoutPanel pnlDays = new FlowLayoutPanel();
            // Seven boxes 36 pixels wide with no margin fill 7 × 36 = 252 pixels, the width given
            // to this row below.
            for (int i = 0; i < days.Length; i++)
            {
                chkZeroAdvise[i] = new CheckBox();
                chkZeroAdvise[i].Text = Language.Messages[days[i]];
                chkZeroAdvise[i].Width = 36;
                chkZeroAdvise[i].Margin = new Padding(0);
                pnlDays.Controls.Add(chkZeroAdvise[i]);
            }
            AddRow(gbx, "LBL_ZERO_ADVISE", pnlDays, 252);

            gbx = AddGroup("LBL_MAIL", 480, 10, 350);
            AddRow(gbx, "LBL_SERVER", txtServer, 200);
            nudPort.Maximum = 65535;
            AddRow(gbx, "LBL_IPPORT", nudPort, 80);
            AddRow(gbx, "LBL_USERNAME", txtUserName, 200);
            // Masks the decoded password on screen.
            txtPassword.UseSystemPasswordChar = true;
            AddRow(gbx, "LBL_PASSWORD", txtPassword, 200);
            AddRow(gbx, "LBL_MAIL_SSL", chkSSL, 400);
            AddRow(gbx, "LBL_MAIL_FROM", txtFrom, 250);
            AddRow(gbx, "LBL_MAIL_TO", txtTo, 250);
            AddRow(gbx, "LBL_MAIL_WHENERROR", chkWhenError, 400);
            AddRow(gbx, "LBL_MAIL_WHENOK", chkWhenOK, 400);
            AddRow(gbx, "LBL_MAIL_DETAILS", chkDetails, 400);
            AddRow(gbx, "LBL_MAIL_CSVFILES", chkCsvFiles, 400);

            gbx = AddGroup("MNU_EXPORTCSV", 10, 370, 84);
            AddRow(gbx, "LBL_CONVERTER_FILE", txtConverter, 160);
            Button btnConverter = new Button();
            btnConverter.Text = Language.Messages["BTN_EDIT"];
            // Must come after AddRow, which sets txtConverter.Top; at x 365 the button sits after
            // the 160-wide box that starts at x 200.
            btnConverter.SetBounds(365, txtConverter.Top, 84, 22);
            btnConverter.Click += new EventHandler(btnConverter_Click);
            gbx.Controls.Add(btnConverter);
            AddPath(gbx, "LBL_CONVERTDATA_DESTINATION_PATH", txtConverterDest);

            Button btnSave = new Button();
            btnSave.Text = Language.Messages["BTN_SAVE"];
            btnSave.SetBounds(865, 370, 75, 23);
            btnSave.Click += new EventHandler(btnSave_Click);
            this.Controls.Add(btnSave);
            // Loading when the page is shown, not here, means each showing picks up settings saved
            // elsewhere and drops edits that were not saved.
            this.VisibleChanged += new EventHandler(MainOptions_VisibleChanged);
        }

        public PeCoGraphDataBusiness DataBusiness
        {
            get { return mdataBusiness; }
            set { mdataBusiness = value; }
        }

        /// <summary>
        /// Groups are 460 pixels wide. Tag starts the row counter that AddRow advances, so a
        /// group's rows must be added in display order.
        /// </summary>
        private GroupBox AddGroup(string key, int x, int y, int height)
        {
            GroupBox gbx = new GroupBox();
            gbx.Text = Language.Messages[key];
            gbx.SetBounds(x, y, 460, height);
            gbx.Tag = 0;
            this.Controls.Add(gbx);
            return gbx;
        }

        /// <summary>
        /// Adds a row to the group: a check box carries its own text, any other control a label before it.
        /// </summary>
        private void AddRow(GroupBox gbx, string key, Control control, int width)
        {
            // Rows are 26 pixels apart, starting 18 down: the third row (Tag 2) sits at 18 + 26 ×
            // 2 = 70.
            int y = 18 + 26 * (int)gbx.Tag;
            gbx.Tag = (int)gbx.Tag + 1;
            if (control is CheckBox)
            {
                control.Text = Language.Messages[key];
                control.SetBounds(10, y, width, 22);
            }
            else
            {
                Label lbl = new Label();
                lbl.Text = Language.Messages[key];
                // The label takes x 10 to 200 and sits 3 pixels lower so it lines up with the
                // control's text.
                lbl.SetBounds(10, y + 3, 190, 20);
                gbx.Controls.Add(lbl);
                control.SetBounds(200, y, width, 22);
            }
            gbx.Controls.Add(control);
        }

        private void AddPath(GroupBox gbx, string key, TextBox txt)
        {
            AddRow(gbx, key, txt, 220);
            Button btn = new Button();
            btn.Text = "...";
            // btnPath_Click finds the text box to fill through this Tag.
            btn.Tag = txt;
            // Reads the txt.Top that AddRow just set; the 220-wide box ends at x 420, so the
            // button goes at 425.
            btn.SetBounds(425, txt.Top, 24, 22);
            btn.Click += new EventHandler(btnPath_Click);
            gbx.Controls.Add(btn);
        }

        private static void SetValue(NumericUpDown nud, double value)
        {
            // NumericUpDown throws when Value is set outside Minimum..Maximum, so stored values
            // are clamped first: a start hour of 30 shows as 23, and a port of -1 shows as 0.
            nud.Value = Math.Max(nud.Minimum, Math.Min(nud.Maximum, (decimal)value));
        }

        /// <summary>
        /// The value the box shows. Under Mono, a NumericUpDown that last wrote its own text unchanged takes the next
        /// text typed (one digit over its "0") for its own and keeps its old Value.
        /// </summary>
        internal static decimal GetValue(NumericUpDown nud)
        {
            decimal value;
            // Parses the text rather than reading Value, and clamps it as SetValue does; text that
            // is not a number, such as empty text, falls back to Value. Example: "70000" in the
            // port box gives 65535.
            return decimal.TryParse(nud.Text, out value) ? Math.Max(nud.Minimum, Math.Min(nud.Maximum, value)) : nud.Value;
        }

        /// <summary>
        /// Shows the saved settings.
        /// </summary>
        public void LoadControl()
        {
            mConfg = new General();
            mConfg.Load();
            // A code not found in LanguageSelect.Codes gives -1, which leaves no language
            // selected; SaveControl then keeps the stored language.
            cbxLanguage.SelectedIndex = Array.IndexOf(LanguageSelect.Codes, mConfg.Language);
            SetValue(nudStartWorkingTime, mConfg.StartWorkingTime);
            SetValue(nudInitClusterLevel, mConfg.InitClusterLevel);
            txtDatabaseFile.Text = mConfg.DatabaseFile;
            txtFilesDirectory.Text = mConfg.FilesDirectory;
            txtLogFilesFolder.Text = mConfg.LogFilesFolder;
            txtConverter.Text = mConfg.SelectedConverserPath;
            txtConverterDest.Text = mConfg.DestinationConverterPath;
            SetValue(nudMaximum, mConfg.maximum);
            SetValue(nudMinimum, mConfg.minimum);
            // Listed Monday to Sunday to match the order of chkZeroAdvise.
            bool[] zeroAdvise = { mConfg.ZeroAdviseL, mConfg.ZeroAdviseM, mConfg.ZeroAdviseX, mConfg.ZeroAdviseJ,
                mConfg.ZeroAdviseV, mConfg.ZeroAdviseS, mConfg.ZeroAdviseD };
            for (int i = 0; i < zeroAdvise.Length; i++)
            {
                chkZeroAdvise[i].Checked = zeroAdvise[i];
            }
            ConfMail mail = mConfg.Mail;
            txtServer.Text = mail.SMTPServer;
            SetValue(nudPort, mail.Port);
            txtUserName.Text = mail.UserName;
            // Decoded with the same key string that SaveControl passes to EncodePassword; the two
            // calls must stay paired, or saved passwords no longer read back.
            txtPassword.Text = Miscellaneous.DecodePassword(mail.Password, "cymenix");
            chkSSL.Checked = mail.EnabledSSL;
            txtFrom.Text = mail.From;
            txtTo.Text = mail.To;
            chkWhenError.Checked = mail.SendWhenError;
            chkWhenOK.Checked = mail.SendWhenOK;
            chkDetails.Checked = mail.SendDetails;
            chkCsvFiles.Checked = mail.SendCsvFiles;
        }

        /// <summary>
        /// Checks the files as the first-run Options dialog does, then saves; the settings that this page does
        /// not show are read again first, so they stay as other screens left them.
        /// </summary>
        public bool SaveControl()
        {
            // The database file is only checked for being non-empty, while the count folder must
            // exist. If either check fails, a warning is shown and nothing is loaded or saved.
            if (txtDatabaseFile.Text == "")
            {
                MsgError.DisplayExclamation(Language.Messages["ERR_MSGBOXTEXT_DATABASE03"], Language.Messages["ERR_MSGBOXTEXT_DATABASE01"]);
                return false;
            }
            if (!Directory.Exists(txtFilesDirectory.Text))
            {
                MsgError.DisplayExclamation(Language.Messages["ERR_MSGBOXTEXT_COUNTPATH02"], Language.Messages["ERR_MSGBOXTEXT_DATABASE01"]);
                return false;
            }
            mConfg.Load();
            // ChangeLanguage is set only when a language is selected and it differs from the
            // stored one, so saving the same language again leaves the flag as loaded.
            if (cbxLanguage.SelectedIndex >= 0 && mConfg.Language != LanguageSelect.Codes[cbxLanguage.SelectedIndex])
            {
                mConfg.Language = LanguageSelect.Codes[cbxLanguage.SelectedIndex];
                mConfg.ChangeLanguage = true;
            }
            // The (int) casts drop any fraction left by GetValue's parsing: a typed "5.7" is
            // stored as 5.
            mConfg.StartWorkingTime = (int)GetValue(nudStartWorkingTime);
            mConfg.InitClusterLevel = (int)GetValue(nudInitClusterLevel);
            mConfg.DatabaseFile = txtDatabaseFile.Text;
            mConfg.FilesDirectory = txtFilesDirectory.Text;
            mConfg.LogFilesFolder = txtLogFilesFolder.Text;
            mConfg.SelectedConverserPath = txtConverter.Text;
            mConfg.DestinationConverterPath = txtConverterDest.Text;
            mConfg.maximum = (double)GetValue(nudMaximum);
            mConfg.minimum = (double)GetValue(nudMinimum);
            mConfg.ZeroAdviseL = chkZeroAdvise[0].Checked;
            mConfg.ZeroAdviseM = chkZeroAdvise[1].Checked;
            mConfg.ZeroAdviseX = chkZeroAdvise[2].Checked;
            mConfg.ZeroAdviseJ = chkZeroAdvise[3].Checked;
            mConfg.ZeroAdviseV = chkZeroAdvise[4].Checked;
            mConfg.ZeroAdviseS = chkZeroAdvise[5].Checked;
            mConfg.ZeroAdviseD = chkZeroAdvise[6].Checked;
            ConfMail mail = mConfg.Mail;
            mail.SMTPServer = txtServer.Text;
            mail.Port = (int)GetValue(nudPort);
            mail.UserName = txtUserName.Text;
            mail.Password = Miscellaneous.EncodePassword(txtPassword.Text, "cymenix");
            mail.EnabledSSL = chkSSL.Checked;
            mail.From = txtFrom.Text;
            mail.To = txtTo.Text;
            mail.SendWhenError = chkWhenError.Checked;
            mail.SendWhenOK = chkWhenOK.Checked;
            mail.SendDetails = chkDetails.Checked;
            mail.SendCsvFiles = chkCsvFiles.Checked;
            // Returns General.Save's result; a false from it shows no message here, unlike the two
            // checks above.
            return mConfg.Save();
        }

        private void MainOptions_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // VisibleChanged also fires when the page is hidden, and hiding must not reload.
                if (this.Visible)
                {
                    LoadControl();
                }
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("MainOptions", "MainOptions_VisibleChanged", ex);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmation appears only on success, because a failed check has already
                // shown its own warning.
                if (SaveControl())
                {
                    MsgError.DisplayInformation(Language.Messages["MSGBOXTEXT_CONFIGSAVED"], Language.Messages["LBL_OPTIONS"]);
                }
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("MainOptions", "btnSave_Click", ex);
            }
        }

        private void btnPath_Click(object sender, EventArgs e)
        {
            try
            {
                TextBox txt = (TextBox)((Button)sender).Tag;
                // Only the database box gets a file picker, filtered to .mdb; every other path box
                // picks a folder.
                if (txt == txtDatabaseFile)
                {
                    OpenFileDialog dlg = new OpenFileDialog();
                    dlg.Filter = "Microsoft Access (*.mdb)|*.mdb";
                    dlg.FileName = txt.Text;
                    // Cancelling leaves the text box as it was.
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        txt.Text = dlg.FileName;
                    }
                }
                else
                {
                    FolderBrowserDialog dlg = new FolderBrowserDialog();
                    dlg.SelectedPath = txt.Text;
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        txt.Text = dlg.SelectedPath;
                    }
                }
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("MainOptions", "btnPath_Click", ex);
            }
        }

        /// <summary>
        /// Opens the converter file named above in PriraVia's editor: its Save writes the file, its Test shows the
        /// trial conversion with the columns as they stand, whose back button returns to the editor.
        /// </summary>
        private void btnConverter_Click(object sender, EventArgs e)
        {
            try
            {
                // The file is read before any window is built, so a read error goes to the catch
                // below and no editor opens.
                XMLDataConverter converter = new XMLDataConverter();
                converter.FileName = txtConverter.Text;
                converter.ReadFileFromDisk();
                DataConverterControl edit = new DataConverterControl();
                edit.DataConverter = converter;
                TestDataConverterControl test = new TestDataConverterControl();
                // The editor and the test view share one form and swap by visibility; the test
                // view starts hidden.
                test.Visible = false;
                edit.SaveFired += delegate { converter.WriteFileInDisk(); };
                // The parser is handed over on each Test rather than once, so the test view
                // reflects later edits.
                edit.OpenTestFired += delegate { test.DataParser = converter.DataParser; edit.Visible = false; test.Visible = true; };
                test.GoBackFired += delegate { test.Visible = false; edit.Visible = true; };
                Form frm = new Form();
                frm.Text = txtConverter.Text;
                // The window is sized to the editor alone.
                frm.ClientSize = edit.Size;
                frm.Controls.Add(edit);
                frm.Controls.Add(test);
                // Modal: this handler returns only after the converter window is closed.
                frm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("MainOptions", "btnConverter_Click", ex);
            }
        }
    }
}
