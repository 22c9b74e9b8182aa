using System;
using System.Collections;
using System.Data;
using System.Drawing;

namespace GarveZa.lib
{
    /// <summary>
    /// A sensor (a column of the readings) with its unit conversion and the range and colours the
    /// map draws it with.
    /// </summary>
    public class SensorInfo
    {
        public string m_name;
        public string m_description;
        public IConvertUnits m_convert;
        public double m_minValue;
        public double m_maxValue;
        public Color m_minColor;
        public Color m_maxColor;
        public bool m_CalculatedFlag;
    }

    /// <summary>
    /// The sensors as SensorInfo keyed by column name; an unknown name gives null.
    /// </summary>
    public class SensorTable : Hashtable
    {
        /// <summary>
        /// The column names of the selected table, in table order.
        /// </summary>
        public ArrayList m_querySensors;

        /// <summary>
        /// Lists the columns of the selected table, each with the conversion Units.Create gives it,
        /// and "lightc", which the conversion derives from taosch0.
        /// </summary>
        public void Initialize()
        {
            Clear();
            m_querySensors = null;
            OdbcManager db = theOdbcManager.Instance;
            DataSet set = db.CreateDataSet(db.GetColumnsCommand(db.Table));
            if (set == null)
                return;
            m_querySensors = new ArrayList();
            foreach (DataRow row in set.Tables[0].Rows)
            {
                string name = row["attname"].ToString();
                m_querySensors.Add(name);
                AddSensor(name);
            }
            AddSensor("lightc");
        }

        /// <summary>
        /// Gives every sensor its conversion again, so changed custom conversions apply.
        /// </summary>
        public void ResetConversions()
        {
            foreach (SensorInfo info in Values)
                info.m_convert = Units.Create(info.m_name);
        }

        private void AddSensor(string name)
        {
            SensorInfo info = new SensorInfo();
            info.m_name = name;
            info.m_description = "Sensor Description: " + name;
            info.m_convert = Units.Create(name);
            this[name] = info;
        }
    }

    /// <summary>
    /// Single process-wide sensor table.
    /// </summary>
    public sealed class theSensorTable : SensorTable
    {
        public static theSensorTable Instance
        {
            get { return instance; }
        }

        private static readonly theSensorTable instance = new theSensorTable();

        private theSensorTable() { }
    }
}
