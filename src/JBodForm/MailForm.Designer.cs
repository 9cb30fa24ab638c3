namespace JBodForm
{
    partial class MailForm
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSender;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSmtpIp;
        private System.Windows.Forms.Label labPort;
        private System.Windows.Forms.TextBox txtSmtpPort;
        private System.Windows.Forms.Label labRecipient;
        private System.Windows.Forms.RichTextBox rTxtRecipient;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSendTest;
        private System.Windows.Forms.CheckBox chkMail;
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSender = new System.Windows.Forms.TextBox();
            this.txtSmtpIp = new System.Windows.Forms.TextBox();
            this.labPort = new System.Windows.Forms.Label();
            this.txtSmtpPort = new System.Windows.Forms.TextBox();
            this.labRecipient = new System.Windows.Forms.Label();
            this.rTxtRecipient = new System.Windows.Forms.RichTextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSendTest = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkMail = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 41);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "SMTP Server :";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 102);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 24);
            this.label2.TabIndex = 1;
            this.label2.Text = "Sender :";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSender
            // 
            this.txtSender.Location = new System.Drawing.Point(96, 102);
            this.txtSender.Name = "txtSender";
            this.txtSender.Size = new System.Drawing.Size(163, 20);
            this.txtSender.TabIndex = 2;
            this.txtSender.Text = "admin@mail.com";
            // 
            // txtSmtpIp
            // 
            this.txtSmtpIp.Location = new System.Drawing.Point(96, 41);
            this.txtSmtpIp.Name = "txtSmtpIp";
            this.txtSmtpIp.Size = new System.Drawing.Size(163, 20);
            this.txtSmtpIp.TabIndex = 3;
            this.txtSmtpIp.Text = "127.0.0.1";
            // 
            // labPort
            // 
            this.labPort.Location = new System.Drawing.Point(10, 72);
            this.labPort.Margin = new System.Windows.Forms.Padding(3);
            this.labPort.Name = "labPort";
            this.labPort.Size = new System.Drawing.Size(80, 24);
            this.labPort.TabIndex = 4;
            this.labPort.Text = "Port :";
            this.labPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSmtpPort
            // 
            this.txtSmtpPort.Location = new System.Drawing.Point(96, 72);
            this.txtSmtpPort.Name = "txtSmtpPort";
            this.txtSmtpPort.Size = new System.Drawing.Size(163, 20);
            this.txtSmtpPort.TabIndex = 5;
            this.txtSmtpPort.Text = "25";
            // 
            // labRecipient
            // 
            this.labRecipient.Location = new System.Drawing.Point(10, 132);
            this.labRecipient.Margin = new System.Windows.Forms.Padding(3);
            this.labRecipient.Name = "labRecipient";
            this.labRecipient.Size = new System.Drawing.Size(80, 24);
            this.labRecipient.TabIndex = 6;
            this.labRecipient.Text = "Recipient :";
            this.labRecipient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rTxtRecipient
            // 
            this.rTxtRecipient.Location = new System.Drawing.Point(59, 163);
            this.rTxtRecipient.Name = "rTxtRecipient";
            this.rTxtRecipient.Size = new System.Drawing.Size(200, 118);
            this.rTxtRecipient.TabIndex = 7;
            this.rTxtRecipient.Text = "";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnSendTest);
            this.flowLayoutPanel1.Controls.Add(this.btnOk);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(31, 296);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(228, 36);
            this.flowLayoutPanel1.TabIndex = 8;
            // 
            // btnSendTest
            // 
            this.btnSendTest.Location = new System.Drawing.Point(3, 3);
            this.btnSendTest.Name = "btnSendTest";
            this.btnSendTest.Size = new System.Drawing.Size(90, 25);
            this.btnSendTest.TabIndex = 2;
            this.btnSendTest.Text = "Send Test Mail";
            this.btnSendTest.UseVisualStyleBackColor = true;
            this.btnSendTest.Click += new System.EventHandler(this.btnSendTest_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(99, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(60, 25);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(165, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkMail
            // 
            this.chkMail.AutoSize = true;
            this.chkMail.Location = new System.Drawing.Point(12, 14);
            this.chkMail.Name = "chkMail";
            this.chkMail.Size = new System.Drawing.Size(137, 17);
            this.chkMail.TabIndex = 9;
            this.chkMail.Text = "Enable Mail Notification";
            this.chkMail.UseVisualStyleBackColor = true;
            // 
            // MailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(272, 341);
            this.Controls.Add(this.chkMail);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSmtpIp);
            this.Controls.Add(this.labPort);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labRecipient);
            this.Controls.Add(this.txtSmtpPort);
            this.Controls.Add(this.txtSender);
            this.Controls.Add(this.rTxtRecipient);
            this.Name = "MailForm";
            this.Text = "Mail Setting";
            this.Load += new System.EventHandler(this.MailForm_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
