/*
 * Handles the SNMP dialog's test button. It checks the receiver address, asks the main form to
 * send a test message, and reports the result in a message box. The main form is reached through
 * the shared resource manager.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace JBodForm
{
/// <summary> 
/// Event handlers of the SNMP dialog that its designer file leaves out
/// </summary>
    public partial class SNMPForm
    {
        //Send out test SNMP message
        private void btnSendTest_Click(object sender, EventArgs e)
        {
            string strRecvIp = null;
            try
            {
                strRecvIp = this.txtRecvIp.Text.Trim();
                // An empty or blank address stops here with an error box, and nothing is sent.
                if (strRecvIp.Length == 0)
                {
                    MessageBox.Show("Please input receiver IP.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (!this.rscMgr.formmain.SendSnmp(strRecvIp, "This is a test message send by JBod GUI"))
                {
                    MessageBox.Show("Send test message failed.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                MessageBox.Show("Test message sent.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception err)
            {
                // Any exception, including a null rscMgr or formmain, only goes to debug output;
                // no box is shown.
                Debug.WriteLine("Send test message has error MSG:" + err.Message);
            }
        }
    }
}
