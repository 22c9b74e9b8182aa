/*
 * Scales a raw ushort reading to tenths and names the unit "mAHr" only while the class-wide static
 * unit type is ALL_STD.
 */
using System.Windows.Forms;

namespace GarveZa.lib
{
	public class ConvertPowersum : IConvertUnits
	{
		public static UnitType m_unitType = UnitType.ALL_STD;
		public static MenuItem m_unitMenu = null;

		public override double ConvertRaw(ushort raw)
		{
			// Example: raw 125 gives 12.5. The unit type is not consulted here.
			return raw / 10.0;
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
					return "mAHr";

				case UnitType.ALL_RAW:
				default:
					return "";
			}
		}
	}
}
