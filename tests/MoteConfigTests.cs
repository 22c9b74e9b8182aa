/*
 * Drives the configuration application's main form through its own handlers, reached by reflection
 * on private fields and methods, the way button clicks would. The static constructor puts bin/
 * first on PATH, builds the main form on the UI thread with bin/ as the working directory, and
 * opens a listener on port 9001 if that port is free. On and Do marshal every read and write to
 * the form's thread, and Wait polls for text that child programs write later. Firmware assembles
 * and links a small image whose data symbols the form scans and patches. Packet feeds XML packets
 * to the OTAP control to build its node tree.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Pelmetra.MoteConfig.app;
using Xunit;

/// <summary>
/// Tests in this collection run one at a time, because they share the single main form, its
/// settings and the mote files under bin/.
/// </summary>
[CollectionDefinition("MoteConfig", DisableParallelization = true)]
public class MoteConfigCollection { }

/// <summary>
/// MoteConfig runs in its own message loop; each step is done on its thread as a click would.
/// The programming board and OTAP stand-ins in bin/ keep their motes in bin/motes.
/// </summary>
[Collection("MoteConfig")]
public class MoteConfigTests
{
    /// <summary>
    /// Goes three levels up from the output directory, then into bin/.
    /// </summary>
    static readonly string Bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "bin"));
    static readonly theMainForm Main;
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    static MoteConfigTests()
    {
        // Programs the form starts are resolved through PATH, so anything in bin/ wins over
        // programs of the same name elsewhere.
        Environment.SetEnvironmentVariable("PATH", Bin + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        // On the one UI thread of the tests (App's), as every form of theirs, made in bin/ as
        // moteconfig.exe starts there.
        string bin = Bin;   // the UI thread must not wait for this class's statics
        // A lambda reading Bin on another thread would block until this static constructor ends,
        // while the constructor itself waits on App.Ui. That is why only the local copy is
        // captured.
        App.Ui(() =>
        {
            string cwd = Environment.CurrentDirectory;
            // The working directory is bin/ only while the form is made; it is then restored for
            // the rest of the tests.
            Environment.CurrentDirectory = bin;
            theMainForm.Instance.Show();
            Environment.CurrentDirectory = cwd;
        });
        // Instance is read here, on the test thread, only after the form exists.
        Main = theMainForm.Instance;
        Pelmetra.MoteConfig.lib.Utilities.AppDir = Bin;   // the gateway's stand-in in bin/xserve2/bin, as moteconfig.exe finds it
        // If the port is already bound, Start throws SocketException and the server already
        // listening there is used.
        try
        {
            // The gateway's serial forwarder, unless a gateway already serves it.
            var sf = new TcpListener(IPAddress.Loopback, 9001);
            sf.Start();
            // Each accepted socket gets the same two ASCII bytes and is left open. The thread is a
            // background thread, so it never keeps the test process alive.
            new Thread(() => { while (true) { Socket s = sf.AcceptSocket(); s.Send(Encoding.ASCII.GetBytes("T ")); } }) { IsBackground = true }.Start();
        }
        catch (SocketException) { }
    }

    /// <summary>
    /// On and Do run on the main form's thread through Invoke and block until done. On casts the
    /// returned object to T.
    /// </summary>
    static T On<T>(Func<T> f) => (T)Main.Invoke(f);
    static void Do(Action a) => Main.Invoke(a);
    /// <summary>
    /// Reads a field by name whatever its access, and throws if no such field exists.
    /// </summary>
    static object F(object o, string name) => o.GetType().GetField(name, Any).GetValue(o);
    static string Text(object o, string name) => On(() => ((Control)F(o, name)).Text);
    /// <summary>
    /// Calls an event handler directly on the UI thread with a null sender and empty arguments.
    /// </summary>
    static void Click(object o, string handler) => Do(() => o.GetType().GetMethod(handler, Any).Invoke(o, new object[] { null, EventArgs.Empty }));
    static object Call(object o, string name, params object[] a) => On(() => o.GetType().GetMethod(name, Any).Invoke(o, a));

    /// <summary>
    /// Polls every 100 ms for up to the given number of seconds (30 by default), then asserts the
    /// condition once more.
    /// </summary>
    static void Wait(Func<bool> done, int seconds = 30)
    {
        for (int i = 0; i < seconds * 10 && !done(); i++) Thread.Sleep(100);
        Assert.True(done());
    }

    /// <summary>
    /// The file chooser's own steps after a file is picked: the firmware's symbols are scanned.
    /// </summary>
    static void Select(object ctrl, string file)
    {
        Do(() =>
        {
            ((Control)F(ctrl, "txtUploadFile")).Text = file;
            // Controls without a bUISPSuccess field are skipped by the null-conditional call.
            ctrl.GetType().GetField("bUISPSuccess", Any)?.SetValue(ctrl, true);
            FieldInfo cur = ctrl.GetType().GetField("currentOperation", Any);
            // currentOperation is set to 1, converted to the field's enum type when the field is
            // an enum.
            cur.SetValue(ctrl, cur.FieldType.IsEnum ? Enum.ToObject(cur.FieldType, 1) : 1);
            ctrl.GetType().GetMethod("scanSegment", Any).Invoke(ctrl, new object[] { file });
        });
    }

    /// <summary>
    /// A MicaZ XMesh firmware image built with binutils-avr; its mote ID is 1.
    /// </summary>
    static string Firmware()
    {
        // Each call gets a new directory named from a GUID, so images from different tests never
        // collide.
        string dir = Path.Combine(Path.GetTempPath(), "mcfw" + Guid.NewGuid().ToString("N")), s = Path.Combine(dir, "app.s");
        Directory.CreateDirectory(dir);
        var src = new StringBuilder("main: rjmp main\n.data\n");
        // Each symbol becomes global, typed as an object and sized. One-byte symbols use .byte,
        // and the two-byte TOS_LOCAL_ADDRESS uses .word, so its value 1 is stored as 1 then 0.
        foreach (var (name, size, val) in new[] { ("TOS_PLATFORM", 1, 3), ("TOS_LOCAL_ADDRESS", 2, 1), ("TOS_AM_GROUP", 1, 0x7d),
            ("TOS_ROUTE_PROTOCOL", 1, 0x90), ("NBR_ADVERT_THRESHOLD", 1, 3), ("TOS_CC2420_CHANNEL", 1, 11), ("TOS_CC2420_TXPOWER", 1, 31) })
            src.Append($".global {name}\n.type {name},@object\n.size {name},{size}\n{name}: {(size == 1 ? ".byte" : ".word")} {val}\n");
        File.WriteAllText(s, src.ToString());
        // Both tools are found through PATH. Waiting for each exit ensures app.o exists before
        // linking and app.exe exists before it is returned; exit codes are not checked.
        Process.Start("avr-as", $"-mmcu=atmega128 -o {dir}/app.o {s}").WaitForExit();
        Process.Start("avr-ld", $"-m avr51 -Tdata=0x800100 -o {dir}/app.exe {dir}/app.o").WaitForExit();
        return Path.Combine(dir, "app.exe");
    }

    [Fact]
    public void BoardSettingsScanSettingsAndMessagesWindow()
    {
        ParaForm para = Main.paraForm;
        // Choosing the host radio, naming a host and then calling the OK handler must set the
        // board to "mib600" and show it in the status bar.
        Do(() =>
        {
            para.Show();
            ((RadioButton)F(para, "radioHost")).Checked = true;
            ((TextBox)F(para, "sHostName")).Text = "mib600-host";
        });
        Click(para, "button1_Click");
        Assert.Equal("mib600", Main.ctrlMoteConfig1.MCConfig.IB);
        Assert.Equal("Device: mib600; Host: mib600-host", On(() => Main.statusBarPanel3.Text));

        // The first handler, with Previous chosen, turns off loading of scan settings.
        Do(() => { Main.scanSettings.Show(); ((RadioButton)F(Main.scanSettings, "radioButtonPrevious")).Checked = true; });
        Click(Main.scanSettings, "button1_Click");
        Assert.False(Main.ctrlMoteConfig1.MCConfig.loadScanSettings);
        Do(() => { Main.scanSettings.Show(); ((RadioButton)F(Main.scanSettings, "radioButtonScan")).Checked = true; });
        // After the second handler, reopening shows Previous still selected, so that handler
        // leaves the stored choice unchanged. A final call closes the dialog again.
        Click(Main.scanSettings, "button2_Click");
        Assert.True(On(() => { Main.scanSettings.Show(); return ((RadioButton)F(Main.scanSettings, "radioButtonPrevious")).Checked; }));
        Click(Main.scanSettings, "button2_Click");

        Click(Main.ctrlMoteConfig1, "btnOpenAdv_Click");
        Assert.True(On(() => Main.advBox.Visible && Main.GetMenuStatus("AdvBox")));
        // Closing the advanced box hides it and clears its menu check without disposing it, so it
        // can be shown again.
        Do(() => Main.advBox.Close());
        Assert.False(On(() => Main.advBox.Visible || Main.GetMenuStatus("AdvBox")));
        Assert.False(Main.advBox.IsDisposed);
    }

    [Fact]
    public void SettingsFileHoldsOnlyTheLastSave()
    {
        var c = Main.ctrlMoteConfig1;
        string dir = Path.Combine(Path.GetTempPath(), "mcset" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        // WorkingDir points at a fresh temporary directory, so the saves never touch the settings
        // in bin/.
        typeof(Pelmetra.MoteConfig.lib.CtrlMoteConfig).GetField("WorkingDir", Any).SetValue(c, dir);
        // The long host name goes first. The shorter second save must leave nothing of the first
        // in the file, or the load will not give "gw".
        c.MCConfig.HOST = "a-rather-long-gateway-host-name";
        c.SettingsSave();
        c.MCConfig.HOST = "gw";
        c.SettingsSave();
        c.MCConfig.HOST = "other";
        c.SettingsLoad();
        Assert.Equal("gw", c.MCConfig.HOST);
    }

    [Fact]
    public void LocalProgrammingPatchesUploadsAndReadsFuses()
    {
        var c = Main.ctrlMoteConfig1;
        c.MCConfig.IB = "mib600";
        c.MCConfig.DelugeMode = "DISABLE";
        Select(c, Firmware());
        // The scan reads the image's symbols. The RF power shown is the TOS_CC2420_TXPOWER value
        // 31 that Firmware writes.
        Wait(() => Text(c, "textBoxPlatform") == "MicaZ" && Text(c, "MoteUtilMessage").Contains("RF Power: 31"));
        Assert.Equal("2420", Text(c, "textBoxRadioBand"));

        // Mote ID 3 replaces the ID 1 built into the image when it is uploaded.
        Do(() => ((NumericUpDown)F(c, "numMoteID")).Value = 3);
        Click(c, "buttonUISPProg_Click");
        // The upload is given up to 120 s.
        Wait(() => Text(c, "MoteUtilMessage").Contains("Uploading SUCCESSFUL!"), 120);
        byte[] flash = File.ReadAllBytes(Path.Combine(Bin, "motes", "board", "flash.bin"));
        // .text holds 2 bytes; .data follows: platform 3, then the mote ID set here.
        Assert.Equal(new byte[] { 0xff, 0xcf, 3, 3, 0, 0x7d }, flash.Take(6));

        Click(c, "btFuseRead_Click");
        // Both conditions are awaited so the check passes only after the fuse output has ended.
        Wait(() => Text(c, "MoteUtilMessage").Contains("Fuse High Byte     = 0xd9") && Text(c, "MoteUtilMessage").EndsWith("Operation exits.\n"));
    }

    [Fact]
    public void FileThatIsNoFirmwareIsRefused()
    {
        var c = Main.ctrlMoteConfig1;
        // A text file with an image extension, in a unique temporary path.
        string bad = Path.Combine(Path.GetTempPath(), "mcbad" + Guid.NewGuid().ToString("N") + ".exe");
        File.WriteAllText(bad, "not an image");
        Select(c, bad);
        Wait(() => Text(c, "MoteUtilMessage").EndsWith("Wrong firmware file. Please select a correct firmware."));
        // The message box is cleared first, so the text seen after the program click comes from
        // that click alone, right away and without waiting.
        Do(() => ((Control)F(c, "MoteUtilMessage")).Text = "");
        Click(c, "buttonUISPProg_Click");
        Assert.EndsWith("Wrong firmware file. Please select a correct firmware.", Text(c, "MoteUtilMessage"));
    }

    static void Packet(object otap, string node, bool golden, string parent = "0")
    {
        // Each field becomes a ParsedDataElement holding a Name and a ConvertedValue. golden sets
        // rsvp_app_type to 224, otherwise 0.
        string x = "<MotePacket>";
        foreach (var (n, v) in new[] { ("amtype", "11"), ("nodeid", node), ("parent", parent), ("voltage", "3000"), ("rsvp_app_type", golden ? "224" : "0") })
            x += $"<ParsedDataElement><Name>{n}</Name><ConvertedValue>{v}</ConvertedValue></ParsedDataElement>";
        byte[] b = Encoding.ASCII.GetBytes(x + "</MotePacket>");
        // Reading Handle creates the control's window on the UI thread if it has none yet, before
        // the packet is handed over.
        Do(() => { IntPtr h = ((Control)otap).Handle; });
        Call(otap, "XMLPacketReceived", b, b.Length);
    }

    /// <summary>
    /// The search starts at the tree's first root node. NodeColor gives Color.Empty when the node
    /// is not in the tree.
    /// </summary>
    static TreeNode Node(object otap, string node) => On(() => Find(((TreeView)F(otap, "TreeViewTopology")).Nodes[0], node));
    static Color NodeColor(object otap, string node) => On(() => Node(otap, node)?.BackColor ?? Color.Empty);

    /// <summary>
    /// Searches depth-first, checking each node before its children. The first node whose Text
    /// matches wins; the result is null if none does.
    /// </summary>
    static TreeNode Find(TreeNode n, string text)
    {
        if (n.Text == text) return n;
        foreach (TreeNode c in n.Nodes) if (Find(c, text) is TreeNode f) return f;
        return null;
    }

    [Fact]
    public void OverTheAirProgramQueryRebootPrepareAndStop()
    {
        var o = Main.ctrlOTAP1;
        string mote = Path.Combine(Bin, "motes", "1"), log = "OTAPMsgBox";
        // The mote's directory is rebuilt on every run, so no slot file or state from an earlier
        // run remains.
        if (Directory.Exists(mote)) Directory.Delete(mote, true);
        Directory.CreateDirectory(mote);
        // Mote 1 of the gateway's network, prepared for OTAP: booted from its golden image in slot 0.
        File.WriteAllText(Path.Combine(mote, "slot0.ihex"), ":00000001FF\n");
        File.WriteAllText(Path.Combine(mote, "running"), "0");

        Click(o, "btnListen_Click");
        // The base station's heartbeat blinks the root; the mote reports its golden image.
        Wait(() => NodeColor(o, "0") == Color.Violet && NodeColor(o, "1") == Color.Gold);
        Select(o, Firmware());
        Wait(() => Text(o, log).Contains("Process completed."));
        Do(() => ((TextBox)F(o, "txtSelectedNodes")).Text = "1");

        Click(o, "btnProg_Click");
        Wait(() => Text(o, log).Contains("Programming has completed."));
        // Programming node 1 must leave a second image, slot1.ihex, in the mote's directory.
        Assert.True(File.Exists(Path.Combine(mote, "slot1.ihex")));
        Click(o, "btnQuery_Click");
        Wait(() => Text(o, log).Contains("Mote 1 slot 1: 1 pages"));
        Click(o, "btnReboot_Click");
        // Rebooting switches the running slot to 1, and the node turns GreenYellow.
        Wait(() => NodeColor(o, "1") == Color.GreenYellow && File.ReadAllText(Path.Combine(mote, "running")) == "1");
        Click(o, "btnPrepare_Click");
        // Preparing writes slot 0 back to running.
        Wait(() => File.ReadAllText(Path.Combine(mote, "running")) == "0" && Text(o, log).Contains("Node preparation may take up to 1 minute."));
        Click(o, "ButtonStop_Click");
        Assert.Contains("Process is stopped.\n", Text(o, log));   // packets already on their way may follow
        // After Stop, the status bar returns to Idle.
        Assert.Equal("Idle", On(() => Main.statusBarPanel4.Text));
        Directory.Delete(mote, true);   // the gateway's mote 1 sends readings again when MoteView runs from bin/
    }

    [Fact]
    public void NodesMustBeReadyAndRangesExpand()
    {
        var o = Main.ctrlOTAP1;
        // A non-golden packet from node 8 adds it to the tree in GreenYellow.
        Packet(o, "8", false);
        Wait(() => NodeColor(o, "8") == Color.GreenYellow);
        Do(() => { ((TextBox)F(o, "txtSelectedNodes")).Text = "8"; Node(o, "8").Checked = true; });
        // A query on a checked node that was not prepared is refused with a message. The node is
        // unchecked again afterwards so later steps do not select it.
        Click(o, "btnQuery_Click");
        Do(() => Node(o, "8").Checked = false);
        Assert.Contains("Node 8 is not prepared.", Text(o, "OTAPMsgBox"));
        Do(() => ((TextBox)F(o, "txtSelectedNodes")).Text = "1,4-6,9-7,2-x");
        // Single numbers and ascending ranges expand, each with a leading space: 1, then 4-6 gives
        // 4 5 6. The reversed 9-7 and the malformed 2-x add nothing.
        Assert.Equal(" 1 4 5 6", Call(o, "getNodeSelection"));
        // Node 8 moves under its own child 9: 9 is first lifted under the root, so neither is lost.
        Packet(o, "9", false, "8");
        Wait(() => Node(o, "9")?.Parent?.Text == "8");
        Packet(o, "8", false, "9");
        Wait(() => Node(o, "8")?.Parent?.Text == "9");
        Assert.Equal("0", Node(o, "9").Parent.Text);
    }
}
