#define DEBUG

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
namespace JBodForm
{
    public partial class SNMPForm : System.Windows.Forms.Form
    {
        #region Form Class
        public SNMPForm(resourceMgr rscMgrIn)
        {
            InitializeComponent();
            this.rscMgr = rscMgrIn;
        }
        #endregion

        #region Designer generated code
        void InitializeComponent()
        {
            this.chkEnSnmp = new System.Windows.Forms.CheckBox();
            this.labRecvIP = new System.Windows.Forms.Label();
            this.txtRecvIp = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSendTest = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkEnSnmp
            // 
            this.chkEnSnmp.AutoSize = true;
            this.chkEnSnmp.Location = new System.Drawing.Point(13, 14);
            this.chkEnSnmp.Name = "chkEnSnmp";
            this.chkEnSnmp.Size = new System.Drawing.Size(149, 17);
            this.chkEnSnmp.TabIndex = 0;
            this.chkEnSnmp.Text = "Enable SNMP Notification";
            this.chkEnSnmp.UseVisualStyleBackColor = true;
            // 
            // labRecvIP
            // 
            this.labRecvIP.AutoSize = true;
            this.labRecvIP.Location = new System.Drawing.Point(11, 46);
            this.labRecvIP.Name = "labRecvIP";
            this.labRecvIP.Size = new System.Drawing.Size(66, 13);
            this.labRecvIP.TabIndex = 1;
            this.labRecvIP.Text = "Recviver IP:";
            // 
            // txtRecvIp
            // 
            this.txtRecvIp.Location = new System.Drawing.Point(109, 42);
            this.txtRecvIp.Name = "txtRecvIp";
            this.txtRecvIp.Size = new System.Drawing.Size(152, 20);
            this.txtRecvIp.TabIndex = 2;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnSendTest);
            this.flowLayoutPanel1.Controls.Add(this.btnOk);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.button3);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(13, 91);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(259, 33);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // btnSendTest
            // 
            this.btnSendTest.Location = new System.Drawing.Point(3, 3);
            this.btnSendTest.Name = "btnSendTest";
            this.btnSendTest.Size = new System.Drawing.Size(113, 25);
            this.btnSendTest.TabIndex = 0;
            this.btnSendTest.Text = "Send Test Message";
            this.btnSendTest.UseVisualStyleBackColor = true;
            this.btnSendTest.Click += new System.EventHandler(this.btnSendTest_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(122, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(60, 25);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(188, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(3, 34);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 25);
            this.button3.TabIndex = 2;
            this.button3.Text = "button3";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // SNMPForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(276, 137);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.txtRecvIp);
            this.Controls.Add(this.labRecvIP);
            this.Controls.Add(this.chkEnSnmp);
            this.Name = "SNMPForm";
            this.Text = "SNMP";
            this.Load += new System.EventHandler(this.SNMPForm_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing )
        {
        	if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
            base.Dispose( disposing );
		}
        #endregion

        #region Event Handler
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            GUIConf gc = null;
            string strRecvIp = null;
           
            try
            {
                strRecvIp = this.txtRecvIp.Text.Trim();
                if (strRecvIp.Length == 0 && this.chkEnSnmp.Checked == true)
                {
                    MessageBox.Show("Please input receiver IP.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                 gc = new GUIConf();
                if (this.chkEnSnmp.Checked == true)
                {
                    gc.enSnmp = "true";
                }
                else
                {
                    gc.enSnmp = "false";
                }
                gc.snmpRecvIp  = strRecvIp;
                
                this.Close();
            }
            catch (Exception err)
            {
                Debug.WriteLine("Error MSG:" + err.Message);
                return;
            }
        }
        private void SNMPForm_Load(object sender, EventArgs e)
        { 
            GUIConf gc=null;
            bool enSnmp;
            try
            {
                gc = new GUIConf();
                if (gc.enSnmp == "true")
                {
                    enSnmp = true;
                }
                else
                {
                    enSnmp = false;
                }
                this.chkEnSnmp.Checked = enSnmp;
                this.txtRecvIp.Text = gc.snmpRecvIp ;
            }
            catch (Exception err)
            {
                Debug.WriteLine("Error MSG:" + err.Message);
                return;
            }
        }
        #endregion

        #region GUI Element Variable definition
        public resourceMgr rscMgr;       
        private System.Windows.Forms.CheckBox chkEnSnmp;
        private System.Windows.Forms.Label labRecvIP;
        private System.Windows.Forms.TextBox txtRecvIp;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnSendTest;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button button3;
        private System.ComponentModel.Container components = null; 
        #endregion
    
    }
}
