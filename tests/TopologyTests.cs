/*
 * Puts two motes in the mote table and renders the Topology tab to JPEG to check where their glow
 * rings appear. It then drags one mote with mouse events and checks the position stored in the
 * motes table, and also covers repainting and the visual properties dialog. The constructor builds
 * the window on the UI thread; Dispose closes it, empties the mote table and deletes both motes'
 * rows from the database.
 */
using System;
using System.Collections;
using System.Data.Odbc;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GarveZa.lib;
using GarveZa.Plugin.Topology;
using Xunit;


// The Topology tab in a window whose map is 1000 x 500 pixels (one pixel per map unit across,
// half a pixel down), with two motes of its own; their rows in the mote table go afterwards.
public class TopologyTests : IDisposable
{
    /// <summary>
    /// Node ids used only by these tests, so the cleanup deletes nothing else.
    /// </summary>
    const ushort A = 60021, B = 60022;
    Form form;
    MoteMapGui gui;
    MoteMap map;

    public TopologyTests()
    {
        App.Ui(() =>
        {
            form = new Form { ClientSize = new Size(1108, 500) };
            gui = new MoteMapGui { Dock = DockStyle.Fill };
            form.Controls.Add(gui);
            form.Show();
            map = (MoteMap)gui.Controls.Find("MoteMap1", true)[0];
            theMoteTable.Instance.Clear();
            // A's parent is B. Because y is halved, A stands at pixel (200, 150) and B at (700,
            // 400).
            theMoteTable.Instance[A] = new MoteInfo { m_nodeid = A, m_x = 200, m_y = 300, m_parent = B };
            theMoteTable.Instance[B] = new MoteInfo { m_nodeid = B, m_x = 700, m_y = 800 };
        });
    }

    public void Dispose()
    {
        App.Ui(() =>
        {
            form.Close();
            theMoteTable.Instance.Clear();
            Sql("DELETE FROM motes WHERE nodeid IN (60021, 60022)");
        });
    }

    /// <summary>
    /// Opens a new ODBC connection per call. ExecuteScalar returns the first column of the first
    /// row.
    /// </summary>
    static object Sql(string text)
    {
        using var sql = new OdbcConnection("Driver={PostgreSQL};Server=localhost;Port=5432;Uid=tele;Database=task;");
        sql.Open();
        return new OdbcCommand(text, sql).ExecuteScalar();
    }

    /// <summary>
    /// Calls MoteMap's protected mouse handler by name with the left button at map pixel (x, y).
    /// </summary>
    void Mouse(string name, int x, int y)
    {
        typeof(MoteMap).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(map, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
    }

    // The JPEG stretches the map over the whole tab, 1108 wide: a mote's gray glow ring lies
    // 16 map pixels left of its centre.
    static bool Glow(Bitmap jpeg, int x, int y)
    {
        // For A at (200, 300): x = (200 − 16) × 1.108 = 203.87, truncated to 203, and y = 150. A
        // pixel counts as glow when its red is below 170 and its red and blue differ by less than
        // 30.
        Color c = jpeg.GetPixel((int)((x - 16) * 1.108), y / 2);
        return c.R < 170 && Math.Abs(c.R - c.B) < 30;
    }

    [Fact]
    public void MapDrawsTheMotesWhereTheyStandAndADragStoresTheNewPlace()
    {
        App.Ui(() =>
        {
            string path = Path.GetTempFileName();
            gui.SaveAsJpeg(path);
            using (var jpeg = new Bitmap(path))
                Assert.True(Glow(jpeg, 200, 300) && Glow(jpeg, 700, 800) && !Glow(jpeg, 400, 100));

            // Pressing at A's pixel (200, 150) and releasing at (400, 50) stores 400 across and 50
            // × 2 = 100 down.
            Mouse("OnMouseDown", 200, 150);
            Mouse("OnMouseMove", 300, 100);
            Mouse("OnMouseMove", 400, 50);
            Mouse("OnMouseUp", 400, 50);
            Assert.Equal("400,100", Sql("SELECT x || ',' || y FROM motes WHERE nodeid = 60021"));

            gui.SaveAsJpeg(path);
            using (var jpeg = new Bitmap(path))
                Assert.True(Glow(jpeg, 400, 100) && !Glow(jpeg, 200, 300));
            File.Delete(path);
        });
    }

    [Fact]
    public void RefreshOfTheTabRepaintsTheMap()
    {
        App.Ui(() =>
        {
            int paints = 0;
            map.Paint += (s, e) => paints++;
            // Pending paints are flushed and the count is reset first, so only paints caused by
            // Refresh are counted.
            Application.DoEvents();
            paints = 0;
            gui.Refresh();
            Application.DoEvents();
            Assert.True(paints > 0);
        });
    }

    // An adc channel's range is the voltage range of the configuration, where the map reads it.
    [Fact]
    public void VisualPropertiesStoreTheSensorsRangeUnderItsConfigurationName()
    {
        App.Ui(() =>
        {
            theSensorTable.Instance.m_querySensors = new ArrayList { "adc3" };
            SensorInfo info = new SensorInfo { m_name = "adc3" };
            theSensorTable.Instance["adc3"] = info;
            var config = new ConfigInfoPluginGuiMoteMap();
            // Changing the maximum and accepting must store 3.1 as both the configuration's
            // voltage maximum and the sensor's maximum, leave the minimum at 2.4 and keep draw
            // style 3.
            var fm = new FormVisualProperties(ref config) { m_motemapSensorIndex = 1, m_drawMotestyle = 3 };
            fm.Shown += (s, e) =>
            {
                ((TextBox)typeof(FormVisualProperties).GetField("textMax", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fm)).Text = "3.1";
                ((Button)fm.AcceptButton).PerformClick();
            };
            Assert.Equal(DialogResult.OK, fm.ShowDialog());
            // The sensor is removed before the assertion, so a failing assertion cannot leave it
            // in the shared table.
            theSensorTable.Instance.Remove("adc3");
            Assert.Equal((3.1, 2.4, 3.1, 3), (config.voltage_maxColor, config.voltage_minColor, info.m_maxValue, fm.m_drawMotestyle));
        });
    }
}
