// Stand-in for the over-the-air programming tool (xotap) and for the OTAP side of the motes it
// talks to. Each mote keeps its image slots in motes/<id>/ beside this program (slot<N>.ihex) and
// the slot it last booted from (file "running"); without it the mote runs the application it
// was programmed with. Slot 0 holds the golden image, whose OTAP service answers queries and
// takes new images, so a mote is prepared by rebooting it from slot 0.
//   -s BAUD -c DEV -i SLOT -f FILE.ihex ID    load an image into a slot of the mote on the
//                                             programming board (local programming)
//   -sf HOST:PORT -i SLOT -p IDS...           reboot the motes from a slot (slot 0: prepare)
//   -sf HOST:PORT -q IDS...                   query the images the motes hold
//   -sf HOST:PORT -i SLOT -f FILE.ihex IDS... download an image into a slot of the motes
// Over the air the tool reaches the network through the gateway's serial forwarder: it opens
// HOST:PORT, answers the forwarder's "T " greeting and sends each command as a frame (length
// byte, then the TOS message: destination, AM type, group, length, command, slot). Results are
// printed as xotap prints them; faults as "Error: ..." lines, with exit code 1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Threading;

class Xotap
{
    const int PageSize = 256;
    const byte AM_OTAP = 0x47, GROUP = 0x7d, CMD_REBOOT = 1, CMD_QUERY = 2, CMD_DOWNLOAD = 3;
    static NetworkStream sf;

    static int Main(string[] args)
    {
        string slot = null, file = null, host = null, dev = null;
        bool query = false, reboot = false;
        List<string> ids = new List<string>();
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "-s": i++; break;
                case "-c": dev = args[++i]; break;
                case "-sf": host = args[++i]; break;
                case "-i": slot = args[++i]; break;
                case "-f": file = args[++i]; break;
                case "-q": query = true; break;
                case "-p": reboot = true; break;
                default: ids.Add(args[i]); break;
            }
        }
        if (ids.Count == 0 || (host == null) == (dev == null) || (!query && slot == null) || (!query && !reboot && file == null))
            return Fail("Error: usage: xotap (-s BAUD -c DEV | -sf HOST:PORT) (-q | -i SLOT -p | -i SLOT -f FILE) IDS");
        if (host != null)
        {
            string[] hp = host.Split(':');
            try
            {
                TcpClient c = new TcpClient(hp[0], int.Parse(hp[1]));
                c.ReceiveTimeout = 5000;
                sf = c.GetStream();
                byte[] hello = new byte[2];
                if (sf.Read(hello, 0, 2) != 2 || hello[0] != 'T' || hello[1] != ' ')
                    return Fail("Error: no serial forwarder at " + host);
                sf.Write(hello, 0, 2);
            }
            catch (Exception e)
            {
                return Fail("Error: cannot reach the serial forwarder at " + host + ": " + e.Message);
            }
        }

        int done = 0;
        foreach (string id in ids)
        {
            ushort node;
            if (!ushort.TryParse(id, out node))
                return Fail("Error: " + id + " is no mote id");
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "motes", id);
            Directory.CreateDirectory(dir);
            string running = Path.Combine(dir, "running");
            bool gold = File.Exists(running) && File.ReadAllText(running).Trim() == "0";
            if (query)
            {
                Send(node, CMD_QUERY, 0);
                if (!gold)
                    return Fail("Error: mote " + id + " does not answer: it is not running the golden image");
                for (int s = 0; s < 4; s++)
                {
                    string img = Path.Combine(dir, "slot" + s + ".ihex");
                    if (File.Exists(img))
                        Console.WriteLine("Mote " + id + " slot " + s + ": " + Pages(ReadIhex(img)) + " pages" + (s == 0 ? " (golden image)" : ""));
                    else
                        Console.WriteLine("Mote " + id + " slot " + s + ": empty");
                }
            }
            else if (reboot)
            {
                if (!File.Exists(Path.Combine(dir, "slot" + slot + ".ihex")))
                    return Fail("Error: mote " + id + " has no image in slot " + slot);
                Send(node, CMD_REBOOT, byte.Parse(slot));
                File.WriteAllText(running, slot);
                Console.WriteLine("Rebooting mote " + id + " from slot " + slot);
            }
            else
            {
                if (host != null && !gold)
                    return Fail("Error: mote " + id + " is not running the golden image: prepare it first");
                if (host != null && slot == "0")
                    return Fail("Error: slot 0 holds the golden image");
                int size;
                try
                {
                    size = ReadIhex(file);
                }
                catch (Exception e)
                {
                    return Fail("Error: " + e.Message);
                }
                int pages = Pages(size);
                for (int p = 1; p <= pages; p++)
                {
                    Send(node, CMD_DOWNLOAD, byte.Parse(slot));
                    Console.WriteLine("Downloading Page " + p + " of " + pages);
                    Thread.Sleep(20);
                }
                File.Copy(file, Path.Combine(dir, "slot" + slot + ".ihex"), true);
                Console.WriteLine("Registering image " + slot + " for mote " + id);
            }
            done++;
        }
        Console.WriteLine("Finished: " + done + " motes done");
        return 0;
    }

    /// <summary>
    /// Checks an Intel HEX file record by record and returns how many data bytes it holds.
    /// </summary>
    static int ReadIhex(string file)
    {
        if (!File.Exists(file))
            throw new IOException("cannot open " + file);
        int n = 0;
        foreach (string line in File.ReadAllLines(file))
        {
            string l = line.Trim();
            if (l.Length == 0)
                continue;
            if (l[0] != ':' || l.Length < 11 || l.Length % 2 == 0)
                throw new InvalidDataException(file + " is no Intel HEX file");
            int sum = 0;
            for (int k = 1; k < l.Length; k += 2)
                sum += byte.Parse(l.Substring(k, 2), NumberStyles.HexNumber);
            int len = byte.Parse(l.Substring(1, 2), NumberStyles.HexNumber);
            if ((sum & 0xff) != 0 || l.Length != 11 + 2 * len)
                throw new InvalidDataException(file + " has a bad record: " + l);
            if (l.Substring(7, 2) == "00")
                n += len;
        }
        return n;
    }

    static int Pages(int size)
    {
        return Math.Max(1, (size + PageSize - 1) / PageSize);
    }

    static void Send(ushort node, byte cmd, byte slot)
    {
        if (sf == null)
            return;
        byte[] f = { 7, (byte)node, (byte)(node >> 8), AM_OTAP, GROUP, 2, cmd, slot };
        sf.Write(f, 0, f.Length);
    }

    static int Fail(string msg)
    {
        Console.WriteLine(msg);
        return 1;
    }
}
