/*
 * Computes a link cost from a data row as path_cost plus 1024 divided by the product of the
 * receive and transmit quality values. When the shared unit type is ALL_RAW it returns the sensor
 * column instead.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace GarveZa.lib
{
	public class ConvertPathcost : IConvertUnits
	{
		public static UnitType m_unitType = UnitType.ALL_STD;
		public static MenuItem m_unitMenu = null;

		public override double ConvertRow(DataRow row)
		{
			if (ConvertTo() == UnitType.ALL_RAW)
				return System.Convert.ToUInt16(row[m_sensor]);

			int pathcost = System.Convert.ToInt32(row["path_cost"]);
			int local_rx = System.Convert.ToInt32(row["quality_rx"]);
			int local_tx = System.Convert.ToInt32(row["quality_tx"]);
			// The quotient uses integer division: rx 3 and tx 5 give 1024 / 15 = 68, so a
			// path_cost of 10 becomes 78. A zero quality counts as 1, so it adds the full 1024.
			if (local_tx == 0)
				local_tx = 1;
			if (local_rx == 0)
				local_rx = 1;

			/* We don't want to divide by zero, I take the value to 1 if the value is 0 */

			return (pathcost + ( 1024 / (local_rx * local_tx)));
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
				case UnitType.ALL_STD:
					return "";

				case UnitType.ALL_RAW:
				default:
					return "";
			}
		}
	}
}
