using System;
using System.Collections;
using System.Data;

namespace GarveZa.lib
{
    /// <summary>
    /// The motes, as MoteInfo keyed by the boxed ushort node id: those stored in the database with
    /// their names and positions, and every node that has readings in the selected table.
    /// </summary>
    public class MoteTable : SortedList
    {
        /// <summary>
        /// The highest epoch a mote has reported; MoteInfo.Epoch raises it.
        /// </summary>
        public ushort m_lastEpoch;

        public event NodeListAddRemove NodeListChanged;
        public event AddRefresh settingRefresh;
        public event FormMainNodelistAdd NodeAdd;

        /// <summary>
        /// Reads the motes again from the database.
        /// </summary>
        public void Load()
        {
            Clear();
            m_lastEpoch = 0;
            OdbcManager db = theOdbcManager.Instance;
            DataSet set = db.CreateDataSet(db.GetMotesCommand());
            if (set != null)
            {
                foreach (DataRow row in set.Tables[0].Rows)
                {
                    MoteInfo mote = AddMote(Convert.ToUInt16(row["nodeid"]));
                    if (!row.IsNull("name"))
                        mote.m_name = row["name"].ToString();
                    if (!row.IsNull("x"))
                        mote.m_x = Convert.ToInt32(row["x"]);
                    if (!row.IsNull("y"))
                        mote.m_y = Convert.ToInt32(row["y"]);
                    if (!row.IsNull("z"))
                        mote.m_z = Convert.ToInt32(row["z"]);
                    if (!row.IsNull("board_id"))
                        mote.m_boardid = Convert.ToInt32(row["board_id"]);
                    mote.m_flags = MoteFlags.MF_SAVED;
                }
            }
            ReadLatest();
            if (NodeListChanged != null)
                NodeListChanged();
        }

        /// <summary>
        /// Gives each mote the time, parent and epoch of its latest reading and marks it as having
        /// data. A node not yet listed is added, and then the node lists and the charts are told.
        /// </summary>
        public void Update()
        {
            if (ReadLatest())
            {
                if (NodeListChanged != null)
                    NodeListChanged();
                if (settingRefresh != null)
                    settingRefresh();
            }
        }

        /// <summary>
        /// True when a node was added.
        /// </summary>
        private bool ReadLatest()
        {
            OdbcManager db = theOdbcManager.Instance;
            DataSet set = db.CreateDataSet(db.GetLastResultsCommand());
            if (set == null)
                return false;
            DataTable table = set.Tables[0];
            bool added = false;
            foreach (DataRow row in table.Rows)
            {
                ushort nodeid = Convert.ToUInt16(row["nodeid"]);
                MoteInfo mote = (MoteInfo)this[nodeid];
                if (mote == null)
                {
                    mote = AddMote(nodeid);
                    added = true;
                }
                mote.Time = Convert.ToDateTime(row["result_time"]).ToString();
                if (table.Columns.Contains("parent") && !row.IsNull("parent"))
                    mote.m_parent = Convert.ToUInt16(row["parent"]);
                if (table.Columns.Contains("epoch") && !row.IsNull("epoch"))
                    mote.Epoch = Convert.ToUInt16(row["epoch"]);
                mote.m_flags |= MoteFlags.MF_DATA;
            }
            return added;
        }

        /// <summary>
        /// Tells the node lists that motes were added or removed.
        /// </summary>
        public void NodelistRefresh()
        {
            if (NodeAdd != null)
                NodeAdd();
            if (NodeListChanged != null)
                NodeListChanged();
        }

        private MoteInfo AddMote(ushort nodeid)
        {
            MoteInfo mote = new MoteInfo();
            mote.m_nodeid = nodeid;
            mote.m_name = "Node " + nodeid.ToString();
            mote.m_x = 10;
            mote.m_y = 10;
            // A hue of its own per node, so the charts tell the nodes apart.
            mote.m_color = ColorHandler.HSVtoColor(nodeid * 47 % 256, 255, 220);
            this[nodeid] = mote;
            return mote;
        }
    }

    /// <summary>
    /// Single process-wide mote table.
    /// </summary>
    public sealed class theMoteTable : MoteTable
    {
        public static theMoteTable Instance
        {
            get { return instance; }
        }

        private static readonly theMoteTable instance = new theMoteTable();

        private theMoteTable() { }
    }
}
