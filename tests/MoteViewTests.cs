using System;
using System.Data.Odbc;
using System.Linq;
using System.Windows.Forms;
using AxCTLISTLib;
using GarveZa.lib;
using Pelmetra.MoteView.app;
using Xunit;

// MoteView as its start runs it: the settings, then the main window with the first connection of
// XServeConnect.xml (mda100_results in the database task), with motes of the test's own.
[Collection("database")]
public class MoteViewTests
{
    static readonly DateTime T = new DateTime(2030, 1, 1, 12, 0, 0);

    static void Run(string text)
    {
        using (var sql = new OdbcConnection("Driver={PostgreSQL};Server=localhost;Port=5432;Uid=tele;Database=task;"))
        {
            sql.Open();
            new OdbcCommand(text, sql).ExecuteNonQuery();
        }
    }

    [Fact]
    public void StartShowsTheMotesInTheirHealthColours()
    {
        Run("DELETE FROM mda100_results WHERE nodeid IN (61001, 61002);"
            + "INSERT INTO mda100_results (nodeid, result_time, temp) VALUES (61001, '" + T.ToString("s") + "', 500), (61002, '"
            + T.AddDays(-3).ToString("s") + "', 500)");
        try
        {
            FormMain app = theMainForm.Instance;
            app.Initialize();
            app.Show();
            app.InitializeGUI();   // what the first Show's OnLoad runs, again if another test showed it first
            Application.DoEvents();

            AxctList list = app.NodeList1.Controls.OfType<AxctList>().Single();
            var rows = Enumerable.Range(0, list.ListCount())
                .ToDictionary(i => list.get_ListColumnText(i, 2), i => list.get_ListColumnPicture(i, 1));
            Assert.Equal(2, rows["Node 61001"]);   // GREEN: the latest reading
            Assert.Equal(6, rows["Node 61002"]);   // RED: three days older
            Assert.NotNull(app.vizPlugins.List["Health"]);
            app.Hide();
        }
        finally
        {
            Run("DELETE FROM mda100_results WHERE nodeid IN (61001, 61002)");
        }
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
        System.IO.File.Delete("MoteViewConfig.xml");
        Units.TempType = UnitType.TEMP_C;
        MVSettings.HeartMode = MVHeartBeat.FIRST;
        TimeRangeNodeList.timeRange3 = 40;
        FormTimeInterval.m_step = 60;
    }
}
