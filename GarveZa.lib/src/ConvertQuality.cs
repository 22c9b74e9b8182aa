/*
 * Expresses a raw ushort as a percentage of 15 and names the unit "%" only while the class-wide
 * static unit type is ALL_STD.
 */
using System.Windows.Forms;

namespace GarveZa.lib
{
	public class ConvertQuality : IConvertUnits
	{
		public static UnitType m_unitType = UnitType.ALL_STD;
		public static MenuItem m_unitMenu = null;

		public override double ConvertRaw(ushort raw)
		{
			// Example: raw 6 gives 40.0 and raw 15 gives 100.0. Values above 15 exceed 100.
			return ( raw * 100.0 / 15.0 );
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
					return "%";

				case UnitType.ALL_RAW:
				default:
					return "";
			}
		}
	}
}
