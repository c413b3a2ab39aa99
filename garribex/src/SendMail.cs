/*
 * Sends a plain-text e-mail, with optional file attachments, using the SMTP settings read from
 * Configurations.General. Load must run first: it creates the log file under DataPathLog and
 * fetches the mail settings that Send and the When/Send properties read. Send checks the sender,
 * recipients and server, then starts an asynchronous send and returns at once.
 * SendCompletedCallback records the outcome later. Callers poll IsSentComplete until it is true,
 * then read SentMessage; when Send gives up early, it sets both itself.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;

using System.Net;
using System.Net.Mail;
using System.Text;
using System.Collections.Generic;

using Configurations;

namespace garribex
{
    public class SendMail
    {
        #region Atributos

        private General config;
        private ConfMail mail;
        private LogFile logfile;
        /// <summary>
        /// Paths that Send attaches. Each file must be readable when Send runs; otherwise the
        /// Attachment constructor throws and the whole send is abandoned.
        /// </summary>
        List<string> attachmentFiles = new List<string>();

        private string mDataPathLog;
        #region Atributos Complementarios
        /// <summary>
        /// Result of the last send, meaningful only once mIsSentComplete is true.
        /// </summary>
        private bool mSentMessage;
        /// <summary>
        /// False while an asynchronous send is in flight. It becomes true in the callback, or in
        /// Send when Send gives up before sending.
        /// </summary>
        private bool mIsSentComplete;

        private string mSubject;
        private string mBody;
        #endregion
        #endregion

        #region Get-Set
        public string DataPathLog
        {
            get { return mDataPathLog; }
            set { mDataPathLog = value; }
        }
        public bool SentMessage
        {
            get { return mSentMessage; }
        }
        public bool IsSentComplete
        {
            get { return mIsSentComplete; }
        }
        public string Subject
        {
            set { mSubject = value; }
        }
        public string Body
        {
            set { mBody = value; }
        }
        public bool WhenError
        {
            get { return mail.SendWhenError; }
        }
        public bool WhenOK
        {
            get { return mail.SendWhenOK; }
        }
        public bool SendDetails
        {
            get { return mail.SendDetails; }
        }
        public bool SendCsvFiles
        {
            get { return mail.SendCsvFiles; }
        }

        public List<string> AttachmentFiles
        {
            get { return attachmentFiles; }
            set { attachmentFiles = value; }
        }
        #endregion


        #region Public Methods
        /// <summary>
        /// If configuration loading throws, the error is logged and mail is not reassigned (null on
        /// a first call). A later Send then throws inside its try, logs the error and returns
        /// false.
        /// </summary>
        public void Load()
        {
            logfile = new LogFile(Path.Combine(mDataPathLog, "SendMail.log"));
            try
            {
                config = new Configurations.General();
                config.Load();
                mail = config.Mail;
            }
            catch (Exception exp)
            {
                logfile.AddLog(TypeLogData.Error, "Error Load:" + exp.Message);
            }
        }

        /// <summary>
        /// Returns true only when an asynchronous send was started; the delivery result arrives
        /// later. Each check below runs only while bRet is still true, so the first missing setting
        /// skips the rest.
        /// </summary>
        public bool Send()
        {
            bool bRet = true;
            try
            {
                // Reset before anything can fail, so a caller polling after an earlier send does
                // not see a stale completion.
                mIsSentComplete = false;
                MailMessage mailMessage = new MailMessage();
                if (attachmentFiles.Count > 0)
                {
                    foreach (string attachmentFile in attachmentFiles)
                    {
                        mailMessage.Attachments.Add(new Attachment(attachmentFile));
                    }
                }
                mailMessage.Subject = mSubject;
                mailMessage.Body = mBody;
                mailMessage.IsBodyHtml = false;
                mailMessage.BodyEncoding = Encoding.GetEncoding("latin1");

                SmtpClient smtp = new SmtpClient();
                if (mail.From.Length > 0)
                {
                    mailMessage.From = new MailAddress(mail.From);
                }
                else
                {
                    bRet = false;
                }
                if (bRet)
                {
                    if (mail.To.Length > 0)
                    {
                        string[] Destinations = mail.To.Split(';');
                        foreach (string destination in Destinations)
                        {
                            mailMessage.To.Add(destination);
                        }
                    }
                    else
                    {
                        bRet = false;
                    }
                }
                if (bRet)
                {
                    if (mail.SMTPServer.Length > 0)
                    {
                        smtp.Host = mail.SMTPServer;
                    }
                    else
                    {
                        bRet = false;
                    }
                }
                if (bRet)
                {
                    // A port of zero or less falls back to the standard SMTP port 25.
                    if (mail.Port > 0)
                    {
                        smtp.Port = mail.Port;
                    }
                    else
                    {
                        smtp.Port = 25;
                    }
                }
                if (bRet)
                {
                    // With no user name, an empty NetworkCredential is used. With a user name, the
                    // stored password is decoded first, and a decode failure yields an empty
                    // password rather than stopping the send.
                    if (mail.UserName.Length > 0)
                    {
                        string password = "";
                        if (mail.Password.Length > 0)
                        {
                            password = DecodePassword(mail.Password, "cymenix");
                        }
                        smtp.Credentials = new NetworkCredential(mail.UserName, password);
                    }
                    else
                    {
                        smtp.Credentials = new NetworkCredential();
                    }
                    smtp.EnableSsl = mail.EnabledSSL;
                }
                if (bRet)
                {
                    // The message is passed as user state so the callback can dispose it when
                    // sending ends, which releases the attachment file handles.
                    MailMessage userState = mailMessage;
                    smtp.SendCompleted += new SendCompletedEventHandler(SendCompletedCallback);
                    smtp.SendAsync(mailMessage, userState);
                }
            }
            catch (Exception exp)
            {
                logfile.AddLog(TypeLogData.Error, "Error Send:" + exp.Message);
                bRet = false;
            }
            // After an early failure no callback will fire, so completion is marked here with
            // SentMessage false.
            if (!bRet)
            {
                mIsSentComplete = true;
                mSentMessage = bRet;
            }
            return bRet;
        }
        #endregion

        #region Other

        /// <summary>
        /// Runs when SendAsync finishes. An error is logged and recorded as not sent; otherwise the
        /// message counts as sent.
        /// </summary>
        private void SendCompletedCallback(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    logfile.AddLog(TypeLogData.Error,e.Error.Message);
                    mSentMessage = false;
                }
                else
                {
                    mSentMessage = true;
                }
                mIsSentComplete = true;
                MailMessage mailMessage = e.UserState as MailMessage;
                if (mailMessage != null)
                {
                    mailMessage.Dispose();
                }
            }
            catch (Exception exp)
            {
                logfile.AddLog(TypeLogData.Error, "Error SendCompletedCallback:" + exp.Message);
            }
        }

        /// <summary>
        /// Reverses a hex encoding with a fixed shift. The key's ASCII bytes are summed, and the
        /// shift is (pair count % 3) + (sum % 7), which falls between 0 and 8. Each two-digit hex
        /// pair minus the shift becomes one ASCII byte. Example: "4A4B" has 2 pairs, giving 2 % 3 =
        /// 2; if the key sum % 7 were 1, the shift is 3, so 0x4A=74 becomes 71 'G' and 0x4B=75
        /// becomes 72 'H'.
        /// </summary>
        private string DecodePassword(string Code, string Key)
        {
            string sData = "";
            try
            {
                //Creamos en un array de bites la clave y obtenemos la suma total
                byte[] bKey = System.Text.Encoding.ASCII.GetBytes(Key);
                long lKey = 0;
                for (int i = 0; i < bKey.Length; i++)
                {
                    lKey = lKey + bKey[i];
                }

                //Obtenemos el valor numérico a partir de la Key y de la cadena a Decodeficar               
                lKey = (Code.Length / 2) % 3 + lKey % 7;

                //Creamos un bites por cada valor del numerico
                byte[] bCode = new System.Byte[Code.Length / 2];
                int pos = 0;
                // An odd trailing character is ignored because only Code.Length / 2 pairs are
                // read.
                for (int Conta = 0; Conta < Code.Length / 2; Conta++)
                {
                    int valor = Convert.ToInt16(Code.Substring(pos, 2), 16) - (int)lKey;
                    // A pair smaller than the shift gives a negative value, which Convert.ToByte
                    // rejects with an exception. A non-hex pair fails the same way at parsing.
                    // Either case makes the method log and return an empty string.
                    bCode[Conta] = Convert.ToByte(valor);
                    pos = pos + 2;
                }
                sData = System.Text.Encoding.ASCII.GetString(bCode);
            }
            catch (Exception exp)
            {
                logfile.AddLog(TypeLogData.Error, "Error DecodePassword:" + exp.Message);
                sData = "";
            }

            return sData;
        }
        #endregion
    }
}
