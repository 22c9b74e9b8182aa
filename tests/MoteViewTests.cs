using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AxCTLISTLib;
using GarveZa.lib;
using Pelmetra.MoteView.app;
using Xunit;

// The tests share the program's singletons (main form, database manager, times): none run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// MoteView started once for all the tests, as its Main starts it: the settings, then the main window on
// a UI thread of its own, in a working folder holding the first connection of XServeConnect.xml
// (mda100_results in the database task) and the gateway server's stand-in (bin/xserve2/bin, and
// bin/xserve24/bin for the shell start). Two motes of its own are in the table at the start; the node
// list as it stood then is kept in StartRows.
static class App
{
    public static readonly DateTime T = new DateTime(2040, 1, 1, 12, 0, 0);
    public static Dictionary<string, short> StartRows;
    public static readonly FormMain Main = Start();

    static bool stuck;

    // Runs on the UI thread; what it throws is thrown here. A UI thread held by a dialog that nothing
    // closes fails this test within minutes and the tests after it at once, so that the run ends.
    public static void Ui(Action a)
    {
        Exception error = null;
        if (stuck || !Main.BeginInvoke(new Action(() => { try { a(); } catch (Exception e) { error = e; } }))
                .AsyncWaitHandle.WaitOne(TimeSpan.FromMinutes(3)))
        {
            stuck = true;
            throw new TimeoutException("the UI thread is held");
        }
        if (error != null)
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
    }

    public static void Sql(string text, params object[] values)
    {
        using (var sql = new OdbcConnection("Driver={PostgreSQL};Server=localhost;Port=5432;Uid=tele;Database=task;"))
        {
            sql.Open();
            var command = new OdbcCommand(text, sql);
            foreach (object value in values)
                command.Parameters.Add(new OdbcParameter { Value = value });
            command.ExecuteNonQuery();
        }
    }

    static FormMain Start()
    {
        string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../..")) + "/", dir = Path.GetTempPath() + "mv-test/";
        foreach (string server in new[] { "xserve2", "xserve24" })
        {
            Directory.CreateDirectory(dir + server + "/bin");
            File.Copy(root + "bin/" + server + "/bin/xserve.exe", dir + server + "/bin/xserve.exe", true);
        }
        File.Copy(root + "Pelmetra.MoteView/XServeConnect.xml", dir + "XServeConnect.xml", true);
        File.Copy(root + "Pelmetra.MoteView/resetdb.cmd", dir + "resetdb.cmd", true);
        Environment.CurrentDirectory = dir;
        Sql("DELETE FROM mda100_results WHERE nodeid IN (61001, 61002);"
            + "INSERT INTO mda100_results (nodeid, result_time, temp) VALUES (61001, ?, 500), (61002, ?, 500)", T, T.AddDays(-3));
        var shown = new ManualResetEvent(false);
        var rows = new Dictionary<string, short>();   // filled on the UI thread, which must not touch App's statics
        new Thread(() =>
        {
            FormMain app = theMainForm.Instance;
            app.Shown += (s, e) =>
            {
                try
                {
                    AxctList list = app.NodeList1.Controls.OfType<AxctList>().Single();
                    for (int i = 0; i < list.ListCount(); i++)
                        rows[list.get_ListColumnText(i, 2)] = list.get_ListColumnPicture(i, 1);
                }
                finally { shown.Set(); }
            };
            app.Initialize();
            Application.Run(app);
        }) { IsBackground = true }.Start();
        if (!shown.WaitOne(TimeSpan.FromMinutes(3)))
            throw new TimeoutException("MoteView did not show its main window");
        StartRows = rows;
        Sql("DELETE FROM mda100_results WHERE nodeid IN (61001, 61002)");
        return theMainForm.Instance;
    }
}

public class MoteViewTests
{
    [Fact]
    public void StartShowsTheMotesInTheirHealthColours()
    {
        Assert.True(App.Main.Visible);
        Assert.Equal(2, App.StartRows["Node 61001"]);   // GREEN: the latest reading
        Assert.Equal(6, App.StartRows["Node 61002"]);   // RED: three days older
        Assert.NotNull(App.Main.vizPlugins.List["Health"]);
    }

    [Fact]
    public void SettingsComeBackAtTheNextStart()
    {
        Units.TempType = UnitType.TEMP_K;
        MVSettings.HeartMode = MVHeartBeat.UNSHOW;
        TimeRangeNodeList.timeRange3 = 45;
        FormTimeInterval.m_step = 15;
        new AppConfig().ConfigTreeSave();

        Units.TempType = UnitType.TEMP_C;
        MVSettings.HeartMode = MVHeartBeat.FIRST;
        TimeRangeNodeList.timeRange3 = 40;
        FormTimeInterval.m_step = 60;
        new AppConfig().ConfigTreeLoad();

        Assert.Equal((UnitType.TEMP_K, MVHeartBeat.UNSHOW, 45, 15),
            (Units.TempType, MVSettings.HeartMode, TimeRangeNodeList.timeRange3, FormTimeInterval.m_step));
        File.Delete("MoteViewConfig.xml");
        Units.TempType = UnitType.TEMP_C;
        MVSettings.HeartMode = MVHeartBeat.FIRST;
        TimeRangeNodeList.timeRange3 = 40;
        FormTimeInterval.m_step = 60;
    }
}
