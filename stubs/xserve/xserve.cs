// Stand-in for the XServe gateway server (xserve.exe), which cannot be had here: MoteView starts it
// from xserve2/bin under its working folder (FormConnectWizard.GatewayStart, XServeProcess), as
// MoteConfig does. The real server reads the motes' packets from a gateway board (-s=, -i=); this one
// has no radio and simulates the motes: nodes 1, 2 and 3 with MDA100 sensor boards (the board of
// MoteView's first connection, table mda100_results), node 1 under the base station 0, nodes 2 and 3
// under node 1. Each sends a reading (voltage, temp, light) at its data rate, 2 s to begin with, and a
// health packet every tenth reading; the base station sends its heartbeat (AM type 253) every 10 s. A
// mote that the OTAP tool (stubs/xotap) has booted from its golden image (slot 0: motes/<id>/running,
// in the program folder two levels up, holds 0) runs no sensor application: in place of each reading
// its OTAP service announces it, with the golden image's application type 224 in rsvp_app_type. With
// -sf=host:port the packets come instead from the serial forwarder of another such server, and
// nothing is simulated.
// It serves, as the project's code uses them:
// - the XML packet stream on -xmlport (9002 without it): each packet as a MotePacket document after
//   its length as a 4-byte little-endian integer (XSocketXml, XpacketParser.ParseXmlpPacket);
// - XML-RPC on 9003, framed the same way (clsCommand, XServeProcess): xserve.shutdown ends the server;
//   xmesh.set_rate, set_nodeid, set_rfpower, actuate (LEDs) and get_config reach the mote named by
//   destAddress (65535: every mote), and the mote's acknowledgement is the answer;
// - the serial forwarder on 9001: "T " both ways, then each raw packet after a 1-byte length
//   (XSocketSerialForwarder);
// - with -l, each reading goes into mda100_results and each health packet into node_health of the
//   database task on localhost, through the connection values MoteView uses.
// -r prints the raw packets, -p the parsed ones, -v connections and commands; -xmlfile=F appends the
// XML documents to F. The other options the callers pass (-s=, -b=, -i=, -c, -h, -xmlp, -xmlc,
// -baud=, -nomonitor) are accepted and change nothing.
using System;
using System.Collections;
using System.Data.Odbc;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

class Mote
{
    public int Id, Parent, Rate = 2000, RfPower = 15, Epoch;
    public int[] Leds = new int[3];   // green, yellow, red: the LedType values
    public string Uid;
    public DateTime Due = DateTime.Now;
}

static class XServe
{
    const int AmData = 11, AmHealth = 3, AmOtap = 0x47, AmBeat = 253, GoldApp = 224, Group = 125, Broadcast = 65535, SocketId = 51;
    // The fields after the AM type, in packet order; socketid and type only mark the kind of packet.
    static readonly string[] DataFields = { "nodeid", "socketid", "parent", "epoch", "voltage", "temp", "light" };
    static readonly string[] HealthFields = { "nodeid", "type", "parent", "quality_tx", "quality_rx", "path_cost",
        "parent_rssi", "health_pkts", "node_pkts", "forwarded", "dropped", "retries", "battery", "power_sum" };
    static readonly string[] OtapFields = { "nodeid", "parent", "voltage", "rsvp_app_type" }, BeatFields = { };
    static readonly ArrayList motes = new ArrayList(), xmlClients = new ArrayList(), sfClients = new ArrayList();
    static readonly Random rnd = new Random();
    static bool raw, parsed, verbose;
    static string xmlFile;
    static OdbcConnection db;

    static int Main(string[] args)
    {
        int xmlPort = 9002;
        string sf = null;
        foreach (string a in args)
        {
            if (a == "-r") raw = true;
            else if (a == "-p") parsed = true;
            else if (a == "-v") verbose = true;
            else if (a == "-l") db = new OdbcConnection("Driver={PostgreSQL};Server=localhost;Port=5432;Database=task;Uid=tele;");
            else if (a.StartsWith("-xmlport=")) xmlPort = int.Parse(a.Substring(9));
            else if (a.StartsWith("-xmlfile=")) xmlFile = a.Substring(9);
            else if (a.StartsWith("-sf=")) sf = a.Substring(4);
        }
        Console.WriteLine("xserve stand-in " + string.Join(" ", args));
        Socket upstream = null;
        try
        {
            if (db != null)
                db.Open();
            if (sf != null)
                upstream = SfOpen(sf.Split(':')[0], int.Parse(sf.Split(':')[1]));
        }
        catch (Exception e)
        {
            Console.WriteLine("xserve: " + e.Message);
            return 1;
        }
        Listen(xmlPort, delegate (Socket s) { lock (xmlClients) xmlClients.Add(s); });
        Listen(9003, Rpc);
        Listen(9001, delegate (Socket s) { if (SfHello(s)) lock (sfClients) sfClients.Add(s); });
        if (upstream != null)
        {
            byte[] len, packet;
            while ((len = Read(upstream, 1)) != null && (packet = Read(upstream, len[0])) != null)
                Packet(packet);
            Console.WriteLine("xserve: serial forwarder " + sf + " closed");
            return 1;
        }
        Console.WriteLine("xserve: simulating motes 1, 2, 3 (MDA100)");
        for (int i = 1; i <= 3; i++)
        {
            Mote m = new Mote();
            m.Id = i;
            m.Parent = i == 1 ? 0 : 1;
            m.Uid = "0x" + rnd.Next().ToString("X8") + rnd.Next().ToString("X8");
            motes.Add(m);
        }
        for (DateTime beat = DateTime.Now; true; )
        {
            if (DateTime.Now >= beat)
            {
                beat = DateTime.Now.AddSeconds(10);
                Send(AmBeat);
            }
            lock (motes)
                foreach (Mote m in motes)
                    if (DateTime.Now >= m.Due)
                    {
                        m.Due = DateTime.Now.AddMilliseconds(m.Rate);
                        Reading(m);
                    }
            Thread.Sleep(50);
        }
    }

    static void Reading(Mote m)
    {
        double t = DateTime.Now.TimeOfDay.TotalMinutes / 10;
        m.Epoch++;
        string running = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "motes", m.Id.ToString(), "running");
        if (File.Exists(running) && File.ReadAllText(running).Trim() == "0")
        {
            Send(AmOtap, m.Id, m.Parent, 417 + rnd.Next(-3, 4), GoldApp);
            return;
        }
        Send(AmData, m.Id, SocketId, m.Parent, m.Epoch, 417 + rnd.Next(-3, 4),
            (int)(512 + 20 * Math.Sin(t + m.Id)) + rnd.Next(-2, 3), (int)(600 + 150 * Math.Cos(t * 3 + m.Id)) + rnd.Next(-5, 6));
        if (m.Epoch % 10 == 1)
            Send(AmHealth, m.Id, 2, m.Parent, 12 + rnd.Next(4), 12 + rnd.Next(4), m.Parent == 0 ? 10 : 25, 200 + rnd.Next(40),
                m.Epoch / 10 + 1, m.Epoch, m.Id == 1 ? 2 * m.Epoch : 0, 0, rnd.Next(3), 30, m.Epoch / 4);
    }

    /// <summary>
    /// A packet as the gateway board hands it on: a TOS message to the UART address 0x007E with the AM
    /// type, the group, the payload length, then each field as a 16-bit little-endian word.
    /// </summary>
    static void Send(int amtype, params int[] values)
    {
        byte[] p = new byte[5 + 2 * values.Length];
        p[0] = 0x7E; p[2] = (byte)amtype; p[3] = Group; p[4] = (byte)(2 * values.Length);
        for (int i = 0; i < values.Length; i++)
        {
            p[5 + 2 * i] = (byte)values[i];
            p[6 + 2 * i] = (byte)(values[i] >> 8);
        }
        Packet(p);
    }

    static void Packet(byte[] p)
    {
        string[] names = p[2] == AmData ? DataFields : p[2] == AmHealth ? HealthFields : p[2] == AmOtap ? OtapFields : p[2] == AmBeat ? BeatFields : null;
        if (names == null || p.Length < 5 + 2 * names.Length)
            return;
        int[] values = new int[names.Length];
        StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" ?><MotePacket>" + Field("amtype", p[2]));
        for (int i = 0; i < names.Length; i++)
        {
            values[i] = p[5 + 2 * i] | (p[6 + 2 * i] << 8);
            xml.Append(Field(names[i], values[i]));
        }
        string doc = xml.Append("</MotePacket>").ToString();
        if (raw)
            Console.WriteLine(BitConverter.ToString(p).Replace('-', ' '));
        if (parsed)
        {
            StringBuilder line = new StringBuilder("amtype=" + p[2]);
            for (int i = 0; i < names.Length; i++)
                line.Append(" " + names[i] + "=" + values[i]);
            Console.WriteLine(line);
        }
        if (db != null && (p[2] == AmData || p[2] == AmHealth))
            Log(p[2] == AmData ? "mda100_results" : "node_health", names, values);
        SendAll(xmlClients, Frame(Encoding.ASCII.GetBytes(doc)));
        byte[] sf = new byte[p.Length + 1];
        sf[0] = (byte)p.Length;
        p.CopyTo(sf, 1);
        SendAll(sfClients, sf);
        if (xmlFile != null)
            File.AppendAllText(xmlFile, doc + "\n");
    }

    static string Field(string name, int value)
    {
        // MoteView reads the raw value, MoteConfig's network search the converted one: the supply voltage in mV
        // (the reference over the count, as MoteView converts it), the battery in V (tenths), the rest as it is.
        string converted = name == "voltage" && value > 0 ? (1252352 / value).ToString() : name == "battery" ? (value / 10.0).ToString(CultureInfo.InvariantCulture) : value.ToString();
        return "<ParsedDataElement><Name>" + name + "</Name><RawValue>0x" + value.ToString("x4") + "</RawValue><ConvertedValue>"
            + converted + "</ConvertedValue></ParsedDataElement>";
    }

    static void Log(string table, string[] names, int[] values)
    {
        OdbcCommand cmd = new OdbcCommand();
        string cols = "", marks = "";
        for (int i = 0; i < names.Length; i++)
        {
            if (names[i] == "socketid" || names[i] == "type")
                continue;
            cols += (cols == "" ? "" : ", ") + names[i];
            marks += (marks == "" ? "?" : ", ?");
            cmd.Parameters.AddWithValue(names[i], values[i]);
        }
        cmd.CommandText = "INSERT INTO " + table + " (" + cols + ") VALUES (" + marks + ")";
        cmd.Connection = db;
        try
        {
            cmd.ExecuteNonQuery();
        }
        catch (Exception e)
        {
            Console.WriteLine("xserve: " + e.Message);
        }
    }

    static void Listen(int port, Action<Socket> serve)
    {
        TcpListener l = new TcpListener(IPAddress.Any, port);
        try
        {
            l.Start();
        }
        catch (SocketException e)
        {
            Console.WriteLine("xserve: port " + port + ": " + e.Message);
            return;
        }
        new Thread(delegate ()
        {
            while (true)
            {
                Socket s = l.AcceptSocket();
                if (verbose)
                    Console.WriteLine("xserve: client " + s.RemoteEndPoint + " on port " + port);
                new Thread(delegate ()
                {
                    try
                    {
                        serve(s);
                    }
                    catch (Exception)
                    {
                        s.Close();
                    }
                }) { IsBackground = true }.Start();
            }
        }) { IsBackground = true }.Start();
    }

    static void SendAll(ArrayList clients, byte[] data)
    {
        lock (clients)
            foreach (Socket s in clients.ToArray())
            {
                try
                {
                    s.Send(data);
                }
                catch (Exception)
                {
                    s.Close();
                    clients.Remove(s);
                }
            }
    }

    static byte[] Frame(byte[] doc)
    {
        byte[] f = new byte[4 + doc.Length];
        BitConverter.GetBytes(doc.Length).CopyTo(f, 0);
        doc.CopyTo(f, 4);
        return f;
    }

    static byte[] Read(Socket s, int n)
    {
        byte[] b = new byte[n];
        for (int got = 0, k; got < n; got += k)
            if ((k = s.Receive(b, got, n - got, SocketFlags.None)) <= 0)
                return null;
        return b;
    }

    static bool SfHello(Socket s)
    {
        s.Send(new byte[] { (byte)'T', (byte)' ' });
        byte[] b = Read(s, 2);
        return b != null && b[0] == 'T' && b[1] == ' ';
    }

    static Socket SfOpen(string host, int port)
    {
        Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        s.Connect(host, port);
        byte[] b = Read(s, 2);
        s.Send(new byte[] { (byte)'T', (byte)' ' });
        if (b == null || b[0] != 'T' || b[1] != ' ')
            throw new IOException("no serial forwarder at " + host + ":" + port);
        return s;
    }

    static void Rpc(Socket s)
    {
        byte[] len, doc;
        while ((len = Read(s, 4)) != null && (doc = Read(s, BitConverter.ToInt32(len, 0))) != null)
        {
            string reply = Call(Encoding.ASCII.GetString(doc));
            if (reply != null)
                s.Send(Frame(Encoding.ASCII.GetBytes(reply)));
        }
        s.Close();
    }

    /// <summary>
    /// One XML-RPC call. What is not an XML document (MoteConfig sends a length word of its own before
    /// the shutdown call) gets no answer.
    /// </summary>
    static string Call(string text)
    {
        XmlDocument x = new XmlDocument();
        x.XmlResolver = null;
        try
        {
            x.LoadXml(text);
        }
        catch (XmlException)
        {
            return null;
        }
        XmlNode name = x.SelectSingleNode("/methodCall/methodName");
        string method = name == null ? "" : name.InnerText.Trim();
        Hashtable p = new Hashtable();
        foreach (XmlNode m in x.SelectNodes("/methodCall/params/param/value/struct/member"))
            p[m["name"].InnerText.Trim()] = (int)double.Parse(m["value"].InnerText.Trim(), System.Globalization.CultureInfo.InvariantCulture);
        if (verbose)
            Console.WriteLine("xserve: " + method + " " + text.Substring(text.IndexOf("<params")));
        if (method == "xserve.shutdown")
        {
            Console.WriteLine("xserve: shutdown");
            Environment.Exit(0);
        }
        int dest = p.ContainsKey("destAddress") ? (int)p["destAddress"] : Broadcast;
        string reply = null;
        lock (motes)
            foreach (Mote m in motes)
            {
                if (dest != Broadcast && dest != m.Id)
                    continue;
                string more;
                switch (method)
                {
                    case "xmesh.set_rate":
                        m.Rate = (int)p["newRate"];
                        m.Due = DateTime.Now;
                        more = Member("rate", m.Rate);
                        break;
                    case "xmesh.set_nodeid":
                        foreach (Mote c in motes)
                            if (c.Parent == m.Id)
                                c.Parent = (int)p["newNodeId"];
                        m.Id = (int)p["newNodeId"];
                        more = "";
                        break;
                    case "xmesh.set_rfpower":
                        m.RfPower = (int)p["newRfPower"];
                        more = Member("rfPower", m.RfPower);
                        break;
                    case "xmesh.actuate":
                        int led = (int)p["actDevice"], state = (int)p["actState"];
                        m.Leds[led] = state == 2 ? 1 - m.Leds[led] : state;
                        Console.WriteLine("xserve: node " + m.Id + " LEDs green " + m.Leds[0] + " yellow " + m.Leds[1] + " red " + m.Leds[2]);
                        more = Member("leds", m.Leds[0] | m.Leds[1] << 1 | m.Leds[2] << 2);
                        break;
                    case "xmesh.get_config":
                        more = Member("rate", m.Rate) + Member("rfPower", m.RfPower) + "<member><name>uidString</name><value><string>" + m.Uid + "</string></value></member>";
                        break;
                    default:
                        return Fault("unknown method " + method);
                }
                if (verbose)
                    Console.WriteLine("xserve: node " + m.Id + " acknowledges " + method);
                reply = "<?xml version=\"1.0\"?><methodResponse><params><param><value><struct>" + Member("seqNumber", p["seqNumber"] ?? 0)
                    + Member("groupId", Group) + Member("parent", m.Parent) + Member("nodeId", m.Id) + more + "</struct></value></param></params></methodResponse>";
            }
        return reply ?? Fault("no mote " + dest);
    }

    static string Member(string name, object value)
    {
        return "<member><name>" + name + "</name><value><int>" + value + "</int></value></member>";
    }

    static string Fault(string text)
    {
        return "<?xml version=\"1.0\"?><methodResponse><fault><value><string>" + System.Security.SecurityElement.Escape(text) + "</string></value></fault></methodResponse>";
    }
}
