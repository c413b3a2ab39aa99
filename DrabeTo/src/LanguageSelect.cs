using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Languages;

namespace DrabeTo
{
    /// <summary>
    /// Asks for the program's language when the settings name none (frmMain.InitializeApplication).
    /// Lang holds the chosen code, or "" when the dialog is closed without a choice.
    /// </summary>
    public class LanguageSelect : Form
    {
        /// <summary>
        /// The languages offered, as in the Options dialog: each code beside the key of its name.
        /// </summary>
        public static readonly string[] Codes = { "en", "es", "it", "pt", "fr", "pl", "sl", "hr", "de", "nl" };
        public static readonly string[] NameKeys = { "LBL_LANGENGLISH", "LBL_LANGSPANISH", "LBL_LANGITALIAN", "LBL_LANGPORTUGUESE",
            "LBL_LANGFRENCH", "LBL_LANGPOLISH", "LBL_LANGSLOVENIAN", "LBL_CROATIAN", "LBL_GERMAN", "LBL_DUTCH" };

        public string Lang = "";
        private ListBox lstLanguages = new ListBox();

        public LanguageSelect()
        {
            this.Text = Language.Messages["LBL_SELLANGUAGE"];
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(260, 230);
            FillLanguages(lstLanguages.Items);
            lstLanguages.SelectedIndex = 0;
            lstLanguages.SetBounds(12, 12, 236, 170);
            lstLanguages.DoubleClick += new EventHandler(btnOK_Click);
            Button btnOK = new Button();
            btnOK.Text = Language.Messages["BTN_OK"];
            btnOK.SetBounds(173, 194, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            this.AcceptButton = btnOK;
            this.Controls.Add(lstLanguages);
            this.Controls.Add(btnOK);
        }

        /// <summary>
        /// Lists the language names in the order of Codes.
        /// </summary>
        public static void FillLanguages(IList items)
        {
            items.Clear();
            foreach (string key in NameKeys)
            {
                items.Add(Language.Messages[key]);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstLanguages.SelectedIndex >= 0)
            {
                Lang = Codes[lstLanguages.SelectedIndex];
            }
            this.Close();
        }
    }
}
