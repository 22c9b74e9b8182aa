using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.IO;

namespace GarveZa.lib
{
    /// <summary>
    /// Reaches the database through ODBC with the connection values below. The Get...Command
    /// methods build commands over the selected table (m_Table) with their values as parameters;
    /// the data set methods run them on this manager's connection, opening it when it is closed,
    /// one command at a time, and give null when the command fails. The shared manager
    /// (theOdbcManager) also sets the board type of the selected table and the first and last
    /// times of its readings when it connects.
    /// </summary>
    public class OdbcManager
    {
        public string m_Driver = "{PostgreSQL}";
        public string m_Server = "localhost";
        public string m_Port = "5432";
        public string m_User = "tele";
        public string m_Password = "";
        public string m_Database = "task";
        public string m_Table = "mda100_results";

        public ConnectionState m_connected = ConnectionState.Closed;
        /// <summary>
        /// Set by a connection that opened, cleared by one that failed.
        /// </summary>
        public bool m_valid = false;
        /// <summary>
        /// Cleared while the server has not answered a probe; Connect then gives null at once.
        /// </summary>
        public bool b_serverAvai = true;

        private const string k_healthTable = "node_health";
        private const string k_moteTable = "motes";

        private OdbcConnection m_connection = null;
        private readonly object m_lock = new object();

        public OdbcManager() { }

        public string Server
        {
            get { return m_Server; }
            set { m_Server = value; }
        }

        public string Database
        {
            get { return m_Database; }
            set { m_Database = value; }
        }

        public string Table
        {
            get { return m_Table; }
            set { m_Table = value; }
        }

        #region Connection
        /// <summary>
        /// Closes any open connection and opens one with the current values.
        /// </summary>
        public OdbcConnection Connect()
        {
            lock (m_lock)
            {
                Disconnect();
                if (!b_serverAvai)
                    return null;
                try
                {
                    OdbcConnection connection = new OdbcConnection("Driver=" + m_Driver + ";Server=" + m_Server
                        + ";Port=" + m_Port + ";Database=" + m_Database + ";Uid=" + m_User + ";Pwd=" + m_Password + ";");
                    connection.Open();
                    m_connection = connection;
                    m_connected = ConnectionState.Open;
                    m_valid = true;
                }
                catch (Exception e)
                {
                    theErrorLog.Msg(e);
                    m_valid = false;
                    return null;
                }

                // A private manager (the connection wizard's probe) leaves the views' state alone.
                if (this is theOdbcManager)
                {
                    MVTable.m_selectedTable = TableType(m_Table);
                    MVTime.FirstTime = ScalarTime(Command("SELECT min(result_time) FROM " + SelectedTable));
                    MVTime.LastTime = GetUpdateLastTime();
                    // The views open on the last hour of data, the window the time bar moves; an
                    // empty table has no last time (DateTime.MinValue) and no hour before it.
                    MVTime.EndTime = MVTime.LastTime;
                    MVTime.StartTime = MVTime.LastTime == DateTime.MinValue ? DateTime.MinValue : MVTime.EndTime.AddHours(-1);
                }
                return m_connection;
            }
        }

        public void Disconnect()
        {
            lock (m_lock)
            {
                if (m_connection != null)
                {
                    try { m_connection.Close(); }
                    catch (Exception e) { theErrorLog.Msg(e); }
                    m_connection = null;
                }
                m_connected = ConnectionState.Closed;
            }
        }

        /// <summary>
        /// The board of a result table, from the start of its name: "mda300_results" is an MDA300.
        /// </summary>
        private static MVTableType TableType(string table)
        {
            string name = (table == null) ? "" : table.ToLower();
            string[] prefixes = { "mep", "mts510", "mts410", "mts101", "msp410", "mda100", "mda300", "mda320", "mda325", "mda500" };
            MVTableType[] types = { MVTableType.T_MEP410, MVTableType.T_MTS510, MVTableType.T_MTS410, MVTableType.T_MTS101,
                MVTableType.T_MSP410, MVTableType.T_MDA100, MVTableType.T_MDA300, MVTableType.T_MDA320,
                MVTableType.T_XBWDA325, MVTableType.T_MDA500 };
            for (int i = 0; i < prefixes.Length; i++)
            {
                if (name.StartsWith(prefixes[i]))
                    return types[i];
            }
            return MVTableType.T_Others;
        }
        #endregion

        #region Data sets
        public DataSet CreateDataSet(OdbcCommand command)
        {
            return Fill(command, m_Table);
        }

        /// <summary>
        /// Names its table "Results", the name the grids' table styles map.
        /// </summary>
        public DataSet CreateResultDataSet(OdbcCommand command)
        {
            return Fill(command, "Results");
        }

        public DataSet CreateSet(OdbcCommand command)
        {
            return Fill(command, m_Table);
        }
        #endregion

        #region Commands
        /// <summary>
        /// The tables that hold timed readings, in a column table_name.
        /// </summary>
        public OdbcCommand GetTablesCommand()
        {
            return Command("SELECT DISTINCT table_name FROM information_schema.columns"
                + " WHERE table_schema = current_schema() AND column_name = 'result_time' ORDER BY table_name");
        }

        /// <summary>
        /// The columns of the health table, in a column attname.
        /// </summary>
        public OdbcCommand GetHealthMetricsCommand()
        {
            return GetColumnsCommand(k_healthTable);
        }

        public OdbcCommand GetLastHealthInRangeCommand()
        {
            return LastInRange(Quote(k_healthTable));
        }

        /// <summary>
        /// The latest row of each node between MVTime.StartTime and MVTime.EndTime.
        /// </summary>
        public OdbcCommand GetLastResultInRangeCommand()
        {
            return LastInRange(SelectedTable);
        }

        /// <summary>
        /// The rows of the given nodes from start on, oldest first.
        /// </summary>
        public OdbcCommand getAllNodesData(ArrayList nodeIds, DateTime start)
        {
            ArrayList values = NodeValues(nodeIds);
            values.Add(start);
            return Command("SELECT * FROM " + SelectedTable + " WHERE nodeid IN " + Marks(nodeIds.Count)
                + " AND result_time >= ? ORDER BY result_time", values.ToArray());
        }

        public OdbcCommand GetNodeDataCommand(UInt16 nodeid, DateTime start)
        {
            return Command("SELECT * FROM " + SelectedTable + " WHERE nodeid = ? AND result_time >= ? ORDER BY result_time",
                (int)nodeid, start);
        }

        internal OdbcCommand GetColumnsCommand(string table)
        {
            return Command("SELECT column_name AS attname FROM information_schema.columns"
                + " WHERE table_schema = current_schema() AND table_name = ? ORDER BY ordinal_position", table);
        }

        /// <summary>
        /// The latest row of each node in the selected table.
        /// </summary>
        internal OdbcCommand GetLastResultsCommand()
        {
            return Command("SELECT DISTINCT ON (nodeid) * FROM " + SelectedTable + " ORDER BY nodeid, result_time DESC");
        }

        internal OdbcCommand GetMotesCommand()
        {
            return Command("SELECT * FROM " + Quote(k_moteTable) + " ORDER BY nodeid");
        }
        #endregion

        #region Times
        /// <summary>
        /// DateTime(0) when the nodes have no readings.
        /// </summary>
        public DateTime GetNodesFirstTime(ArrayList nodeIds)
        {
            return ScalarTime(Command("SELECT min(result_time) FROM " + SelectedTable + " WHERE nodeid IN " + Marks(nodeIds.Count),
                NodeValues(nodeIds).ToArray()));
        }

        public DateTime GetNodesLastTime(ArrayList nodeIds)
        {
            return ScalarTime(Command("SELECT max(result_time) FROM " + SelectedTable + " WHERE nodeid IN " + Marks(nodeIds.Count),
                NodeValues(nodeIds).ToArray()));
        }

        public DateTime GetNodeDataFirstTime(UInt16 nodeid)
        {
            return ScalarTime(Command("SELECT min(result_time) FROM " + SelectedTable + " WHERE nodeid = ?", (int)nodeid));
        }

        public DateTime GetNodeDataLastTime(UInt16 nodeid)
        {
            return ScalarTime(Command("SELECT max(result_time) FROM " + SelectedTable + " WHERE nodeid = ?", (int)nodeid));
        }

        /// <summary>
        /// The time of the latest reading in the selected table.
        /// </summary>
        public DateTime GetUpdateLastTime()
        {
            return ScalarTime(Command("SELECT max(result_time) FROM " + SelectedTable));
        }
        #endregion

        #region Motes
        /// <summary>
        /// Eight bytes, zero when the mote has no calibration stored.
        /// </summary>
        public byte[] GetMTS400Calibrate(ushort nodeid)
        {
            byte[] calib = Scalar(Command("SELECT calib FROM " + Quote(k_moteTable) + " WHERE nodeid = ?", (int)nodeid)) as byte[];
            return (calib != null && calib.Length >= 8) ? calib : new byte[8];
        }

        /// <summary>
        /// Eight bytes, or null when the mote has no calibration stored for that board.
        /// </summary>
        public byte[] GetMEPCalibrate(ushort nodeid, int boardId)
        {
            byte[] calib = Scalar(Command("SELECT calib FROM " + Quote(k_moteTable) + " WHERE nodeid = ? AND board_id = ?",
                (int)nodeid, boardId)) as byte[];
            return (calib != null && calib.Length >= 8) ? calib : null;
        }

        /// <summary>
        /// Deletes the mote's readings from the selected table and its stored settings.
        /// </summary>
        public void DeleteMote(ushort nodeid)
        {
            Execute(Command("DELETE FROM " + SelectedTable + " WHERE nodeid = ?", (int)nodeid));
            Execute(Command("DELETE FROM " + Quote(k_moteTable) + " WHERE nodeid = ?", (int)nodeid));
        }

        /// <summary>
        /// Stores the name and position of every mote in the mote table.
        /// </summary>
        public void SaveMotePositions()
        {
            foreach (MoteInfo mote in theMoteTable.Instance.Values)
            {
                if (Execute(Command("INSERT INTO " + Quote(k_moteTable) + " (nodeid, name, x, y, z) VALUES (?, ?, ?, ?, ?)"
                    + " ON CONFLICT (nodeid) DO UPDATE SET name = EXCLUDED.name, x = EXCLUDED.x, y = EXCLUDED.y, z = EXCLUDED.z",
                    (int)mote.m_nodeid, (object)mote.m_name ?? DBNull.Value, mote.m_x, mote.m_y, mote.m_z)) > 0)
                {
                    mote.m_flags = (mote.m_flags | MoteFlags.MF_SAVED) & ~MoteFlags.MF_DIRTY;
                }
            }
        }
        #endregion

        #region Export
        /// <summary>
        /// Writes the selected table, of all nodes or of MVDataExport.node, over all time or from
        /// MVDataExport.startTime to endTime, with a header line, separated by MVDataExport.delimiter.
        /// </summary>
        public void ExportCsv(string path, bool allNodes, bool allTime)
        {
            string sql = "SELECT * FROM " + SelectedTable + " WHERE TRUE";
            ArrayList values = new ArrayList();
            if (!allNodes)
            {
                sql += " AND nodeid = ?";
                values.Add((int)MVDataExport.node);
            }
            if (!allTime)
            {
                sql += " AND result_time >= ? AND date_trunc('second', result_time) <= ?";
                values.Add(MVDataExport.startTime);
                values.Add(MVDataExport.endTime);
            }
            DataSet set = CreateDataSet(Command(sql + " ORDER BY result_time, nodeid", values.ToArray()));
            if (set == null)
                return;

            string delimiter = (MVDataExport.delimiter == MVExportDelimiter.Tab) ? "\t"
                : (MVDataExport.delimiter == MVExportDelimiter.Space) ? " " : ",";
            try
            {
                using (StreamWriter writer = new StreamWriter(path, false))
                {
                    DataTable table = set.Tables[0];
                    string[] cells = new string[table.Columns.Count];
                    for (int i = 0; i < cells.Length; i++)
                        cells[i] = table.Columns[i].ColumnName;
                    writer.WriteLine(String.Join(delimiter, cells));
                    foreach (DataRow row in table.Rows)
                    {
                        for (int i = 0; i < cells.Length; i++)
                        {
                            cells[i] = (row[i] is DateTime) ? ((DateTime)row[i]).ToString("yyyy-MM-dd HH:mm:ss.FFF")
                                : Convert.ToString(row[i], CultureInfo.InvariantCulture);
                        }
                        writer.WriteLine(String.Join(delimiter, cells));
                    }
                }
            }
            catch (Exception e)
            {
                theErrorLog.Msg(e);
            }
        }

        /// <summary>
        /// Writes the whole selected table as XML.
        /// </summary>
        public void ExportXml(string path)
        {
            DataSet set = CreateDataSet(Command("SELECT * FROM " + SelectedTable + " ORDER BY result_time, nodeid"));
            if (set == null)
                return;
            try
            {
                set.DataSetName = m_Database;
                set.WriteXml(path);
            }
            catch (Exception e)
            {
                theErrorLog.Msg(e);
            }
        }
        #endregion

        #region Running commands
        private string SelectedTable
        {
            get { return Quote(m_Table); }
        }

        /// <summary>
        /// A table name as a quoted identifier.
        /// </summary>
        private static string Quote(string name)
        {
            return "\"" + (name ?? "").Replace("\"", "\"\"") + "\"";
        }

        private static string Marks(int count)
        {
            string[] marks = new string[count];
            for (int i = 0; i < count; i++)
                marks[i] = "?";
            return "(" + String.Join(", ", marks) + ")";
        }

        private static ArrayList NodeValues(ArrayList nodeIds)
        {
            ArrayList values = new ArrayList();
            foreach (object id in nodeIds)
                values.Add(Convert.ToInt32(id));
            return values;
        }

        // A time bound reaches the server in whole seconds, so the upper bound compares whole seconds.
        private OdbcCommand LastInRange(string table)
        {
            return Command("SELECT DISTINCT ON (nodeid) * FROM " + table
                + " WHERE result_time >= ? AND date_trunc('second', result_time) <= ? ORDER BY nodeid, result_time DESC",
                MVTime.StartTime, MVTime.EndTime);
        }

        private static OdbcCommand Command(string sql, params object[] values)
        {
            OdbcCommand command = new OdbcCommand(sql);
            foreach (object value in values)
            {
                OdbcParameter parameter = new OdbcParameter();
                parameter.Value = value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        /// <summary>
        /// The open connection, opened first when it is closed.
        /// </summary>
        private OdbcConnection Open()
        {
            if (m_connected == ConnectionState.Open && m_connection != null)
                return m_connection;
            return Connect();
        }

        private DataSet Fill(OdbcCommand command, string tableName)
        {
            if (command == null)
                return null;
            lock (m_lock)
            {
                try
                {
                    command.Connection = Open();
                    if (command.Connection == null)
                        return null;
                    DataSet set = new DataSet();
                    new OdbcDataAdapter(command).Fill(set, tableName);
                    return set;
                }
                catch (Exception e)
                {
                    theErrorLog.Msg(e);
                    return null;
                }
            }
        }

        private object Scalar(OdbcCommand command)
        {
            lock (m_lock)
            {
                try
                {
                    command.Connection = Open();
                    return (command.Connection == null) ? null : command.ExecuteScalar();
                }
                catch (Exception e)
                {
                    theErrorLog.Msg(e);
                    return null;
                }
            }
        }

        private DateTime ScalarTime(OdbcCommand command)
        {
            object time = Scalar(command);
            return (time == null || time is DBNull) ? new DateTime(0) : Convert.ToDateTime(time);
        }

        /// <summary>
        /// The number of rows changed, -1 when the command failed.
        /// </summary>
        private int Execute(OdbcCommand command)
        {
            lock (m_lock)
            {
                try
                {
                    command.Connection = Open();
                    return (command.Connection == null) ? -1 : command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    theErrorLog.Msg(e);
                    return -1;
                }
            }
        }
        #endregion
    }
}
