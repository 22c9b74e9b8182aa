/*
 * Defines sensor conversions that can be saved to and loaded from XML. There are three kinds: a
 * polynomial in the input value, a polynomial variant that first turns a data-row ADC reading into
 * a voltage, and a piecewise-linear lookup table. All of them share one static unit type and menu
 * item held in the abstract base, so switching between raw, standard and scaled output affects
 * every instance at once. Each conversion keeps its points in a valuePair array. ToXml writes them
 * as Element children, and FromXml rebuilds the array from those children and returns the same
 * object.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Data;


namespace GarveZa.lib.Unit
{
	/// <summary>
	/// Base for conversions that carry a name and an XML form. customConvert stores them keyed by
	/// ConversionName.
	/// </summary>
	public abstract class IXmlConvertable : IConvertUnits
	{	
		public abstract string ConversionName
		{
			get;
			set;
		}

		/// <summary>
		/// The field is static and declared here, so this single value is what UnitName, ConvertRow
		/// and ConvertEng read in every derived class. It starts at ALL_SCALED.
		/// </summary>
		protected static UnitType m_unitType = UnitType.ALL_SCALED;
		public static MenuItem m_unitMenu = null;

		/// <summary>
		/// Returns the stored array itself, so changes the caller makes to its entries alter the
		/// conversion.
		/// </summary>
		public abstract valuePair[] getData();

		public override MenuItem UnitMenu()
		{
			return m_unitMenu;
		}

		public override UnitType ConvertTo()
		{					
			return m_unitType;
		}

		public static UnitType UnitType
		{
			get
			{
				return m_unitType;
			}
			set
			{
				m_unitType= value;
			}
		}

		public abstract System.Xml.XmlElement ToXml(System.Xml.XmlDocument doc);
		public abstract IConvertUnits FromXml(System.Xml.XmlElement xmlelement);
	}


	/// <summary>
	/// One point of a conversion. Polynomials use only realValue, as a coefficient. Tables use
	/// index as the input and realValue as the output.
	/// </summary>
	public class valuePair
	{
		public double realValue;
		public double index;
	}

	public class PolyConversion : IXmlConvertable
	{	
		/// <summary>
		/// Six coefficients are expected, highest power first: table[0] multiplies x^5 and table[5]
		/// is the constant term.
		/// </summary>
		protected valuePair[] table;
		protected string conversionname;
		protected string unitname;

	
		public PolyConversion()
		{
		}

	
		public PolyConversion(string unitname, valuePair[] table, string conversionname) 
		{
			this.unitname = unitname;
			this.table = table;
			this.conversionname = conversionname;
		}

		/// <summary>
		/// Example: coefficients 0, 0, 0, 0.5, 2, 1 with raw 2 give 0.5*4 + 2*2 + 1 = 7. A null
		/// table or one with fewer than six entries throws inside the try, and that is logged and
		/// returned as 0.
		/// </summary>
		public double ConvertFloat(double raw)
		{						
			try
			{
				double result = table[0].realValue * Math.Pow(raw , 5) + table[1].realValue * Math.Pow(raw , 4) + table[2].realValue * Math.Pow(raw ,3) + table[3].realValue * Math.Pow(raw , 2) + table[4].realValue * Math.Pow(raw, 1) + table[5].realValue;
				return result;

			}
			catch(Exception e)
			{
				theErrorLog.Msg(e);
				return 0;
			}
		}

		public override string UnitName()
		{									
			// The stored unit name is returned only in ALL_SCALED. ALL_STD gives V and other types
			// give an empty string, which customConvert treats as an invalid conversion.
			switch (m_unitType)
			{
				case UnitType.ALL_STD:
					return "V";

				case UnitType.ALL_SCALED:
					return unitname;
				
				case UnitType.ALL_RAW:
				default:
					return "";
			}
		}


		public override string ConversionName
		{
			set
			{
				conversionname = value;
			}

			get
			{
				return conversionname;
			}
		}

		public override valuePair[] getData()
		{
			return table;
		}

		//Save this conversion to XML
		public override XmlElement ToXml(XmlDocument doc)
		{
			XmlElement ele= doc.CreateElement("PolyConversion");
			XmlElement ele2;
			XmlAttribute att = doc.CreateAttribute("ConversionName");
			att.InnerText = ConversionName;
			ele.Attributes.Append(att);
			// Writes unitname whatever the current shared unit type is.
			att = doc.CreateAttribute("UnitName");
			att.InnerText = unitname;
			ele.Attributes.Append(att);

			
			for(int i = 0; i < table.Length; i++)
			{
				ele2 = doc.CreateElement("Element");
				// The all-# format writes 0 as an empty string and keeps at most eight fractional
				// digits. That is why FromXml reads an empty element back as 0.0.
				ele2.InnerText = table[i].realValue.ToString("########.########");
				ele.AppendChild(ele2);
			}

			return ele;
		}

		//Load this conversion from XML
		public override IConvertUnits FromXml(XmlElement xmlelement)
		{	
			conversionname = xmlelement.Attributes["ConversionName"].InnerText;
			unitname = xmlelement.Attributes["UnitName"].InnerText;
			XmlNodeList list = xmlelement.ChildNodes;
			// The table is sized by the child count, so every child must be an Element. The cast
			// in the foreach throws on any other node type.
			table = new valuePair[list.Count];

			int cnt = 0;
			foreach(XmlElement ele in list)
			{
				if (!ele.InnerText.Equals(""))
				{
					table[cnt] = new valuePair();
					table[cnt].realValue = Double.Parse(ele.InnerText);
				}
				else
				{
					table[cnt] = new valuePair();
					table[cnt].realValue = 0.0;
				}
				cnt++;
			}
			return this;
		}
	}

	/// <summary>
	/// Polynomial conversion applied to a voltage derived from a data row rather than to the raw
	/// number. Its XML element name is one that customConvert's loader recognises.
	/// </summary>
	public class MDAPolyConversion : PolyConversion
	{
		/// <summary>
		/// Used only in ConvertRow to get the voltage. Its sensor column is set from this object's
		/// m_sensor before each use, so it reads the same column as this conversion.
		/// </summary>
		private ConvertADCSingle voltageConvert = new ConvertADCSingle();

		public MDAPolyConversion():
			base()
		{
		}

		public MDAPolyConversion(string unitname, valuePair[] table, string conversionname):
			base(unitname, table, conversionname)
		{
			this.unitname = unitname;
			this.table = table;
			this.conversionname = conversionname;
		}

		/// <summary>
		/// Returns the raw ADC value unchanged as a double.
		/// </summary>
		/// <param name="raw"></param>
		/// <returns></returns>
		public override double  ConvertRaw(ushort raw)
		{
			return Convert.ToDouble(raw);
		}

		/// <summary>
		/// ALL_STD returns the helper's result divided by 1000, which UnitName labels V. ALL_SCALED
		/// feeds that same value into the polynomial, so the coefficients act on volts. Other unit
		/// types fall back to the base row conversion.
		/// </summary>
		public override double ConvertRow(DataRow row)
		{

			double x, y;
					
			switch(ConvertTo())
			{
				case UnitType.ALL_RAW:
					return base.ConvertRow (row); 
				case UnitType.ALL_STD:
					voltageConvert.m_sensor = m_sensor;
					return ((voltageConvert.ConvertRow(row) / 1000.0) );
				case UnitType.ALL_SCALED:
					voltageConvert.m_sensor = m_sensor;

					x = voltageConvert.ConvertRow(row) / 1000.0;					
					
					y = ConvertFloat(x);						

					return y;					
				default:
					return base.ConvertRow (row);
			}
		}

		/// <summary>
		/// Works on a value already in standard units. Only ALL_SCALED changes it, by applying the
		/// polynomial; every other type returns it as given.
		/// </summary>
		public override double ConvertEng(double stdUnits)
		{									
			switch (m_unitType)
			{
				
				case UnitType.ALL_STD:
					return stdUnits;

				case UnitType.ALL_SCALED:
					return this.ConvertFloat(stdUnits);

				case UnitType.ALL_RAW:
				default:
					return stdUnits;
					
			}
		}

		/// <summary>
		/// Returns its input unchanged for every unit type; no inverse of the polynomial is
		/// computed.
		/// </summary>
		public override double ConvertEng2Std(double eng)
		{									
			double res = eng;
			switch (m_unitType)
			{				
				case UnitType.ALL_SCALED:					
					break;

				case UnitType.ALL_STD:
				case UnitType.ALL_RAW:
				default:
					break;
			}
			return res;
		}


		

		//Save this conversion to XML
		public override XmlElement ToXml(XmlDocument doc)
		{
			// Same layout as PolyConversion.ToXml but under the MDAPolyConversion element name,
			// which the inherited FromXml reads back.
			XmlElement ele= doc.CreateElement("MDAPolyConversion");
			XmlElement ele2;
			XmlAttribute att = doc.CreateAttribute("ConversionName");
			att.InnerText = ConversionName;
			ele.Attributes.Append(att);
			att = doc.CreateAttribute("UnitName");
			att.InnerText = unitname;
			ele.Attributes.Append(att);
			
			for(int i = 0; i < table.Length; i++)
			{
				ele2 = doc.CreateElement("Element");
				ele2.InnerText = table[i].realValue.ToString("########.########");
				ele.AppendChild(ele2);
			}

			return ele;
		}
	}


	/// <summary>
	/// Piecewise-linear conversion in which each entry maps an input index to an output value.
	/// Interpolation assumes the entries are in ascending index order.
	/// </summary>
	public class TableConversion : IXmlConvertable
	{
		protected valuePair[] table;
		protected string conversionname;
		protected string unitname;
			
		public TableConversion():base()
		{			
		}
		
		public TableConversion(string unitname, valuePair[] table, string conversionname)
		{
			this.unitname = unitname;
			this.table = table;
			this.conversionname = conversionname;
		}

		/// <summary>
		/// Needs at least one entry: table[0] and the last entry are read before the try, so an
		/// empty table throws to the caller. Inputs below the first index or above the last are
		/// clamped to those entries' values.
		/// </summary>
		public double ConvertFloat(double raw)
		{					
			double result = 0;
			double prevValue = table[0].realValue;
			double prevIndex = table[0].index;

			if (raw < prevIndex)
				return prevValue;
			if (raw > table[table.Length - 1].index)
				return table[table.Length - 1].realValue;

			try
			{
				// Example: points (0,0), (1,10), (2,30) with raw 1.5. At i=2 the index 2 exceeds
				// 1.5, so the slope is (30-10)/(2-1) = 20 and the result is (1.5-1)*20 + 10 = 20.
				// An exact index match returns its value directly.
				for(int i = 1; i < table.Length; ++i)
				{
					if (table[i].index == raw)
					{
						result = table[i].realValue;
						break;
					}
					if (table[i].index > raw)
					{
						// At this point prevValue and prevIndex equal table[i-1], so the slope and
						// the offset use the same segment.
						double r = (table[i].realValue - prevValue) / (table[i].index - prevIndex);
						result = ((raw - table[i-1].index) * r) + (table[i-1].realValue);
						break;
					}
					prevValue = table[i].realValue;
					prevIndex = table[i].index;
				}
				return result;

			}
			catch(Exception e)
			{
				theErrorLog.Msg(e);
				return 0;
			}
		}

		public override string UnitName()
		{									
			switch (m_unitType)
			{
				case UnitType.ALL_STD:
					return "V";

				case UnitType.ALL_SCALED:					
					return unitname;
				
				case UnitType.ALL_RAW:
				default:
					return "";
			}
		}

		public override string ConversionName
		{
			set
			{
				conversionname = value;
			}

			get
			{
				return conversionname;
			}
		}

		public override valuePair[] getData()
		{
			return table;
		}

		//Save this conversion to XML
		public override XmlElement ToXml(XmlDocument doc)
		{
			XmlElement ele= doc.CreateElement("TableConversion");
			XmlElement ele2,ele3;
			XmlAttribute att = doc.CreateAttribute("ConversionName");
			att.InnerText = ConversionName;
			ele.Attributes.Append(att);
			att = doc.CreateAttribute("UnitName");
			att.InnerText = unitname;
			ele.Attributes.Append(att);

			for(int i = 0; i < table.Length; i++)
			{
				ele2 = doc.CreateElement("Element");
				
				ele3 = doc.CreateElement("Index");
				ele3.InnerText = table[i].index.ToString();
				ele2.AppendChild(ele3);

				ele3 = doc.CreateElement("Value");
				ele3.InnerText = table[i].realValue.ToString();
				ele2.AppendChild(ele3);
				ele.AppendChild(ele2);
			}

			return ele;
		}


		//Load this conversion from XML
		public override IConvertUnits FromXml(XmlElement xmlelement)
		{		
			conversionname = xmlelement.Attributes["ConversionName"].InnerText;
			unitname = xmlelement.Attributes["UnitName"].InnerText;
			XmlNodeList list = xmlelement.ChildNodes;
			// Each Element may hold Index and Value children in any order. A missing one leaves
			// that field at 0.0, and children with other names are ignored.
			table = new valuePair[list.Count];

			int cnt = 0;
			foreach(XmlElement ele in list)
			{
				
				table[cnt] = new valuePair();
				foreach (XmlElement child in ele.ChildNodes)
				{
					if (child.LocalName.Equals("Index"))
					{
						table[cnt].index = Double.Parse(child.InnerText);						
					}
					if (child.LocalName.Equals("Value"))
					{
						table[cnt].realValue = Double.Parse(child.InnerText);
					}
				}
				cnt++;
			}
			return this;
		}
	}
}
