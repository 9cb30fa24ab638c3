using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using JBodForm;
using Xunit;

public class MonitorTests : AppTest
{
    readonly TrapListener traps;
    Form1 form;

    public MonitorTests()
    {
        traps = Own(new TrapListener());
        Fresh();
    }

    // Forgets the alerts sent before, with SNMP enabled and mail off.
    static void Fresh()
    {
        GUIConf conf = new GUIConf();
        // ResetStatics clears the sent flags; without this, a kind already reported would stay
        // silent for the next device.
        ResetStatics();
        conf.enSnmp = "true";
        conf.snmpRecvIp = "127.0.0.1";
    }

    // One run of the MonTimer's job over IPList.txt; returns the messages of the traps it sent.
    List<string> Monitor(params string[] ips)
    {
        WriteIpList(ips);
        form = form ?? StartForm();
        // The job runs directly on the test thread instead of through its timer and worker, so the
        // traps can be collected right after it returns.
        WithoutFreezing("The monitor", () => Call(form, "MonBGDo_Work", form, new DoWorkEventArgs(null)));
        // t[0] is the community string and t[1] the message.
        return traps.Receive(300).Select(t => t[1]).ToList();
    }

    [Fact]
    public void FailuresSendOneMailAndOneTrapOfEachKindOnce()
    {
        SmtpSink smtp = Own(new SmtpSink());
        GUIConf conf = new GUIConf();
        conf.enMail = "true";
        conf.smtpIp = "127.0.0.1";
        conf.smtpPort = smtp.Port.ToString();
        conf.sender = "jbod@example.org";
        conf.recipient = "ops@example.org";
        string failing = StartDevice("power=PSU 1,fail,PSU 2,ok", "fan=Fan 1,900 RPM,Fan 2,4000 RPM",
            "temp=Backplane,55,Expander A,40", "voltage=5V,5.02,3.3V,3.31,12V,13.5");

        List<string> sent = Monitor(failing);

        Assert.Equal(new[] { "Detect power fail. IP:" + failing, "Detect FAN speed too slow. IP:" + failing,
            "Detect the temperature reach 55 degress. IP:" + failing, "Detect voltage not normal. IP:" + failing }, sent);
        Assert.Equal(4, smtp.Messages.Count);
        Assert.Equal(sent, Enumerable.Range(0, 4).Select(smtp.Body));
        // A second run over the same failing device sends no trap and no mail, since each kind is
        // already marked as sent.
        Assert.Empty(Monitor(failing));
        Assert.Equal(4, smtp.Messages.Count);
        Fresh();
        // After the flags are cleared, a healthy device still sends nothing.
        Assert.Empty(Monitor(StartDevice()));
    }

    [Fact]
    public void AFailThatEndsTheAnswerIsSeen()
    {
        string failing = StartDevice("fan=Fan 1,4000 RPM,Fan 2,fail", "power=PSU 1,ok,PSU 2,fail");

        // Each fail is the last value of its reading, so it arrives followed by the answer's line
        // break.
        Assert.Equal(new[] { "Detect power fail. IP:" + failing, "Detect FAN fail. IP:" + failing }, Monitor(failing));

        form.loadIpList();
        View(form, Device(form, 0));
        // Fan and power show 2 rows each, voltage 3 from the healthy reading, and PHY 2 from the
        // healthy counters.
        Assert.Equal(new[] { 2, 2, 3, 2 }, new[] { "fanGrid", "powerGrid", "voltageGrid", "phyGrid" }.Select(g => Rows(Get<DataGridView>(form, g)).Count));
    }

    [Fact]
    public void VoltagesAlertJustOutsideTheirBandsOnly()
    {
        // Each reading sits 0.01 inside its band's edge, for example 5V at 5.29 and 4.71, and N/A
        // raises nothing. The loop below moves each edge 0.02 outward, to 5.31 and 4.69, and
        // expects exactly one alert.
        Assert.Empty(Monitor(StartDevice("voltage=5V,5.29,5V,4.71,3.3V,3.57,3.3V,3.03,12V,13.24,12V,10.76,12V,N/A")));
        foreach (string reading in new[] { "5V,5.31", "5V,4.69", "3.3V,3.59", "3.3V,3.01", "12V,13.26", "12V,10.74" })
        {
            Fresh();
            string device = StartDevice("voltage=" + reading);
            Assert.Equal(new[] { "Detect voltage not normal. IP:" + device }, Monitor(device));
        }
    }

    [Fact]
    public void SlowOrFailedFansAndHotSpotsAlert()
    {
        // 1000 RPM, 54 degrees and N/A raise nothing, while 999 RPM and 55 degrees do, so the
        // limits sit exactly there.
        Assert.Empty(Monitor(StartDevice("fan=Fan 1,1000 RPM", "temp=Backplane,54,Expander A,N/A")));
        string slow = StartDevice("fan=Fan 1,999 RPM,Fan 2,4000 RPM", "temp=Backplane,55,Expander A,20");
        Assert.Equal(new[] { "Detect FAN speed too slow. IP:" + slow, "Detect the temperature reach 55 degress. IP:" + slow }, Monitor(slow));
        Fresh();
        string failed = StartDevice("fan=Fan 1,fail,Fan 2,4000 RPM");
        Assert.Equal(new[] { "Detect FAN fail. IP:" + failed }, Monitor(failed));
    }

    [Fact]
    public void AnAddressThatRefusesOrHangsUpIsSkipped()
    {
        string failing = StartDevice("power=PSU 1,fail,PSU 2,ok");

        // An address with no listener and a peer that hangs up come first; only the failing device
        // after them yields a trap.
        Assert.Equal(new[] { "Detect power fail. IP:" + failing }, Monitor(UnusedAddress(), StartPeer("cmd >"), failing));
    }
}
