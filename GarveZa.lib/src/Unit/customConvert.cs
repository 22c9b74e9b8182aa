/*
 * Keeps a board's named sensor conversions and the mapping from channel names to them, stored in
 * an XML file named after the board. Construction loads the file, lets the board subclass make
 * sure each of its channels maps to a usable conversion, and writes the result straight back. The
 * finalizer saves once more. Each board subclass creates one static instance with its own file
 * name and channel list. Mappings hold the conversion objects themselves, so replacing a
 * conversion by name leaves existing mappings on the old object until UpdateMapping runs again.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;


namespace GarveZa.lib.Unit
{
	public class customConvert
	{
		/// <summary>
		/// Maps a channel name to a conversion object. A value is null when a mapping named an
		/// unknown conversion.
		/// </summary>
		private Hashtable Sensorconv;
		/// <summary>
		/// Maps a conversion name to a conversion object. The key is the object's ConversionName at
		/// the time it was added.
		/// </summary>
		private Hashtable Nameconv;
		/// <summary>
		/// Used as the file name stem: the file is BoardName plus .xml, as a relative path.
		/// </summary>
		private string BoardName;

		public customConvert(string name)
		{
			Sensorconv = new Hashtable();
			Nameconv = new Hashtable();
			BoardName = name;			
			// ValidateCustomConversion is virtual, so this call already runs the board subclass's
			// override. Both tables must exist before it runs.
			LoadCustomConvert();		
			ValidateCustomConversion();
			SaveCustomConvert();
		}

		/// <summary>
		/// Writes the tables again when the object is finalized, at a time chosen by the garbage
		/// collector.
		/// </summary>
		~customConvert()
		{
			SaveCustomConvert();
		}

		public void LoadCustomConvert()
		{
			String fileName = this.BoardName;
			LoadCustomConvert(fileName);
		}

		public void LoadCustomConvert(string fileName)
		{
			Sensorconv.Clear();
			Nameconv.Clear();

			try
			{
				XmlDocument doc = new XmlDocument();
				// A missing file is first created with an empty CustomConversion section, so a
				// first run reads an empty set.
				if (!File.Exists(fileName + ".xml"))
				{
					doc.LoadXml("<MoteViewConfig><CustomConversion></CustomConversion></MoteViewConfig>");
					doc.Save(fileName + ".xml");
				}

				FileStream file = new FileStream(fileName + ".xml", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
				XmlDocument doc2 = new XmlDocument();
				// With no resolver, external references such as a DTD are not fetched while
				// parsing.
				doc2.XmlResolver = null;
				doc2.Load(new StreamReader(file));

				XmlNode convNode = doc2.SelectSingleNode("/MoteViewConfig/CustomConversion");
				// Children are handled in file order, so a Mapping finds only conversions listed
				// before it. A repeated conversion name or sensor name makes Add throw, which
				// stops loading at that point.
				XmlNodeList nodeList = convNode.ChildNodes;
				//load up all the different conversions
				foreach (XmlElement ele in nodeList)
				{
					if (ele.LocalName.Equals("MDATableConversion"))
					{
						IXmlConvertable convert = new MDATableConversion();
						convert.FromXml(ele);
						Nameconv.Add(convert.ConversionName,convert);
					}
					if (ele.LocalName.Equals("MDAPolyConversion"))
					{
						IXmlConvertable convert = new MDAPolyConversion();
						convert.FromXml(ele);
						Nameconv.Add(convert.ConversionName,convert);
					}
					if (ele.LocalName.Equals("MDAThermistorConversion"))
					{
						IXmlConvertable convert = new MDAThermistorConversion();
						convert.FromXml(ele);
						Nameconv.Add(convert.ConversionName,convert);
					}
					if (ele.LocalName.Equals("Mapping"))
					{
						String cName = null, sName = null;

						foreach(XmlElement mapping in ele.ChildNodes)
						{
							if (mapping.LocalName.Equals("ConversionName"))
							{
								cName = mapping.InnerText;
							}
							if (mapping.LocalName.Equals("SensorName"))
							{
								sName = mapping.InnerText;
							}
						}
						// An unknown conversion name stores a null mapping. A Mapping without a
						// ConversionName child leaves cName null, and looking up a null key
						// throws.
						IXmlConvertable convert = (IXmlConvertable)Nameconv[cName];
						Sensorconv.Add(sName,convert);
					}
				}
			}
			catch (Exception e)
			{
				// Every exception is discarded here. Whatever was loaded before a failure stays in
				// the tables, and the constructor goes on to validation.
				e.ToString();
			}
		}

		public void SaveCustomConvert()
		{
			String fileName = this.BoardName;
			SaveCustomConvert(fileName);
		}

		public void SaveCustomConvert(string fileName)
		{				
			XmlDocument doc;
			FileStream file;
			XmlNode convNode;

			try
			{
				doc = new XmlDocument();
				if (!File.Exists(fileName + ".xml"))
				{
					doc.LoadXml("<MoteViewConfig><CustomConversion></CustomConversion></MoteViewConfig>");
					doc.Save(fileName + ".xml");
				}

				file = new FileStream(fileName + ".xml", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
				XmlDocument doc2 = new XmlDocument();
				doc2.XmlResolver = null;
				doc2.Load(new StreamReader(file));
				convNode = doc2.SelectSingleNode("/MoteViewConfig/CustomConversion");
				// Clearing the section makes each save rewrite the full current state instead of
				// appending to it.
				convNode.RemoveAll();

				// Conversions are written before mappings, so that on the next load each Mapping
				// finds its conversion already in the table.
				foreach (IXmlConvertable convert in Nameconv.Values)
				{
					XmlElement customConversion = convert.ToXml(doc2);
					convNode.AppendChild(customConversion);
				}

				foreach (String key in Sensorconv.Keys)
				{
					IXmlConvertable conv = (IXmlConvertable)Sensorconv[key];
					// Null mappings are skipped and are therefore not saved.
					if (conv == null) continue;

					XmlElement ele = doc2.CreateElement("Mapping");
					XmlElement ele2 = doc2.CreateElement("ConversionName");
					ele2.InnerText = conv.ConversionName;
					ele.AppendChild(ele2);
					ele2 = doc2.CreateElement("SensorName");
					ele2.InnerText = key;
					ele.AppendChild(ele2);
					convNode.AppendChild(ele);
				}
				// Truncating before writing stops bytes of a longer old file from trailing after
				// the new XML.
				file.SetLength(0);
				doc2.Save(file);
				file.Close();
			}
			catch (Exception e)
			{
				e.ToString();				
			}
		}

		/// <summary>
		/// Returns false and changes nothing if the name is already present. UpdateCustomConversion
		/// replaces an existing entry instead.
		/// </summary>
		public bool AddCustomConvert(IXmlConvertable conv)
		{
			if (Nameconv.ContainsKey(conv.ConversionName))
			{
				return false;
			}
			Nameconv.Add(conv.ConversionName,conv);
			return true;
		}

		public void UpdateCustomConversion(IXmlConvertable conv)
		{
			if (Nameconv.ContainsKey(conv.ConversionName))
			{
				Nameconv.Remove(conv.ConversionName);
			}
			Nameconv.Add(conv.ConversionName,conv);
		}

		/// <summary>
		/// Removing an absent name does nothing, so this returns true in every case. Mappings that
		/// hold the removed object keep it.
		/// </summary>
		public bool DelCustomConvert(string name)
		{
			Nameconv.Remove(name);
			return true;
		}

		/// <summary>
		/// Throws if the sensor is already mapped. An unknown conversion name stores null.
		/// </summary>
		public void AddMapping(string sensor, string conversion)
		{
			Sensorconv.Add(sensor, Nameconv[conversion]);
		}

		public void DelMapping(string sensor)
		{
			Sensorconv.Remove(sensor);
		}

		public void UpdateMapping(string sensor, string conversion)
		{
			if (Sensorconv.ContainsKey(sensor))
			{
				Sensorconv.Remove(sensor);
			}
			Sensorconv.Add(sensor, Nameconv[conversion]);
		}

		/// <summary>
		/// An unmapped sensor, or one mapped to null, gets a new plain IConvertUnits instead of
		/// null.
		/// </summary>
		public IConvertUnits GetConversionBySensor(string sensor)
		{
			IConvertUnits convert = (IConvertUnits)Sensorconv[sensor];
			if (convert != null) return convert;
			return new IConvertUnits();
		}

		/// <summary>
		/// A null name gives a new plain IConvertUnits, but an unknown non-null name returns null.
		/// </summary>
		public IConvertUnits GetConversionByName(string name)
		{
			if (name != null)
			{
				return (IConvertUnits)Nameconv[name];
			}

			return new IConvertUnits();
		}

		/// <summary>
		/// The order follows Hashtable enumeration, not insertion order.
		/// </summary>
		public string[] GetAllConversion()
		{
			string[] array = new String[Nameconv.Keys.Count];
			int cnt = 0;

			foreach (String key in Nameconv.Keys)
			{
				array[cnt] = key;
				cnt++;
			}
			return array;
		}

		/// <summary>
		/// Each row is {sensor, conversion name}, with a null name for a null mapping.
		/// </summary>
		public string[][] GetAllMapping()
		{
			String[][] array = new string[Sensorconv.Keys.Count][];
			int cnt = 0;

			foreach (String key in Sensorconv.Keys)
			{
				array[cnt] = new String[2];
				array[cnt][0] = key;
				IXmlConvertable con = (IXmlConvertable)Sensorconv[key];
				array[cnt][1] = (con == null) ? null : con.ConversionName;
				cnt++;
			}
			return array;
		}

		/// <summary>
		/// Unmapped or null-mapped channels report Voltage, the conversion that
		/// ValidateChannelMapping installs as the fallback.
		/// </summary>
		public String GetChannelMapping(String channel)
		{
			if (Sensorconv.ContainsKey(channel))
			{
				if (Sensorconv[channel] != null)
				{
					return ((IXmlConvertable)Sensorconv[channel]).ConversionName;
				}
			}
			return "Voltage";
		}
		
		/// <summary>
		/// Builds the identity polynomial: only the x^1 coefficient is 1, so ConvertFloat(1.2)
		/// gives 1.2 and the scaled value equals the voltage. It replaces any conversion already
		/// named Voltage.
		/// </summary>
		protected void AddVoltageConversion()
		{			
			valuePair[]array = new valuePair[6];
			for (int i = 0; i < array.Length; i++ )
			{
				array[i] = new valuePair();
				if (i == 4)
				{
					array[i].realValue = 1;
				}
				else
				{
					array[i].realValue = 0;
				}
			}
			IXmlConvertable convert = new MDAPolyConversion("V", array, "Voltage");
			UpdateCustomConversion(convert);
		}

		public virtual void ValidateCustomConversion()
		{
		}

		/// <summary>
		/// After this runs, each listed channel has a mapping. An invalid conversion is replaced by
		/// Voltage, one named Voltage in any letter case is rebuilt from the built-in definition,
		/// and any other valid one is kept. A missing mapping comes back as Voltage from
		/// GetChannelMapping, so it gets mapped too.
		/// </summary>
		protected void ValidateChannelMapping(String boardName, string [] channels)
		{		
			foreach (String channel in channels)
			{
				String conversionName = GetChannelMapping(channel);
				if ( ! ConversionIsValid(boardName, conversionName) )
				{					
					
					AddVoltageConversion();
					UpdateMapping(channel, "Voltage");
				}
				else if (conversionName.Trim().ToUpper() == "VOLTAGE")
				{
					// Just to ensure that if the user has choosen a Voltage Conversion that its one 
					// that the system knows how to do
					DelCustomConvert(channel);
					AddVoltageConversion();
					UpdateMapping(channel, "Voltage");
				}
			}
			if (! Nameconv.ContainsKey("Voltage"))
			{
					//Create the default voltage conversion
					AddVoltageConversion();
			}
		}

		/// <summary>
		/// The base version accepts nothing. Board subclasses override it to call ConversionIsValid
		/// with their board name.
		/// </summary>
		public virtual bool ConversionValid(string convName)
		{
			return false;
		}

		/// <summary>
		/// The checks run in order: the name must be known, its UnitName must be non-empty, and its
		/// type must be one of those accepted below. Anything else is invalid.
		/// </summary>
		protected bool ConversionIsValid(string boardName, string conversionName)
		{
			if (!Nameconv.ContainsKey(conversionName))
			{
				return false;
			}

			IXmlConvertable conversion = (IXmlConvertable)GetConversionByName(conversionName);
			
			// UnitName depends on the shared static unit type. Under ALL_RAW, PolyConversion-based
			// conversions return an empty name and fail this test.
			if (conversion.UnitName() == "")
			{
				return false;
			}

			if ((conversion is MDAPolyConversion) || ( conversion is MDAThermistorConversion))
			{
				//these are assumed to be good
				return true;
			}
			else if ( conversion is  MDATableConversion)
			{
				// The unsorted test runs before the duplicate test. The duplicate test compares
				// only neighbours, which catches all repeats only once the table is sorted.
				if( LUTContainsInvalidEntries(boardName, conversion.getData() ) || LUTIsUnsorted( conversion.getData() ) || LUTContainsDuplicateEntries( conversion.getData() ) )
				{
					return false;
				}

				return true;
			}
			return false;
		}

		/// <summary>
		/// Checks each index, the input side, against an inclusive voltage range chosen by board
		/// name; output values are not checked. Example: an index of -1.0 passes for MDA 300 but
		/// fails for MDA 100.
		/// </summary>
		private bool LUTContainsInvalidEntries(string boardName, valuePair [] LUT )
		{			
			double min = 0;
			double max = 0;
			switch(boardName)
			{
				case "MDA 100":
				case "MDA 320":
				case "MDA 500":
					//Initialize the range of change allowed for adc2-adc6 to be 0V-2.5V
					min = 0;
					max = 2.5;
					break;
				case "MDA 325":
					//This had been allowed only for MDA325 which has a 10K onboard resistance
					//for setting the pressure input to a certain range.
					//adc2 uses this 10K resistance
					min = 0;
					max = 5.0;
					break;
				case "MDA 300":
					min = -2.5;
					max = 2.5;
					break;
				default:
					//Initialize the range of change allowed for adc2-adc6 to be 0V-2.5V
					min = 0;
					max = 2.5;
					break; 
			}
			for (int i = 0; i < LUT.Length; i++)
			{
				if ( LUT[i].index > max || LUT[i].index < min)
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// With fewer than two entries the loop does not run and the result is false.
		/// </summary>
		private bool LUTContainsDuplicateEntries( valuePair [] sortedLUT)
		{
			for (int i = 0; i < sortedLUT.Length - 1; i++)
			{
				if ( sortedLUT[i].index == sortedLUT[ (i + 1)].index )
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Equal neighbours count as sorted. An empty table throws at LUT[0].
		/// </summary>
		private bool LUTIsUnsorted( valuePair [] LUT)
		{
			double previous = LUT[0].index;
			for (int i = 1; i < LUT.Length; i++)
			{
				if ( LUT[i] .index < previous )
				{
					return true;
				}
				previous = LUT[i].index;
			}
			return false;
		}
	}

	/// <summary>
	/// The static instance is built once when the class is initialised, which loads, validates and
	/// saves MDA100Convert.xml.
	/// </summary>
	public sealed class MDA100CustomConvert : customConvert
	{
		private static readonly customConvert conversion = new MDA100CustomConvert();
		public MDA100CustomConvert():
			base("MDA100Convert")
		{

		}

		

		public static customConvert Instance
		{
			get
			{
				return conversion;
			}
		}

		public override void ValidateCustomConversion()
		{
			// These are the channels that ValidateChannelMapping guarantees a mapping for on this
			// board.
			String[] channels = new String[]{ "adc2", "adc3", "adc4", "adc5", "adc6"};

			base.ValidateChannelMapping("MDA 100", channels);
		}

		public override bool ConversionValid(string convName)
		{
			return base.ConversionIsValid("MDA 100",convName);
		}

	
	}

	/// <summary>
	/// Same pattern as MDA100CustomConvert, with its own file, board name and channel list.
	/// </summary>
	public sealed class MDA300CustomConvert : customConvert
	{
		private static readonly customConvert conversion = new MDA300CustomConvert();
		private MDA300CustomConvert():
			base("MDA300Convert")
		{

		}		

		public static customConvert Instance
		{
			get
			{
				return conversion;
			}
		}

		public override void ValidateCustomConversion()
		{
			// The p_adc channels are checked against the MDA 300 range of -2.5 to 2.5 like the
			// others.
			String[] channels = new String[]{ "adc0", "adc1", "adc2", "p_adc0", "p_adc1", "p_adc2", "p_adc3"};

			ValidateChannelMapping("MDA 300", channels);
		}

		public override bool ConversionValid(string convName)
		{
			return ConversionIsValid("MDA 300",convName);
		}
	}

	/// <summary>
	/// Same pattern as MDA100CustomConvert, with its own file, board name and channel list.
	/// </summary>
	public sealed class MDA320CustomConvert : customConvert
	{
		private static readonly customConvert conversion = new MDA320CustomConvert();
		private MDA320CustomConvert():
			base("MDA320Convert")
		{

		}		

		public static customConvert Instance
		{
			get
			{
				return conversion;
			}
		}

		public override void ValidateCustomConversion()
		{
			String[] channels = new String[]{ "adc0", "adc1", "adc2", "adc3"};

			ValidateChannelMapping("MDA 320", channels);
		}

		public override bool ConversionValid(string convName)
		{
			return ConversionIsValid("MDA 320",convName);
		}
	}

	/// <summary>
	/// Same pattern as MDA100CustomConvert. Its board name selects the 0 to 5.0 index range in
	/// LUTContainsInvalidEntries.
	/// </summary>
	public sealed class MDA325CustomConvert : customConvert
	{
		private static readonly customConvert conversion = new MDA325CustomConvert();
		private MDA325CustomConvert():
			base("MDA325Convert")
		{

		}
		

		public static customConvert Instance
		{
			get
			{
				return conversion;
			}
		}

		public override void ValidateCustomConversion()
		{
			String[] channels = new String[]{ "adc0", "adc1", "adc2", "adc3"};

			ValidateChannelMapping("MDA 325", channels);
		}


		public override bool ConversionValid(string convName)
		{
			return ConversionIsValid("MDA 325",convName);
		}
	}
	/// <summary>
	/// Same pattern as MDA100CustomConvert, with its own file, board name and channel list.
	/// </summary>
	public sealed class MDA500CustomConvert : customConvert
	{
		private static readonly customConvert conversion = new MDA500CustomConvert();
		private MDA500CustomConvert():
			base("MDA500Convert")
		{

		}			

		public static customConvert Instance
		{
			get
			{
				return conversion;
			}
		}

		public override void ValidateCustomConversion()
		{
			String[] channels = new String[]{ "adc2", "adc3", "adc4", "adc5", "adc6", "adc7"};

			ValidateChannelMapping("MDA 500", channels);
		}

		public override bool ConversionValid(string convName)
		{
			return ConversionIsValid("MDA 500",convName);
		}
	}
}
