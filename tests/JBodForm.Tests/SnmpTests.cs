/*
 * Drives the SNMP settings dialog from the main form's menu and checks its effects: a trap
 * reaching a local listener, the message box texts collected in Boxes, and the values stored in
 * GUIConf. Each test hands its dialog steps to OnDialog before clicking the menu item that opens
 * the dialog, so those steps run while the dialog is open and end by closing it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using JBodForm;
using Xunit;

public class SnmpTests : AppTest
{
    [Fact]
    public void TestButtonSendsATrapToTheReceiver()
    {
        TrapListener traps = Own(new TrapListener());
        Form1 form = StartForm();
        OnDialog<SNMPForm>(dialog =>
        {
            Get<TextBox>(dialog, "txtRecvIp").Text = "127.0.0.1";
            Click(dialog, "btnSendTest");
            dialog.Close();
        });
        Get<ToolStripMenuItem>(form, "sNMPToolStripMenuItem").PerformClick();

        // Each entry holds one trap's strings: the expected first is the SNMP community and the
        // second is the test message text.
        List<List<string>> received = traps.Receive(500);
        Assert.Single(received);
        Assert.Equal(new[] { "public", "This is a test message send by JBod GUI" }, received[0]);
        Assert.Equal(new[] { "Test message sent." }, Boxes);
    }

    [Fact]
    public void TestButtonWithoutAUsableReceiverShowsTheErrorAndSendsNothing()
    {
        TrapListener traps = Own(new TrapListener());
        Form1 form = StartForm();
        OnDialog<SNMPForm>(dialog =>
        {
            // This click happens with the address box still empty, which gives the first expected
            // message; the click below gives the send failure message.
            Click(dialog, "btnSendTest");
            // An IPv6 address, which the IPv4 sender cannot reach.
            Get<TextBox>(dialog, "txtRecvIp").Text = "::1";
            Click(dialog, "btnSendTest");
            dialog.Close();
        });
        Get<ToolStripMenuItem>(form, "sNMPToolStripMenuItem").PerformClick();

        Assert.Empty(traps.Receive(300));
        Assert.Equal(new[] { "Please input receiver IP.", "Send test message failed." }, Boxes);
    }

    [Fact]
    public void OkStoresTheSettingsOnlyWithAReceiver()
    {
        GUIConf conf = new GUIConf();
        Form1 form = StartForm();
        ToolStripMenuItem menu = Get<ToolStripMenuItem>(form, "sNMPToolStripMenuItem");
        bool stayedOpen = false;
        OnDialog<SNMPForm>(dialog =>
        {
            Get<CheckBox>(dialog, "chkEnSnmp").Checked = true;
            Click(dialog, "btnOk");
            // Visible is read before Close because OK without a receiver is expected to leave the
            // dialog open.
            stayedOpen = dialog.Visible;
            dialog.Close();
        });
        menu.PerformClick();
        Assert.True(stayedOpen);
        Assert.Equal(new[] { "Please input receiver IP." }, Boxes);
        Assert.Null(conf.enSnmp);

        OnDialog<SNMPForm>(dialog =>
        {
            Get<CheckBox>(dialog, "chkEnSnmp").Checked = true;
            // The spaces around the address check that it is stored trimmed, as asserted below.
            Get<TextBox>(dialog, "txtRecvIp").Text = " 127.0.0.1 ";
            Click(dialog, "btnOk");
        });
        menu.PerformClick();

        Assert.Equal("true", conf.enSnmp);
        Assert.Equal("127.0.0.1", conf.snmpRecvIp);
    }
}
