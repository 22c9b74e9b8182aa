/*
 * Holds one mote's identity, parent, position, calibration, color and plotting handles. Its Epoch
 * and Time setters also push the newest value seen into shared high-water marks: the mote table's
 * m_lastEpoch and MVTime.LastTime, which raises UpdateLastTime.
 */
using System;
using System.Drawing;
using System.Data;

namespace GarveZa.lib
{
    public class MoteInfo
    {
        /// <summary>
        /// 0xffff (65535) marks a mote with no parent, and the constructor starts every mote there.
        /// </summary>
        public const ushort MF_NO_PARENT = 0xffff;

        public ushort m_nodeid;
        public ushort m_parent;
        public ushort m_epoch;
        public string m_time;
        public int m_x;
        public int m_y;
        public int m_z;
        public ushort[] m_calib;
        public string m_name;
        public MoteFlags m_flags;
        public Color m_color;

        public DataRow m_dataRaw;

        public int m_boardid;
        public byte[] m_calib_original;

        public MoteInfo()
        {
            m_parent = MF_NO_PARENT;
            m_color = Color.DarkGray;
        }

        public ushort Epoch
        {
            get { return m_epoch; }
            set
            {
                m_epoch = value;
                if (theMoteTable.Instance.m_lastEpoch < value)
                    theMoteTable.Instance.m_lastEpoch = value;
            }
        }

        public String Time
        {
            get { return m_time; }
            set
            {
                m_time = value;
                // m_time is already assigned when this parse runs, so text that Convert.ToDateTime
                // rejects throws after the string is stored and leaves LastTime unchanged.
                DateTime newdt = System.Convert.ToDateTime(value); 
                if (MVTime.LastTime < newdt)
                    MVTime.LastTime = newdt; 
            }

        }

        public object[] m_plot = new object[3];

        public object m_legend;

        public int m_list;

    }
}
