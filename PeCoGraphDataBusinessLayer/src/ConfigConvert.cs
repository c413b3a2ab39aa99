/*
 * Collects a parent folder and a backup name, checks them, and hands back the combined path and a
 * go-on flag once the user accepts them. LoadControl runs at Load to force the backup fields on,
 * clear both boxes and fill every visible text from Languages.Language.Messages. btnToDo_Click
 * runs VerifyData, which on success stores Path and sets mblContinue before Close is called.
 * FormClosing reads mblContinue, and while it is still false CancelProcess asks whether to give
 * up, where a No answer keeps the form open.
 */
using System.Drawing;
using System.Windows.Forms;
using System.IO;
namespace PeCoGraphDataBusinessLayer
{
    /// <summary>
    /// Asks for a parent folder and a name for the backup of the configuration folder. Path returns
    /// them combined once VerifyData accepts them. Continue tells the caller whether to go on.
    /// </summary>
    public class ConfigConvert : Form
    {
        #region Private Members
        /// <summary>
        /// Set true only by VerifyData on success, and set back to false by btnCancel_Click and by
        /// a Yes in CancelProcess. FormClosing reads it to decide whether to ask before closing.
        /// </summary>
        private bool mblContinue;
        #endregion
        #region WinForm Automatic Code
        private System.ComponentModel.IContainer components;
        #endregion
        private System.Windows.Forms.Label lblConversion;
        private System.Windows.Forms.GroupBox gbxBackupDir;
        private System.Windows.Forms.CheckBox chkBackupDir;
        private System.Windows.Forms.TextBox txtfolderFiles;
        private System.Windows.Forms.Button btnfolderBrowser;
        private System.Windows.Forms.Label lblPathName;
        private System.Windows.Forms.Button btnToDo;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblBackupName;
        private System.Windows.Forms.TextBox txtBackupName;

        #region Properties
        /// <summary>
        /// True once VerifyData has accepted a path, and false after Cancel or after any close the
        /// user confirmed without one.
        /// </summary>
        public bool Continue
        {
            get { return mblContinue; }
        }
        /// <summary>
        /// Stays empty until VerifyData succeeds.
        /// </summary>
        public string Path
        {
            get { return mstrPath; }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// The combined folder and name, written only by VerifyData.
        /// </summary>
        private string mstrPath = "";
        #endregion
        #region Constructors
        public ConfigConvert()
        {
            InitializeComponent();
        }
        #endregion
        #region Events

        /// <summary>
        /// All setup waits until Load, so the language texts replace the designer's texts before
        /// the form is first shown.
        /// </summary>
        private void ConfigConvert_Load(object sender, System.EventArgs e)
        {
            LoadControl();
        }

        private void LoadControl()
        {
            this.BackColor = Color.LightGray;
            // The box is hidden and forced to checked, so the backup fields stay enabled. Setting
            // it true from the designer's false also raises CheckedChanged.
            this.chkBackupDir.Visible = false;
            this.chkBackupDir.Checked = true;
            // Clears the designer's sample paths so the user has to enter them.
            this.txtBackupName.Text = "";
            this.txtfolderFiles.Text = "";
            RefreshLabels();
        }

        /// <summary>
        /// Each visible text, including the window title, is looked up by key in
        /// Languages.Language.Messages and replaces what InitializeComponent set.
        /// </summary>
        private void RefreshLabels()
        {
            this.lblConversion.Text = Languages.Language.Messages["LBL_UPDATEDB"];
            this.gbxBackupDir.Text = Languages.Language.Messages["LBL_DIRAPPBACKUP"];
            this.lblBackupName.Text = Languages.Language.Messages["LBL_BACKUPNAME"];
            this.lblPathName.Text = Languages.Language.Messages["LBL_BACKUPPATH"];
            this.btnToDo.Text = Languages.Language.Messages["LBL_MAKECONVERSION"];
            this.btnCancel.Text = Languages.Language.Messages["LBL_CANCELCONVERSION"];
            this.Text = Languages.Language.Messages["TITLE_CONVERSION"];
        }
        /// <summary>
        /// Enables or disables the name box, folder box and browse button together to match the
        /// box. Because the box is forced checked at load, all three end up enabled.
        /// </summary>
        private void chkBackupDir_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.chkBackupDir.Checked)
            {
                txtBackupName.Enabled = true;
                txtfolderFiles.Enabled = true;
                btnfolderBrowser.Enabled = true;
            }
            else
            {
                txtBackupName.Enabled = false;
                txtfolderFiles.Enabled = false;
                btnfolderBrowser.Enabled = false;
            }
        }
        /// <summary>
        /// Fills the folder box from a folder picker. When the picker is cancelled, the box keeps
        /// its text.
        /// </summary>
        private void btnfolderBrowser_Click(object sender, System.EventArgs e)
        {
            try
            {
                FolderBrowserDialog objFolderBrowserDlg = new FolderBrowserDialog();
                objFolderBrowserDlg.Description = Languages.Language.Messages["LBL_SELECTPATH"];
                // Only an existing folder can be chosen, which VerifyData also requires.
                objFolderBrowserDlg.ShowNewFolderButton = false;
                // The picker starts at the typed folder only if that folder exists. Otherwise
                // SelectedPath is left unset.
                if (Directory.Exists(txtfolderFiles.Text))
                {
                    objFolderBrowserDlg.SelectedPath = txtfolderFiles.Text;
                }
                if (objFolderBrowserDlg.ShowDialog(this) != DialogResult.Cancel)
                {
                    txtfolderFiles.Text = objFolderBrowserDlg.SelectedPath;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Cleared before Close so that FormClosing asks for confirmation.
            this.mblContinue = false;
            this.Close();
        }

        /// <summary>
        /// Any close without accepted data, including the window's close box, asks for
        /// confirmation. After VerifyData succeeds, mblContinue is true and the close goes through
        /// without a prompt.
        /// </summary>
        private void ConfigConvert_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (!this.mblContinue && CancelProcess())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// True means the user chose to stay, so the close is cancelled. It does not mean the
        /// conversion is cancelled.
        /// </summary>
        private bool CancelProcess()
        {
            // Starts false, so a Yes answer lets the close go on.
            bool blnCancelConvert = false;
            // Yes means the user gives up the conversion: mblContinue stays false and the close is
            // allowed. No returns true, so FormClosing cancels the close and the user can keep
            // editing.
            if (MessageBox.Show(Languages.Language.Messages["MSGBOXTEXT_CANCELCONVERSION"], Languages.Language.Messages["BTN_CANCEL"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.mblContinue = false;
            }
            else
            {
                blnCancelConvert = true;
            }
            return blnCancelConvert;
        }

        /// <summary>
        /// Closes only when VerifyData passes, and by then VerifyData has set mblContinue, so
        /// FormClosing lets the close through without asking. A failed check has already shown its
        /// message and leaves the form open.
        /// </summary>
        private void btnToDo_Click(object sender, System.EventArgs e)
        {
            if (VerifyData())
            {
                this.Close();
            }
        }

        /// <summary>
        /// Checks in order that the combined path is not empty, that the parent folder exists, and
        /// that the target does not exist yet. Only the first failure is reported. For example,
        /// folder "D:\Backups" and name "cfg" give "D:\Backups\cfg". If the name is rooted,
        /// Path.Combine returns it alone.
        /// </summary>
        private bool VerifyData()
        {
            bool blnVerifyData = true;
            // Worked cases: an empty folder and an empty name give an empty string and the first
            // message. An empty folder with name "cfg" gives "cfg", which passes the first check
            // but fails the existence test on the empty folder text. Folder "D:\Backups" with an
            // empty name gives "D:\Backups" itself, which exists and fails the third check.
            string strBackupComplete = System.IO.Path.Combine(txtfolderFiles.Text, txtBackupName.Text);
            if (strBackupComplete.Length == 0)
            {
                MessageBox.Show(Languages.Language.Messages["ERR_MSGBOXTEXT_PATHEMPTY"], Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                blnVerifyData = false;
            }

            else if (!Directory.Exists(txtfolderFiles.Text))
            {
                MessageBox.Show(Languages.Language.Messages["ERR_MSGBOXTEXT_PATHNOTEXIST"], Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                blnVerifyData = false;
            }

            else if (Directory.Exists(strBackupComplete))
            {
                MessageBox.Show(Languages.Language.Messages["ERR_MSGBOXTEXT_PATHEXIST"], Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                blnVerifyData = false;
            }
            // Path and Continue change only on success, so a rejected attempt leaves both as they
            // were.
            if (blnVerifyData)
            {
                this.mstrPath = strBackupComplete;
            }
            if (blnVerifyData)
            {
                this.mblContinue = true;
            }
            return blnVerifyData;
        }
        #endregion
        #region Protected Members
        /// <summary>
        /// Releases the components container only when called with disposing true, then lets Form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region WinForm Automatic Code
        /// <summary>
        /// Lays out the controls and wires the Click, CheckedChanged, FormClosing and Load
        /// handlers. At Load, RefreshLabels replaces the label, button and title texts set here,
        /// and LoadControl empties both text boxes, so edits to those texts here do not show.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigConvert));
            this.lblConversion = new System.Windows.Forms.Label();
            this.gbxBackupDir = new System.Windows.Forms.GroupBox();
            this.lblBackupName = new System.Windows.Forms.Label();
            this.txtBackupName = new System.Windows.Forms.TextBox();
            this.lblPathName = new System.Windows.Forms.Label();
            this.txtfolderFiles = new System.Windows.Forms.TextBox();
            this.btnfolderBrowser = new System.Windows.Forms.Button();
            this.chkBackupDir = new System.Windows.Forms.CheckBox();
            this.btnToDo = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbxBackupDir.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblConversion
            // 
            this.lblConversion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConversion.Location = new System.Drawing.Point(27, 9);
            this.lblConversion.Name = "lblConversion";
            this.lblConversion.Size = new System.Drawing.Size(517, 55);
            this.lblConversion.TabIndex = 0;
            this.lblConversion.Text = resources.GetString("lblConversion.Text");
            // 
            // gbxBackupDir
            // 
            this.gbxBackupDir.Controls.Add(this.lblBackupName);
            this.gbxBackupDir.Controls.Add(this.txtBackupName);
            this.gbxBackupDir.Controls.Add(this.lblPathName);
            this.gbxBackupDir.Controls.Add(this.txtfolderFiles);
            this.gbxBackupDir.Controls.Add(this.btnfolderBrowser);
            this.gbxBackupDir.Controls.Add(this.chkBackupDir);
            this.gbxBackupDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxBackupDir.Location = new System.Drawing.Point(30, 76);
            this.gbxBackupDir.Name = "gbxBackupDir";
            this.gbxBackupDir.Size = new System.Drawing.Size(526, 128);
            this.gbxBackupDir.TabIndex = 1;
            this.gbxBackupDir.TabStop = false;
            this.gbxBackupDir.Text = "    Copia de seguridad";
            // 
            // lblBackupName
            // 
            this.lblBackupName.AutoSize = true;
            this.lblBackupName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBackupName.Location = new System.Drawing.Point(14, 16);
            this.lblBackupName.Name = "lblBackupName";
            this.lblBackupName.Size = new System.Drawing.Size(375, 13);
            this.lblBackupName.TabIndex = 9;
            this.lblBackupName.Text = "Nombre de la copia de seguridad del directorio de configuración:";
            // 
            // txtBackupName
            // 
            this.txtBackupName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBackupName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBackupName.Location = new System.Drawing.Point(17, 33);
            this.txtBackupName.Name = "txtBackupName";
            this.txtBackupName.Size = new System.Drawing.Size(468, 20);
            this.txtBackupName.TabIndex = 8;
            this.txtBackupName.Text = "C:\\Documents and Settings\\All Users\\Application Data\\Counter-Graph\\countfiles";
            // 
            // lblPathName
            // 
            this.lblPathName.AutoSize = true;
            this.lblPathName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPathName.Location = new System.Drawing.Point(14, 66);
            this.lblPathName.Name = "lblPathName";
            this.lblPathName.Size = new System.Drawing.Size(359, 13);
            this.lblPathName.TabIndex = 7;
            this.lblPathName.Text = "Ruta de la copia de seguridad del directorio de configuración:";
            // 
            // txtfolderFiles
            // 
            this.txtfolderFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtfolderFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtfolderFiles.Location = new System.Drawing.Point(17, 83);
            this.txtfolderFiles.Name = "txtfolderFiles";
            this.txtfolderFiles.Size = new System.Drawing.Size(468, 20);
            this.txtfolderFiles.TabIndex = 5;
            this.txtfolderFiles.Text = "C:\\Documents and Settings\\All Users\\Application Data\\Counter-Graph\\countfiles";
            // 
            // btnfolderBrowser
            // 
            this.btnfolderBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnfolderBrowser.Location = new System.Drawing.Point(492, 79);
            this.btnfolderBrowser.Name = "btnfolderBrowser";
            this.btnfolderBrowser.Size = new System.Drawing.Size(28, 24);
            this.btnfolderBrowser.TabIndex = 4;
            this.btnfolderBrowser.Text = "...";
            this.btnfolderBrowser.Click += new System.EventHandler(this.btnfolderBrowser_Click);
            // 
            // chkBackupDir
            // 
            this.chkBackupDir.AutoSize = true;
            this.chkBackupDir.Location = new System.Drawing.Point(6, 0);
            this.chkBackupDir.Name = "chkBackupDir";
            this.chkBackupDir.Size = new System.Drawing.Size(15, 14);
            this.chkBackupDir.TabIndex = 2;
            this.chkBackupDir.UseVisualStyleBackColor = true;
            this.chkBackupDir.Visible = false;
            this.chkBackupDir.CheckedChanged += new System.EventHandler(this.chkBackupDir_CheckedChanged);
            // 
            // btnToDo
            // 
            this.btnToDo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnToDo.Location = new System.Drawing.Point(156, 226);
            this.btnToDo.Name = "btnToDo";
            this.btnToDo.Size = new System.Drawing.Size(137, 25);
            this.btnToDo.TabIndex = 2;
            this.btnToDo.Text = "Realizar Conversión";
            this.btnToDo.UseVisualStyleBackColor = true;
            this.btnToDo.Click += new System.EventHandler(this.btnToDo_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(299, 226);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(147, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancelar Conversión";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ConfigConvert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(585, 263);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnToDo);
            this.Controls.Add(this.gbxBackupDir);
            this.Controls.Add(this.lblConversion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConfigConvert";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Update";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigConvert_FormClosing);
            this.Load += new System.EventHandler(this.ConfigConvert_Load);
            this.gbxBackupDir.ResumeLayout(false);
            this.gbxBackupDir.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
