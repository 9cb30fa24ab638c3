// Stand-in for an enclosure device's telnet command line, not the device itself. It listens on
// TCP port 23 of one address and answers the login and the "gui ..." commands that JBodForm sends
// with the readings of a device file (name=value lines: password, info, dev, counters, link, temp,
// fan, power, voltage). Usage: mono DeviceStub.exe <listen address> <device file>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

class DeviceStub
{
    static Dictionary<string, string> readings = new Dictionary<string, string>();

    static void Main(string[] args)
    {
        TcpListener listener = null;
        TcpClient client = null;
        Thread session = null;
        int sep;

        foreach (string line in File.ReadAllLines(args[1]))
        {
            sep = line.IndexOf('=');
            if (sep > 0)
            {
                readings[line.Substring(0, sep).Trim()] = line.Substring(sep + 1).Trim();
            }
        }

        listener = new TcpListener(IPAddress.Parse(args[0]), 23);
        listener.Start();
        Console.WriteLine("Device stand-in listening on " + args[0] + ":23");
        while (true)
        {
            client = listener.AcceptTcpClient();
            session = new Thread(Serve);
            session.IsBackground = true;
            session.Start(client);
        }
    }

    // One connection: login prompt, then one answer per line until the client closes.
    static void Serve(object state)
    {
        TcpClient client = null;
        NetworkStream stream = null;
        StringBuilder line = null;
        string text = null;
        string answer = null;
        bool loggedIn = false;
        int b;

        client = (TcpClient)state;
        try
        {
            stream = client.GetStream();
            line = new StringBuilder();
            Send(stream, "Password >");
            while ((b = stream.ReadByte()) != -1)
            {
                // The client sends UTF-16LE: the NUL bytes are dropped.
                if (b == 0 || b == '\r')
                {
                    continue;
                }
                if (b != '\n')
                {
                    line.Append((char)b);
                    continue;
                }
                text = line.ToString();
                line.Clear();
                if (!loggedIn)
                {
                    if (text != readings["password"])
                    {
                        Send(stream, "Password >");
                        continue;
                    }
                    loggedIn = true;
                    answer = "";
                }
                else if (text.StartsWith("gui ") && readings.ContainsKey(text.Substring(4)))
                {
                    answer = readings[text.Substring(4)] + "\n";
                }
                else
                {
                    answer = "";
                }
                Send(stream, text + "\n" + answer + "cmd >");
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("Session Error MSG:" + ex.Message);
        }
        client.Close();
    }

    static void Send(NetworkStream stream, string text)
    {
        byte[] data = Encoding.ASCII.GetBytes(text);
        stream.Write(data, 0, data.Length);
    }
}
