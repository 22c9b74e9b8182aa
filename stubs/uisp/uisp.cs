// Stand-in for the mote programming board (MIB510/MIB520 on a serial port, MIB600 on the network)
// with the mote plugged into it, driven through the uisp programmer command line that MoteConfig
// runs. The mote is kept in motes/board/ beside this program: its chip (file "part", ATmega128
// unless set), its fuses (file "fuses": low, high, extended) and its 128 KB program flash
// (flash.bin). Options are handled in uisp's order: erase, upload, fuse writes, fuse read.
//   -dprog=mib510|mib520|mib600|stk500  -dserial=DEV | -dhost=HOST [-dport=PORT]  -dpart=PART
//   --erase  --upload if=FILE.srec  --wr_fuse_l=0xNN --wr_fuse_h=0xNN --wr_fuse_e=0xNN  --rd_fuses
// An upload writes S-records into flash as the chip does: a byte can only lose bits, so flash
// must be erased before new code goes in. Faults end with an "Error..." or "Programmer is not
// responding" line and exit code 1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

class Uisp
{
    const int FlashSize = 128 * 1024;

    static int Main(string[] args)
    {
        Dictionary<string, string> opt = new Dictionary<string, string>();
        foreach (string a in args)
        {
            int eq = a.IndexOf('=');
            opt[eq < 0 ? a : a.Substring(0, eq)] = eq < 0 ? "" : a.Substring(eq + 1);
        }
        string prog;
        if (!opt.TryGetValue("-dprog", out prog) || Array.IndexOf(new[] { "mib510", "mib520", "mib600", "stk500" }, prog) < 0)
            return Fail("Error: unknown programmer -dprog=" + prog);
        if (!opt.ContainsKey(prog == "stk500" || prog == "mib600" ? "-dhost" : "-dserial"))
            return Fail("Programmer is not responding");

        string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "motes", "board");
        Directory.CreateDirectory(dir);
        string partFile = Path.Combine(dir, "part"), fuseFile = Path.Combine(dir, "fuses"), flashFile = Path.Combine(dir, "flash.bin");
        string part = File.Exists(partFile) ? File.ReadAllText(partFile).Trim() : "ATmega128";
        byte[] fuses = { 0xff, 0xd9, 0xff };
        if (File.Exists(fuseFile))
        {
            string[] f = File.ReadAllText(fuseFile).Split(new[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < 3; i++)
                fuses[i] = Convert.ToByte(f[i], 16);
        }
        byte[] flash = File.Exists(flashFile) ? File.ReadAllBytes(flashFile) : Blank();
        Console.WriteLine("Atmel AVR " + part + " is found.");

        if (opt.ContainsKey("--erase"))
        {
            flash = Blank();
            Console.WriteLine("Erasing device ...");
            Console.WriteLine("Reinitializing device");
        }
        if (opt.ContainsKey("--upload"))
        {
            string file;
            if (!opt.TryGetValue("if", out file) || !File.Exists(file))
                return Fail("Error: cannot open input file " + file);
            Console.WriteLine("Uploading: flash");
            int n = 0;
            string[] lines = File.ReadAllLines(file);
            for (int i = 0; i < lines.Length; i++)
            {
                string l = lines[i].Trim();
                if (l.Length == 0)
                    continue;
                if (l.Length < 4 || l[0] != 'S' || (l.Length - 2) % 2 != 0)
                    return Fail("Error: " + file + " line " + (i + 1) + " is no S-record");
                byte[] b = new byte[(l.Length - 2) / 2];
                for (int k = 0; k < b.Length; k++)
                    b[k] = byte.Parse(l.Substring(2 + 2 * k, 2), NumberStyles.HexNumber);
                int sum = 0;
                foreach (byte x in b)
                    sum += x;
                if (b[0] != b.Length - 1 || (sum & 0xff) != 0xff)
                    return Fail("Error: " + file + " line " + (i + 1) + " has a bad checksum");
                int alen = l[1] == '1' ? 2 : l[1] == '2' ? 3 : l[1] == '3' ? 4 : 0;
                if (alen == 0)
                    continue;
                int addr = 0;
                for (int k = 1; k <= alen; k++)
                    addr = (addr << 8) | b[k];
                for (int k = alen + 1; k < b.Length - 1; k++, addr++, n++)
                {
                    if (addr >= FlashSize)
                        return Fail("Error: address 0x" + addr.ToString("x") + " is outside the flash of " + part);
                    flash[addr] &= b[k];
                }
            }
            Console.WriteLine("(total " + n + " bytes transferred)");
        }
        string[] names = { "Low", "High", "Extended" };
        for (int i = 0; i < 3; i++)
        {
            string v;
            if (opt.TryGetValue("--wr_fuse_" + "lhe"[i], out v))
            {
                fuses[i] = Convert.ToByte(v, 16);
                Console.WriteLine("Fuse " + names[i] + " Byte set to 0x" + fuses[i].ToString("x2"));
            }
        }
        if (opt.ContainsKey("--rd_fuses"))
        {
            Console.WriteLine("Fuse Low Byte      = 0x" + fuses[0].ToString("x2"));
            Console.WriteLine("Fuse High Byte     = 0x" + fuses[1].ToString("x2"));
            Console.WriteLine("Fuse Extended Byte = 0x" + fuses[2].ToString("x2"));
        }
        File.WriteAllText(fuseFile, "0x" + fuses[0].ToString("x2") + " 0x" + fuses[1].ToString("x2") + " 0x" + fuses[2].ToString("x2") + "\n");
        File.WriteAllBytes(flashFile, flash);
        return 0;
    }

    static byte[] Blank()
    {
        byte[] b = new byte[FlashSize];
        for (int i = 0; i < b.Length; i++)
            b[i] = 0xff;
        return b;
    }

    static int Fail(string msg)
    {
        Console.WriteLine(msg);
        return 1;
    }
}
