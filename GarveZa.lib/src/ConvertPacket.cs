/*
 * Turns a packet count read from a data row into a percentage of the node's packet totals. The
 * class-wide static unit type chooses which totals form the denominator, and ALL_RAW returns the
 * count itself.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace GarveZa.lib
{
	public class ConvertPacket : IConvertUnits
	{
		public static UnitType m_unitType = UnitType.ALL_STD;
		public static MenuItem m_unitMenu = null;

		public override double ConvertRow(DataRow row)
		{
			int local = System.Convert.ToInt32(row[m_sensor]);
			double node_pkts = System.Convert.ToInt32(row["node_pkts"]);
			double forwarded;

			// Example for the default case: local 5, node_pkts 20, forwarded 15 and dropped 15
			// give 5 / 50 * 100 = 10. node_pkts is a double, so the division is floating point,
			// and a zero total gives infinity or NaN rather than an exception.
			switch(ConvertTo())
			{
				case UnitType.ALL_RAW:
					return local;
				case UnitType.PKTS_NODE:
					forwarded = System.Convert.ToInt32(row["forwarded"]);
					return (local / node_pkts) * 100;
				case UnitType.PKTS_SENT:
					forwarded = System.Convert.ToInt32(row["forwarded"]);
					return (local / (node_pkts + forwarded)) * 100;
				case UnitType.ALL_STD:
				default:
					forwarded = System.Convert.ToInt32(row["forwarded"]);
					double dropped = System.Convert.ToInt32(row["dropped"]);
					return (local / (node_pkts + forwarded + dropped)) * 100;
			}
		}

		public override MenuItem UnitMenu()
		{
			return m_unitMenu;
		}

		public override UnitType ConvertTo()
		{
			return m_unitType;
		}

		public override string UnitName()
		{
			switch (m_unitType)
			{
				case UnitType.ALL_RAW:
					return "";
				case UnitType.ALL_STD:
				default:
					return "%";
			}
		}
	}
}
