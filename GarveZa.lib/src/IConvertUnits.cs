/*
 * Turns one sensor cell of a DataRow into a display number in two steps: ConvertRaw scales the
 * stored integer into a standard unit, then ConvertEng moves that value into the unit chosen for
 * its family. ConvertRow drives both steps, and returns the bare integer instead when the family's
 * setting is ALL_RAW. Each converter reads the column named in its m_sensor field, so that field
 * must be set before any row call. Unit families keep their chosen unit and menu in static fields,
 * so one setting applies to every instance and to every subclass that does not declare its own.
 * ConvertEng2Std undoes ConvertEng.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace GarveZa.lib
{
    #region Units

    /// <summary>
    /// Base converter: every hook passes the value through unchanged, ConvertTo reports ALL_STD,
    /// UnitName returns an empty name and UnitMenu returns null, so a plain instance yields the
    /// cell as a number.
    /// </summary>
    public class IConvertUnits
    {
        /// <summary>
        /// Column name read from the row; Units.Create and Units.ConvertEng assign it. An unknown
        /// name makes ConvertRaw log and return -999.99, while the raw branch of ConvertRow throws.
        /// </summary>
        public string m_sensor;

        /** Converts a row's m_sensor from raw bits into a double; */
        public virtual double ConvertRow(DataRow row)
        {
            // ConvertTo is virtual, so the family's static setting decides the branch. The raw
            // branch has no catch, so a cell that cannot become a UInt16 (null, negative, above
            // 65535) throws to the caller. The other branch gets ConvertRaw's -999.99 fallback,
            // which ConvertEng then scales like any reading.
            if (ConvertTo() == UnitType.ALL_RAW)
                return Convert.ToUInt16( row[m_sensor] );
            else
                return ConvertEng( ConvertRaw( row ) );
        }


        /** Converts the raw bits to std units; This function is
         * overriden in the derived classes; The default function,
         * simply does casting from uint16 to double; */
        public virtual double ConvertRaw(UInt16 raw)
        {
            return raw;
        }
        /** Converts a row's sensor from raw unsigned 16 bit integer
         * into a scalled value, which could be temp, pressure, humidity */
        public virtual double ConvertRaw(DataRow row)
        {
            try {
              	// The two GPS minute columns are read as UInt32 and returned without the UInt16
              	// scaling hook, so values above 65535 survive; the second name is spelled as the
              	// column name Units.ConvertDataSet uses.
              	if (m_sensor == "latitudeminutes" || m_sensor == "longitudeminute") {
                    return Convert.ToUInt32( row[m_sensor] );
 		}
                // Every other column must fit a UInt16. The value then goes through the virtual
                // overload, so a subclass that overrides only ConvertRaw(UInt16) changes scaling
                // for every caller of this method.
                UInt16 raw = Convert.ToUInt16(row[m_sensor]);
                return ConvertRaw(raw);
            }
            catch(Exception e){
                theErrorLog.Msg(e);
                // Any failure, including a missing column, a DBNull cell or a value outside
                // 0..65535, is logged and turned into -999.99, so callers see a number rather than
                // an exception.
                return -999.99;
            }
        }

        /** Converts a std value into a engineering value, can be overriden
         * in the derived class, as necessary */
        public virtual double ConvertEng(double stdUnits)
        {
            return stdUnits;
        }
        /** Converts to a standard unit, this is needed for limits */
        public virtual double ConvertEng2Std(double eng)
        {
            return eng;
        }

        /** Return the units name for the menuitem; */
        public virtual string UnitName()
        {
            return "";
        }
        /** Returns the specific unit for the type */
        public virtual UnitType ConvertTo()
        {
            // With this ALL_STD default, the base class and any subclass that does not override
            // ConvertTo always convert and never take the raw branch of ConvertRow.
            return UnitType.ALL_STD;
        }
        /** A new MenuItem that will contain all
         * the listings of possible values for pressure */
        public virtual MenuItem UnitMenu()
        {
            return null;
        }
    }

    /// <summary>
    /// Variant for 32-bit columns: the cell is read as UInt32 and handed to a ConvertRaw(UInt32)
    /// overload, so counts above 65535 are not cut off. Units.Create uses it for several light
    /// channels and the seconds column.
    /// </summary>
    public class IConvertUnitsU32 : IConvertUnits
    {
        /** Converts the raw bits to std units; This function is
        * overriden in the derived classes; The default function,
        * simply does casting from uint32 to double; */
        public virtual double ConvertRaw(UInt32 raw)
        {
            return raw;
        }        
        /** Converts a row's m_sensor from raw bits into a double; */
        public override double ConvertRow(DataRow row)
        {
            // Same two-way choice as the base ConvertRow, but the raw branch reads a UInt32.
            // ConvertTo is not overridden here, so it stays ALL_STD unless a subclass changes it.
            if (ConvertTo() == UnitType.ALL_RAW)
            {
                return Convert.ToUInt32(row[m_sensor]);
            }
            else
            {
                return ConvertEng(ConvertRaw(row));
            }
        }

        /** Converts a row's sensor from raw unsigned 32 bit integer
         * into a scalled value, which could be temp, pressure, humidity */
        public override double ConvertRaw(DataRow row)
        {
            try
            {
                // A UInt32 argument can only match the ConvertRaw(UInt32) overload, since there is
                // no implicit conversion to UInt16, so subclasses scale 32-bit values by
                // overriding that overload; failures log and return -999.99 as in the base.
                UInt32 raw = Convert.ToUInt32(row[m_sensor]);
                return ConvertRaw(raw);
            }
            catch (Exception e)
            {
                theErrorLog.Msg(e);
                return -999.99;
            }
        }
    }

    #region IConvertTemperature
    public class IConvertTemperature : IConvertUnits
    {
        /// <summary>
        /// Static, so the unit chosen through Units.TempType is shared by this class and by every
        /// temperature subclass here, none of which declares its own. ConvertEng treats ConvertRaw
        /// results in these classes as Celsius.
        /// </summary>
        public static UnitType m_unitType = UnitType.TEMP_C;
        /// <summary>
        /// Menu item handed out by UnitMenu; null until Units.TempMenu stores one.
        /// </summary>
        public static MenuItem m_unitMenu = null;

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
            switch( m_unitType )
            {
                // ALL_STD shows the same label as TEMP_C because ConvertEng leaves the value in
                // Celsius for both; any other setting, ALL_RAW included, gets an empty label.
                case UnitType.ALL_STD: case UnitType.TEMP_C: return "C";
                case UnitType.TEMP_F: return "F";
                case UnitType.TEMP_K: return "K";
                default: return "";
            }
        }

        public override double ConvertEng(double stdUnits)
        {
            double rt = stdUnits;

            switch(m_unitType)
            {
                // Celsius to Fahrenheit: 25 becomes 1.8 * 25 + 32 = 77. Kelvin adds 273.0, so 25
                // becomes 298.0. Every other setting returns the input.
                case UnitType.TEMP_F: rt = 1.8 * stdUnits + 32.0; break;
                case UnitType.TEMP_K: rt = 273.0 + stdUnits; break;
            }
            return rt;
        }

        public override double ConvertEng2Std(double eng)
        {
            double rt = eng;

            switch(m_unitType)
            {
                // Exact inverse of ConvertEng, so 77 F returns to (77 - 32) * 5 / 9 = 25, and 298
                // K returns to 25.
                case UnitType.TEMP_F: rt = (eng - 32.0) * 5.0 / 9.0; break;
                case UnitType.TEMP_K: rt = eng - 273.0; break;
            }
            return rt;
        }
    }
    #endregion

    #region IConvertPressure
    public class IConvertPressure : IConvertUnits
    {
        /// <summary>
        /// The standard pressure unit is mbar: ConvertEng and ConvertEng2Std leave values unchanged
        /// for ALL_STD and PRESS_MBAR, and both settings show the label "mbar".
        /// </summary>
        public static UnitType m_unitType = UnitType.PRESS_MBAR;
        public static MenuItem m_unitMenu = null;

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
            switch( m_unitType )
            { case UnitType.PRESS_ATM: return "atm";
              case UnitType.ALL_STD: case UnitType.PRESS_MBAR: return "mbar";
              case UnitType.PRESS_PA: return "Pa";
              case UnitType.PRESS_TORR: return "torr";
              case UnitType.PRESS_PSI: return "psi";
              default: return "";
            }
        }

        public override double ConvertEng(double stdUnits)
        {
            double rt = stdUnits;
            // Multiplies millibars by a fixed factor per unit: 1000 mbar gives 750.06 torr,
            // 14.5038 psi, 100000 Pa and 0.986923 atm.
            switch(m_unitType)
            { case UnitType.PRESS_ATM:  rt = stdUnits * 0.000986923; break;
              case UnitType.PRESS_PA:   rt = stdUnits * 100.0; break;
              case UnitType.PRESS_TORR: rt = stdUnits * 0.75006; break;
              case UnitType.PRESS_PSI:  rt = stdUnits * 0.0145038; break;
            }
            return rt;
        }

        public override double ConvertEng2Std(double eng)
        {
            double rt = eng;
            // Divides by the same factors ConvertEng multiplies by, so a round trip returns the
            // original value up to rounding: 750.06 torr gives 1000 mbar.
            switch(m_unitType)
            { case UnitType.PRESS_ATM:  rt = eng / 0.000986923; break;
              case UnitType.PRESS_PA:   rt = eng / 100.0; break;
              case UnitType.PRESS_TORR: rt = eng / 0.75006; break;
              case UnitType.PRESS_PSI:  rt = eng / 0.0145038; break;
            }
            return rt;
        }
    }
    #endregion

    #region IConvertAcceleration
    public class IConvertAcceleration : IConvertUnits
    {
        /// <summary>
        /// Its own static setting, changed through Units.AccelType; the default ACCEL_G keeps
        /// values in g.
        /// </summary>
        public static UnitType m_unitType = UnitType.ACCEL_G;
        public static MenuItem m_unitMenu = null;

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
            switch( m_unitType )
            {  case UnitType.ALL_STD: case UnitType.ACCEL_G: return "g";
               case UnitType.ACCEL_MPS2: return "m/s^2";
               default: return "";
            }
        }

        public override double ConvertRaw(UInt16 raw)
        {
            const UInt16 start = 0x0190; // 400
            const UInt16 end   = 0x01F4; // 500
            // num is (500 - 400) / 2 = 50, computed in integer arithmetic before widening. So raw
            // 450 maps to 1 - 50/50 = 0 g, 500 maps to 1 and 400 maps to -1, and each count adds
            // 0.02. Readings outside 400..500 are not clamped and give values beyond ±1.
            double        num   = (end - start)/2;
            double        dif   = 1.0 - (end - raw)/num;
            return(dif);
        }

        public override double ConvertEng(double stdUnits)
        {
            double rt = stdUnits;
            // 1 g becomes about 9.8 m/s^2. 9.8f is a float constant widened to double, so the
            // factor is the float nearest 9.8, about 9.80000019. ConvertEng2Std divides by the
            // same constant, so round trips still match.
            switch(m_unitType)
            { case UnitType.ACCEL_MPS2: rt = stdUnits * 9.8f; break;
            }
            return rt;
        }

        public override double ConvertEng2Std(double eng)
        {
            double rt = eng;
            switch(m_unitType)
            { case UnitType.ACCEL_MPS2: rt = eng / 9.8f; break;
            }
            return rt;
        }
    }
    #endregion

    #region ConvertADCSingle
    /// <summary>
    /// Voltage in millivolts from an ADC channel. The scaling follows the board in
    /// MVTable.m_selectedTable, read at each call, so changing the board retargets converters that
    /// already exist. ConvertTo stays the base ALL_STD, but subclasses that override it can reach
    /// the raw branches of ConvertRow.
    /// </summary>
    public class ConvertADCSingle : IConvertUnits
    {
        public override double ConvertRaw(UInt16 raw)
        {
            // 14-bit full scale: raw 8192 gives 625 * 8192 / 16384 = 312.5 mV.
            if( MVTable.m_selectedTable == MVTableType.T_MDA320 )
            { return (625.0 * raw / 16384.0); //0 to 625 mv
            }
            // Same 625 mV range over 13 bits: raw 4096 gives 312.5 mV.
            if( MVTable.m_selectedTable == MVTableType.T_XBWDA325 )
            { return (625.0 * raw / 8192.0); //0 to 625 mv
            }
            // This board maps counts into a signed range: raw 0 gives (0 - 125) / 10 = -12.5, raw
            // 2048 gives 0 and raw 4096 gives 12.5. Every other board uses the last branch, a 2500
            // mV scale over 4096 counts where raw 2048 gives 1250.
            if( MVTable.m_selectedTable == MVTableType.T_MDA300P )
            { double count = raw;
              return ((count * 250)/4096 - 125)/10;
            }
            else // MICA2, MICAz
            { return (raw * 2500.0 / 4096.0);
            }
        }
        public override double ConvertRow(DataRow row)
        {
            // For these three boards the reading is scaled against the row's "voltage" cell,
            // bypassing ConvertRaw, ConvertEng and ConvertRaw's catch. Subclass overrides of those
            // hooks do not apply here, and a missing column or null cell throws to the caller.
            if( MVTable.m_selectedTable == MVTableType.T_XBWDA100 ||
                MVTable.m_selectedTable == MVTableType.T_MTS410 ||
                MVTable.m_selectedTable == MVTableType.T_MTS101 )
            { 
                if(ConvertTo() == UnitType.ALL_RAW)
                {
                    return Convert.ToUInt16(row[m_sensor]);
                }
                else
                { 
                    // The division is done in double, so a voltage cell of 0 gives infinity rather
                    // than an exception. Example: voltage 400 gives volts = 1223 * 1024 / 400 =
                    // 3130.88, and a sensor count of 512 then gives 512 * 3130.88 / 1023 ≈ 1567.0.
                    double volts = 1223.0*1024/Convert.ToUInt16(row["voltage"]);
                    return  Convert.ToUInt16(row[m_sensor])*volts/1023;
                }
            }
            if( MVTable.m_selectedTable == MVTableType.T_MDA500 )
            { 
                if(ConvertTo() == UnitType.ALL_RAW)
                {
                    return Convert.ToUInt16(row[m_sensor]);
                }
                else
                {
                    // Same shape with the numerator 1251100: voltage 400 gives volts = 3127.75,
                    // and a count of 512 gives about 1565.4.
                    double volts =  1251100.0/Convert.ToUInt16(row["voltage"]);
                    return  Convert.ToUInt16(row[m_sensor])*volts/1023;
                }
            }
            // Every other board takes the base path, which runs the board-aware ConvertRaw above
            // (or a subclass override) and then ConvertEng.
            return( base.ConvertRow(row) );
        }
        public override string UnitName()
        {
            return "mV"; //ADC
        }
    }
    #endregion

    #region ConvertEcho10
    /// <summary>
    /// Inherits ConvertADCSingle's board switch in ConvertRow. On the four boards scaled by voltage
    /// there, the clamp below is never reached; on other boards the percentage formula below
    /// replaces the millivolt scaling.
    /// </summary>
    public class ConvertEcho10 : ConvertADCSingle
    {
        /// <summary>
        /// Set through Units.Echo10Type and separate from ConvertEcho20's field; ALL_RAW makes
        /// ConvertRow return the bare count and the label empty.
        /// </summary>
        public static UnitType m_unitType = UnitType.ALL_STD;
        public static MenuItem m_unitMenu = null;

        public override double ConvertRaw(UInt16 data)
        {
            // Linear map clamped to 0..100: data 805 gives 805 * 2 / 23 - 34 = 36, data at or
            // below 391 gives 0, and data at or above 1541 gives 100.
            double rt  = (data * (2.0/23)) - 34;
            rt = (rt<0.0)? 0.0: rt;
            rt = (rt>100.0)? 100.0: rt;
            return (rt);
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
            switch( m_unitType )
            {   case UnitType.ALL_STD: return "%";
                case UnitType.ALL_RAW: return "";
                default: return "";
            }
        }
    }
    #endregion

    #region ConvertEcho20
    public class ConvertEcho20 : ConvertADCSingle
    {
        public static UnitType m_unitType = UnitType.ALL_STD;
        public static MenuItem m_unitMenu = null;

        public override double ConvertRaw(UInt16 data)
        {
            // Same clamp with a different line: data 700 gives 700 * 0.5 / 7 - 28 = 22; the result
            // reaches 0 at 392 and 100 at 1792.
            double rt  = (data * 0.5/7.0) - 28;
            rt = (rt<0.0)? 0.0: rt;
            rt = (rt>100.0)? 100.0: rt;
            return (rt);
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
            switch( m_unitType )
            {   case UnitType.ALL_STD: return "%";
                case UnitType.ALL_RAW: return "";
                default: return "";
            }
        }
    }
    #endregion

    #region ConvertSpectrum
    /// <summary>
    /// Extends the temperature converter, so after the lookup ConvertEng applies the unit chosen
    /// through Units.TempType.
    /// </summary>
    public class ConvertSpectrum : IConvertTemperature
    {
        /// <summary>
        /// Only the low byte of the reading indexes the table, so 0x0123 reads entry 0x23 (35), and
        /// no index can fall outside the table. The value found goes through (5/9) * (x - 32), the
        /// inverse of ConvertEng's TEMP_F branch, giving the Celsius value that ConvertEng expects.
        /// </summary>
        public override double ConvertRaw(UInt16 data)
        { byte  lutIndex = (byte)data;
          double rt = SpectrumLookUpTable[lutIndex];
          rt = (5.0/9.0) * (rt - 32.0);
          return rt;
        }

/// <summary>
/// Sixteen rows of sixteen values, one for each possible low-byte index.
/// </summary>
static double[] SpectrumLookUpTable =
{ 481.8, 404.1, 363.8, 337.2, 317.6, 302.1, 289.4, 278.6, 269.3, 261.2, 253.9, 247.3, 241.4, 235.9, 230.9, 226.2,
  221.8, 217.7, 213.9, 210.3, 206.9, 203.6, 200.5, 197.5, 194.7, 192.0, 189.4, 186.9, 184.5, 182.2, 180.0, 177.8,
  175.7, 173.7, 171.7, 169.8, 167.9, 166.1, 164.4, 162.7, 161.0, 159.4, 157.8, 156.2, 154.7, 153.2, 151.7, 150.3,
  148.9, 147.5, 146.2, 144.8, 143.5, 142.3, 141.0, 139.8, 138.5, 137.4, 136.2, 135.0, 133.9, 132.7, 131.6, 130.5,
  129.4, 128.4, 127.3, 126.3, 125.3, 124.2, 123.2, 122.2, 121.3, 120.3, 119.3, 118.4, 117.4, 116.5, 115.6, 114.7,
  113.8, 112.9, 112.0, 111.1, 110.2, 109.4, 108.5, 107.7, 106.8, 106.0, 105.1, 104.3, 103.5, 102.7, 101.9, 101.1,
  100.3, 99.5,  98.7,  97.9,  97.1,  96.4,  95.6,  94.8,  94.1,  93.3,  92.5,  91.8,  91.0,  90.3,  89.6,  88.8,
  88.1,  87.4,  86.6,  85.9,  85.2,  84.5,  83.7,  83.0,  82.3,  81.6,  80.9,  80.2,  79.5,  78.8,  78.1,  77.4,
  76.7,  76.0,  75.3,  74.6,  73.9,  73.2,  72.5,  71.8,  71.1,  70.4,  69.7,  69.0,  68.4,  67.7,  67.0,  66.3,
  65.6,  64.9,  64.2,  63.5,  62.8,  62.2,  61.5,  60.8,  60.1,  59.4,  58.7,  58.0,  57.3,  56.6,  55.9,  55.2, 
  54.5,  53.8,  53.1,  52.4,  51.7,  51.0,  50.3,  49.6,  48.8,  48.1,  47.4,  46.7,  45.9,  45.2,  44.5,  43.7,
  43.0,  42.3,  41.5,  40.8,  40.0,  39.3,  38.5,  37.7,  36.9,  36.2,  35.4,  34.6,  33.8,  33.0,  32.2,  31.4,
  30.6,  29.7,  28.9,  28.1,  27.2,  26.4,  25.5,  24.6,  23.7,  22.9,  22.0,  21.0,  20.1,  19.2,  18.2,  17.3,
  16.3,  15.3,  14.3,  13.3,  12.3,  11.2,  10.2,  9.1,   8.0,   6.9,   5.7,   4.6,   3.4,   2.2,   0.9,  -0.3,
  -1.6,  -2.9,  -4.3,  -5.7,  -7.1,  -8.6,  -10.2, -11.7, -13.4, -15.1, -16.8, -18.6, -20.5, -22.5, -24.6, -26.8,
  -29.1, -31.6, -34.2, -37.0, -40.1, -43.4, -47.0, -51.1, -55.7, -61.0, -67.3, -75.2, -86.0, -86.0, 254.0, 254.0};

    }
    #endregion

    #region ConvertHumTemp
    public class ConvertHumTemp : IConvertTemperature
    {
        public override double ConvertRaw(UInt16 data)
        {
            // Offset and slope into Celsius: data 6460 gives -39.60 + 64.60 = 25.0, and data 0
            // gives -39.6. The result then passes through the shared temperature unit.
            double rt = -39.60 + 0.01 * data;
            return (rt);
        }
    }
    #endregion

    #region ConvertHumidity
    public class ConvertHumidity : IConvertUnits
    {
        /// <summary>
        /// Relative humidity from the raw count plus a temperature correction. The count comes from
        /// the base ConvertRaw, so a failed read arrives as -999.99 and flows into the polynomial.
        /// </summary>
        public override double ConvertRaw(DataRow row)
        {
            double rawhumid = base.ConvertRaw(row);

            double temp = 0.0;
 
            // Temperature comes from another column of the same row through Units.ConvertStd,
            // which applies no unit step. If both columns exist, temp_hum wins because it is read
            // second; if neither exists, temp stays 0. Null cells are not checked here.
            if (row.Table.Columns.Contains("humtemp"))
            {
                  temp= Units.ConvertStd(row, "humtemp");
            }

            if (row.Table.Columns.Contains("temp_hum"))
            {
                  temp= Units.ConvertStd(row, "temp_hum");
            }

            // rawhumid 1000 gives HumLin = -4 + 40.5 - 2.8 = 33.7, which is the result at 25
            // degrees. At 35 degrees the correction adds 10 * (0.01 + 0.08) = 0.9, giving 34.6.
            double HumLin  = -4.0 + 0.0405*rawhumid - 0.0000028*rawhumid*rawhumid;
            double rt =  (temp-25.0)*(0.01+0.00008*rawhumid) + HumLin;
            return rt;
        }

        /// <summary>
        /// Units.HumidityType writes this field together with ConvertMEPHumidity's.
        /// </summary>
        public static UnitType m_unitType = UnitType.ALL_STD;
        public static MenuItem m_unitMenu = null;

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
            switch( m_unitType )
            {   case UnitType.ALL_STD: return "%";
                case UnitType.ALL_RAW: return "";
                default: return "";
            }
        }
    }

    
    /// <summary>
    /// Same humidity formula as ConvertHumidity, but temperature comes from inttemp or temp_hum and
    /// null cells are skipped, so a null temperature leaves temp at 0 instead of reaching
    /// ConvertStd.
    /// </summary>
    public class ConvertMEPHumidity : IConvertUnits
    {
        public override double ConvertRaw(DataRow row)
        {
            double rawhumid = base.ConvertRaw(row);

            double temp = 0.0;

            // read internal temperature if it is there, or read external temperature
            // use internal temperature (sht10) when converting humidity to %

            if (row.Table.Columns.Contains("inttemp") && !row.IsNull("inttemp"))
            {
                temp = Units.ConvertStd(row, "inttemp");
            }

            if (row.Table.Columns.Contains("temp_hum") && !row.IsNull("temp_hum"))
            {
                temp = Units.ConvertStd(row, "temp_hum");
            }

            // With temp left at 0, the correction is -25 * (0.01 + 0.00008 * rawhumid): for
            // rawhumid 1000 that is -2.25, giving 31.45 instead of 33.7.
            double HumLin = -4.0 + 0.0405 * rawhumid - 0.0000028 * rawhumid * rawhumid;
            double rt = (temp - 25.0) * (0.01 + 0.00008 * rawhumid) + HumLin;
            return rt;
        }

        /// <summary>
        /// Units.HumidityType writes this together with ConvertHumidity's field, but
        /// Units.HumidityMenu does not write this class's menu field.
        /// </summary>
        public static UnitType m_unitType = UnitType.ALL_STD;
        public static MenuItem m_unitMenu = null;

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
                case UnitType.ALL_STD: return "%";
                case UnitType.ALL_RAW: return "";
                default: return "";
            }
        }
    }
    #endregion

    #region ConvertHumTemp
    public class ConvertHumTempWB : IConvertTemperature
    {
        public override double ConvertRaw(UInt16 data)
        {
            // data / 100 goes through the Fahrenheit-to-Celsius formula: 7700 gives (77 - 32) * 5
            // / 9 = 25. The f suffixes make the arithmetic float, so the result carries float
            // rounding before it is widened to double.
            double t = (data / 100.0f - 32.0f)*5.0f/9.0f;
            return (t);
        }
    }
    #endregion
    #region ConvertHumidity
    public class ConvertHumidityWB : IConvertUnits
    {
        public override double ConvertRaw(UInt16 data)
        {
            // 4550 gives 45.5. This class keeps the base ALL_STD and reads no unit setting, so it
            // always converts and always shows "%".
            double rt = data / 100.0;
            return rt;
        }
        public override string UnitName()
        {
            return "%";
        }
    }
    #endregion
    #region IConvertThermResistance
    // Precision Epoxy Thermister
    // http://www.bapihvac.com/Data/Sheets/NTCProbes.pdf
    // Manufactured by BAPI BA 10K 3A1 (I) (44005)
    public class IConvertThermResistance : IConvertUnits
    {
        /// <summary>
        /// Returns exactly what the base ConvertRaw gives: the cell as a number, or -999.99 on
        /// failure. Because the class extends IConvertUnits, ConvertEng leaves that value
        /// unchanged.
        /// </summary>
        public override double ConvertRaw(DataRow row)
        {
            double rt = base.ConvertRaw(row);

            return rt;
        }
    };
    #endregion
    #region IConvertMEPThermResistance
    // 100K Ohm Thermistor NTC
    // http://www.cantherm.com/temp/tab3.html
    // See Steinhart-Hart Equation Calculation
    public class IConvertMEPThermResistance : IConvertTemperature
    {
        /// <summary>
        /// Reads the "thermister" column whatever m_sensor holds, with no catch, so a missing or
        /// null cell throws to the caller.
        /// </summary>
        public override double ConvertRaw(DataRow row)
        {
            UInt16 raw = Convert.ToUInt16(row["thermister"]);
            double x = raw;

            // Resistance from the count: x = 512 gives 10000 * 512 / 511 ≈ 10019.6. Because the
            // division is in double, x = 1023 gives infinity and x = 0 gives 0.
            double R = 10000 * x / (1023.0 - x);

            double a, b, c;

            double T;
            a = 0.00130705;
            b = 0.000214381;
            c = .000000093;
            // Kelvin from the Steinhart-Hart form. For R = 10000, ln R = 9.2103, so 1/T =
            // 0.0013071 + 0.0019745 + 0.0000727 = 0.0033543 and T = 298.13 K. The next line turns
            // that into 24.98 Celsius, the unit ConvertEng expects.
            T = 1 / (a + b * Math.Log(R) + c * (Math.Pow(Math.Log(R), 3)));
            T = T - 273.15;


            return T;
        }
    };
    #endregion
    #region ConvertIntersemaTemp
    public class ConvertIntersemaTemp : IConvertTemperature
    {
        public override double ConvertRaw(DataRow row)
        {
            // Uncorrected count from the column named by m_sensor, or -999.99 if the read fails.
            double T_ADC = base.ConvertRaw(row);
            
            UInt16 sensorId;
            // Calibration is keyed by the row's Id column when present, else by nodeid; a null or
            // out-of-range id throws here.
            if (row.Table.Columns.Contains("Id"))
                sensorId = Convert.ToUInt16(row["Id"]);
            else
                sensorId = Convert.ToUInt16(row["nodeid"]);
            
            // Six calibration words from Units.CalibrateMTS400, cached per mote after the first
            // database read; a mote missing from the mote table gives zeros.
            UInt16[] cf = Units.CalibrateMTS400(sensorId);

            // Example with cf[4] = 1000 and cf[5] = 30: T1 = 8000 + 20224 = 28224. A count of
            // 29248 gives dT = 1024 and TEMP = 200 + 1024 * 80 / 1024 = 280, which the division by
            // ten turns into 28.0 before ConvertEng applies the temperature unit.
            double T1 = 8.0 * cf[4] + 20224.0;
            double dT = T_ADC - T1;
            double TEMP = 200.0 + dT * (cf[5] + 50.0) / 1024.0;
            TEMP /= 10.0;

            return (TEMP);
        }
    };
    #endregion

    #endregion
}
