/*
 * Tests the database manager's queries, exports and mote bookkeeping against a fresh copy of
 * mts300_results. A separate ODBC connection is used for setup and checks. The constructor
 * rebuilds the table with four rows: node A at 0, 10 and 120 minutes (epochs 1 to 3) and node B at
 * 5 minutes (epoch 4), each with temp 500 plus its epoch. It then points the manager at the table
 * in historical mode. Every error logged during a test lands in a static list, and Dispose fails
 * the test if the list is not empty.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using GarveZa.lib;
using GarveZa.lib.Data;
using Xunit;

// Against the PostgreSQL database task (setup.sh): a result table of its own, made like
// mts300_results, with nodes A and B; the motes' rows of those nodes are removed afterwards.
[Collection("Database")]
public class DatabaseTests : IDisposable
{
    const ushort A = 60001, B = 60002;
    /// <summary>
    /// Every row time is T0 plus a number of minutes, and the expected times in the tests are built
    /// the same way.
    /// </summary>
    static readonly DateTime T0 = new DateTime(2024, 5, 1, 12, 0, 0);
    static readonly ArrayList Errors = new ArrayList();
    /// <summary>
    /// The listener is registered only once, in the static constructor. Dispose clears the list
    /// after each test, so errors do not carry over to the next test.
    /// </summary>
    static DatabaseTests() { theErrorLog.AddListener(s => Errors.Add(s)); }

    readonly OdbcConnection sql = new OdbcConnection("Driver={PostgreSQL};Server=localhost;Port=5432;Uid=tele;Database=task;");
    readonly OdbcManager db = theOdbcManager.Instance;

    public DatabaseTests()
    {
        sql.Open();
        // The LIKE form with INCLUDING DEFAULTS copies the columns and their defaults from
        // mts300_results but none of its rows.
        Run("DROP TABLE IF EXISTS dbtest_results; CREATE TABLE dbtest_results (LIKE mts300_results INCLUDING DEFAULTS);"
            + "DELETE FROM motes WHERE nodeid IN (60001, 60002)");
        Insert(A, 0, 1); Insert(A, 10, 2); Insert(A, 120, 3); Insert(B, 5, 4);
        db.Table = "dbtest_results";
        // Connect must return a non-null result, or the test stops here.
        Assert.NotNull(db.Connect());
        MVTime.Mode = MVMode.HISTORICAL;
    }

    public void Dispose()
    {
        Run("DROP TABLE dbtest_results; DELETE FROM motes WHERE nodeid IN (60001, 60002)");
        sql.Close();
        string[] errors = Errors.Cast<string>().ToArray();
        Errors.Clear();
        Assert.Empty(errors);
    }

    void Run(string text) { new OdbcCommand(text, sql).ExecuteNonQuery(); }

    void Insert(ushort node, int minutes, int epoch)
    {
        Run("INSERT INTO dbtest_results (nodeid, result_time, epoch, temp) VALUES (" + node + ", '"
            + T0.AddMinutes(minutes).ToString("yyyy-MM-dd HH:mm:ss") + "', " + epoch + ", " + (500 + epoch) + ")");
    }

    /// <summary>
    /// The argument is the table together with any WHERE clause, for example "motes WHERE nodeid =
    /// 60001".
    /// </summary>
    int Count(string where) { return Convert.ToInt32(new OdbcCommand("SELECT count(*) FROM " + where, sql).ExecuteScalar()); }

    [Fact]
    public void LatestRowPerNodeInTheWindow()
    {
        // The one-hour window holds A's rows at 0 and 10 minutes and B's row at 5 minutes. The
        // latest rows are therefore A with epoch 2 and B with epoch 4; A's row at 120 minutes
        // falls outside the window.
        MVTime.StartTime = T0;
        MVTime.EndTime = T0.AddHours(1);
        DataTable t = db.CreateResultDataSet(db.GetLastResultInRangeCommand()).Tables[0];
        Assert.Equal("Results", t.TableName);
        Assert.Equal(new[] { "60001 2", "60002 4" },
            t.Rows.Cast<DataRow>().Select(r => r["nodeid"] + " " + r["epoch"]).OrderBy(s => s));
    }

    [Fact]
    public void FirstAndLastTimesAndDataAfterATime()
    {
        // No window is set in this test, so FirstTime and LastTime span the whole table: 0 and 120
        // minutes.
        Assert.Equal(T0, MVTime.FirstTime);
        Assert.Equal(T0.AddMinutes(120), MVTime.LastTime);
        Assert.Equal(T0.AddMinutes(5), db.GetNodeDataFirstTime(B));
        Assert.Equal(T0.AddMinutes(120), db.GetNodesLastTime(new ArrayList { A, B }));
        // A node with no rows gives DateTime(0).
        Assert.Equal(new DateTime(0), db.GetNodeDataLastTime(60003));

        // The charts' cache: the last hour of node A, then all data of the checked nodes.
        DbQueryCache cache = new DbQueryCache { _startViewSelect = ChartTimeRange.HOUR };
        // With the HOUR range, the first row returned for A is epoch 3, the row at 120 minutes.
        Assert.Equal(3, cache.dbAddNodeData(A).Tables[0].Rows[0]["epoch"]);
        theMoteTable.Instance.Load();
        ((MoteInfo)theMoteTable.Instance[A]).m_flags |= MoteFlags.MF_PLOT;
        cache._startViewSelect = ChartTimeRange.ALL;
        Assert.Equal(3, cache.dbGetChartData().Tables[0].Rows.Count);
    }

    [Fact]
    public void ExportsCsvOfAllNodesAndOfOneNodeInAWindow()
    {
        string path = Path.GetTempFileName();
        MVDataExport.delimiter = MVExportDelimiter.Comma;
        // All nodes and all times are exported: a header and four rows, with empty columns written
        // as empty fields.
        db.ExportCsv(path, true, true);
        string[] lines = File.ReadAllLines(path);
        Assert.Equal("nodeid,result_time,parent,epoch,voltage,temp,light,mic", lines[0]);
        Assert.Equal("60001,2024-05-01 12:00:00,,1,,501,,", lines[1]);
        Assert.Equal(5, lines.Length);

        MVDataExport.delimiter = MVExportDelimiter.Tab;
        // Only A between 1 and 60 minutes is exported. The row at 0 minutes is before the start
        // and the row at 120 minutes is after the end, so Single finds only the row at 10 minutes
        // with epoch 2.
        MVDataExport.node = A;
        MVDataExport.startTime = T0.AddMinutes(1);
        MVDataExport.endTime = T0.AddMinutes(60);
        db.ExportCsv(path, false, false);
        lines = File.ReadAllLines(path);
        File.Delete(path);
        Assert.Equal(new[] { "60001", "2024-05-01 12:10:00", "", "2" }, lines.Skip(1).Single().Split('\t').Take(4));
    }

    [Fact]
    public void DeletedMoteLosesItsRows()
    {
        // A motes row is added first, so DeleteMote must remove both it and A's results while B's
        // one row stays.
        Run("INSERT INTO motes (nodeid, name) VALUES (60001, 'A')");
        db.DeleteMote(A);
        Assert.Equal(0, Count("dbtest_results WHERE nodeid = 60001") + Count("motes WHERE nodeid = 60001"));
        Assert.Equal(1, Count("dbtest_results WHERE nodeid = 60002"));
    }

    [Fact]
    public void MoteTableLoadsWhatTheDatabaseHolds()
    {
        // The doubled backslash gives the SQL text a bytea hex literal of eight bytes.
        Run("INSERT INTO motes (nodeid, name, x, y, board_id, calib) VALUES (60001, 'Hall', 100, 200, 4, '\\x0102030405060708')");
        theMoteTable.Instance.Load();
        MoteInfo a = (MoteInfo)theMoteTable.Instance[A], b = (MoteInfo)theMoteTable.Instance[B];
        Assert.Equal("Hall 100 200 " + T0.AddMinutes(120), a.m_name + " " + a.m_x + " " + a.m_y + " " + a.m_time);
        // A has a motes row and data, so it is saved and has data. B has only data, so it gets the
        // default name.
        Assert.Equal(MoteFlags.MF_SAVED | MoteFlags.MF_DATA, a.m_flags);
        Assert.Equal("Node 60002", b.m_name);
        Assert.Equal(MoteFlags.MF_DATA, b.m_flags);
        Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, db.GetMEPCalibrate(A, 4));
        // The same mote asked for with board 138 instead of its stored board 4 gives null.
        Assert.Null(db.GetMEPCalibrate(A, 138));

        b.m_x = 30;
        // B had no motes row, so saving the positions must write one holding its new x and its
        // default name.
        db.SaveMotePositions();
        Assert.Equal(1, Count("motes WHERE nodeid = 60002 AND x = 30 AND name = 'Node 60002'"));
    }

    [Fact]
    public void SensorTableListsTheColumnsOfTheTable()
    {
        theSensorTable.Instance.Initialize();
        // The table holds 8 query sensors. A name that is not present, such as "nosuch", gives
        // null.
        Assert.Equal(8, theSensorTable.Instance.m_querySensors.Count);
        Assert.IsType<ConvertTemp>(((SensorInfo)theSensorTable.Instance["temp"]).m_convert);
        Assert.NotNull(theSensorTable.Instance["lightc"]);
        Assert.Null(theSensorTable.Instance["nosuch"]);
    }
}
