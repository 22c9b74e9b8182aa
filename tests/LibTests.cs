/*
 * Tests pieces of the lib namespace against real sockets, shell processes and WinForms controls.
 * Frame builds the length-prefixed packets that XSocketXml reads and writes. WaitFor polls for
 * results that arrive on other threads. The socket test feeds two packets in one send and then one
 * packet split across two sends. The ProcessCaller tests run /bin/sh and record which end event
 * fires, the alert test round-trips condition texts and traces logged texts through the pop-up
 * action, and the list view test drives clicks and in-place edits through a subclass that exposes
 * its mouse handler.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using GarveZa.lib;
using GarveZa.lib.Alert;
using Xunit;

public class LibTests
{
    /// <summary>
    /// Puts the length of the ASCII bytes in front of them as a 4-byte int in the machine's byte
    /// order. For "&lt;a/&gt;" that is 4 length bytes holding 4, then the 4 document bytes, 8 bytes
    /// in all.
    /// </summary>
    static byte[] Frame(string xml)
    {
        byte[] b = Encoding.ASCII.GetBytes(xml);
        byte[] f = new byte[4 + b.Length];
        BitConverter.GetBytes(b.Length).CopyTo(f, 0);
        b.CopyTo(f, 4);
        return f;
    }

    /// <summary>
    /// Polls up to 100 times, 50 ms apart (about 5 s), then asserts once more, so a result that
    /// lands after the last poll still passes.
    /// </summary>
    static void WaitFor(Func<bool> done)
    {
        for (int i = 0; i < 100 && !done(); i++) Thread.Sleep(50);
        Assert.True(done());
    }

    [Fact]
    public void XSocketXmlFramesPackets()
    {
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        var sock = new XSocketXml();
        var got = new List<string>();
        // The notify callback runs off the test thread, so every access to got takes its lock.
        sock._rxClientNotify += p => { lock (got) got.Add(Encoding.ASCII.GetString(p)); };
        Assert.False(sock.Connected);
        Assert.True(sock.Open("127.0.0.1", port));
        Socket server = listener.AcceptSocket();

        // Two documents wait in the socket before reading starts, so one read gets both.
        var both = new List<byte>(Frame("<b>1</b>"));
        both.AddRange(Frame("<c/>"));
        server.Send(both.ToArray());
        Thread.Sleep(100);
        // Write puts the length before the document and starts reading the replies.
        sock.Write(Encoding.ASCII.GetBytes("<a/>"));
        byte[] rx = new byte[8];
        // Exactly 8 bytes must arrive: the 4-byte length and the 4 bytes of "<a/>".
        Assert.Equal(8, server.Receive(rx));
        Assert.Equal(Frame("<a/>"), rx);
        WaitFor(() => { lock (got) return got.Count == 2; });

        byte[] split = Frame("<?xml version='1.0'?><d>split</d>");
        // The first 6 bytes are the whole length and 2 document bytes. The reader must keep that
        // partial frame until the rest comes 200 ms later, then deliver one document.
        server.Send(split, 0, 6, SocketFlags.None);
        Thread.Sleep(200);
        server.Send(split, 6, split.Length - 6, SocketFlags.None);
        WaitFor(() => { lock (got) return got.Count == 3; });
        Assert.Equal(new[] { "<b>1</b>", "<c/>", "<?xml version='1.0'?><d>split</d>" }, got);
        Assert.True(sock.Close());
        server.Close();
        listener.Stop();
        // With the listener stopped nothing accepts on the port, so Open reports false instead of
        // throwing.
        Assert.False(new XSocketBase().Open("127.0.0.1", port));
    }

    static ProcessCaller Caller(string args, List<string> ends)
    {
        // Every process runs through /bin/sh. The three end events append to ends under its lock
        // because they are raised off the test thread.
        var pc = new ProcessCaller(null) { FileName = "/bin/sh", Arguments = args, SleepTime = 50 };
        pc.Completed += (s, e) => { lock (ends) ends.Add("Completed"); };
        pc.Cancelled += (s, e) => { lock (ends) ends.Add("Cancelled"); };
        pc.Failed += (s, e) => { lock (ends) ends.Add("Failed"); };
        return pc;
    }

    [Fact]
    public void ProcessCallerCollectsOutputAndCompletes()
    {
        var lines = new List<string>();
        var ends = new List<string>();
        ProcessCaller pc = Caller("-c \"echo one; echo two >&2; echo three; sleep 0.5\"", ends);
        pc.StdOutReceived += (s, e) => { lock (lines) lines.Add(e.Text); };
        pc.StdErrReceived += (s, e) => { lock (lines) lines.Add("err:" + e.Text); };
        pc.Start();
        // Waits for both an end event and all three lines, since output and completion arrive
        // separately.
        WaitFor(() => { lock (ends) lock (lines) return ends.Count > 0 && lines.Count == 3; });
        Assert.Equal(new[] { "Completed" }, ends);
        lock (lines)
        {
            // Standard output must keep its order. The stderr line is only checked for presence,
            // because its place among the others is not fixed.
            Assert.Equal(new[] { "one", "three" }, lines.FindAll(l => !l.StartsWith("err:")));
            Assert.Contains("err:two", lines);
        }
    }

    [Fact]
    public void ProcessCallerCancelsAndFails()
    {
        var ends = new List<string>();
        ProcessCaller pc = Caller("-c \"sleep 20\"", ends);
        pc.Start();
        // Cancelling only after the process exists makes the outcome Cancelled rather than a race
        // with startup.
        WaitFor(() => pc.GetProcess() != null);
        pc.CancelAndWait();
        Assert.Equal(new[] { "Cancelled" }, ends);

        ends.Clear();
        // A program that cannot be started must raise Failed and neither of the other ends.
        pc = Caller("", ends);
        pc.FileName = "/nonexistent/program";
        pc.Start();
        WaitFor(() => { lock (ends) return ends.Count > 0; });
        Assert.Equal(new[] { "Failed" }, ends);
    }

    [Fact]
    public void AlertConditionAndActionRoundTrip()
    {
        var conds = new Dictionary<string, Condition> {
            { "=", Condition.AC_EQUAL }, { "<", Condition.AC_LESS }, { "<=", Condition.AC_LESS_EQUAL },
            { ">", Condition.AC_GREATER }, { ">=", Condition.AC_GREATER_EQUAL }, { "", Condition.AC_NONE } };
        // Each text must parse to its Condition, and ToString must give the same text back,
        // including the empty text as AC_NONE.
        foreach (var c in conds)
        {
            var ac = new AlertCondition(c.Key);
            Assert.Equal(c.Value, ac.Condi);
            Assert.Equal(c.Key, ac.ToString());
        }

        Assert.Null(AlertActionFactory.GetAction(""));
        Assert.Equal("Send Alert Email", AlertActionFactory.GetAction("Send Alert Email").ToString());
        IAlertAction popup = AlertActionFactory.GetAction("Pop-up Alert Form");
        Assert.Equal("Pop-up Alert Form", popup.ToString());

        // The texts logged in one check are shown when the rule fires; cleared ones are not.
        var shown = new List<string>();
        ActionForm status = theAlertStatusForm.GetInstance();
        // Records the status form's text each time it is shown. The handler is removed afterwards
        // because the form is a shared instance.
        SendString h = () => shown.Add(status.ShowString);
        status.ShowStr += h;
        popup.LogInfo("old");
        popup.ClearInfo();
        popup.LogInfo("a ");
        popup.LogInfo("b");
        // Firing with an empty argument shows the logged texts joined as logged: "a " + "b" = "a
        // b". Firing again with "c" shows only "c", so nothing logged stays behind after the first
        // firing.
        popup.DoAction("");
        popup.DoAction("c");
        status.ShowStr -= h;
        Assert.Equal(new[] { "a b", "c" }, shown);
    }

    [Fact]
    public void ListViewExEditsInPlace()
    {
        App.Ui(() =>
        {
            using (var form = new Form())
            {
                var list = new ClickList { View = View.Details, Dock = DockStyle.Fill };
                list.Columns.Add("A", 60);
                list.Columns.Add("B", 60);
                var item = list.Items.Add(new ListViewItem(new[] { "1", "old" }));
                var box = new TextBox { Visible = false };
                form.Controls.Add(box);
                form.Controls.Add(list);
                form.Show();

                var clicked = new List<int>();
                list.SubItemClicked += (s, e) => clicked.Add(e.SubItem);
                // Columns are 60 px wide, so x = Left + 90 lands in column B (sub-item 1) and x =
                // Left + 10 lands in column A (sub-item 0).
                Rectangle row = item.Bounds;
                list.Click(row.Left + 90, row.Top + row.Height / 2);
                list.Click(row.Left + 10, row.Top + row.Height / 2);
                Assert.Equal(new[] { 1, 0 }, clicked);

                var ends = new List<string>();
                list.SubItemEndEditing += (s, e) => ends.Add(e.Item.SubItems[e.SubItem].Text + (e.Cancel ? " cancel" : ""));
                list.StartEditing(box, item, 1);
                Assert.True(box.Visible);
                // The box must sit at column B's left edge, 60 px into the row. Both points are
                // turned into screen coordinates because the box belongs to the form while the row
                // bounds are relative to the list.
                Assert.Equal(list.PointToScreen(new Point(row.Left + 60, row.Top)), form.PointToScreen(box.Location));
                Assert.Equal("old", box.Text);
                box.Text = "new";
                list.EndEditing(true);
                Assert.False(box.Visible);
                list.StartEditing(box, item, 1);
                box.Text = "dropped";
                // Cancelling still raises SubItemEndEditing, with Cancel set and the sub-item
                // still "new", so the dropped text is never written.
                list.EndEditing(false);
                list.EndEditing(true); // no edit open: nothing happens
                Assert.Equal(new[] { "new", "new cancel" }, ends);
            }
        });
    }

    class ClickList : ListViewEx
    {
        /// <summary>
        /// OnMouseUp is protected; this wrapper lets the test send a left click at list
        /// coordinates.
        /// </summary>
        public void Click(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
    }
}
