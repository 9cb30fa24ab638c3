/*
 * Checks the mail settings dialog opened from the main form's menu. OK must store the settings in
 * GUIConf, and the dialog must show them again. OK without an SMTP server must only show an error.
 * A test mail must reach every recipient at a local SMTP sink and must report failure on a closed
 * port.
 */
using System.Linq;
using System.Windows.Forms;
using JBodForm;
using Xunit;

public class MailTests : AppTest
{
    /// <summary>
    /// Ticks the mail box and fills every field; the sender is always the same address.
    /// </summary>
    static void Fill(MailForm dialog, string smtpIp, string port, string recipient)
    {
        Get<CheckBox>(dialog, "chkMail").Checked = true;
        Get<TextBox>(dialog, "txtSmtpIp").Text = smtpIp;
        Get<TextBox>(dialog, "txtSmtpPort").Text = port;
        Get<TextBox>(dialog, "txtSender").Text = "jbod@example.org";
        Get<RichTextBox>(dialog, "rTxtRecipient").Text = recipient;
    }

    [Fact]
    public void OkStoresTheSettingsAndTheDialogShowsThemAgain()
    {
        // The settings are static state that ResetStatics clears, so this instance reads what the
        // dialog stored.
        GUIConf conf = new GUIConf();
        Form1 form = StartForm();
        ToolStripMenuItem menu = Get<ToolStripMenuItem>(form, "mailToolStripMenuItem");
        string[] shown = null;
        OnDialog<MailForm>(dialog =>
        {
            Fill(dialog, "127.0.0.1", "2525", "ops@example.org;lab@example.org");
            Click(dialog, "btnOk");
        });
        menu.PerformClick();

        Assert.Equal(new[] { "true", "127.0.0.1", "2525", "jbod@example.org", "ops@example.org;lab@example.org" },
            new[] { conf.enMail, conf.smtpIp, conf.smtpPort, conf.sender, conf.recipient });
        OnDialog<MailForm>(dialog =>
        {
            shown = new[] { Get<CheckBox>(dialog, "chkMail").Checked.ToString(), Get<TextBox>(dialog, "txtSmtpIp").Text,
                Get<TextBox>(dialog, "txtSmtpPort").Text, Get<TextBox>(dialog, "txtSender").Text, Get<RichTextBox>(dialog, "rTxtRecipient").Text };
            dialog.Close();
        });
        menu.PerformClick();
        // The checkbox reads back as "True" from bool.ToString, while GUIConf holds "true".
        Assert.Equal(new[] { "True", "127.0.0.1", "2525", "jbod@example.org", "ops@example.org;lab@example.org" }, shown);
    }

    [Fact]
    public void OkWithoutSmtpServerShowsTheErrorAndStoresNothing()
    {
        GUIConf conf = new GUIConf();
        Form1 form = StartForm();
        OnDialog<MailForm>(dialog =>
        {
            Fill(dialog, "", "2525", "ops@example.org");
            Click(dialog, "btnOk");
            // The dialog is closed by hand after the error, so that the modal menu click returns.
            dialog.Close();
        });
        Get<ToolStripMenuItem>(form, "mailToolStripMenuItem").PerformClick();

        Assert.Equal(new[] { "Please insert SMTP IP address." }, Boxes);
        Assert.Null(conf.enMail);
        Assert.Null(conf.smtpPort);
    }

    [Fact]
    public void TestMailReachesEveryRecipientOrShowsTheFailure()
    {
        SmtpSink smtp = Own(new SmtpSink());
        // Starting and then disposing a sink yields a port that nothing listens on any more, so
        // the second test send cannot connect.
        SmtpSink closed = new SmtpSink();
        int closedPort = closed.Port;
        closed.Dispose();
        Form1 form = StartForm();
        OnDialog<MailForm>(dialog =>
        {
            Fill(dialog, "127.0.0.1", smtp.Port.ToString(), "ops@example.org;lab@example.org");
            Click(dialog, "btnSendTest");
            Get<TextBox>(dialog, "txtSmtpPort").Text = closedPort.ToString();
            Click(dialog, "btnSendTest");
            dialog.Close();
        });
        Get<ToolStripMenuItem>(form, "mailToolStripMenuItem").PerformClick();

        Assert.Equal("Test mail sent.", Boxes[0]);
        Assert.StartsWith("Send test mail has error MSG:", Boxes[1]);
        // Exactly one box per test send: a success and then an error.
        Assert.Equal(2, Boxes.Count);
        Assert.Contains("Subject: Test Mail", smtp.Messages.Single());
        // The recipient field is split at the semicolon into two RCPT addresses of a single
        // message.
        Assert.Equal(new[] { "ops@example.org", "lab@example.org" }, smtp.Recipients.Single());
    }
}
