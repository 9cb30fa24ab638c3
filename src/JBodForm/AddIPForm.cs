/*
 * A dialog that appends the address typed in the masked box to IPList.txt in the working
 * directory, then asks the main form to reload its list. Addresses in that file are separated by
 * commas. A first pass reads the file only to decide whether a comma must go before the new entry,
 * and a second pass opens it in append mode to write. Read failures go only to debug output; write
 * failures are also shown in a message box.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace JBodForm
{
/// <summary> 
/// This dialog will add target IP
/// </summary>
    public partial class AddIPForm : Form
    {
        //Receive resource from main form
        public resourceMgr rscMgr;
        public AddIPForm(resourceMgr rscMgrIn)
        {
            InitializeComponent();
            rscMgr = rscMgrIn;
        }
        //Close dialog
        private void btnCel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //This method will add target IP
        private void btnAdd_Click(object sender, EventArgs e)
        {
            FileStream fsR=null;
            StreamReader srR = null;
            string ipFile=null;
            fsR = null;
            srR = null;
            ipFile="IPList.txt";
            bool ipExists=false;
            try
            {
                //read existing target IP list
                fsR = new FileStream(ipFile, FileMode.Open);
                srR = new StreamReader(fsR);
                string ip=null;
                while (srR.Peek() != -1)
                {
                    ip = srR.ReadLine();
                    ipExists = true;
                    if (ip.Length == 0)
                    {
                        ipExists = false;
                    }
                }
                srR.Close();
                fsR.Close();
            }
            catch (Exception ex)
            {
                // A missing file lands here and leaves ipExists false; the append below then
                // creates the file, so the first address gets no leading comma.
                Debug.WriteLine("Open IP List Failure! Error MSG:" + ex.Message);
            }

            try 
            {
                //add new target IP
                FileStream fsA = new FileStream ( ipFile, FileMode.Append );
                StreamWriter sw = new StreamWriter(fsA);
                if (ipExists) 
                {
                    sw.Write(',');
                }
                // The masked text is written as entered, with no check that it forms a valid
                // address.
                sw.Write(this.maskedTextBox1.Text); 
                sw.Flush();
                sw.Close();
                fsA.Close();
                // The dialog closes before the reload, but the rscMgr field still holds its
                // reference, so the call that follows still runs.
                this.Close();
                //reload target IP list
                this.rscMgr.formmain.loadIpList();
            } 
            catch( Exception ex ) 
            {
                Debug.WriteLine("Add New IP Failure! Error MSG:" + ex.Message); 
                MessageBox.Show("Add New IP Failure! Error MSG:" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
