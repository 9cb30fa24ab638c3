// Test harness: runs the program's forms on the test thread in a working folder of its own,
// answers their dialogs, and starts device stand-ins, an SMTP sink and an SNMP trap listener on
// loopback addresses only.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JBodForm;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class AppTest : IDisposable
{
    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    static int nextAddress = 10;

    // The healthy readings of a device file; a test overrides some of them.
    static readonly string[] healthy = {
        "password=DEVICE_PASSWORD",
        "info=JB-2400,SN-0001,FW1.02",
        "dev=Expander A,ok,Expander B,ok",
        "counters=0,0,1,0,0,0,0,1,0,2,0,0",
        "link=up,down",
        "temp=Backplane,38,Expander A,41",
        "fan=Fan 1,4200 RPM,Fan 2,4150 RPM",
        "power=PSU 1,ok,PSU 2,ok",
        "voltage=5V,5.02,3.3V,3.31,12V,11.94" };

    // The view worker (Form1.Do_Work) never returns and spins once its socket is closed; at the
    // end of each test it is parked in a receive on a connection that stays silent.
    static readonly TcpListener park = new TcpListener(IPAddress.Loopback, 0);
    static readonly List<Socket> parked = new List<Socket>();

    readonly string oldDir;
    readonly List<Process> devices = new List<Process>();
    readonly List<IDisposable> owned = new List<IDisposable>();
    readonly System.Windows.Forms.Timer boxTimer;
    protected readonly string dir;
    // Texts of the message boxes that the harness answered, in order.
    protected readonly List<string> Boxes = new List<string>();

    protected AppTest()
    {
        oldDir = Environment.CurrentDirectory;
        dir = Path.Combine(Path.GetTempPath(), "jbod-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.CurrentDirectory = dir;
        ResetStatics();
        // Answers each message box with Yes, or else its first button, and records its text.
        boxTimer = new System.Windows.Forms.Timer();
        boxTimer.Interval = 50;
        boxTimer.Tick += delegate
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType().Name == "MessageBoxForm" && f.Visible && !f.IsDisposed)
                {
                    Button[] buttons = f.Controls.OfType<Button>().ToArray();
                    Boxes.Add((string)Get(f, "msgbox_text"));
                    (buttons.FirstOrDefault(b => b.Text == "Yes") ?? buttons[0]).PerformClick();
                }
            }
        };
        boxTimer.Start();
    }

    public virtual void Dispose()
    {
        boxTimer.Dispose();
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
        {
            if (f is Form1 && Get<System.ComponentModel.BackgroundWorker>(f, "backgroundWorker1").IsBusy)
            {
                Socket silent = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                park.Start();
                silent.Connect((IPEndPoint)park.LocalEndpoint);
                parked.Add(park.AcceptSocket());
                typeof(Form1).GetField("mySocket", All).SetValue(f, silent);
            }
            f.Close();
        }
        Pump(100);
        foreach (IDisposable d in owned)
        {
            d.Dispose();
        }
        foreach (Process p in devices)
        {
            p.Kill();
            p.WaitForExit();
        }
        Environment.CurrentDirectory = oldDir;
        Directory.Delete(dir, true);
    }

    // Clears the static state that GUIConf, Receiver and Form1 keep between forms.
    protected static void ResetStatics()
    {
        GUIConf conf = new GUIConf();
        Receiver receiver = new Receiver();
        conf.enSnmp = conf.snmpRecvIp = conf.enMail = conf.smtpIp = conf.smtpPort = conf.sender = conf.recipient = null;
        conf.fanFailSent = conf.pwrFailSent = conf.tempFailSent = conf.voltageFailSent = "false";
        receiver.InfoData = receiver.DevData = receiver.PhyData = receiver.LinkData = null;
        receiver.TempData = receiver.FanData = receiver.PwrData = receiver.VoltageData = null;
        receiver.SendFinish = false;
        foreach (string name in new[] { "tmpStr", "linkIp", "nowConIp", "receivedata", "sendPwrFailMsg", "sendFanFailMsg", "sendTempFailMsg", "sendVoltageFailMsg" })
        {
            typeof(Form1).GetField(name, All).SetValue(null, null);
        }
        typeof(Form1).GetField("JBodCmdNum", All).SetValue(null, 0);
    }

    protected static object Get(object o, string name)
    {
        return o.GetType().GetField(name, All).GetValue(o);
    }

    protected static T Get<T>(object o, string name)
    {
        return (T)Get(o, name);
    }

    protected static object Call(object o, string name, params object[] args)
    {
        return o.GetType().GetMethod(name, All).Invoke(o, args);
    }

    protected static void Click(object form, string button)
    {
        Get<Button>(form, button).PerformClick();
    }

    protected static void Pump(int ms)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < ms)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    protected static bool WaitFor(Func<bool> done, int ms = 10000)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < ms)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        return done();
    }

    // Runs act once on the first shown form of type T (a dialog that a menu opens modally).
    protected static void OnDialog<T>(Action<T> act) where T : Form
    {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 50;
        timer.Tick += delegate
        {
            T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            if (form != null)
            {
                timer.Dispose();
                act(form);
            }
        };
        timer.Start();
    }

    // Runs act and fails the test if it has not returned within 20 s, by aborting it: a form that
    // freezes its own thread cannot be failed otherwise.
    protected static void WithoutFreezing(string what, Action act)
    {
        Thread thread = Thread.CurrentThread;
        bool froze = false;
        using (new System.Threading.Timer(_ => { froze = true; thread.Abort(); }, null, 20000, Timeout.Infinite))
        {
            try
            {
                act();
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
            }
        }
        Assert.False(froze, what + " froze");
    }

    protected Form1 StartForm()
    {
        Form1 form = new Form1();
        form.Show();
        Pump(300);
        return form;
    }

    // Selects a node of the device tree as a click does, and waits until the view has read the
    // device, then runs the update timer's tick.
    protected static void View(Form1 form, TreeNode node)
    {
        Get<TreeView>(form, "ipListTree").SelectedNode = node;
        Assert.True(WaitFor(() => new Receiver().SendFinish));
        Call(form, "UpGridTimer_Tick", form, EventArgs.Empty);
    }

    protected static TreeNode Device(Form1 form, int index)
    {
        return Get<TreeView>(form, "ipListTree").Nodes[0].Nodes[index];
    }

    protected static void WriteIpList(params string[] ips)
    {
        File.WriteAllText("IPList.txt", string.Join(",", ips));
    }

    // Starts a device stand-in on a new loopback address with the healthy readings, each
    // override ("fan=...") replacing the reading of its name; returns the address.
    protected string StartDevice(params string[] overrides)
    {
        string address = "127.0.0." + nextAddress++;
        string file = Path.Combine(dir, address + ".txt");
        List<string> lines = healthy.Where(h => !overrides.Any(o => o.Split('=')[0] == h.Split('=')[0])).ToList();
        lines.AddRange(overrides);
        File.WriteAllLines(file, lines);
        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceStub.exe") + "\" " + address + " \"" + file + "\"");
        start.UseShellExecute = false;
        start.RedirectStandardOutput = true;
        Process device = Process.Start(start);
        devices.Add(device);
        Assert.Contains("listening", device.StandardOutput.ReadLine());
        return address;
    }

    // A peer that hangs up (see Peer) on port 23 of a new loopback address; returns the address.
    protected string StartPeer(string greeting)
    {
        string address = UnusedAddress();
        Own(new Peer(address, greeting));
        return address;
    }

    // A free loopback address that nothing listens on.
    protected static string UnusedAddress()
    {
        return "127.0.0." + nextAddress++;
    }

    protected T Own<T>(T d) where T : IDisposable
    {
        owned.Add(d);
        return d;
    }

    // Rows of a grid without its new-row placeholder, each as its cell texts.
    protected static List<string[]> Rows(DataGridView grid)
    {
        return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
            .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray()).ToList();
    }
}

// Listens for SNMP traps on 127.0.0.1:162.
public class TrapListener : IDisposable
{
    readonly UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 162));

    // The OCTET STRING values of each trap received within ms: the community, then the message.
    public List<List<string>> Receive(int ms)
    {
        List<List<string>> traps = new List<List<string>>();
        IPEndPoint from = null;
        Stopwatch watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < ms)
        {
            if (udp.Available > 0)
            {
                byte[] data = udp.Receive(ref from);
                List<string> strings = new List<string>();
                Assert.Equal(new byte[] { 0x02, 0x01, 0x01 }, data.Skip(data[1] > 0x80 ? data[1] - 0x7E : 2).Take(3).ToArray());
                Assert.Equal(data.Length, Walk(data, 0, data.Length, strings));
                traps.Add(strings);
            }
            Thread.Sleep(10);
        }
        return traps;
    }

    // Reads the BER elements in data[at..end), descending into SEQUENCE and Trapv2-PDU, and
    // returns where the last one ends.
    static int Walk(byte[] data, int at, int end, List<string> strings)
    {
        while (at < end)
        {
            byte tag = data[at++];
            int len = data[at++];
            if (len > 0x80)
            {
                int count = len - 0x80;
                len = 0;
                for (int i = 0; i < count; i++)
                {
                    len = len * 256 + data[at++];
                }
            }
            if (tag == 0x30 || tag == 0xA7)
            {
                Assert.Equal(at + len, Walk(data, at, at + len, strings));
            }
            else if (tag == 0x04)
            {
                strings.Add(Encoding.UTF8.GetString(data, at, len));
            }
            at += len;
        }
        return at;
    }

    public void Dispose()
    {
        udp.Close();
    }
}

// A peer on port 23 of one loopback address that sends greeting to each client, reads once
// unless the greeting is empty, and closes its end of the connection.
public class Peer : IDisposable
{
    readonly TcpListener listener;

    public Peer(string address, string greeting)
    {
        listener = new TcpListener(IPAddress.Parse(address), 23);
        listener.Start();
        Thread thread = new Thread(() =>
        {
            try
            {
                while (true)
                {
                    Socket client = listener.AcceptSocket();
                    Thread session = new Thread(() => HangUp(client, greeting));
                    session.IsBackground = true;
                    session.Start();
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        });
        thread.IsBackground = true;
        thread.Start();
    }

    // Closes only the sending side first, so that the client reads the end of the stream and
    // what it still sends does not turn the close into a reset.
    static void HangUp(Socket client, string greeting)
    {
        byte[] data = new byte[1000];
        try
        {
            client.Send(Encoding.ASCII.GetBytes(greeting));
            if (greeting != "")
            {
                client.Receive(data);
            }
            client.Shutdown(SocketShutdown.Send);
            client.ReceiveTimeout = 10000;
            while (client.Receive(data) > 0)
            {
            }
        }
        catch (SocketException)
        {
            // The client did not close its end in time.
        }
        client.Close();
    }

    public void Dispose()
    {
        listener.Stop();
    }
}

// A minimal SMTP server on 127.0.0.1 that accepts every message.
public class SmtpSink : IDisposable
{
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    public readonly List<string> Messages = new List<string>();
    public readonly List<List<string>> Recipients = new List<List<string>>();

    public SmtpSink()
    {
        listener.Start();
        Thread thread = new Thread(Serve);
        thread.IsBackground = true;
        thread.Start();
    }

    // The body of message i, decoded where it is sent in base64.
    public string Body(int i)
    {
        string[] parts = Messages[i].Split(new[] { "\n\n" }, 2, StringSplitOptions.None);
        return parts[0].Contains("Content-Transfer-Encoding: base64")
            ? Encoding.UTF8.GetString(Convert.FromBase64String(parts[1].Trim())) : parts[1];
    }

    public int Port
    {
        get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
    }

    void Serve()
    {
        try
        {
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    StreamReader reader = new StreamReader(client.GetStream());
                    StreamWriter writer = new StreamWriter(client.GetStream());
                    List<string> rcpt = new List<string>();
                    string line;
                    writer.AutoFlush = true;
                    writer.NewLine = "\r\n";
                    writer.WriteLine("220 sink");
                    while ((line = reader.ReadLine()) != null)
                    {
                        string verb = line.Split(' ')[0].ToUpperInvariant();
                        if (verb == "RCPT")
                        {
                            rcpt.Add(line.Substring(line.IndexOf('<') + 1).TrimEnd('>'));
                        }
                        if (verb == "DATA")
                        {
                            StringBuilder body = new StringBuilder();
                            writer.WriteLine("354 go on");
                            while ((line = reader.ReadLine()) != ".")
                            {
                                body.Append(line + "\n");
                            }
                            lock (Messages)
                            {
                                Messages.Add(body.ToString());
                                Recipients.Add(rcpt);
                            }
                        }
                        writer.WriteLine(verb == "QUIT" ? "221 bye" : "250 ok");
                        if (verb == "QUIT")
                        {
                            break;
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
            // The listener was stopped.
        }
    }

    public void Dispose()
    {
        listener.Stop();
    }
}
