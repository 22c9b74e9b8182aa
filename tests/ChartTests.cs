using System;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarveZa.lib;
using GarveZa.lib.Data;
using GarveZa.Plugin.Graph.NI;
using GarveZa.Plugin.Scatterplot;
using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Xunit;

// The Charts and Scatterplot tabs against a result table of their own in the database task, made
// like mda100_results: node A with three rows, node B with one.
[Collection("Database")]
public class ChartTests : IDisposable
{
    const ushort A = 30011, B = 30012;
    static readonly DateTime T0 = new DateTime(2024, 5, 1, 12, 0, 0);
    static ChartTests() { theStatusBar.AddListener((n, s) => { }); theBootLog.AddListener(s => { }); }

    readonly OdbcConnection sql = new OdbcConnection("Driver={PostgreSQL};Server=localhost;Port=5432;Uid=tele;Database=task;");

    public ChartTests()
    {
        App.Ui(() =>
        {
            sql.Open();
            Run("DROP TABLE IF EXISTS charttest_results; CREATE TABLE charttest_results (LIKE mda100_results INCLUDING DEFAULTS);"
                + "INSERT INTO charttest_results (nodeid, result_time, temp, light) VALUES (30011, '2024-05-01 12:00', 500, 300),"
                + "(30011, '2024-05-01 12:10', 510, 310), (30011, '2024-05-01 14:00', 520, 320), (30012, '2024-05-01 12:05', 530, 330)");
            theOdbcManager.Instance.Table = "charttest_results";
            Assert.NotNull(theOdbcManager.Instance.Connect());
            MVTime.Mode = MVMode.HISTORICAL;
            theMoteTable.Instance.Load();
            theSensorTable.Instance.Initialize();
            theDbCache.Instance._startViewSelect = ChartTimeRange.ALL;
        });
    }

    public void Dispose()
    {
        App.Ui(() =>
        {
            Run("DROP TABLE charttest_results");
            sql.Close();
        });
    }

    void Run(string text) { new OdbcCommand(text, sql).ExecuteNonQuery(); }

    // The tab's panel on a shown form, with the given nodes checked as the node list checks them.
    // The form stays open: theDbCache keeps calling the panel.
    static T Show<T>(T panel, params ushort[] nodes) where T : UserControl, IPluginViz
    {
        foreach (MoteInfo m in theMoteTable.Instance.Values)
            m.m_flags = nodes.Contains(m.m_nodeid) ? MoteFlags.MF_PLOT : 0;
        var form = new Form { Size = new Size(800, 600) };
        panel.Dock = DockStyle.Fill;
        form.Controls.Add(panel);
        form.Show();
        panel.Initialize();
        return panel;
    }

    static void Choose(Control panel, string combo, string sensor) { ((ComboBox)panel.Controls.Find(combo, true)[0]).SelectedItem = sensor; }

    static ScatterGraph Graph(Control chart) { return (ScatterGraph)chart.Controls.Find("m_chart", true)[0]; }

    // x/y of each plot, rounded, plots apart by " | ".
    static string Points(ScatterGraph g, Func<double, object> x)
    {
        return string.Join(" | ", g.Plots.Select(p => string.Join(" ", p.GetXData().Zip(p.GetYData(), (a, b) => x(a) + "/" + Math.Round(b, 2)))));
    }

    // The query runs on a thread of theDbCache and hands over through BeginInvoke.
    static void WaitFor(string expected, Func<string> actual)
    {
        for (int i = 0; i < 250 && actual() != expected; i++) { Application.DoEvents(); Thread.Sleep(20); }
        Assert.Equal(expected, actual());
    }

    // File > Print and Export Active Tab to JPEG call these for the selected tab.
    static void PrintsAndSavesJpeg(IPluginViz panel, Color node)
    {
        var page = new Bitmap(400, 500);
        using (Graphics g = Graphics.FromImage(page))
            Assert.True(panel.PrintPage(new PrintPageEventArgs(g, new Rectangle(20, 20, 360, 460), new Rectangle(0, 0, 400, 500), null)));
        Assert.Contains(node.ToArgb(), from x in Enumerable.Range(0, 400) from y in Enumerable.Range(0, 500) select page.GetPixel(x, y).ToArgb());
        string path = Path.GetTempFileName();
        panel.SaveAsJpeg(path);
        using (Image jpeg = Image.FromFile(path))
            Assert.Equal(ImageFormat.Jpeg, jpeg.RawFormat);
        File.Delete(path);
    }

    [Fact]
    public void ChartsDrawTheCheckedNodesSensorOverTime()
    {
        App.Ui(() =>
        {
            var panel = Show(new guiChartsPanel(), A);
            Choose(panel, "ComboBoxChart1", "temp");
            ScatterGraph graph = Graph(panel.Controls.Find("m_chart1", true)[0]);
            Func<double, object> time = x => ((DateTime)DataConverter.Convert(x, typeof(DateTime))).ToString("HH:mm");
            WaitFor("12:00/24.03 12:10/24.86 14:00/25.69", () => Points(graph, time));
            Assert.Equal(new[] { "30011" }, panel.Controls.Find("m_legend", true).OfType<Legend>().Single().Items.Select(i => i.Text));
            PrintsAndSavesJpeg(panel, ((MoteInfo)theMoteTable.Instance[A]).m_color);

            // View last hour: the hour before A's last reading holds that reading alone.
            panel.MnChartPopup.MenuItems[0].PerformClick();
            WaitFor("14:00/25.69", () => Points(graph, time));

            // Live: a newer reading of A in the live table is appended to its line.
            var live = new DataSet();
            live.Tables.Add().Columns.AddRange(new[] { new DataColumn("Id"), new DataColumn("Time", typeof(DateTime)), new DataColumn("temp", typeof(double)) });
            live.Tables[0].Rows.Add("30011", T0.AddHours(3), 30.5);
            MVData.XmlconvResults = live;
            MVTime.Mode = MVMode.LIVE;
            panel.ThreadedChartPanelLiveUpdate();
            MVTime.Mode = MVMode.HISTORICAL;
            Assert.Equal("14:00/25.69 15:00/30.5", Points(graph, time));

            // Checking B in the node list adds its line.
            ((MoteInfo)theMoteTable.Instance[B]).m_flags = MoteFlags.MF_PLOT;
            panel.NodeListUpdate();
            WaitFor("14:00/25.69 15:00/30.5 | 12:05/26.52", () => Points(graph, time));
        });
    }

    [Fact]
    public void ScatterplotPairsSensorXWithSensorYPerCheckedNode()
    {
        App.Ui(() =>
        {
            var panel = Show(new guiScatterplotPanel(), A, B);
            ScatterGraph graph = Graph(panel);
            Func<string> points = () => Points(graph, x => Math.Round(x, 2));
            // With one sensor chosen, both axes show it.
            Choose(panel, "ComboBoxChart1", "temp");
            WaitFor("24.03/24.03 24.86/24.86 25.69/25.69 | 26.52/26.52", points);
            Choose(panel, "ComboBoxChart2", "light");
            WaitFor("24.03/300 24.86/310 25.69/320 | 26.52/330", points);
            PrintsAndSavesJpeg(panel, ((MoteInfo)theMoteTable.Instance[B]).m_color);
        });
    }

    [Fact]
    public void FullLineIsThinnedKeepingItsEndsAndTheOuterOfEachThree()
    {
        double[] x, y;
        guiChart.SubChart(new double[] { 0, 1, 2, 3, 4, 5, 6, 7 }, new double[] { 0, 5, 1, 9, 2, 7, 3, 0 }, out x, out y, 0);
        Assert.Equal(new double[] { 0, 2, 3, 4, 5, 7 }, x);
    }
}
