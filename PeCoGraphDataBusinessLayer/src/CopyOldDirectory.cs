/*
 * Copies the application's folder under common application data into a destination given by the
 * caller, and shows the progress as it goes. An xDirectory instance does the work and reports
 * through events. ItemIndexed fills the source list and IndexComplete sets the bar's Maximum to
 * the file count. ItemCopied fills the destination list and moves the bar, CopyError adds to the
 * error list, and CopyComplete swaps Cancel for Next and sets Continue. Closing while the copy is
 * not Stopped, or pressing Cancel, asks for confirmation, and a confirmed cancel stops the copy
 * and deletes the destination.
 */
using System.Drawing;
using System.Windows.Forms;
using System.IO;
namespace PeCoGraphDataBusinessLayer
{
    /// <summary>
    /// Copies the common application data folder "Counter-Graph" into the folder given through
    /// Path. It starts as soon as the form loads, lists each indexed and copied item and any
    /// errors, and on a confirmed cancel deletes the partial copy.
    /// </summary>
    public class CopyOldDirectory : Form
    {
        #region WinForm Automatic Code
        private System.ComponentModel.IContainer components;
        #endregion
        private System.Windows.Forms.ListBox lbxDestination;
        private System.Windows.Forms.ListBox lbxSource;
        private System.Windows.Forms.ProgressBar pgbProgress;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblDestination;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ListBox lbxErrors;
        private System.Windows.Forms.Label lblErrors;

        #region Private Members
        /// <summary>
        /// One instance serves the whole life of the form. Every handler and FormClosing read its
        /// Status, and FormClosing uses it to tell whether a copy is still under way.
        /// </summary>
        private System.IO.xDirectory mxDir = new System.IO.xDirectory();
        /// <summary>
        /// Written only by CopyComplete, as the opposite of Cancelled, so it stays false if the
        /// form closes before CopyComplete runs.
        /// </summary>
        private bool mblContinue;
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
        /// Lays out the lists, bar and buttons and wires the Click, FormClosing and Load handlers,
        /// and RefreshLabels replaces the label, Cancel and title texts at Load. The source and
        /// destination lists have Sorted set, so their entries are ordered by text, not by the
        /// order in which the events arrive.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyOldDirectory));
            this.lbxDestination = new System.Windows.Forms.ListBox();
            this.lbxSource = new System.Windows.Forms.ListBox();
            this.pgbProgress = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblDestination = new System.Windows.Forms.Label();
            this.lblSource = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbxErrors = new System.Windows.Forms.ListBox();
            this.lblErrors = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbxDestination
            // 
            this.lbxDestination.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxDestination.FormattingEnabled = true;
            this.lbxDestination.HorizontalScrollbar = true;
            this.lbxDestination.Location = new System.Drawing.Point(17, 161);
            this.lbxDestination.Name = "lbxDestination";
            this.lbxDestination.Size = new System.Drawing.Size(619, 82);
            this.lbxDestination.Sorted = true;
            this.lbxDestination.TabIndex = 13;
            // 
            // lbxSource
            // 
            this.lbxSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxSource.FormattingEnabled = true;
            this.lbxSource.HorizontalScrollbar = true;
            this.lbxSource.Location = new System.Drawing.Point(17, 50);
            this.lbxSource.Name = "lbxSource";
            this.lbxSource.Size = new System.Drawing.Size(619, 82);
            this.lbxSource.Sorted = true;
            this.lbxSource.TabIndex = 14;
            // 
            // pgbProgress
            // 
            this.pgbProgress.Location = new System.Drawing.Point(17, 249);
            this.pgbProgress.Name = "pgbProgress";
            this.pgbProgress.Size = new System.Drawing.Size(619, 14);
            this.pgbProgress.TabIndex = 12;
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(476, 24);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(161, 23);
            this.lblStatus.TabIndex = 11;
            this.lblStatus.Text = "Stopped";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblStatus.Visible = false;
            // 
            // lblDestination
            // 
            this.lblDestination.AutoSize = true;
            this.lblDestination.Location = new System.Drawing.Point(19, 140);
            this.lblDestination.Name = "lblDestination";
            this.lblDestination.Size = new System.Drawing.Size(210, 13);
            this.lblDestination.TabIndex = 9;
            this.lblDestination.Text = "Copied to Destination Folders/Files:";
            this.lblDestination.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSource.Location = new System.Drawing.Point(14, 27);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(177, 13);
            this.lblSource.TabIndex = 10;
            this.lblSource.Text = "Indexed Source Folders/Files:";
            this.lblSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(537, 278);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(99, 26);
            this.btnNext.TabIndex = 15;
            this.btnNext.Text = "Next >>";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(430, 279);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(99, 25);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbxErrors
            // 
            this.lbxErrors.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxErrors.FormattingEnabled = true;
            this.lbxErrors.HorizontalScrollbar = true;
            this.lbxErrors.Location = new System.Drawing.Point(22, 331);
            this.lbxErrors.Name = "lbxErrors";
            this.lbxErrors.Size = new System.Drawing.Size(619, 69);
            this.lbxErrors.TabIndex = 18;
            // 
            // lblErrors
            // 
            this.lblErrors.AutoSize = true;
            this.lblErrors.Location = new System.Drawing.Point(19, 305);
            this.lblErrors.Name = "lblErrors";
            this.lblErrors.Size = new System.Drawing.Size(44, 13);
            this.lblErrors.TabIndex = 17;
            this.lblErrors.Text = "Errors:";
            this.lblErrors.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CopyOldDirectory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 412);
            this.Controls.Add(this.lbxErrors);
            this.Controls.Add(this.lblErrors);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.lbxDestination);
            this.Controls.Add(this.lbxSource);
            this.Controls.Add(this.pgbProgress);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblDestination);
            this.Controls.Add(this.lblSource);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CopyOldDirectory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Update";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CopyOldDirectory_FormClosing);
            this.Load += new System.EventHandler(this.CopyOldDirectory_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Constructors
        public CopyOldDirectory()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// False until CopyComplete reports a copy that was not cancelled.
        /// </summary>
        public bool Continue
        {
            get { return mblContinue; }
        }
        /// <summary>
        /// Must be set before the form is shown, because Load starts the copy straight away with
        /// this value as destination.
        /// </summary>
        public string Path { set { mstrPath = value; } }
        #endregion

        #region Private Members
        /// <summary>
        /// The destination for StartCopy and the folder that CancelCopy deletes. It stays empty
        /// unless Path is set.
        /// </summary>
        private string mstrPath = "";
        #endregion

        #region Events

        /// <summary>
        /// LoadControl attaches the copy's event handlers before CopyDirectory starts it, so the
        /// first events already reach this form.
        /// </summary>
        private void CopyOldDirectory_Load(object sender, System.EventArgs e)
        {
            this.LoadControl();
            this.CopyDirectory();
        }
        /// <summary>
        /// Next stays hidden while the copy runs. RefreshLabels and the event wiring both finish
        /// here before CopyDirectory runs.
        /// </summary>
        private void LoadControl()
        {
            this.BackColor = System.Drawing.Color.Silver;
            this.btnNext.Visible = false;
            // Cancel sits where Next will be while the copy runs. CopyComplete hides Cancel and
            // shows Next.
            this.btnCancel.Left = this.btnNext.Left;
            this.btnCancel.Top = this.btnNext.Top;
            RefreshLabels();
            this.LoadEventsDir();
        }

        private void RefreshLabels()
        {
            this.lblSource.Text = Languages.Language.Messages["LBL_SOURCEFILES"];
            this.lblDestination.Text = Languages.Language.Messages["LBL_DESTINATIONFILES"];
            this.lblErrors.Text = Languages.Language.Messages["LBL_ERRORS"];
            this.btnCancel.Text = Languages.Language.Messages["BTN_CANCEL"];
            this.Text = Languages.Language.Messages["TITLE_BACKUP"];
        }

        /// <summary>
        /// Attaches all five handlers. Apart from reading Status and calling CancelCopy, the form
        /// learns about the copy's progress only through these handlers.
        /// </summary>
        private void LoadEventsDir()
        {
            mxDir.CopyComplete += new System.IO.CopyCompleteEventHandler(this.xDirectory_CopyComplete);
            mxDir.CopyError += new System.IO.CopyErrorEventHandler(this.xDirectory_CopyError);
            mxDir.IndexComplete += new System.IO.IndexCompleteEventHandler(this.xDirectory_IndexComplete);
            mxDir.ItemCopied += new System.IO.ItemCopiedEventHandler(this.xDirectory_ItemCopied);
            mxDir.ItemIndexed += new System.IO.ItemIndexedEventHandler(this.xDirectory_ItemIndexed);
        }

        private void CopyDirectory()
        {
            // The source folder is fixed here. Only the destination comes from the caller.
            string strSource = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Counter-Graph");
            // Starts the copy from the fixed source into mstrPath. From here on, progress reaches
            // the form only through the handlers attached in LoadEventsDir.
            mxDir.StartCopy(strSource, mstrPath, null, null, true);
        }

        /// <summary>
        /// Adds each indexed item to the source list with a localized tag. For example, a file
        /// appears as "[", the LBL_FILE text, "]: " and then its source path.
        /// </summary>
        private void xDirectory_ItemIndexed(object sender, System.IO.ItemIndexedEventArgs e)
        {
            if (e.IsFolder)
            {
                this.lbxSource.Items.Add("[" + Languages.Language.Messages["LBL_FOLDER"] + "]: " + e.Source);
            }
            else
            {
                this.lbxSource.Items.Add("[" + Languages.Language.Messages["LBL_FILE"] + "]: " + e.Source);
            }
            // Selecting the last entry scrolls the list to the newest item. Refresh repaints it at
            // once.
            this.lbxSource.SelectedIndex = this.lbxSource.Items.Count - 1;
            this.lbxSource.Refresh();
            this.lblStatus.Text = this.mxDir.Status.ToString();
        }

        /// <summary>
        /// Works like ItemIndexed for the destination side: it lists each copied item by its
        /// destination path, then moves the bar for files only.
        /// </summary>
        private void xDirectory_ItemCopied(object sender, System.IO.ItemCopiedEventArgs e)
        {
            if (e.IsFolder)
            {
                this.lbxDestination.Items.Add("[" + Languages.Language.Messages["LBL_FOLDER"] + "]: " + e.Destination);
            }
            else
            {
                this.lbxDestination.Items.Add("[" + Languages.Language.Messages["LBL_FILE"] + "]: " + e.Destination);
            }
            this.lbxDestination.SelectedIndex = this.lbxDestination.Items.Count - 1;
            this.lbxDestination.Refresh();
            this.lblStatus.Text = this.mxDir.Status.ToString();
            // Only files move the bar, to match the Maximum taken from FileCount. The Value is
            // Index + 1, so with FileCount 40 the file with Index 39 fills the bar. ProgressBar
            // throws if Value goes above Maximum.
            if (!e.IsFolder)
            {
                this.pgbProgress.Value = e.Index + 1;
            }
        }

        private void xDirectory_IndexComplete(object sender, System.IO.IndexCompleteEventArgs e)
        {
            this.lblStatus.Text = this.mxDir.Status.ToString();
            // Until this runs, the bar keeps its default Maximum of 100.
            this.pgbProgress.Maximum = e.FileCount;
        }

        /// <summary>
        /// Handles the end of the copy, whether it finished or was cancelled. Cancel is hidden and
        /// Next shown, a final line reports the outcome, and Continue records whether the copy ran
        /// to the end.
        /// </summary>
        private void xDirectory_CopyComplete(object sender, System.IO.CopyCompleteEventArgs e)
        {
            this.lblStatus.Text = this.mxDir.Status.ToString();
            this.btnCancel.Visible = false;
            this.btnNext.Visible = true;
            this.btnNext.Text = Languages.Language.Messages["LBL_NEXT"] + " >>";
            if (!e.Cancelled)
            {
                this.lbxDestination.Items.Add(Languages.Language.Messages["LBL_COPYCOMPLETE"]);
            }
            else
            {
                this.lbxDestination.Items.Add(Languages.Language.Messages["LBL_COPYCANCELLED"]);
            }
            mblContinue = !e.Cancelled;
        }

        private void xDirectory_CopyError(object sender, System.IO.CopyErrorEventArgs e)
        {
            // Errors are only listed here and do not end the copy from this form.
            this.lbxErrors.Items.Add("Error: " + e.Exception.Message + " | Source: " + e.Source + " | Destination: " + e.Destination);
            this.lblStatus.Text = this.mxDir.Status.ToString();
        }


        /// <summary>
        /// While the copy is not Stopped, closing asks for confirmation, and answering No keeps the
        /// form open.
        /// </summary>
        private void CopyOldDirectory_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // A confirmed CancelCopy returns true and the close goes on. Once Status is Stopped,
            // the form closes without a prompt.
            if (this.mxDir.Status != System.IO.xDirectoryStatus.Stopped && !CancelCopy())
            {
                e.Cancel = true;
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The return value is not used, so after a confirmed cancel the form stays open.
            // Cancel stays visible unless CopyComplete hides it.
            this.CancelCopy();
        }

        /// <summary>
        /// Returns true only when the user confirms. Confirming stops the copy, removes the
        /// destination folder with everything in it, and winds the bar back to zero.
        /// </summary>
        private bool CancelCopy()
        {
            bool blnCancelCopy = false;
            if (MessageBox.Show(Languages.Language.Messages["MSGBOXTEXT_CANCELCOPY"], Languages.Language.Messages["BTN_CANCEL"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.mxDir.CancelCopy();
                // Sets a fixed window title while the partial copy is being removed.
                this.Text = "Eliminación de copia de seguridad";
                // A failure in the existence check, the attribute call or the delete is added to
                // the error list and does not stop the bar reset that follows.
                try
                {
                    if (Directory.Exists(mstrPath))
                    {
                        PeCoGraphDataBusiness.SetAttributeDir(mstrPath);
                        Directory.Delete(mstrPath, true);
                    }
                }
                catch (System.Exception ex)
                {
                    this.lbxErrors.Items.Add("Error: " + ex.Message + " | Destination: " + mstrPath);
                }
                // Steps Value down one at a time to zero. From 25 it sets 25, 24 and so on down to
                // 0, so the bar ends empty.
                int intProgress = pgbProgress.Value;
                for (int i = intProgress; i >= 0; i--)
                {
                    pgbProgress.Value = i;
                }
                pgbProgress.Refresh();
                blnCancelCopy = true;
            }
            return blnCancelCopy;
        }

        /// <summary>
        /// Next is only visible after CopyComplete has run.
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // Continue already holds the result that CopyComplete set, so closing here needs no
            // further step.
            this.Close();
        }
        #endregion
    }
}
