/*
 * Wraps Windows Forms message boxes for errors, warnings, information and yes/no questions, and
 * every kind has an overload that passes a timeout to MessageBoxEx; any exception thrown while
 * showing a box is swallowed. UnexpectedError builds a "Class:module.procedure" message, shows it
 * only while DisplayMsgbox is true, and then always writes it to the log. TraceLog writes the same
 * kind of message to the log without showing anything. The log file is opened on the first write,
 * using the path given to the constructor, and is reused after that. ShowInputDialog builds a
 * small modal text-entry form in code.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Configuration;
using Languages;

namespace LogMessages
{
    public class MessagesError
    {
        /// <summary>
        /// Log path from the constructor; it is used only when the first log write creates
        /// mLogFile.
        /// </summary>
        string mstrPathLog;
        /// <summary>
        /// Stays false until WriteError first runs, so no LogFile is created for an instance that
        /// never logs.
        /// </summary>
        bool mLogFileInitialized;
        LogFile mLogFile;

        public bool DisplayMsgbox
        {
            get
            {
                return mDisplayMsgbox;
            }
            set
            {
                mDisplayMsgbox = value;
            }
        }

        /// <summary>
        /// Defaults to true, so UnexpectedError shows a box unless a caller turns this off.
        /// </summary>
        private bool mDisplayMsgbox = true;

        public MessagesError(string strPathLog)
        {
            mstrPathLog = strPathLog;
        }

        public void DisplayError(string strError, string strTitle)
        {
            try
            {
                MessageBox.Show(strError, strTitle, MessageBoxButtons.OK
                   , MessageBoxIcon.Hand);
            }
            catch
            {
            }
        }

        public void DisplayError(string strError, string strTitle, uint uTimeOut)
        {
            try
            {
                MessageBoxEx.Show(strError, strTitle, MessageBoxButtons.OK
                   , MessageBoxIcon.Hand, uTimeOut);
            }
            catch
            {
            }
        }

        public void DisplayExclamation(string strError, string strTitle)
        {
            try
            {
                MessageBox.Show(strError, strTitle, MessageBoxButtons.OK
                   , MessageBoxIcon.Exclamation);
            }
            catch
            {
            }
        }

        public void DisplayExclamation(string strError, string strTitle, uint uTimeOut)
        {
            try
            {
                MessageBoxEx.Show(strError, strTitle, MessageBoxButtons.OK
                   , MessageBoxIcon.Exclamation, uTimeOut);
            }
            catch
            {
            }
        }

        public void DisplayInformation(string strError, string strTitle)
        {
            try
            {
                MessageBox.Show(strError, strTitle, MessageBoxButtons.OK
                  , MessageBoxIcon.Asterisk);
            }
            catch
            {
            }
        }

        public void DisplayInformation(string strError, string strTitle, uint uTimeOut)
        {
            try
            {
                MessageBoxEx.Show(strError, strTitle, MessageBoxButtons.OK
                  , MessageBoxIcon.Asterisk, uTimeOut);
            }
            catch
            {
            }
        }

        public void DisplayMsg(string strText, string strTitle, MessageBoxIcon msgIcon)
        {
            try
            {
                MessageBox.Show(strText, strTitle, MessageBoxButtons.OK
                    , msgIcon);
            }
            catch
            {
            }
        }

        public void DisplayMsg(string strText, string strTitle, MessageBoxIcon msgIcon, uint uTimeOut)
        {
            try
            {
                MessageBoxEx.Show(strText, strTitle, MessageBoxButtons.OK
                    , msgIcon, uTimeOut);
            }
            catch
            {
            }
        }

        public DialogResult DisplayQuestion(string strText, string strTitle)
        {
            DialogResult dlgReturn;
            // If Show throws, the swallowed exception leaves No as the answer, so callers treat a
            // failed prompt as a refusal.
            dlgReturn = DialogResult.No;
            try
            {
                dlgReturn = MessageBox.Show(strText, strTitle, MessageBoxButtons.YesNo
                , MessageBoxIcon.Question);
            }
            catch
            {
            }
            return dlgReturn;
        }

        public DialogResult DisplayQuestion(string strText, string strTitle, uint uTimeOut)
        {
            DialogResult dlgReturn;
            // Same fallback as the overload without a timeout: a failed prompt returns No.
            dlgReturn = DialogResult.No;
            try
            {
                dlgReturn = MessageBoxEx.Show(strText, strTitle , MessageBoxButtons.YesNo
                , MessageBoxIcon.Question, uTimeOut);
            }
            catch
            {
            }
            return dlgReturn;
        }
        
        public void UnexpectedError(string strModule, string strProcedure, Exception ex)
        {
            // For example, module "Orders", procedure "Save" and message "Timeout" give
            // "Class:Orders.Save.\nMessage:Timeout". ex must not be null, because ex.Message is
            // read outside any try block.
            string strMessage = "Class:" + strModule + "." + strProcedure + ".\nMessage:" + ex.Message;
            if (mDisplayMsgbox)
            {
                DisplayError(strMessage, "Error");
            }
            // The log write runs after the box, whether or not the box was shown. Unlike the
            // display calls, any error from it reaches the caller.
            WriteError(strMessage);
        }

        public void UnexpectedError(string strModule, string strProcedure, Exception ex, uint uTimeOut)
        {
            string strMessage = "Class:" + strModule + "." + strProcedure + ".\nMessage:" + ex.Message;
            if (mDisplayMsgbox)
            {
                DisplayError(strMessage, "Error", uTimeOut);
            }
            WriteError(strMessage);
        }

        public void TraceLog(string strModule, string strProcedure, Exception ex)
        {
            // Uses ". Message:" on the same line instead of a line break, because this text only
            // goes to the log.
            string strMessage = "Class:" + strModule + "." + strProcedure + ". Message:" + ex.Message;
            WriteError(strMessage);
        }

        public void TraceLog(string strModule, string strProcedure, string strError)
        {
            string strMessage = "Class:" + strModule + "." + strProcedure + ". Message:" + strError;
            WriteError(strMessage);
        }

        private void WriteError(string strMsg)
        {
            //escribe el error en el archivo de log
            if (!mLogFileInitialized)
            {
                // The LogFile is created once and then reused for every later message from this
                // instance.
                mLogFile = new LogFile(mstrPathLog);
                mLogFileInitialized = true;
            }

            mLogFile.Out(strMsg);
        }

        public DialogResult ShowInputDialog(string title, ref string input)
        {
            // Client area is 300x70. The text box is 290 wide at x=5. OK sits at x=140 and Cancel
            // at x=220, each 75 wide, which leaves a 5-pixel gap between them and a 5-pixel right
            // margin.
            System.Drawing.Size size = new System.Drawing.Size(300, 70);
            Form inputBox = new Form();

            inputBox.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            inputBox.StartPosition = FormStartPosition.CenterScreen;
            inputBox.ShowInTaskbar = false;
            inputBox.MinimizeBox = false;
            inputBox.MaximizeBox = false;

            // This later assignment overrides FixedToolWindow, so the form shows with a
            // FixedDialog border.
            inputBox.FormBorderStyle = FormBorderStyle.FixedDialog;
            inputBox.ClientSize = size;
            inputBox.Text = title;

            System.Windows.Forms.TextBox textBox = new TextBox();
            textBox.Size = new System.Drawing.Size(size.Width - 10, 23);
            textBox.Location = new System.Drawing.Point(5, 5);
            textBox.Text = input;
            inputBox.Controls.Add(textBox);

            Button okButton = new Button();
            okButton.DialogResult = DialogResult.OK;
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            // Button captions are looked up in Language.Messages under the keys "OK" and
            // "BTN_CANCEL".
            okButton.Text = Language.Messages["OK"];
            okButton.Location = new System.Drawing.Point(size.Width - 80 - 80, 39);
            inputBox.Controls.Add(okButton);

            Button cancelButton = new Button();
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.Text = Language.Messages["BTN_CANCEL"];
            cancelButton.Location = new System.Drawing.Point(size.Width - 80, 39);
            inputBox.Controls.Add(cancelButton);

            // Enter triggers OK and Escape triggers Cancel, and each sets the matching
            // DialogResult, which closes the modal form.
            inputBox.AcceptButton = okButton;
            inputBox.CancelButton = cancelButton;

            DialogResult result = inputBox.ShowDialog();
            // input is overwritten with the box text even when the user cancels, so callers must
            // check the result before using it.
            input = textBox.Text;
            return result;
        }
    }
}
