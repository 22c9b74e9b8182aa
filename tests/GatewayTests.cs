/*
 * Runs the connect wizard and the gateway controls of the main window that App started, from the
 * test thread. Ui and Ui<T> marshal every UI step onto the window's thread, while WaitFor polls
 * with sleeps off that thread. Private fields are read through F, which uses reflection. The error
 * listener appends under a lock. Dispose stops a running gateway, leaves live mode, waits until
 * the gateway is gone, deletes rows of nodes 1, 2 and 3 from T0 on, and fails if any error was
 * logged.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GarveZa.lib;
using GarveZa.Plugin.Command;
using Pelmetra.MoteView.app;
using Pelmetra.MoteView.lib;
using Xunit;

// MoteView's gateway jobs as a user runs them, in the program that App started: the gateway server's
// stand-in's simulated motes 1, 2 and 3 log to mda100_results; their rows are removed afterwards.
public class GatewayTests : IDisposable
{
    static readonly ArrayList Errors = new ArrayList();
    /// <summary>
    /// T0 is taken when the class loads. Rows at or after it count as this run's rows: Dispose
    /// deletes them, and the Data tab check requires a time of at least T0.
    /// </summary>
    static readonly DateTime T0 = DateTime.Now;
    static FormMain Main => App.Main;
    static FormConnectWizard Wizard => Main.formConnWizard;

    static GatewayTests() { theErrorLog.AddListener(s => { lock (Errors) Errors.Add(s); }); }

    public void Dispose()
    {
        Ui(() => { if (Wizard.GatewayDetect()) Wizard.GatewayStop(); Main.LiveMode = false; });
        WaitFor(() => !Wizard.GatewayDetect());
        using (var sql = new OdbcConnection("Driver={PostgreSQL};Server=localhost;Port=5432;Uid=tele;Database=task;"))
        {
            sql.Open();
            foreach (string table in new[] { "mda100_results", "node_health" })
                new OdbcCommand("DELETE FROM " + table + " WHERE nodeid IN (1, 2, 3) AND result_time >= ?", sql) { Parameters = { new OdbcParameter("t", T0) } }.ExecuteNonQuery();
        }
        string[] errors;
        lock (Errors) { errors = Errors.Cast<string>().ToArray(); Errors.Clear(); }
        Assert.True(errors.Length == 0, string.Join("\n", errors));
    }

    static void Ui(Action a) => App.Ui(a);
    /// <summary>
    /// Invoke runs f on the UI thread, blocks until it finishes, and returns its result as object,
    /// which is cast to T.
    /// </summary>
    static T Ui<T>(Func<T> f) => (T)Main.Invoke(f);

    static T F<T>(object o, string name)
    {
        // The walk starts at the runtime type and moves up through BaseType, because GetField does
        // not return private fields declared on a base class. A name that no type declares ends in
        // an exception once the chain runs out.
        for (Type t = o.GetType(); ; t = t.BaseType)
            if (t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) is FieldInfo f)
                return (T)f.GetValue(o);
    }

    static void WaitFor(Func<bool> done)
    {
        // Up to 150 polls, 100 ms apart, which is about 15 seconds; the UI thread keeps running on
        // its own in the meantime.
        for (int i = 0; i < 150 && !done(); i++) Thread.Sleep(100);
        Assert.True(done());
    }

    // File > Connect to WSN..., a mode, an alternate table or the application's, Done.
    static void Done(bool live, string table = null) => Ui(() =>
    {
        F<MenuItem>(Main, "MnFileConnect").PerformClick();
        F<RadioButton>(Wizard, live ? "rdoLive" : "rdoHistorical").PerformClick();
        F<CheckBox>(Wizard, "chkViewAlternate").Checked = table != null;
        if (table != null)
            F<ComboBox>(Wizard, "cmbDbTable").Text = table;
        // The Done handler is called directly once the mode and the table are set. A null table
        // unchecks the alternate choice, so the application's own table is used.
        Wizard.btnDone_Click(null, null);
    });

    [Fact]
    public void DoneInLiveModeStartsTheGatewayWhosePacketsRefreshTheDataTab()
    {
        Done(live: true);
        Assert.Contains("<Mode>0</Mode>", File.ReadAllText("XServeConnect.xml"));
        Assert.True(Main.LiveMode && Main.rdoGwStart.Checked && Wizard.GatewayDetect());
        // A packet of node 3 merged into the rows behind the grid, with the time it came.
        WaitFor(() => Ui(() => MVData.XmlconvResults?.Tables[0].Rows.Find(3) is DataRow r && (DateTime)r["Time"] >= T0));
        // The grid's view must sit on that very table, so merged rows show in the grid.
        Assert.Same(MVData.XmlconvResults.Tables[0], ((DataView)F<DataGrid>(Main.dataGridGui1, "m_dataGrid").DataSource).Table);
    }

    [Fact]
    public void ShellOptionStartsTheGatewayFromItsShellFolder()
    {
        CheckedListBox options = F<GarveZa.lib.Controls.FormLoggerAdv>(Wizard, "_formLoggerAdv").checkedListBox1;
        // Option 5 is checked only for this test; finally unchecks it so later tests start without
        // it.
        Ui(() => options.SetItemChecked(5, true));
        try
        {
            Done(live: true);
            // The command line of each gateway process is read from /proc to find xserve24, and a
            // socket must also open on port 9003.
            WaitFor(() => GarveZa.lib.XServe.XServeProcess.GetProcesses().Any(p => File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("xserve24"))
                && new XSocketBase().Open("127.0.0.1", 9003));
        }
        finally { Ui(() => options.SetItemChecked(5, false)); }
    }

    [Fact]
    public void StopAndStartRadiosStopAndStartTheGateway()
    {
        // Historical mode leaves the gateway stopped, so the Start radio is the one that starts
        // it.
        Done(live: false);
        Ui(() => Main.rdoGwStart.PerformClick());
        // Stop once the server answers on its XML-RPC port.
        WaitFor(() => Wizard.GatewayDetect() && Main.LiveMode && new XSocketBase().Open("127.0.0.1", 9003));
        Ui(() => Main.rdoGwStop.PerformClick());
        WaitFor(() => !Wizard.GatewayDetect());
        // Stopping the gateway must also end live mode.
        Assert.False(Main.LiveMode);
    }

    [Fact]
    public void AnEmptyAlternateTableConnects()
    {
        using (var sql = new OdbcConnection("Driver={PostgreSQL};Server=localhost;Port=5432;Uid=tele;Database=task;"))
        {
            sql.Open();
            new OdbcCommand("DROP TABLE IF EXISTS gwtest_results; CREATE TABLE gwtest_results (LIKE mts300_results INCLUDING DEFAULTS)", sql).ExecuteNonQuery();
            Done(live: false, table: "gwtest_results");
            Assert.Equal("gwtest_results", theOdbcManager.Instance.Table);
            // A second Done with no table must return the manager to mda100_results.
            Done(live: false);
            new OdbcCommand("DROP TABLE gwtest_results", sql).ExecuteNonQuery();
        }
        Assert.Equal("mda100_results", theOdbcManager.Instance.Table);
    }

    [Fact]
    public void CommandTabReachesTheMotesThroughTheGateway()
    {
        var cmd = (XCmdUserCtrl)((PluginViz)Main.vizPlugins.List["Command"]).UI;
        string Said() => Ui(() => F<RichTextBox>(cmd, "xcmdUtilMsg").Text);
        Ui(() =>
        {
            var tabs = F<TabControl>(Main, "TabControl1");
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(p => p.Text == "Command");
            F<Button>(cmd, "SetCfgBtn").PerformClick();
        });
        // Before any connection, the button must report that XServe is not running.
        WaitFor(() => Said().Contains("XServe isn't running"));

        Done(live: true);
        // The test waits until node 3 has appeared in the mote table through gateway packets
        // before sending it anything.
        WaitFor(() => theMoteTable.Instance.ContainsKey((ushort)3));
        Ui(() =>
        {
            F<TextBox>(cmd, "motecfgedit").Text = "3";
            F<Button>(cmd, "SetCfgBtn").PerformClick();
            // With all-nodes unchecked and 3 chosen in SetMote, the acknowledgement must come from
            // node 3 and name the rate typed, 3 s.
            F<CheckBox>(cmd, "CheckAllNodes").CheckState = CheckState.Unchecked;
            F<NumericUpDown>(cmd, "SetMote").Value = 3;
            F<Button>(cmd, "button1").PerformClick();
        });
        WaitFor(() => Said().Contains("Acknowledgement received from Node 3: Data Rate set to 3 s"));
        WaitFor(() => Ui(() => F<TextBox>(cmd, "txtUID").Text).StartsWith("0x"));
        // A second value of 4 must give a second acknowledgement, naming 4 s.
        Ui(() => { F<TextBox>(cmd, "motecfgedit").Text = "4"; F<Button>(cmd, "SetCfgBtn").PerformClick(); });
        WaitFor(() => Said().Contains("Acknowledgement received from Node 3: Data Rate set to 4 s"));
        Ui(() =>
        {
            // Checking all nodes addresses every node. The red LED button is on the second tab,
            // which is selected and then switched back to the first.
            F<CheckBox>(cmd, "CheckAllNodes").CheckState = CheckState.Checked;
            F<TabControl>(cmd, "tabControl1").SelectedIndex = 1;
            F<Button>(cmd, "RedSetBtn").PerformClick();
            F<TabControl>(cmd, "tabControl1").SelectedIndex = 0;
        });
        WaitFor(() => Said().Contains("Command sent to all nodes: Set Red LED ON"));
    }
}
