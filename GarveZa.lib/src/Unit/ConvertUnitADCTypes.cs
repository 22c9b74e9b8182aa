/*
 * Converts sensor ADC readings into engineering units and saves the conversion settings as XML.
 * The two MDA classes choose by the current unit mode: raw mode defers to the base class, standard
 * mode converts the row through a ConvertADCSingle and divides by 1000, and scaled mode feeds that
 * result to ConvertFloat. ThermistorConversion's ConvertFloat takes a divider voltage and returns
 * a temperature in Celsius from coefficients kept in table slots 1 to 5. ToXml writes the table as
 * Element children, and FromXml rebuilds the table from them in document order.
 */
using System;
using System.Xml;
using System.Data;

namespace GarveZa.lib.Unit
{
    public class MDATableConversion : TableConversion
    {
        /// <summary>
        /// One instance is reused for every row, and its m_sensor is copied from this conversion's
        /// own sensor before each call.
        /// </summary>
        private ConvertADCSingle voltageConvert = new ConvertADCSingle();

        public MDATableConversion() { }

        public MDATableConversion(string unitname, valuePair[] table, string conversionname)
            : base(unitname, table, conversionname)
        {
            this.unitname = unitname;
            this.table = table;
            this.conversionname = conversionname;
        }

        public override double ConvertRaw(ushort raw)
        {
            return Convert.ToDouble(raw);
        }

        public override double ConvertRow(DataRow row)
        {
            // ConvertRow picks the mode through ConvertTo(), whereas ConvertEng and ConvertEng2Std
            // read the static IXmlConvertable.m_unitType directly.
            switch (ConvertTo())
            {
                case UnitType.ALL_RAW:
                    return base.ConvertRow(row);
                case UnitType.ALL_STD:
                    voltageConvert.m_sensor = m_sensor;
                    return (voltageConvert.ConvertRow(row) / 1000.0);
                case UnitType.ALL_SCALED:
                    voltageConvert.m_sensor = m_sensor;
                    return ConvertFloat(voltageConvert.ConvertRow(row) / 1000.0);
            }

            // Reached for any mode value the switch does not name.
            return base.ConvertRow(row);
        }
        public override double ConvertEng(double stdUnits)
        {
            double ret = stdUnits;
            // Here the input is treated as an ADC count; the ushort cast drops the fraction, so
            // 512.9 is converted as 512.
            switch (IXmlConvertable.m_unitType)
            {
                case UnitType.ALL_STD:
                    return (voltageConvert.ConvertRaw((ushort)stdUnits) / 1000.0);
                case UnitType.ALL_SCALED:
                    return ConvertFloat(voltageConvert.ConvertRaw((ushort)stdUnits) / 1000.0);
                case UnitType.ALL_RAW:
                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Returns its input unchanged in every mode, since the switch cases do nothing.
        /// </summary>
        public override double ConvertEng2Std(double eng)
        {
            double ret = eng;
            switch (IXmlConvertable.m_unitType)
            {
                case UnitType.ALL_RAW:
                    break;
                case UnitType.ALL_STD:
                    break;
                case UnitType.ALL_SCALED:
                    break;
            }
            return ret;
        }

        public override XmlElement ToXml(XmlDocument doc)
        {
            XmlElement xml = doc.CreateElement("MDATableConversion");
            XmlElement el, cel;

            XmlAttribute atr = doc.CreateAttribute("ConversionName");
            atr.InnerText = this.ConversionName;
            xml.Attributes.Append(atr);

            atr = doc.CreateAttribute("UnitName");
            atr.InnerText = this.unitname;
            xml.Attributes.Append(atr);

            // Each pair is written as Index and Value children, whereas the thermistor classes
            // write only the value as element text.
            for (int i = 0; i < table.Length; i++)
            {
                el = doc.CreateElement("Element");

                cel = doc.CreateElement("Index");
                cel.InnerText = table[i].index.ToString();
                el.AppendChild(cel);
                cel = doc.CreateElement("Value");
                cel.InnerText = table[i].realValue.ToString();
                el.AppendChild(cel);

                xml.AppendChild(el);
            }
            return xml;
        }
    }

    /// <summary>
    /// Keeps its coefficients in a valuePair table; ConvertFloat reads slots 1 to 5 and ignores
    /// slot 0, so the table needs at least six entries.
    /// </summary>
    public class ThermistorConversion : IXmlConvertable
    {
        protected string unitname;
        protected valuePair[] table;
        protected string conversionname;


        public ThermistorConversion() { }
        public ThermistorConversion(string unitname, valuePair[] table, string conversionname) { this.unitname = unitname; this.table = table; this.conversionname = conversionname; }
        /// <summary>
        /// Rt = (V - raw) / raw * R gives the thermistor resistance from the divider voltage, and 1
        /// / (A + B ln Rt + C (ln Rt)^3) gives the temperature in kelvin. With V = 3.0, raw = 1.5
        /// and R = 10000, Rt is 1.5 / 1.5 * 10000 = 10000 and ln Rt is about 9.21.
        /// </summary>
        public double ConvertFloat(double raw)
        {
            double y, Rt;
            // These reads sit outside the try, so a table with fewer than six entries throws to
            // the caller instead of being logged.
            double V = table[5].realValue;
            double R = table[4].realValue;
            double A = table[3].realValue;
            double B = table[2].realValue;
            double C = table[1].realValue;

            try
            {
                // Double arithmetic does not throw here. A raw of 0 makes Rt infinite and a raw
                // above V makes it negative, so the result comes out as NaN or a limit such as
                // -273.15 rather than the 0 from the catch.
                Rt = (V - raw) / raw * R;
                y = 1.0 / (A + B * (Math.Log(Rt)) + C * (Math.Pow(Math.Log(Rt), 3)));
                y = y - 273.15; // convert to Celsius
                return y;
            }
            catch (Exception e)
            {
                theErrorLog.Msg(e);
                return 0;
            }
        }
        /// <summary>
        /// Standard mode reports volts and scaled mode the stored unit name; raw mode and any other
        /// value give an empty string.
        /// </summary>
        public override string UnitName()
        {
            switch (IXmlConvertable.m_unitType)
            {
                case UnitType.ALL_STD:
                    // Standard units for any MoteView conversion type is Volts 
                    return "V";
                case UnitType.ALL_SCALED:
                    return unitname;
                default:
                    return "";
            }
        }
        public override String ConversionName
        {
            get { return conversionname; }
            set { conversionname = value; }
        }
        /// <summary>
        /// Returns the table array itself, so a caller that edits its entries changes this
        /// conversion.
        /// </summary>
        public override valuePair[] getData()
        {
            return table;
        }

        public override XmlElement ToXml(XmlDocument doc)
        {
            XmlElement xml = doc.CreateElement("ThermistorConversion");
            XmlElement el;

            XmlAttribute atr = doc.CreateAttribute("ConversionName");
            atr.InnerText = this.ConversionName;
            xml.Attributes.Append(atr);

            atr = doc.CreateAttribute("UnitName");
            // Writes the stored unitname field whatever the current mode, and FromXml stores it
            // back as unitname.
            atr.InnerText = this.unitname;
            xml.Attributes.Append(atr);

            // Values are written with the current culture's number format and FromXml parses them
            // with the current culture, so a file read under a culture with a different decimal
            // separator parses differently.
            for (int i = 0; i < table.Length; i++)
            {
                el = doc.CreateElement("Element");
                el.InnerText = table[i].realValue.ToString();
                xml.AppendChild(el);
            }
            return xml;
        }

        public override IConvertUnits FromXml(XmlElement xmlelement)
        {
            // A missing ConversionName or UnitName attribute gives a null reference here, which is
            // not caught.
            conversionname = xmlelement.Attributes["ConversionName"].InnerText;
            unitname = xmlelement.Attributes["UnitName"].InnerText;
            XmlNodeList xel = xmlelement.ChildNodes;
            // The table is sized from all child nodes and the loop casts each one to XmlElement,
            // so a non-element child such as a comment makes the cast throw.
            table = new valuePair[xel.Count];
            int j = 0;
            foreach (XmlElement el in xel)
            {
                // An empty element becomes 0; for example, an empty Element in slot 2 sets B to 0.
                if (!el.InnerText.Equals(""))
                {
                    table[j] = new valuePair();
                    table[j].realValue = double.Parse(el.InnerText);
                }
                else
                {
                    table[j] = new valuePair();
                    table[j].realValue = 0;
                }
                j++;
            }
            return this;
        }
    }

    /// <summary>
    /// Same mode dispatch as MDATableConversion, but scaled mode runs the thermistor formula on the
    /// voltage.
    /// </summary>
    public class MDAThermistorConversion : ThermistorConversion
    {
        private ConvertADCSingle voltageConvert = new ConvertADCSingle();

        public MDAThermistorConversion() { }

        public MDAThermistorConversion(string unitname, valuePair[] table, string conversionname)
            : base(unitname, table, conversionname)
        {
            this.unitname = unitname;
            this.table = table;
            this.conversionname = conversionname;
        }

        public override double ConvertRaw(ushort raw)
        {
            return Convert.ToDouble(raw);
        }

        public override double ConvertRow(DataRow row)
        {
            switch (ConvertTo())
            {
                case UnitType.ALL_RAW:
                    return base.ConvertRow(row);
                case UnitType.ALL_STD:
                    voltageConvert.m_sensor = m_sensor;
                    return (voltageConvert.ConvertRow(row) / 1000.0);
                case UnitType.ALL_SCALED:
                    voltageConvert.m_sensor = m_sensor;
                    return ConvertFloat(voltageConvert.ConvertRow(row) / 1000.0);
            }

            return base.ConvertRow(row);
        }
        public override double ConvertEng(double stdUnits)
        {
            double ret = stdUnits;
            // Convert.ToUInt16 rounds ties to even (512.5 gives 512, 513.5 gives 514) and throws
            // OverflowException outside about 0 to 65535. Since it runs before the switch, raw
            // mode throws for such input too.
            ushort us = Convert.ToUInt16(stdUnits);
            switch (IXmlConvertable.m_unitType)
            {
                case UnitType.ALL_STD:
                    return (voltageConvert.ConvertRaw(us) / 1000.0);
                case UnitType.ALL_SCALED:
                    return ConvertFloat(voltageConvert.ConvertRaw(us) / 1000.0);
                case UnitType.ALL_RAW:
                default:
                    break;
            }

            return ret;
        }

        public override double ConvertEng2Std(double eng)
        {
            double ret = eng;
            switch (IXmlConvertable.m_unitType)
            {
                case UnitType.ALL_RAW:
                    break;
                case UnitType.ALL_STD:
                    break;
                case UnitType.ALL_SCALED:
                    break;
            }
            return ret;
        }

        public override XmlElement ToXml(XmlDocument doc)
        {
            // Only the element name differs from ThermistorConversion.ToXml; the layout is the
            // same, so the inherited FromXml reads it.
            XmlElement xml = doc.CreateElement("MDAThermistorConversion");
            XmlElement el;

            XmlAttribute atr = doc.CreateAttribute("ConversionName");
            atr.InnerText = this.ConversionName;
            xml.Attributes.Append(atr);

            atr = doc.CreateAttribute("UnitName");
            atr.InnerText = this.unitname;
            xml.Attributes.Append(atr);

            for (int i = 0; i < table.Length; i++)
            {
                el = doc.CreateElement("Element");
                el.InnerText = table[i].realValue.ToString();
                xml.AppendChild(el);
            }
            return xml;
        }
    }
}
