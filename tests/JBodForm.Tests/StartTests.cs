/*
 * Checks that settings put into GUIConf are written to jbodguiconf.xml when the main form closes
 * and read back on the next start. It also checks that closing still finishes when that write
 * cannot succeed.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JBodForm;
using Xunit;

public class StartTests : AppTest
{
    [Fact]
    public void SettingsSurviveARestart()
    {
        GUIConf conf = new GUIConf();
        conf.enSnmp = "true";
        conf.snmpRecvIp = "127.0.0.1";
        conf.enMail = "true";
        conf.smtpIp = "127.0.0.1";
        conf.smtpPort = "2525";
        conf.sender = "jbod@example.org";
        conf.recipient = "ops@example.org;lab@example.org";

        StartForm().Close();
        Assert.True(File.Exists("jbodguiconf.xml"));
        // Statics are cleared before the second start, so the asserted values have to come back
        // from the saved file.
        ResetStatics();
        Form1 second = StartForm();

        Assert.True(second.Visible);
        Assert.Equal(new[] { "true", "127.0.0.1", "true", "127.0.0.1", "2525", "jbod@example.org", "ops@example.org;lab@example.org" },
            new[] { conf.enSnmp, conf.snmpRecvIp, conf.enMail, conf.smtpIp, conf.smtpPort, conf.sender, conf.recipient });
    }

    [Fact]
    public void ClosingWhenTheSettingsCannotBeWrittenStillCloses()
    {
        Form1 form = StartForm();
        // A directory with the settings file's name makes writing that file fail.
        Directory.CreateDirectory("jbodguiconf.xml");

        form.Close();

        Assert.True(form.IsDisposed);
    }
}
