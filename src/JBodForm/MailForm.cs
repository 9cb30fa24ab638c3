/*
 * A dialog that edits the mail-notification settings held in the shared static GUIConf values and
 * can send a test message. On load it copies those values into the controls. OK checks the fields
 * only when notification is enabled, writes them back through a new GUIConf instance, and closes.
 * Send Test checks all four fields regardless of the checkbox, builds a UTF-8 message and sends it
 * through SmtpClient to each semicolon-separated recipient. Load and save errors go only to debug
 * output, while send errors are also shown in a message box.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net.Mail;

namespace JBodForm
{
/// <summary> 
/// This dialog will show Mail Setting dialog and start/stop email alert
/// </summary>
    public partial class MailForm : Form
    {
        public resourceMgr rscMgr;
        private static bool mailSent = false;

        //E-mail server config
        [Serializable]
        private class MailSvr
        {
            public string enMail;           //enable mail notification
            public string smtpIp;           //mail server IP
            public string smtpPort;         //mail server Port
            public string sender;           //mail sender
            public string recipient;        //mail recipient

            public string sentInfoFail;
            public string sentPwrFail;
            public string sentVoltageFail;
            public string sentFanFail;
        }

        //Receive resource from main form
        public MailForm(resourceMgr rscMgrIn)
        {
            InitializeComponent();
            rscMgr = rscMgrIn;
        }
        //This method will load e-mail config
        private void MailForm_Load(object sender, EventArgs e)
        {
            GUIConf gc = null;
            try
            {
                // Because GUIConf's fields are static, a new instance exposes whatever was last
                // saved in this process.
                gc = new GUIConf();
                // The flag is stored as a string, so an unset (null) value leaves the box
                // unchecked.
                chkMail.Checked = gc.enMail == "true";
                this.txtSmtpIp.Text = gc.smtpIp;
                this.txtSmtpPort.Text = gc.smtpPort;
                this.txtSender.Text = gc.sender;
                this.rTxtRecipient.Text = gc.recipient;

            }
            catch (Exception ex)
            {
                Debug.WriteLine("Error MSG:" + ex.Message);
            }
        }
        //Close dialog
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //This method will store e-mail configuration
        private void btnOk_Click(object sender, EventArgs e)
        {
            string msg = null;
            string strSmtpIp = this.txtSmtpIp.Text.Trim();
            string strSmtpPort = this.txtSmtpPort.Text.Trim();
            string strSender = this.txtSender.Text.Trim();
            // Recipient text is not trimmed, so a value of only spaces passes the empty check
            // below and is stored as entered.
            string strRecipient = this.rTxtRecipient.Text;
            string strMail = null;
            try
            {
                msg = null;
                // The else-if chain reports only the first missing field. With the checkbox clear,
                // nothing is checked and empty fields are saved as empty strings.
                if (chkMail.Checked) {
                    if (strSmtpIp.Length == 0) { msg = "Please insert SMTP IP address."; }
                    else if (strSmtpPort.Length == 0) { msg = "Please insert SMTP port."; }
                    else if (strSender.Length == 0) { msg = "Please insert sender."; }
                    else if (strRecipient.Length == 0) { msg = "Please insert recipient."; }
                }

                if (msg != null)
                {
                    MessageBox.Show(msg, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // Setting properties on this new instance writes straight into the shared static
                // fields. The values are kept only in memory; nothing is written to disk here.
                GUIConf gc = new GUIConf ();
                // "true"/"false" matches the string comparison made when the form loads.
                strMail = chkMail.Checked ? "true":"false";
                gc.enMail = strMail;
                gc.smtpIp = strSmtpIp;
                gc.smtpPort = strSmtpPort;
                gc.sender = strSender;
                gc.recipient = strRecipient;

                this.Close();
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Error MSG:" + ex.Message);
            }
        }

        //Send out test mail
        private void btnSendTest_Click(object sender, EventArgs e)
        {
            string msg = null;
            string strSmtpIp = this.txtSmtpIp.Text.Trim();
            string strSmtpPort = this.txtSmtpPort.Text.Trim();
            string strSender = this.txtSender.Text.Trim();
            string strRecipient = this.rTxtRecipient.Text.Trim();
            SmtpClient smtp = null;
            MailMessage mail = null;
            try
            {
                msg = null;
                if (strSmtpIp.Length == 0) { msg = "Please insert SMTP IP address."; }
                else if (strSmtpPort.Length == 0) { msg = "Please insert SMTP port."; }
                else if (strSender.Length == 0) { msg = "Please insert sender."; }
                else if (strRecipient.Length == 0) { msg = "Please insert recipient."; }

                if (msg != null)
                {
                    MessageBox.Show(msg, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // A non-numeric port such as "abc" makes Convert.ToInt32 throw a FormatException,
                // which the catch below reports to the user.
                smtp = new SmtpClient(strSmtpIp, Convert.ToInt32(strSmtpPort));
                mail = new MailMessage();

                mail.From = new MailAddress(strSender);
                string[] strRecipients = strRecipient.Split(';');

                foreach (string item in strRecipients)
                {
                    if (item != "")
                        mail.To.Add(new MailAddress(item));
                }

                mail.Subject = "Test Mail";
                mail.SubjectEncoding = System.Text.Encoding.UTF8;
                mail.Body = "This is a test mail send by JBod GUI";
                mail.BodyEncoding = System.Text.Encoding.UTF8;
                smtp.Send(mail);
                MessageBox.Show("Test mail sent.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Send test mail has error MSG:" + ex.Message);
                MessageBox.Show("Send test mail has error MSG:" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // The null guards cover the early return after validation and any failure that
                // happens before either object is built.
                if (mail != null) mail.Dispose();
                if (smtp != null) smtp.Dispose();
            }
        }
    }
}
