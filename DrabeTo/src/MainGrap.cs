/*
 * Holds the settings and log-history dialogs of the charting program, with two small data types
 * beside them: a nested struct of MainGraphic and a combo item class. Options fills its controls
 * from a General configuration object when the form loads, lets the user edit the database file,
 * the count-files folder and the language, checks them in VerifyForm and writes them back through
 * General.Save on Apply. DialogViewLogs reads the log folder from a freshly loaded General, lists
 * every monthly "logfile_*.log" file under a localized month name and opens the chosen one in an
 * external program. All visible texts of both dialogs come from Language.Messages.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing.Text;
using Microsoft.Win32;
using Configurations;

using Dundas.Charting.WinControl;
using garribex;
using CustomUIControls;
using Languages;
using LogMessages;
using System.Collections.Generic;
using static LogMessages.MisarelMessages;

namespace DrabeTo
{
    public partial class MainGraphic : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Bundles two start instants and two end instants as one value; as a struct it is copied
        /// on assignment, so changing a copy leaves the stored value untouched.
        /// </summary>
        private struct ActualViewInterval
        {
            public DateTime dtFrom1;
            public DateTime dtFrom2;
            public DateTime dtTo1;
            public DateTime dtTo2;
        }
    }
    /// <summary>
    /// Clase que administra los elemnto sde intervalod e tiempo que se pueden seleccionar
    /// para compraciones. Esta clase sirve para k el combo retorne el texto unicamente y para
    /// que se devuelva de dentro la clse el intervalo que se necesita.
    /// </summary>
    class DetailLevelItems
    {
        /// <summary>
        /// Shown in the combo through ToString; the interval goes alongside it, so reading
        /// SelectedItem gives back both.
        /// </summary>
        private string  text;
        private TypePieChartInterval interval;
        public DetailLevelItems(string text, TypePieChartInterval interval)
        {
            this.text     = text;
            this.interval = interval;
        }
        public string Text
        {
            get
            {
                return text;
            }
        }
        public TypePieChartInterval Interval
        {
            get
            {
                return interval;
            }
        }
        /// <summary>
        /// A combo displays an item by calling ToString, so returning text here makes the list show
        /// only the caption while Interval stays reachable.
        /// </summary>
        public override string ToString()
        {
             return text;
        }
    }
    /// <summary>
    /// Dialogo de las opciones de la aplicación.
    /// </summary>
    public class Options : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set true when the form loads and false only after a successful Apply, so a caller
        /// reading it after the dialog closes learns whether settings were saved.
        /// </summary>
        public  bool			                Canceled;
        /// <summary>
        /// Created anew in Options_Load; btnApply_Click writes into and saves this same instance,
        /// so Apply only works after the form has loaded.
        /// </summary>
        public  Configurations.General confg;

        private OpenFileDialog openfileDlg;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDlg;

        private System.Windows.Forms.TextBox txtDatabasefile;
        private System.Windows.Forms.Button btnopenfileDlg;
        private Button btnfolderBrowser;
        private GroupBox gbxDBFile;
        private GroupBox gbxfolderFile;
        private TextBox txtfolderFiles;
        private Button btnApply;
        private GroupBox gbxLanguage;
        private ComboBox cbxLanguage;

        private System.ComponentModel.Container components = null;

        public Options()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases the designer container only on an explicit dispose (disposing true), then lets
        /// the base form release its own handles.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Código generado por el Diseñador de Windows Forms
        private void InitializeComponent()
        {
            this.btnApply = new System.Windows.Forms.Button();
            this.openfileDlg = new System.Windows.Forms.OpenFileDialog();
            this.gbxDBFile = new System.Windows.Forms.GroupBox();
            this.btnopenfileDlg = new System.Windows.Forms.Button();
            this.txtDatabasefile = new System.Windows.Forms.TextBox();
            this.gbxfolderFile = new System.Windows.Forms.GroupBox();
            this.btnfolderBrowser = new System.Windows.Forms.Button();
            this.txtfolderFiles = new System.Windows.Forms.TextBox();
            this.folderBrowserDlg = new System.Windows.Forms.FolderBrowserDialog();
            this.gbxLanguage = new System.Windows.Forms.GroupBox();
            this.cbxLanguage = new System.Windows.Forms.ComboBox();
            this.gbxDBFile.SuspendLayout();
            this.gbxfolderFile.SuspendLayout();
            this.gbxLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(392, 184);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(80, 23);
            this.btnApply.TabIndex = 3;
            this.btnApply.Text = "Aplicar";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // gbxDBFile
            // 
            this.gbxDBFile.Controls.Add(this.btnopenfileDlg);
            this.gbxDBFile.Controls.Add(this.txtDatabasefile);
            this.gbxDBFile.Location = new System.Drawing.Point(8, 72);
            this.gbxDBFile.Name = "gbxDBFile";
            this.gbxDBFile.Size = new System.Drawing.Size(464, 48);
            this.gbxDBFile.TabIndex = 1;
            this.gbxDBFile.TabStop = false;
            this.gbxDBFile.Text = " Fichero de base de datos ";
            // 
            // btnopenfileDlg
            // 
            this.btnopenfileDlg.Location = new System.Drawing.Point(432, 16);
            this.btnopenfileDlg.Name = "btnopenfileDlg";
            this.btnopenfileDlg.Size = new System.Drawing.Size(24, 24);
            this.btnopenfileDlg.TabIndex = 1;
            this.btnopenfileDlg.Text = "...";
            this.btnopenfileDlg.Click += new System.EventHandler(this.btnopenfileDlg_Click);
            // 
            // txtDatabasefile
            // 
            this.txtDatabasefile.Location = new System.Drawing.Point(16, 16);
            this.txtDatabasefile.Name = "txtDatabasefile";
            this.txtDatabasefile.Size = new System.Drawing.Size(400, 20);
            this.txtDatabasefile.TabIndex = 0;
            this.txtDatabasefile.TextChanged += new System.EventHandler(this.txtDatabasefile_TextChanged);
            // 
            // gbxfolderFile
            // 
            this.gbxfolderFile.Controls.Add(this.btnfolderBrowser);
            this.gbxfolderFile.Controls.Add(this.txtfolderFiles);
            this.gbxfolderFile.Location = new System.Drawing.Point(8, 128);
            this.gbxfolderFile.Name = "gbxfolderFile";
            this.gbxfolderFile.Size = new System.Drawing.Size(464, 48);
            this.gbxfolderFile.TabIndex = 2;
            this.gbxfolderFile.TabStop = false;
            this.gbxfolderFile.Text = " Directorio de ficheros de conteo";
            // 
            // btnfolderBrowser
            // 
            this.btnfolderBrowser.Location = new System.Drawing.Point(432, 16);
            this.btnfolderBrowser.Name = "btnfolderBrowser";
            this.btnfolderBrowser.Size = new System.Drawing.Size(24, 24);
            this.btnfolderBrowser.TabIndex = 1;
            this.btnfolderBrowser.Text = "...";
            this.btnfolderBrowser.Click += new System.EventHandler(this.btnfolderBrowser_Click);
            // 
            // txtfolderFiles
            // 
            this.txtfolderFiles.Location = new System.Drawing.Point(16, 16);
            this.txtfolderFiles.Name = "txtfolderFiles";
            this.txtfolderFiles.Size = new System.Drawing.Size(400, 20);
            this.txtfolderFiles.TabIndex = 0;
            this.txtfolderFiles.TextChanged += new System.EventHandler(this.txtfolderFiles_TextChanged);
            // 
            // gbxLanguage
            // 
            this.gbxLanguage.Controls.Add(this.cbxLanguage);
            this.gbxLanguage.Location = new System.Drawing.Point(8, 12);
            this.gbxLanguage.Name = "gbxLanguage";
            this.gbxLanguage.Size = new System.Drawing.Size(177, 48);
            this.gbxLanguage.TabIndex = 4;
            this.gbxLanguage.TabStop = false;
            this.gbxLanguage.Text = "Idioma";
            // 
            // cbxLanguage
            // 
            this.cbxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLanguage.Location = new System.Drawing.Point(16, 19);
            this.cbxLanguage.Name = "cbxLanguage";
            this.cbxLanguage.Size = new System.Drawing.Size(144, 21);
            this.cbxLanguage.TabIndex = 0;
            this.cbxLanguage.SelectedIndexChanged += new System.EventHandler(this.cbxLanguage_SelectedIndexChanged);
            // 
            // Options
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(482, 216);
            this.Controls.Add(this.gbxLanguage);
            this.Controls.Add(this.gbxfolderFile);
            this.Controls.Add(this.gbxDBFile);
            this.Controls.Add(this.btnApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Options";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuración";
            this.Load += new System.EventHandler(this.Options_Load);
            this.gbxDBFile.ResumeLayout(false);
            this.gbxDBFile.PerformLayout();
            this.gbxfolderFile.ResumeLayout(false);
            this.gbxfolderFile.PerformLayout();
            this.gbxLanguage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Any failed lookup is reported through MsgError and stops the remaining assignments,
        /// leaving those labels with their designer texts.
        /// </summary>
        private void RefreshLabels()
        {
            try
            {
                //Group Boxes.
                this.gbxDBFile.Text        = Language.Messages["LBL_DBFILE"];
                this.gbxfolderFile.Text    = Language.Messages["LBL_COUNTPATH"];
                this.btnApply.Text		   = Language.Messages["BTN_OK"];
                this.Text                  = Language.Messages["LBL_CONFIGURATION"];
                this.gbxLanguage.Text      = Language.Messages["LBL_LANGUAGE"];
            }
            catch (Exception expt)
            {
                MsgError.UnexpectedError("Options", "RefreshLabels", expt);
            }
        }
        /// <summary>
        /// Realiza una verificación de los datos del formulario.
        /// </summary>
        private bool VerifyForm()
        {
            // Stays false unless every check passes, so an exception inside the checks also makes
            // the form count as invalid.
            bool flag = false;
            
            try
            {
                // The checks run in order and stop at the first failure, so only one message is
                // shown; the database file is checked only for being empty, while the count folder
                // must also exist on disk.
                if (this.txtDatabasefile.Text == "")
                {
                    MsgError.DisplayExclamation(Language.Messages["ERR_MSGBOXTEXT_DATABASE03"], Language.Messages["ERR_MSGBOXTEXT_DATABASE01"]);
                }
                else if (this.txtfolderFiles.Text == "")
                {
                    MsgError.DisplayExclamation(Language.Messages["ERR_MSGBOXTEXT_COUNTPATH01"], Language.Messages["ERR_MSGBOXTEXT_DATABASE01"]);
                }
                else if (!System.IO.Directory.Exists(this.txtfolderFiles.Text))
                {
                    MsgError.DisplayExclamation(Language.Messages["ERR_MSGBOXTEXT_COUNTPATH02"], Language.Messages["ERR_MSGBOXTEXT_DATABASE01"]);
                }
                else
                {
                    flag = true;
                }            
            }
            catch (Exception expt)
            {
                MsgError.UnexpectedError("Options", "VerifyForm", expt);   
            }

            return flag;
        }

        private void Options_Load(object sender, System.EventArgs e)
        {
            try
            {
                // A new General is created on each load, so values edited earlier and not applied
                // are discarded when the form opens again.
                confg = new General();
                bool bMapPath = false;
                this.cbxLanguage.Items.Clear();
                this.cbxLanguage.Items.Add(Language.Messages["LBL_LANGENGLISH"]);
                this.cbxLanguage.Items.Add(Language.Messages["LBL_LANGSPANISH"]);
                this.cbxLanguage.Items.Add(Language.Messages["LBL_LANGITALIAN"]);
                this.cbxLanguage.Items.Add(Language.Messages["LBL_LANGPORTUGUESE"]);
                this.cbxLanguage.Items.Add(Language.Messages["LBL_LANGFRENCH"]);
                this.cbxLanguage.Items.Add(Language.Messages["LBL_LANGPOLISH"]);
                this.cbxLanguage.Items.Add(Language.Messages["LBL_LANGSLOVENIAN"]);
                this.cbxLanguage.Items.Add(Language.Messages["LBL_CROATIAN"]);
                this.cbxLanguage.Items.Add(Language.Messages["LBL_GERMAN"]);
                this.cbxLanguage.Items.Add(Language.Messages["LBL_DUTCH"]);	

                // The codes are matched to the combo entries by position: entry i above has code
                // Tag[i], e.g. the French entry at index 4 maps to "fr"; adding a language means
                // adding it to both lists in the same place.
                cbxLanguage.Tag = new string[] { "en", "es", "it", "pt", "fr", "pl", "sl", "hr", "de", "nl" };

                RefreshLabels();
                // Load's result picks the branch: true fills the boxes from the stored settings,
                // false offers default paths.
                if (confg.Load())
                {
                    // The labels and the language names are filled again after a successful Load,
                    // so the texts are built from Language.Messages once more before the stored
                    // values are shown.
                    RefreshLabels();
                    #region New code
                    this.cbxLanguage.Items.Clear();
                    this.cbxLanguage.Items.Add(Language.Messages["LBL_LANGENGLISH"]);
                    this.cbxLanguage.Items.Add(Language.Messages["LBL_LANGSPANISH"]);
                    this.cbxLanguage.Items.Add(Language.Messages["LBL_LANGITALIAN"]);
                    this.cbxLanguage.Items.Add(Language.Messages["LBL_LANGPORTUGUESE"]);
                    this.cbxLanguage.Items.Add(Language.Messages["LBL_LANGFRENCH"]);
                    this.cbxLanguage.Items.Add(Language.Messages["LBL_LANGPOLISH"]);
                    this.cbxLanguage.Items.Add(Language.Messages["LBL_LANGSLOVENIAN"]);
                    this.cbxLanguage.Items.Add(Language.Messages["LBL_CROATIAN"]);
                    this.cbxLanguage.Items.Add(Language.Messages["LBL_GERMAN"]);
                    this.cbxLanguage.Items.Add(Language.Messages["LBL_DUTCH"]);	

                    cbxLanguage.Tag = new string[] { "en", "es", "it", "pt", "fr", "pl", "sl", "hr", "de", "nl"};
                    #endregion
                    this.txtDatabasefile.Text = confg.DatabaseFile;
                    this.txtfolderFiles.Text  = confg.FilesDirectory;
                    // Maps the stored code back to its combo position; a code not listed here
                    // leaves SelectedIndex at -1 because the items were just cleared, and Apply
                    // then keeps the stored code unchanged.
                    switch(confg.Language)
                    {
                        case "en":
                            this.cbxLanguage.SelectedIndex = 0;
                            break;
                        case "es":
                            this.cbxLanguage.SelectedIndex = 1;
                            break;
                        case "it":
                            this.cbxLanguage.SelectedIndex = 2;
                            break;
                        case "pt":
                            this.cbxLanguage.SelectedIndex = 3;
                            break;
                        case "fr":
                            this.cbxLanguage.SelectedIndex = 4;
                            break;
                        case "pl":
                            this.cbxLanguage.SelectedIndex = 5;
                            break;
                        case "sl":
                            this.cbxLanguage.SelectedIndex = 6;
                            break;
                        case "hr":
                            this.cbxLanguage.SelectedIndex = 7;
                            break;
                        case "de":
                            this.cbxLanguage.SelectedIndex = 8;
                            break;
                        case "nl":
                            this.cbxLanguage.SelectedIndex = 9;
                            break;
                    }
                

                }
                else
                {
                    // Defaults are offered only when the data folder exists: the database
                    // "countergraph.mdb" and the folder "CountFiles" inside it.
                    if (System.IO.Directory.Exists(Miscellaneous.DataPath()))
                    {
                        this.txtDatabasefile.Text = System.IO.Path.Combine(Miscellaneous.DataPath(), "countergraph.mdb");
                        this.txtfolderFiles.Text = System.IO.Path.Combine(Miscellaneous.DataPath(), "CountFiles");
                        bMapPath = true;
                    }
                    else
                    {
                        this.txtDatabasefile.Text = "";
                        this.txtfolderFiles.Text = "";
                    }
                    this.cbxLanguage.SelectedIndex = 0;
                }
                // Filling the boxes above fires their TextChanged and SelectedIndexChanged
                // handlers, which enable Apply; the next line overrides that, so after loading
                // Apply is enabled only when defaults were filled in, and otherwise stays off
                // until the user edits something.
                this.Canceled = true;
                this.btnApply.Enabled = bMapPath;
            }
            catch (Exception expt)
            {
                MsgError.UnexpectedError("Options", "Options_Load", expt);
            }
        }

        private void btnApply_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Nothing is saved unless all checks pass; a failed check leaves the form open
                // with Canceled still true.
                if (VerifyForm())
                {
                    this.confg.DatabaseFile = txtDatabasefile.Text;
                    this.confg.FilesDirectory = txtfolderFiles.Text;

                    // With no selection (index -1) the language stored in confg is kept rather
                    // than indexing the code array with -1.
                    if (cbxLanguage.SelectedIndex >= 0)
                        confg.Language = ((string[])cbxLanguage.Tag)[cbxLanguage.SelectedIndex];

                    // Save runs before the flags change, so if it throws the handler reports the
                    // error, Canceled stays true and the form stays open.
                    this.confg.Save();
                    this.btnApply.Enabled = false;
                    this.Canceled = false;
                    this.Close();
                }
            }
            catch (Exception expt)
            {
                MsgError.UnexpectedError("Options", "btnApply_Click", expt);
            }
        }

        private void btnopenfileDlg_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The initial folder is the text box's value only when that value names an
                // existing directory; otherwise the data folder if it exists, else the common
                // application data folder.
                this.openfileDlg.Filter = "Microsoft Access (*.mdb)|*.mdb";
                if (System.IO.Directory.Exists(this.txtDatabasefile.Text))
                    this.openfileDlg.InitialDirectory = System.IO.Path.GetFullPath(this.txtDatabasefile.Text);
                else if (!System.IO.Directory.Exists(Miscellaneous.DataPath()))
                    this.openfileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                else
                    this.openfileDlg.InitialDirectory = Miscellaneous.DataPath();
                // The dialog's return value is not read; a non-empty FileName alone decides
                // whether the box is updated.
                this.openfileDlg.ShowDialog(this);
                if (this.openfileDlg.FileName != "")
                {
                    this.txtDatabasefile.Text = this.openfileDlg.FileName;
                    // Only an empty folder box gets a default, taken from the chosen file's
                    // folder: for C:\Data\x.mdb it becomes C:\Data\CountFiles.
                    if (this.txtfolderFiles.Text == "")
                    {
                        this.txtfolderFiles.Text = System.IO.Path.GetDirectoryName(this.openfileDlg.FileName) + "\\CountFiles";
                    }
                }
            }
            catch (Exception expt)
            {
                MsgError.UnexpectedError("Options", "btnopenfileDlg_Click", expt);   
            }
        }

        private void btnfolderBrowser_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A new dialog is made on each click; the path typed in the box is preselected
                // when it exists, else the data folder when that exists, else the dialog's own
                // default.
                FolderBrowserDialog folderBrowserDlg = new FolderBrowserDialog();
                folderBrowserDlg.Description = Language.Messages["ERR_MSGBOXTEXT_SELECTFOLDERCOUNTS"];
                if (!System.IO.Directory.Exists(this.txtfolderFiles.Text))
                {
                    if (System.IO.Directory.Exists(Miscellaneous.DataPath()))
                        folderBrowserDlg.SelectedPath = Miscellaneous.DataPath();
                }
                else
                {
                    folderBrowserDlg.SelectedPath = this.txtfolderFiles.Text;
                }
                // Any result other than Cancel copies the selected path into the box, which in
                // turn enables Apply through its TextChanged handler.
                if (folderBrowserDlg.ShowDialog(this) != System.Windows.Forms.DialogResult.Cancel)
                {
                    this.txtfolderFiles.Text = folderBrowserDlg.SelectedPath;
                }
            }
            catch (Exception expt)
            {
                MsgError.UnexpectedError("Options", "btnfolderBrowser_Click", expt);
            }
        }

        /// <summary>
        /// Enables Apply like the other change handlers so that any edit can be saved.
        /// </summary>
        private void txtConfirmPass_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;    
            }
            catch (Exception expt)
            {
                MsgError.UnexpectedError("Options", "txtConfirmPass_TextChanged", expt);
            }
        }

        private void txtVSPassword_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;    
            }
            catch (Exception expt)
            {
                MsgError.UnexpectedError("Options", "txtVSPassword_TextChanged", expt);
            }
        }

        /// <summary>
        /// Any change to the text, including those made by the browse buttons and by Options_Load,
        /// enables Apply.
        /// </summary>
        private void txtDatabasefile_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;    
            }
            catch (Exception expt)
            {
                MsgError.UnexpectedError("Options", "txtDatabasefile_TextChanged", expt);
            }
        }

        private void txtfolderFiles_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;    
            }
            catch (Exception expt)
            {
                MsgError.UnexpectedError("Options", "txtfolderFiles_TextChanged", expt);
            }
        }

        private void txtVSUserName_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;    
            }
            catch (Exception expt)
            {
                MsgError.UnexpectedError("Options", "txtVSUserName_TextChanged", expt);
            }
        }

        private void txtLocalUserName_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;    
            }
            catch (Exception expt)
            {
                MsgError.UnexpectedError("Options", "txtLocalUserName_TextChanged", expt);
            }
        }

        private void txtLocalPassword_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;   
            }
            catch (Exception expt)
            {
                MsgError.UnexpectedError("Options", "txtLocalPassword_TextChanged", expt);
            }
        }

        private void txtLocalConfirmPass_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;    
            }
            catch (Exception expt)
            {
                MsgError.UnexpectedError("Options", "txtLocalConfirmPass_TextChanged", expt);
            }
        }

        /// <summary>
        /// Changing the language only enables Apply; the new code is written to confg when Apply
        /// succeeds.
        /// </summary>
        private void cbxLanguage_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;
            }
            catch (Exception expt)
            {
                MsgError.UnexpectedError("Options", "cbxLanguage_SelectedIndexChanged", expt);
            }
            
        }
    }

    public class DialogViewLogs : Form
    {
        private System.ComponentModel.IContainer components;
        private ListView lstLogs;
        private ColumnHeader colDate;
        private ColumnHeader colFileName;
        private Button btnView;
        private Button btnClose;

        public DialogViewLogs()
        {
            InitializeComponent();
            // Mono scales the form before its controls: the layout is made again from the scaled sizes.
            OnResize(EventArgs.Empty);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            // Only the first selected row is opened; its Tag holds the full path set in OnLoad.
            if (lstLogs.SelectedItems != null
                && lstLogs.SelectedItems.Count > 0)
            {
                // The "open" verb hands the log file to whatever program Windows associates with
                // it. Mono's shell execute opens no file on Linux: there xdg-open hands it on.
                bool unix = Environment.OSVersion.Platform == PlatformID.Unix;
                System.Diagnostics.Process.Start(
                    new System.Diagnostics.ProcessStartInfo()
                    {
                        FileName = unix ? "xdg-open" : lstLogs.SelectedItems[0].Tag as string,
                        Arguments = unix ? "\"" + lstLogs.SelectedItems[0].Tag + "\"" : "",
                        WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized,
                        Verb = "open"
                    });
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // Lays out from the current form size: at the minimum size 507 by 311 the list becomes
            // 382 by 241, View sits at x 417 level with the list's top, and Close ends at the
            // list's bottom (y 15 + 241 - 23 = 233).
            lstLogs.Size = new Size(this.Width - btnView.Width - 50, this.Height - 70);
            btnView.Location = new Point(this.Width - btnView.Width - 15, lstLogs.Top);
            btnClose.Location = new Point(btnView.Left, lstLogs.Bottom - btnClose.Height);
            base.OnResize(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            RefreshLabels();

            // Load's result is not checked, so the folder and culture come from whatever values
            // the General object holds afterwards.
            Configurations.General config = new General();
            config.Load();

            // The culture supplies localized month names for the list, so the language code must
            // be one CreateSpecificCulture accepts or OnLoad throws here.
            System.Globalization.CultureInfo cInfo = System.Globalization.CultureInfo.CreateSpecificCulture(config.Language);
            // A folder that cannot be read throws out of OnLoad, since this call is outside the
            // per-file try.
            string[] filenames = System.IO.Directory.GetFiles(config.LogFilesFolder, "logfile_*.log");
            foreach (string filename in filenames)
            {
                try
                {
                    string sname = System.IO.Path.GetFileName(filename);
                    // Stripping the prefix and extension leaves the digits: the first four are
                    // read as the year and the next two as the month, each turning into 0 when not
                    // numeric.
                    sname = sname.Replace("logfile_", "");
                    sname = sname.Replace(".log", "");
                    int year = General.ConvertStringToInt(sname.Substring(0, 4), 0),
                        month = General.ConvertStringToInt(sname.Substring(4, 2), 0);

                    ListViewItem itemLst = new ListViewItem();
                    // Month 0 falls back to the first month name; a name shorter than six
                    // characters or a month past the array's end throws, and the empty catch skips
                    // just that file.
                    itemLst.Text = cInfo.DateTimeFormat.MonthNames[month > 0 ? month - 1 : 0] + "  " + year;
                    itemLst.SubItems.Add(filename);
                    itemLst.Tag = filename;
                    lstLogs.Items.Add(itemLst);
                }
                catch { }
            }

            foreach (ColumnHeader colHeader in lstLogs.Columns)
            {
                // A width of -1 sizes each column to its longest entry, which is done after all
                // rows are added.
                colHeader.Width = -1;
            }

            base.OnLoad(e);
        }

        private void lstLogs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // View is usable only while a row is selected, matching the check in btnView_Click.
            btnView.Enabled = lstLogs.SelectedItems != null && lstLogs.SelectedItems.Count > 0;
        }

        private void lstLogs_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a row opens it the same way as the View button.
            btnView_Click(this, EventArgs.Empty);
        }

        #region Common methods

        private void RefreshLabels()
        {
            this.Text = Language.Messages["LBL_LOGS_HISTORY"];
            this.btnView.Text = Language.Messages["MNU_OPEN"];
            this.btnClose.Text = Language.Messages["BTN_CLOSE"];
        }

        #endregion Common methods

        #region GENERATED CODE

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release its resources.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Código generado por el Diseñador de Windows Forms
        private void InitializeComponent()
        {
            this.lstLogs = new System.Windows.Forms.ListView();
            colDate = new ColumnHeader();
            colFileName = new ColumnHeader();
            this.btnView = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();

            this.SuspendLayout();
            // 
            // lstLogs
            // 
            this.lstLogs.Columns.AddRange(new ColumnHeader[] { this.colDate, this.colFileName });
            this.lstLogs.FullRowSelect = true;
            this.lstLogs.Location = new System.Drawing.Point(15, 15);
            this.lstLogs.Name = "lstLogs";
            this.lstLogs.Size = new System.Drawing.Size(379, 251);
            this.lstLogs.TabIndex = 0;
            this.lstLogs.UseCompatibleStateImageBehavior = false;
            this.lstLogs.View = System.Windows.Forms.View.Details;
            this.lstLogs.SelectedIndexChanged += new System.EventHandler(this.lstLogs_SelectedIndexChanged);
            this.lstLogs.DoubleClick += new System.EventHandler(this.lstLogs_DoubleClick);
            //
            // colDate
            // 
            colDate.Text = "Date";
            // 
            // colFileName
            // 
            colFileName.Text = "File name";
            // 
            // btnView
            // 
            this.btnView.Enabled = false;
            this.btnView.Location = new System.Drawing.Point(412, 15);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(75, 23);
            this.btnView.TabIndex = 1;
            this.btnView.Text = "View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(412, 243);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // DialogViewLogs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 281);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.lstLogs);
            this.MinimumSize = new System.Drawing.Size(507, 311);
            this.Name = "DialogViewLogs";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Logs history";
            this.ResumeLayout(false);
        }
        #endregion

        #endregion GENERATED CODE
    }
}
