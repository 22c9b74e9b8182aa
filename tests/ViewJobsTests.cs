/*
 * Drives the MoteView main form the way a user would, against a local PostgreSQL database seeded
 * with rows for nodes 62001 to 62003. The constructor seeds the rows and opens an hour-long
 * historical window ending at T, and Dispose deletes those rows and restores the unit and
 * heartbeat settings. Each test runs on the UI thread through App.Ui: it clicks menus by text path
 * with Item and Click, and it answers dialogs with a polling timer set up by Answer. After each
 * click, Pump runs the message loop until the form has caught up or a condition holds.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarveZa.lib;
using GarveZa.lib.Unit;
using Pelmetra.MoteView.app;
using Xunit;

// MoteView's Data and Health tabs, Units and Settings menus, time bar, Tools and Help as a user
// runs them (menus clicked, dialogs answered), on mda100_results and node_health of the database
// task with nodes 62001 to 62003 of the test's own, in the hour before T.
[Collection("Database")]
public class ViewJobsTests : IDisposable
{
    /// <summary>
    /// Fixed instant that ends the viewing window; all seeded timestamps are minute offsets from
    /// it.
    /// </summary>
    static readonly DateTime T = new DateTime(2031, 1, 1, 12, 0, 0);
    /// <summary>
    /// Has a leading space and a trailing semicolon, so it can sit between the table name and the
    /// next statement in a batch.
    /// </summary>
    const string Nodes = " WHERE nodeid IN (62001, 62002, 62003);";
    readonly FormMain app = App.Main;

    /// <summary>
    /// Opens a new ODBC connection for each call and returns the first column of the first row. The
    /// text may hold several statements separated by semicolons.
    /// </summary>
    static object Sql(string text, string database = "task")
    {
        using (var sql = new OdbcConnection("Driver={PostgreSQL};Server=localhost;Port=5432;Uid=tele;Database=" + database + ";"))
        {
            sql.Open();
            return new OdbcCommand(text, sql).ExecuteScalar();
        }
    }

    /// <summary>
    /// Quotes the sortable "s" form of T plus the offset, making a timestamp literal for SQL.
    /// </summary>
    static string At(int minutes) { return "'" + T.AddMinutes(minutes).ToString("s") + "'"; }

    public ViewJobsTests()
    {
        App.Ui(() =>
        {
            // For 62001, the readings at -50 and -10 minutes fall inside the window and the one at
            // +10 lies past T. So -10 is the latest in-window row: temp 520, adc2 2048. Health
            // rows for 62001 follow the same pattern at -30, -5 and +5 minutes, so -5 (quality 12)
            // is the latest.
            Sql("DELETE FROM mda100_results" + Nodes + "DELETE FROM node_health" + Nodes + "DELETE FROM motes" + Nodes
                + "INSERT INTO mda100_results (nodeid, result_time, voltage, temp, adc2) VALUES (62001, " + At(-50) + ", 400, 500, 0), (62001, "
                + At(-10) + ", 400, 520, 2048), (62001, " + At(10) + ", 400, 600, 0), (62002, " + At(-20) + ", 400, 480, 0);"
                + "INSERT INTO node_health (nodeid, result_time, quality_tx) VALUES (62001, " + At(-30) + ", 3), (62001, " + At(-5) + ", 12), (62001, " + At(5) + ", 15)");
            // Sets historical mode before connecting so the window set below is not moved by live
            // time.
            MVTime.Mode = MVMode.HISTORICAL;
            app.Show();
            theOdbcManager.Instance.Table = "mda100_results";
            theOdbcManager.Instance.Connect();
            app.Reconnect();
            // The window is [T-1h, T]. ForceRefresh and Pump then load NodeData before any test
            // reads it.
            MVTime.StartTime = T.AddHours(-1);
            MVTime.EndTime = T;
            app.ForceRefresh();
            Pump();
        });
    }

    /// <summary>
    /// Runs after every test, passing or failing, so the next test starts with no test nodes and
    /// with Celsius, standard units and the FIRST heartbeat mode.
    /// </summary>
    public void Dispose()
    {
        App.Ui(() =>
        {
            Sql("DELETE FROM mda100_results" + Nodes + "DELETE FROM node_health" + Nodes + "DELETE FROM motes" + Nodes);
            Units.TempType = UnitType.TEMP_C;
            Units.VoltageType = Units.BatteryType = Units.PowsumType = Units.PhotoCType = Units.QualityType = UnitType.ALL_STD;
            MVSettings.HeartMode = MVHeartBeat.FIRST;
        });
    }

    /// <summary>
    /// Always runs at least 20 rounds of DoEvents plus a 10 ms sleep, about 0.2 s. After that it
    /// stops once until returns true, or after 300 rounds (about 3 s). until is not called during
    /// the first 20 rounds.
    /// </summary>
    static void Pump(Func<bool> until = null)
    {
        for (int i = 0; i < 300 && (i < 20 || (until != null && !until())); i++)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
    }

    /// <summary>
    /// Walks the main menu one level per string, taking the first item whose text starts with it.
    /// First throws if no item at a level matches.
    /// </summary>
    MenuItem Item(params string[] path)
    {
        Menu menu = app.Menu;
        foreach (string text in path)
            menu = menu.MenuItems.Cast<MenuItem>().First(i => i.Text.StartsWith(text));
        return (MenuItem)menu;
    }

    void Click(params string[] path) { Item(path).PerformClick(); Pump(); }

    // Answers the next dialog that find gives, once it shows.
    static void Answer(Func<Form> find, Action<Form> act)
    {
        // Ticks on the UI thread every 50 ms. It must be armed before the Click that opens the
        // dialog, so it is already polling when the dialog appears.
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            Form f = find();
            // Keeps polling while find returns null or an invisible form, so the timer can be
            // armed before the dialog exists.
            if (f == null || !f.Visible)
                return;
            timer.Stop();
            // Stopped before act runs, so it answers once. The finally closes the form if act left
            // it open, so the dialog never hangs the test.
            try { act(f); }
            finally { if (f.Visible) f.Close(); }
        };
        timer.Start();
    }

    /// <summary>
    /// Single throws unless the table holds exactly one row for the node, which checks the
    /// one-row-per-node rule.
    /// </summary>
    static DataRow Row(DataTable table, int node) { return table.Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["Id"]) == node); }

    [Fact]
    public void DataTabHoldsTheLatestRowPerNodeOfTheWindowInTheChosenUnitSortedByAHeaderClick()
    {
        App.Ui(() =>
        {
            // Reads the Celsius value first, so the Fahrenheit check compares against whatever
            // conversion the app applies to raw 520.
            Click("Units", "Temperature", "Celsius");
            double celsius = (double)Row(app.NodeData, 62001)["temp"];
            Click("Units", "Temperature", "Fahrenheit");
            DataRow row = Row(app.NodeData, 62001);
            // The -10 reading is chosen; the +10 row past T must not win even though it is later.
            Assert.Equal(T.AddMinutes(-10), row["Time"]);
            Assert.Equal(celsius * 9 / 5 + 32, (double)row["temp"], 6);

            // Selects the tab holding the grid, so the grid is laid out and its cell bounds are
            // real.
            DataGrid grid = app.dataGridGui1.Controls.OfType<DataGrid>().Single();
            ((TabControl)app.dataGridGui1.Parent.Parent).SelectedTab = (TabPage)app.dataGridGui1.Parent;
            Pump();
            int column = grid.TableStyles[0].GridColumnStyles.IndexOf(grid.TableStyles[0].GridColumnStyles["temp"]);
            // Row 0's temp cell; 5 px above its top edge lands on the column header.
            System.Drawing.Rectangle cell = grid.GetCellBounds(0, column);
            foreach (string order in new[] { "62002 62001", "62001 62002" })
            {
                // Raises a left mouse-up on the temp header through reflection, as a header click
                // would.
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y - 5, 0) });
                // Triggers the refresh that shows the new order in the data view.
                app.dataGridGui1.LiveUpdate();
                Pump();
                // The first click sorts ascending (62002 at 480 before 62001 at 520), and the
                // second reverses it.
                Assert.Equal(order, string.Join(" ", ((DataView)grid.DataSource).Cast<DataRowView>().Select(r => r["Id"])));
            }

            // With another board's table open, a MEP row's pressure converts as an MTS400 row's.
            var mep = new DataTable();
            var mts = new DataTable();
            foreach (string name in new[] { "nodeid", "pressure", "temp_pr" }) mep.Columns.Add(name);
            foreach (string name in new[] { "nodeid", "press", "prtemp" }) mts.Columns.Add(name);
            // The same raw values under the MTS400 and MEP column names must give equal pressure
            // to six places.
            Assert.Equal(Units.Create("press").ConvertRaw(mts.Rows.Add(62003, 20000, 26000)),
                Units.Create("pressure").ConvertRaw(mep.Rows.Add(62003, 20000, 26000)), 6);
        });
    }

    [Fact]
    public void UnitsMenuShowsTheSavedUnitOfEveryGroupAndSettingsTakeEffect()
    {
        App.Ui(() =>
        {
            // Sets three groups to raw directly; Reconnect rebuilds the menu, whose check marks
            // must then reflect these saved values.
            Units.BatteryType = Units.PowsumType = Units.PhotoCType = UnitType.ALL_RAW;
            app.Reconnect();
            Assert.All(new[] { "Battery", "Power Sum", "PhotoC" }, group => Assert.True(Item("Units", group, "Raw Units").Checked));
            Assert.False(Item("Units", "Battery", "Voltage").Checked);
            // The menu click itself must change the global heartbeat setting.
            Click("Settings", "General", "Heartbeat", "Display All");
            Assert.Equal(MVHeartBeat.AlWAYS, MVSettings.HeartMode);
        });
    }

    [Fact]
    public void TimeBarScrollsToTheFirstTimeAndPlayMovesTheWindowByTheStep()
    {
        App.Ui(() =>
        {
            Control bar = app.Controls.Find("guiTimeBar1", true).Single();
            // Invokes the time bar's private scroll handler directly, with a null sender, to act
            // as the scroll bar.
            Action<ScrollEventType, int> scroll = (type, value) => bar.GetType().GetMethod("hScrollBar1_Scroll", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(bar, new object[] { null, new ScrollEventArgs(type, value) });
            Button play = (Button)bar.Controls.Find("buttonPlay", true)[0];
            // Scrolling to position 0 puts the window's end at the earliest reading.
            scroll(ScrollEventType.EndScroll, 0);
            DateTime first = MVTime.FirstTime;
            Assert.Equal(first, MVTime.EndTime);
            // m_step is in seconds; 600 moves the window 10 minutes per play tick.
            FormTimeInterval.m_step = 600;
            play.PerformClick();
            // Waits until play has moved the end at least once; pause and restoring the step keep
            // it from moving further.
            Pump(() => MVTime.EndTime != first);
            ((Button)bar.Controls.Find("buttonPause", true)[0]).PerformClick();
            FormTimeInterval.m_step = 60;
            // The end has advanced exactly 600 s and the start stays one hour behind it, so the
            // window length is kept.
            Assert.Equal((first.AddSeconds(600), first.AddSeconds(600).AddHours(-1)), (MVTime.EndTime, MVTime.StartTime));
            // Play to the last reading, then one step back stays within the readings.
            FormTimeInterval.m_step = int.MaxValue;
            // With an unbounded step, play must stop at LastTime, which is what Pump waits for.
            play.PerformClick();
            Pump(() => MVTime.EndTime == MVTime.LastTime);
            FormTimeInterval.m_step = 60;
            // One small step back from the current position must move the end earlier than
            // LastTime.
            scroll(ScrollEventType.SmallDecrement, ((HScrollBar)bar.Controls.Find("hScrollBar1", true)[0]).Value - 1);
            Assert.True(MVTime.EndTime < MVTime.LastTime);
        });
    }

    [Fact]
    public void AddNodeStoresTheMote()
    {
        App.Ui(() =>
        {
            // Answers the new-mote dialog: node 62003, name "Shed", then its accept button.
            Answer(() => app.formNewMoteProp, f =>
            {
                f.Controls.OfType<NumericUpDown>().First().Value = 62003;
                f.Controls.OfType<TextBox>().Single().Text = "Shed";
                f.AcceptButton.PerformClick();
            });
            Click("Tools", "Add Node");
            // The name must reach the motes table, not just the form.
            Assert.Equal("Shed", Sql("SELECT name FROM motes WHERE nodeid = 62003"));
        });
    }

    [Fact]
    public void MdaCustomConversionAppliesToTheBoardsChannel()
    {
        App.Ui(() =>
        {
            customConvert mda = MDA100CustomConvert.Instance;
            // A six-point conversion named "lx" under the key "Lux", with realValue 100 at index 4
            // and 0 elsewhere.
            mda.UpdateCustomConversion(new MDAPolyConversion("lx", Enumerable.Range(0, 6).Select(i => new valuePair { realValue = i == 4 ? 100 : 0 }).ToArray(), "Lux"));
            // Maps the adc2 channel to this conversion, so the MDA Support dialog applies it when
            // closed with Done.
            mda.UpdateMapping("adc2", "Lux");
            try
            {
                Answer(() => Application.OpenForms.OfType<FormMDAConfiguration>().FirstOrDefault(),
                    f => ((Button)f.Controls.Find("btnDone", true)[0]).PerformClick());
                Click("Tools", "MDA Support");
                // Expects 125: 100 × 2048 × 2.5 / 4096, from the adc2 of 2048 in the -10 row.
                Assert.Equal(100 * 2048 * 2.5 / 4096, (double)Row(app.NodeData, 62001)["adc2"], 6);
                Assert.Equal("lx", Units.GetName("adc2"));
            }
            finally
            {
                // Restores the Voltage mapping, deletes and saves the custom conversion, and
                // resets the sensor table, so later tests see default conversions.
                mda.UpdateMapping("adc2", "Voltage");
                mda.DelCustomConvert("Lux");
                mda.SaveCustomConvert();
                ((SensorTable)theSensorTable.Instance).ResetConversions();
            }
        });
    }

    [Fact]
    public void PrintingADataTabLongerThanOnePageEndsAfterTheSecondPage()
    {
        App.Ui(() =>
        {
            // Adds 60 nodes (62101 to 62160) one minute before T. With 62001 and 62002 that gives
            // 62 rows in the window.
            Sql("INSERT INTO mda100_results (nodeid, result_time, voltage, temp) SELECT n, " + At(-1) + ", 400, 500 FROM generate_series(62101, 62160) n");
            try
            {
                app.ForceRefresh();
                // Waits until all 62 rows have loaded, or until Pump times out.
                Pump(() => app.NodeData.Rows.Count >= 62);
                int pages = 1;
                // Renders onto an 850 by 1100 bitmap with 100 px margins. Output returns true
                // while more pages remain, and the cap of 5 stops a loop that never ends.
                using (var page = new System.Drawing.Bitmap(850, 1100))
                using (var g = System.Drawing.Graphics.FromImage(page))
                    while (app.dataGridGui1.Output(g, 850, 1100, 100, 100) && pages < 5)
                        pages++;
                // 62 rows need exactly two pages at this size.
                Assert.Equal(2, pages);
            }
            finally
            {
                Sql("DELETE FROM mda100_results WHERE nodeid BETWEEN 62101 AND 62160");
            }
        });
    }

    [Fact]
    public void AnEmptyTableOpensAnEmptyWindow()
    {
        App.Ui(() =>
        {
            // LIKE copies mda100_results' columns into a table with no rows.
            Sql("DROP TABLE IF EXISTS vjempty_results; CREATE TABLE vjempty_results (LIKE mda100_results)");
            theOdbcManager.Instance.Table = "vjempty_results";
            try
            {
                // Connecting to an empty table still returns a value, and the window collapses to
                // zero length.
                Assert.NotNull(theOdbcManager.Instance.Connect());
                Assert.Equal(MVTime.EndTime, MVTime.StartTime);
            }
            finally
            {
                Sql("DROP TABLE vjempty_results");
            }
        });
    }

    [Fact]
    public void ResetDatabaseEmptiesTheTablesOfTheConnectedDatabase()
    {
        App.Ui(() =>
        {
            // A scratch database holds one motes row, so the reset has something to empty and the
            // task database is left alone.
            Sql("DROP DATABASE IF EXISTS viewjobs_reset WITH (FORCE)");
            Sql("CREATE DATABASE viewjobs_reset");
            Sql("CREATE TABLE motes (nodeid integer); INSERT INTO motes VALUES (1)", "viewjobs_reset");
            // The working directory is saved for the finally, which puts it back.
            string cwd = Environment.CurrentDirectory, dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "viewjobs_reset")).FullName;
            // Copies the connection file with the database name element pointing at the scratch
            // database, next to a copy of resetdb.cmd.
            File.WriteAllText(Path.Combine(dir, "XServeConnect.xml"), File.ReadAllText("XServeConnect.xml").Replace(">task<", ">viewjobs_reset<"));
            File.Copy("resetdb.cmd", Path.Combine(dir, "resetdb.cmd"), true);
            try
            {
                // The app reads these files from the working directory, so the reset targets the
                // scratch database.
                Environment.CurrentDirectory = dir;
                // Confirms the "Warning" dialog with its Yes button.
                Answer(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Warning"),
                    f => f.Controls.OfType<Button>().Single(b => b.Text == "Yes").PerformClick());
                Click("Tools", "Reset Database");
                // The reset may finish after the click returns, so Pump polls the row count.
                Pump(() => Convert.ToInt32(Sql("SELECT count(*) FROM motes", "viewjobs_reset")) == 0);
                Assert.Equal(0, Convert.ToInt32(Sql("SELECT count(*) FROM motes", "viewjobs_reset")));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Sql("DROP DATABASE viewjobs_reset WITH (FORCE)");
            }
        });
    }

    [Fact]
    public void HelpAboutShowsTheVersionAndAMissingManualDoesNotThrow()
    {
        App.Ui(() =>
        {
            string text = null;
            // Captures the About label before the form closes; text stays null if the dialog never
            // shows.
            Answer(() => Application.OpenForms.OfType<formAbout>().FirstOrDefault(), f => { text = ((formAbout)f).label1.Text; f.Close(); });
            Click("Help", "About");
            Assert.Contains("Version 2.0.1", text);
            Click("Help", "User's Manual");   // no manual and no viewer here: logged, not thrown
        });
    }

    [Fact]
    public void HealthTabHoldsTheLatestHealthRowPerNodeOfTheWindowInTheChosenUnit()
    {
        App.Ui(() =>
        {
            // The Health plugin's UI, read from the visualization plugin list.
            var health = (HealthGridGui)((PluginViz)app.vizPlugins.List["Health"]).UI;
            foreach (var (unit, value) in new[] { ("Engineering", 80.0), ("raw", 12.0) })
            {
                Click("Units", "Quality", unit);
                // Clearing m_results lets the Pump condition tell the fresh query result apart
                // from the old one.
                health.m_results = null;
                health.ForceRefresh();
                Pump(() => health.m_results != null && health.m_results.Tables[0].Rows.Count > 0);
                DataRow row = Row(health.m_results.Tables[0], 62001);
                // Latest in-window row is -5 minutes (raw 12); the +5 row past T is excluded.
                // Engineering units are expected to show 80.
                Assert.Equal((T.AddMinutes(-5), value), ((DateTime)row["Time"], (double)row["quality_tx"]));
            }
            // A query that fails releases the 250 ms throttle, so the next live update still runs.
            Sql("ALTER TABLE node_health RENAME TO node_health_away");
            // With the table renamed, the refresh query fails.
            try
            {
                health.m_results = null;
                health.ForceRefresh();
                // Reads the private m_updating flag through reflection and waits for it to clear,
                // showing the failure released the throttle.
                Pump(() => !(bool)typeof(HealthGridGui).GetField("m_updating", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(health));
            }
            finally
            {
                Sql("ALTER TABLE node_health_away RENAME TO node_health");
            }
            // With the table back, a live update must run and fill m_results again.
            health.LiveUpdate();
            Pump(() => health.m_results != null);
            Assert.NotNull(health.m_results);
        });
    }
}
