/*
 * Turns raw sensor counts, either single values or columns of a DataRow, into engineering units,
 * with one converter class per sensor kind overriding the members of a converter base. Many
 * results depend on the static MVTable.m_selectedTable and Units.SurgeCompressed, so the same
 * count converts differently depending on the selected table. When T_MEP410 is selected, the
 * pressure and temperature converters fetch per-node calibration bytes through theOdbcManager and
 * unpack them into four 16-bit words. Those words are cached on the node's MoteInfo entry in
 * theMoteTable, and coefficients come from bit fields of the words; other tables take coefficients
 * from Units.CalibrateMTS400. Several classes keep their unit choice and menu in static fields
 * shared by every instance, and several return -666 when a row cannot be read.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.Odbc;

namespace GarveZa.lib
{
    /// <summary>
    /// Convert Intersema system calibration constants to usable engineering utils.
    /// </summary>
    public class ConvertMEPIntersemaTemp: IConvertTemperature
    {
        /// <summary>
        /// Reads degrees from the row's temp_pr column when T_MEP410 is selected, using the node's
        /// cached calibration words or loading them on first use; other tables apply the same
        /// formula to the base raw value. Worked example: with c1 = 358 and c2 = 33, up1 = 8*358 +
        /// 20224 = 23088. A temp_pr of 23088 then gives 200/10 = 20.0, and 24112 (dt = 1024) gives
        /// (200 + 83)/10 = 28.3.
        /// </summary>
        public override double ConvertRaw(DataRow row)
        {
            // rawCalc is used only by the non-T_MEP410 path at the end; the T_MEP410 path reads
            // temp_pr directly.
            double rawCalc = base.ConvertRaw(row);
            // Rows from queries without a nodeid column carry the node as Id instead; either value
            // must fit in a ushort or Convert throws.
            ushort nodeid;

            //add support for querying without a nodeid
            if (row.Table.Columns.Contains("Id"))
                nodeid = Convert.ToUInt16(row["Id"]);
            else
                nodeid = Convert.ToUInt16(row["nodeid"]);

            if (MVTable.m_selectedTable == MVTableType.T_MEP410)
            {
                // A lookup that yields null causes one reload of the mote table and a second
                // lookup, with no further retry.
                MoteInfo info = (MoteInfo)theMoteTable.Instance[nodeid];
                
                if (info == null)
                {
                    theMoteTable.Instance.Load();
                    info = (MoteInfo)theMoteTable.Instance[nodeid];
                }

                // A non-null m_calib means an earlier call, from this converter or the pressure
                // one, already unpacked this node's words, so no database query is made.
                if (info.m_calib != null)
                {
                    // The cached words are copied into a fresh four-element array before the bit
                    // fields are taken from it.
                    ushort[] calib = new ushort[4];
                    for (int i = 0; i < info.m_calib.Length; i++)
                    {
                        calib[i] = info.m_calib[i];
                    }
                    ushort c5 = Convert.ToUInt16(row["temp_pr"]);
                    
                    // c1 is an 11-bit value: bit 0 of word 0 becomes bit 10 and the top ten bits
                    // of word 1 (word1 >> 6) fill bits 0-9. c2 is the low six bits of word 1, so
                    // it ranges from 0 to 63.
                    ushort c1 = (ushort)(((calib[0] & 0x0001) << 10) | (calib[1] >> 6));
                    ushort c2 = (ushort)(calib[1] & 0x003F);
                
                    // dt is the temp_pr count minus (8*c1 + 20224); it is scaled by (c2 +
                    // 50)/1024, offset by 200 and divided by 10.
                    float up1 = 8f * c1 + 20224f;
                    float dt = c5 - up1;
                    float temp = (float)(200 + (dt * (c2 + 50.0) / 1024.0));
                    temp /= 10;
                    return temp;
                }


                //load up constants and put into this shar variable
                
                byte[] cal;
                ushort tmp;
                
                // Any bit set in the upper nibble of board_id's low byte selects board id 138,
                // otherwise 4; for example 0x14 selects 138 and 0x04 selects 4. The chosen id is
                // stored on the mote entry whether or not calibration is found.
                tmp = Convert.ToUInt16(row["board_id"]);
                if ((tmp & 0xF0) > 0)
                {
                    //420
                    cal = theOdbcManager.Instance.GetMEPCalibrate(nodeid,138);
                    info.m_boardid = 138;
                }
                else
                {
                    //410
                    cal = theOdbcManager.Instance.GetMEPCalibrate(nodeid,4);
                    info.m_boardid = 4;
                }
                
                ushort[] tempCalib = new ushort[4];
                // Each byte pair forms one little-endian word, low byte first: cal[0] = 0x34 and
                // cal[1] = 0x12 give 0x1234, so cal needs at least eight entries. Storing the
                // bytes and words on info makes later calls take the cached branch above.
                if (cal != null)
                {
                    info.m_calib_original = cal;
                    tmp = Convert.ToUInt16(cal[1] << 8); tempCalib[0] = (ushort)(Convert.ToUInt16(cal[0]) + tmp);
                    tmp = Convert.ToUInt16(cal[3] << 8); tempCalib[1] = (ushort)(Convert.ToUInt16(cal[2]) + tmp);
                    tmp = Convert.ToUInt16(cal[5] << 8); tempCalib[2] = (ushort)(Convert.ToUInt16(cal[4]) + tmp);
                    tmp = Convert.ToUInt16(cal[7] << 8); tempCalib[3] = (ushort)(Convert.ToUInt16(cal[6]) + tmp);
                    info.m_calib = tempCalib;
                }
                else
                {
                    // With no calibration from the database these fixed words serve this call
                    // only; they are not stored in m_calib, so the next call queries again.
                    tempCalib[0] = 13506;
                    tempCalib[1] = 22945;
                    tempCalib[2] = 57514;
                    tempCalib[3] = 14788;
                }

                // Same computation as the cached branch, run on tempCalib.
                ushort temp_pr = Convert.ToUInt16(row["temp_pr"]);
                
                ushort c1_s = (ushort)(((tempCalib[0] & 0x0001) << 10) | (tempCalib[1] >> 6));
                ushort c2_s = (ushort)(tempCalib[1] & 0x003F);

                float up1_s = 8 * c1_s + 20224;
                float dt_s = temp_pr - up1_s;
                float temp_s = (float)(200 + (dt_s * (c2_s + 50.0) / 1024.0));
                temp_s /= 10;
                return temp_s;
            }

            //184 and MICA2
            ushort[] calib2 = Units.CalibrateMTS400(nodeid);
            // For other tables, indexes 4 and 5 of the Units.CalibrateMTS400 array supply the two
            // coefficients, and the base raw value is used as the temperature count.
            double up1_2 = 8 * calib2[4] + 20224;
            double dt_2 = rawCalc - up1_2;
            double temp_2 = 200 + (dt_2 * (calib2[5] + 50) / 1024);
            temp_2 /= 10;
            return temp_2;
        }
    }

    /// <summary>
    /// Computes compensated pressure for any table from the base raw pressure count and the prtemp
    /// column, with coefficients from Units.CalibrateMTS400 for the row's node.
    /// </summary>
    public class ConvertIntersemaPress: IConvertPressure
    {
        public override double ConvertRaw(DataRow row)
        {
            double rawCalc = base.ConvertRaw(row);
            ushort nodeid;

            //add support for querying without a nodeid
            if (row.Table.Columns.Contains("Id"))
                nodeid = Convert.ToUInt16(row["Id"]);
            else
                nodeid = Convert.ToUInt16(row["nodeid"]);

            // prtemp is the temperature count used for compensation; the node comes from Id or
            // nodeid by the same rule as above.
            double prtemp = Convert.ToUInt16(row["prtemp"]);

            ushort[] calib = Units.CalibrateMTS400(nodeid);
            // up1 and diff correct for temperature: off = 4*calib[1] + (calib[3] - 512)*diff/1024
            // and sens = calib[0] + calib[2]*diff/1024 + 24576.
            double up1 = (8*calib[4]) + 20224;
            double diff = prtemp - up1;
            double off = (calib[1]*4) + ((calib[3] - 512)*diff)/1024;
            double sens = calib[0] + (calib[2]*diff)/1024 + 24576;
    
            // press is sens*(raw - 7168)/16384 - off, and the result is press/32 + 250, so a press
            // of 0 gives 250 and 3200 gives 350.
            double press = (sens*((rawCalc-7168)))/16384.0 - off;
            return press/32.0 + 250.0;
        }
    }

    public class ConvertMEPIntersemaPress : IConvertPressure
    {
        /// <summary>
        /// Follows the same flow as the temperature converter above. On T_MEP410 the reading comes
        /// from the pressure column and compensation from temp_pr, with cached words used when
        /// present and loaded otherwise. Other tables use Units.CalibrateMTS400, with the base raw
        /// value as the pressure count and temp_pr as the temperature count.
        /// </summary>
        public override double ConvertRaw(DataRow row)
        {
            double rawCalc = base.ConvertRaw(row);
            ushort nodeid;

            //add support for querying without a nodeid
            if (row.Table.Columns.Contains("Id"))
                nodeid = Convert.ToUInt16(row["Id"]);
            else
                nodeid = Convert.ToUInt16(row["nodeid"]);

            if (MVTable.m_selectedTable == MVTableType.T_MEP410)
            {
                MoteInfo info = (MoteInfo)theMoteTable.Instance[nodeid];
                // Cached words mean a prior call from either converter already loaded this node's
                // calibration, because both write info.m_calib.
                if (info.m_calib != null)
                {
                    ushort[] calib = new ushort[4];
                    for (int i = 0; i < info.m_calib.Length; i++)
                    {
                        calib[i] = info.m_calib[i];
                    }

                    ushort d1 = Convert.ToUInt16(row["pressure"]);
                    ushort c5 = Convert.ToUInt16(row["temp_pr"]);

                    // c1 is word 0 without its lowest bit, 15 bits wide. c2 joins the low six bits
                    // of word 2 (high part) and of word 3 (low part) into 12 bits, so low bits 1
                    // and 2 give (1 << 6) | 2 = 66. c3 and c4 are the top ten bits of words 3 and
                    // 2. c1_s is the same 11-bit value the temperature converter calls c1.
                    ushort c1 = (ushort)(calib[0] >> 1);
                    ushort c2 = (ushort)(((calib[2] & 0x003F) << 6) | (calib[3] & 0x003F));
                    ushort c3 = (ushort)(calib[3] >> 6);
                    ushort c4 = (ushort)(calib[2] >> 6);
                    ushort c1_s = (ushort)(((calib[0] & 0x0001) << 10) | (calib[1] >> 6));

                    // Temperature compensation: dt is temp_pr minus (8*c1_s + 20224), off = 4*c2 +
                    // (c4 - 512)*dt/1024, and sens = c1 + c3*dt/1024 + 24576.
                    float up1 = 8 * c1_s + 20224;
                    float dt = c5 - up1;
                    float off = (float)((c2 * 4) + ((c4 - 512.0) * dt) / 1024.0);
                    float sens = c1 + (c3 * dt) / 1024 + 24576;
                    // The final scaling matches the other tables' path: press/32 + 250.
                    float press = (float)((sens * (d1 - 7168.0)) / 16384.0 - off);
                    return (float)(press / 32.0 + 250.0);
                }

                //load up constants and put into this shar variable
               
                byte[] cal;
                ushort tmp;
                
                // Uses the same board id choice and byte unpacking as the temperature converter,
                // so whichever converter runs first fills the shared cache.
                tmp = Convert.ToUInt16(row["board_id"]);
                if ((tmp & 0xF0) > 0)
                {
                    //420
                    cal = theOdbcManager.Instance.GetMEPCalibrate(nodeid,138);
                    info.m_boardid = 138;
                }
                else
                {
                    //410
                    cal = theOdbcManager.Instance.GetMEPCalibrate(nodeid,4);
                    info.m_boardid = 4;
                }
                
                ushort[] tempCalib = new ushort[4];
                if (cal != null)
                {
                    info.m_calib_original = cal;

                    tmp = Convert.ToUInt16(cal[1] << 8); tempCalib[0] = (ushort)(Convert.ToUInt16(cal[0]) + tmp);
                    tmp = Convert.ToUInt16(cal[3] << 8); tempCalib[1] = (ushort)(Convert.ToUInt16(cal[2]) + tmp);
                    tmp = Convert.ToUInt16(cal[5] << 8); tempCalib[2] = (ushort)(Convert.ToUInt16(cal[4]) + tmp);
                    tmp = Convert.ToUInt16(cal[7] << 8); tempCalib[3] = (ushort)(Convert.ToUInt16(cal[6]) + tmp);
                    info.m_calib = tempCalib;
                }
                else
                {
                    // Fallback words identical to the temperature converter's, and likewise not
                    // cached.
                    tempCalib[0] = 13506;
                    tempCalib[1] = 22945;
                    tempCalib[2] = 57514;
                    tempCalib[3] = 14788;
                }

                // Same formulas as the cached branch, applied to tempCalib.
                ushort d1_s = Convert.ToUInt16(row["pressure"]);
                ushort c5_s = Convert.ToUInt16(row["temp_pr"]);

                ushort c1_2 = (ushort)(tempCalib[0] >> 1);
                ushort c2_2 = (ushort)(((tempCalib[2] & 0x003F) << 6) | (tempCalib[3] & 0x003F));
                ushort c3_2 = (ushort)(tempCalib[3] >> 6);
                ushort c4_2 = (ushort)(tempCalib[2] >> 6);
                ushort c1_s_2 = (ushort)(((tempCalib[0] & 0x0001) << 10) | (tempCalib[1] >> 6));

                float up1_2 = 8 * c1_s_2 + 20224;
                float dt_2 = c5_s - up1_2;
                float off_2 = (float)((c2_2 * 4) + ((c4_2 - 512.0) * dt_2) / 1024.0);
                float sens_2 = c1_2 + (c3_2 * dt_2) / 1024 + 24576;
                float press_2 = (float)((sens_2 * (d1_s - 7168.0) / 16384.0) - off_2);
                return (float)(press_2 / 32.0 + 250.0);
            }

            //184 and MICA2

            ushort[] calib2 = Units.CalibrateMTS400(nodeid);
            // For other tables, indexes 0 to 4 of the CalibrateMTS400 array supply the
            // coefficients, temp_pr gives the temperature count, and the base raw value gives the
            // pressure count.
            double up1_2_2 = 8 * calib2[4] + 20224;
            double dt_2_2 = Convert.ToUInt16(row["temp_pr"]) - up1_2_2;
            double off_2_2 = (calib2[1] * 4) + ((calib2[3] - 512) * dt_2_2) / 1024;
            double sens_2_2 = calib2[0] + (calib2[2] * dt_2_2) / 1024 + 24576;
            double press_2_2 = (sens_2_2 * (rawCalc - 7168)) / 16384.0 - off_2_2;
            return press_2_2 / 32.0 + 250.0;
        }
    }

    /// <summary>
    /// Calculate temperature C on MICA, MICA2, & MICA1 hardware (all 8bit ADCs).
    /// </summary>
    public class ConvertTemp: IConvertTemperature
    {
        /// <summary>
        /// When Units.SurgeCompressed is set, the count is multiplied by four through a two-bit
        /// shift, so 255 becomes 1020.
        /// </summary>
        public override double ConvertRaw(ushort raw)
        {
            if(Units.SurgeCompressed)
                raw = (ushort)(raw << 2);
            
            return raw;
        }

        /// <summary>
        /// Turns the count r into a thermistor resistance, then into Celsius with the
        /// Steinhart-Hart equation 1/T = A + B ln R + C (ln R)^3. For example r = 511.5 gives R =
        /// 10000 ohms and ln R = 9.2103. T is then about 298.13 K, or about 24.98 C.
        /// </summary>
        public override double ConvertRaw(DataRow row)
        {
            //decode onboard raw data into 10bit value
            double r=base.ConvertRaw(row);
            double tempC;
            //steinhart constants
            double A = 0.00130705, B = 0.000214381, C = 0.000000093;
            double resistance;

            // The divider orientation depends on the selected table: T_MDA500 and T_MTS510 use
            // 10000*r/(1023 - r), and every other table uses 10000*(1023 - r)/r.
            if (MVTable.m_selectedTable == MVTableType.T_MDA100) //MDA100
            {
                resistance = (10000 * (1023 - r) / (r));
            }
            else if (MVTable.m_selectedTable == MVTableType.T_MDA500 || MVTable.m_selectedTable == MVTableType.T_MTS510)//MDA500
            {
                resistance = (10000 * (r) / (1023 - r));
                
            }
            else //MDA300
            {
                resistance = (10000 * (1023 - r) / (r));
            }

            //steinhart equation
            tempC = (1.0 / (A + B * Math.Log(resistance) + C * Math.Pow(Math.Log(resistance), 3)));
            // Subtracting 273.15 turns kelvin into Celsius. When r is 0 or 1023, the resistance
            // becomes zero or infinite in double arithmetic, the logarithm goes infinite and the
            // result is -273.15, with no exception.
            tempC -= 273.15;
            return tempC;
        }
    }

    /// <summary>
    /// Calculate voltage in V on MICA, MICA2, & MICA1 hardware (all 8bit ADCs)
    /// </summary>
    public class IConvertVoltage : IConvertUnits
    {
        /// <summary>
        /// These fields are static, so the unit choice and menu are shared by every IConvertVoltage
        /// and ConvertVoltage instance. UnitName reports V for ALL_STD and ALL_SCALED and an empty
        /// name otherwise.
        /// </summary>
        public static UnitType m_unitType = UnitType.ALL_STD;
        public static MenuItem m_unitMenu = null;

        #region required methods
        public override MenuItem UnitMenu()
        {
            return m_unitMenu;
        }

        public override UnitType ConvertTo()
        {
            return m_unitType;
        }

        public override String UnitName()
        {
            switch (m_unitType)
            {
                case (UnitType.ALL_STD):
                case (UnitType.ALL_SCALED):
                    return "V";
                case (UnitType.ALL_RAW):
                    return "";
                default:
                    return "";
            }
        }
        #endregion
    }

    /// <summary>
    /// Calculate voltage in V on MICA, MICA2, & MICA1 hardware (all 8bit ADCs).
    /// </summary>
    public class ConvertVoltage : IConvertVoltage
    {
        /// <summary>
        /// Turns the sensor count into volts by dividing a reference constant by it, with the
        /// constant and any prescaling chosen by the selected table. For example a count of 1000 on
        /// T_MDA500 gives 1251.1/1000, about 1.2511.
        /// </summary>
        public override double ConvertRaw(DataRow row)
        {
            // This read sits outside the try, so a missing or unconvertible sensor column throws
            // to the caller instead of being logged.
            ushort volts = Convert.ToUInt16(row[m_sensor]);
            try
            {
                switch (MVTable.m_selectedTable)
                {
                    case MVTableType.T_MTS510:
                    case MVTableType.T_MDA500:
                        return (double)1251.1f/(float)volts;
                    // On T_MEP410, board id 4 uses 1251.1 and any other id uses 1252.352. A
                    // missing or non-numeric board_id lands in the catch, which returns the raw
                    // count.
                    case MVTableType.T_MEP410:
                        int boardId = Convert.ToInt32(row["board_id"]);
                        if (boardId == 4)
                        {
                            return (double)1251.1f / (float)volts; //use the typed formula
                        }
                        else
                        {
                            return 1252.352f / volts; //use the typed formula
                        }
                    case MVTableType.T_MSP410:
                        // Under SurgeCompressed the count is doubled first; the shift keeps only
                        // 16 bits, so counts of 32768 or more wrap. A count below 200 is replaced
                        // by 5008, giving 1252.352/10016, about 0.125.
                        if (Units.SurgeCompressed)
                            volts <<= 1;
                        
                        //HACK, if lower then 200 then ARG...my spreadsheet contains 1251 as a 0 reader. might as well cut it off..
                        if (volts < 200)
                            volts = 5008; // then always read as zero
                        
                        if (volts != 0)
                            return (double)1252.352f / (double)(2 * (float)volts);
                        else
                            return volts;
                    default:
                        // On other tables the count is doubled the same way, and a count below 200
                        // becomes 1252, so the result is 1252.352/1252, about 1.0003.
                        if (Units.SurgeCompressed)
                            volts <<= 1;

                        //HACK, if lower then 200 then ARG...my spreadsheet contains 1251 as a 0 reader. might as well cut it off..
                        if (volts < 200)
                            volts = 1252; // then always read as zero

                        if (volts != 0)
                            return 1252.352f / volts;
                        else
                            return volts;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the unconverted count is returned unchanged.
                theErrorLog.Msg(ex);
                return volts;
            }
        }
    }

    /// <summary>
    /// The Magnetometer contains no calibration constants.
    /// </summary>
    public class ConvertMagnetometer : IConvertUnits 
    {
        public static UnitType m_unitType = UnitType.ALL_STD;
        public static MenuItem m_unitMenu = null;

        /// <summary>
        /// Divides by about 7.405 counts per unit, so 7405 counts come out as about 1000 in the
        /// mgauss unit that UnitName reports.
        /// </summary>
        public override double ConvertRaw(ushort raw)
        {
            //  (23.256 counts/uT) or ~(7.404849 counts/uGauss)
            return raw / 7.4048831999999996; 
        }

        #region required methods
        public override MenuItem UnitMenu()
        {
            return m_unitMenu;
        }

        public override UnitType ConvertTo()
        {
            return m_unitType;
        }

        public override String UnitName()
        {
            switch (m_unitType)
            {
                case (UnitType.ALL_STD):
                    return "mgauss";
                case (UnitType.ALL_RAW):
                    return "";
                default:
                    return "";
            }
        }
        #endregion
    }

    /// <summary>
    /// Convert ADC range and precision to microvolts for all sensor types that have their calibration
    /// constants on the sensor (eg. thermsitors, photo sensors, etc.)
    /// </summary>
    public class ConvertADCPrecision : IConvertUnits 
    {
        public override double ConvertRaw(ushort raw)
        {
            // A linear map centred on count 2048, where 625*2048/512 = 2500 gives 0; count 0 gives
            // -12500 and 4095 gives about 12496.9.
            return 5*((625.0 * raw/512)-2500); // equ for uVolt: * 1.28308 = mVolt
        }

        public override String UnitName()
        {
            return "uV";
        }
    }

    /// <summary>
    /// Calculate temperature C for MICA, MICA2, & MICA1 hardware.
    /// </summary>
    public class ConvertSurgeTemp : ConvertTemp
    {
        /// <summary>
        /// Always multiplies by four without checking Units.SurgeCompressed, unlike the ConvertTemp
        /// parent; the row conversion is inherited from ConvertTemp.
        /// </summary>
        public override double ConvertRaw(ushort raw)
        {
            //Hacked for Surge since they screwed up bit shifting
            return raw << 2;
        }
    }

    /// <summary>
    /// Calculate Light for Surge (10bit-ADC).
    /// </summary>
    public class ConvertSurgeLight : IConvertUnits
    {
        /// <summary>
        /// Always multiplies by four regardless of Units.SurgeCompressed, so 200 becomes 800.
        /// </summary>
        public override double ConvertRaw(ushort raw)
        {
            //Hacked for Surge since they screwed up bit shifting
            return raw << 2;
        }
    }

    /// <summary>
    /// Calculate light (Mica/Mica2 = 8bitADC) sensors are no longer auto compressed to 8bit values. 
    /// This must be done in the user applications.
    /// </summary>
    public class ConvertLight : IConvertUnits
    {
        public static UnitType m_unitType = UnitType.ALL_STD;
        public static MenuItem m_unitMenu = null;

        /// <summary>
        /// Scales by four only when Units.SurgeCompressed is set; otherwise the count passes
        /// through unchanged.
        /// </summary>
        public override double ConvertRaw(ushort raw)
        {
            if (Units.SurgeCompressed)
                raw <<= 2;

            return raw;
        }

        #region required methods
        public override double ConvertRaw(DataRow row)
        {
            return base.ConvertRaw(row);
        }

        public override MenuItem UnitMenu()
        {
            return m_unitMenu;
        }

        public override UnitType ConvertTo()
        {
            return m_unitType;
        }

        /// <summary>
        /// Every unit type reports an empty name.
        /// </summary>
        public override String UnitName()
        {
            switch (m_unitType)
            {
                case (UnitType.ALL_STD):
                    return "";
                case (UnitType.ALL_RAW):
                    return "";
                default:
                    return "";
            }
        }
        #endregion
    }

    /// <summary>
    /// Calculate Light measurements.  c0,c1 is a 2x16 bit register.
    /// http://www.taosinc.com/files/datasheets/38.pdf
    /// </summary>
    public class ConvertPhotoC: IConvertUnits
    {
        public static UnitType m_unitType = UnitType.ALL_STD;
        public static MenuItem m_unitMenu = null;

        #region required methods
        public override MenuItem UnitMenu()
        {
            return m_unitMenu;
        }

        public override UnitType ConvertTo()
        {
            return m_unitType;
        }
        #endregion

      
        public override String UnitName()
        {
            switch (m_unitType)
            {
                case (UnitType.ALL_STD):
                    return "mV";
                case (UnitType.ALL_RAW):
                    return "";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Derives a reference from the row's voltage column as 1252352/voltage rounded to a
        /// ushort, then returns reference*reading/1024. For example voltage 500 gives 2504.7,
        /// rounded to 2505, and a reading of 512 then gives 1252.5. A voltage of 19 or less,
        /// including 0, pushes the reference past 65535, so Convert.ToUInt16 throws and the catch
        /// returns -666, as it does for a missing column.
        /// </summary>
        public override double ConvertRaw(DataRow row)
        {
            String sensor = m_sensor;
            try
            {
                int voltage = Convert.ToUInt16(row["voltage"]);
                float _v = (float)voltage;
                int vref = Convert.ToUInt16((1252.352f * 1000) / _v);//calculate it
                int reading = Convert.ToUInt16(row[sensor]);
                //formula in datasheet
                return (vref * reading) / 1024.0;

            }
            catch
            {
                return -666;
            }

            
        }
    }

    /// <summary>
    /// Calculate Light measurements.  c0,c1 is a 2x16 bit register.
    /// http://www.taosinc.com/files/datasheets/38.pdf
    /// </summary>
    public class ConvertLightC: IConvertUnits
    {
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

        /// <summary>
        /// Reads two channel registers and estimates lux as 0.46*c0/exp(3.13*c1/c0). Outside
        /// ALL_RAW, each register's low byte is decoded as a chord: bits 4-6 are the exponent e and
        /// bits 0-3 the mantissa m, giving 16.5*(2^e - 1) + m*2^e, while bit 7 and the upper bytes
        /// are ignored. In ALL_RAW the register values go into the same lux formula undecoded.
        /// </summary>
        public override double ConvertRow(DataRow row)
        {
            try
            {
                int c0 = Convert.ToInt32(row["taosch0"]);
                int c1 = Convert.ToInt32(row["taosch1"]);
                int chord = 0, exponent = 0, mantissa = 0;

                float c0f, c1f;
                if (this.ConvertTo() == UnitType.ALL_RAW)
                {
                    c0f = c0;
                    c1f = c1;
                }
                else
                {
                   // c0f > Compute Channel 0 register value
 
                    chord = ((c0 & 0xFF) >> 0);
                    // For example a chord of 0x35 has e = 3 and m = 5, giving 16.5*7 + 5*8 =
                    // 155.5.
                    mantissa = (chord & 0x0F) >> 0;
                    exponent = (chord & 0x70) >> 4;
                    float tmp1 = exponent;
                    float tmp2 = 1 << (int)tmp1;
                    float tmp3 = ((16.5f) * (tmp2 - 1)) + (mantissa * tmp2);
                    c0f = (float)tmp3;
                    //c1f > Compute Channel 1 register value
                    chord = ((c1 & 0xFF) >> 0);
                    mantissa = (chord & 0x0F) >> 0;
                    exponent = (chord & 0x70) >> 4;
                    tmp1 = exponent;
                    tmp2 = 1 << (int)tmp1;
                    tmp3 = ((16.5f) * (tmp2 - 1)) + (mantissa * tmp2);
                    c1f = (float)tmp3;
                }

                // With c0 = 155.5 and c1 = 0 the result is 155.5*0.46 = 71.53; if c1 equals c0,
                // that is divided by e^3.13, about 22.87, giving about 3.13. A c0 of zero returns
                // 0 instead of dividing.
                float channelratio = 0;
                float lux = 0;
                // Make sure divide by zero not taking place
                if (c0f != 0)
                {
                    //c0/c1 ratio is calculated on the non normalized c0 and c1 values
                    channelratio = (float)(c1f / c0f);
                    // Now that we have the c0/c1 ratio we can use a mathematical 
                    // equation to estimate the Lux value. This equation is giving 
                    // in the AN136 doc.
                    lux = (float)(((float)c0f * 0.46) / Math.Exp(3.13 * channelratio));
                }
                else
                { //default value
                    lux = 0;
                }

                return lux;
            }
            catch
            {
                // Any failure reading or converting the channel columns returns -666 instead of
                // throwing.
                return -666;

            }
        }


        /// <summary>
        /// Only ALL_RAW reports an empty name; every other unit type, including unlisted ones,
        /// reports Lux.
        /// </summary>
        public override String UnitName()
        {
            switch (m_unitType)
            {
                case (UnitType.ALL_STD):
                    return "Lux";
                case (UnitType.ALL_RAW):
                    return "";
                default:
                    return "Lux";
            }
        }
    }

    /// <summary>
    /// Calculate speed in RPM.
    /// </summary>
    public class ConvertSpeed: IConvertUnits
    {
        public static UnitType m_unitType = UnitType.ALL_STD;
        public static MenuItem m_unitMenu = null;

        /// <summary>
        /// Converts tenths to whole units, so 1234 becomes 123.4.
        /// </summary>
        public override double ConvertRaw(ushort raw)
        {
           return (double)raw/ 10;           
        }

        #region required methods
        public override MenuItem UnitMenu()
        {
            return m_unitMenu;            
        }

        public override UnitType ConvertTo()
        {
            return m_unitType;            
        }

        /// <summary>
        /// All unit types report an empty name.
        /// </summary>
        public override String UnitName()
        {
            switch(m_unitType)
            {
                case(UnitType.ALL_STD):
                    return "";
                case(UnitType.ALL_RAW):
                    return "";
                default:
                    return "";
            }
        }
        #endregion
    }

    /// <summary>
    /// Calculate accel.
    /// </summary>
    public class ConvertAccel: IConvertAcceleration
    {
        /// <summary>
        /// Scales by four when Units.SurgeCompressed is set, then hands the count to the
        /// acceleration base conversion.
        /// </summary>
        public override double ConvertRaw(ushort raw)
        {
            if (Units.SurgeCompressed)
                raw <<= 2;
            return base.ConvertRaw(raw);
        }
    }
    /// <summary>
    /// Reads a channel value stored in tenths and reports it as a temperature or, when isTemp is
    /// false, as amps.
    /// </summary>
    public class ConvertMtp400CH1 : IConvertTemperature
    {
        /// <summary>
        /// Public and true by default; when false, UnitName reports Amp and ConvertEng skips the
        /// temperature conversion.
        /// </summary>
        public bool isTemp = true;
        /// <summary>
        /// Returns false when bit value 1 of sensortype is set and true otherwise; for example
        /// sensortype 3 gives false and 2 gives true.
        /// </summary>
        public bool isTempSensor(DataRow drow)
        {
            int type = Convert.ToInt16(drow["sensortype"]);
            if ((type & 1) > 0)
                return false;

            return true;
        }



        public override double ConvertRaw(DataRow row)
        {
            try
            {
                // Converts tenths to units, so 253 becomes 25.3; an unreadable value returns -666.
                int raw = Convert.ToInt32(row[m_sensor]);
                double val = raw / 10.0;
                return val;
            }
            catch
            {
                return -666;
            }
        }


        public override String UnitName()
        {
            if (!isTemp)
            {
                return "Amp";
            }
            // The unit choice comes from the static IConvertTemperature.m_unitType, so it follows
            // the unit shared by the temperature converters.
            switch (IConvertTemperature.m_unitType)
            {
                case (UnitType.ALL_STD):
                case (UnitType.TEMP_C):
                    return "C";
                case (UnitType.TEMP_F):
                    return "F";
                case (UnitType.TEMP_K):
                    return "K";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Converts the row and then applies the unit choice; the -666 error value goes through too
        /// and becomes -1166.8 in Fahrenheit.
        /// </summary>
        public override double ConvertRow(DataRow row)
        {
            return ConvertEng(ConvertRaw(row));
        }

        public override double ConvertEng(double stdUnits)
        {
            if (!isTemp)
            {
                return stdUnits;
            }
            double ret = stdUnits;
            switch (IConvertTemperature.m_unitType)
            {
                case (UnitType.TEMP_F):
                    // Fahrenheit is C*1.8 + 32, so 25 becomes 77; Kelvin adds 273, so 25 becomes
                    // 298. Any other unit type returns the value unchanged.
                    ret = ((stdUnits * 1.8) + 32.0);
                    break;
                case (UnitType.TEMP_K):
                    ret = (273.0 + stdUnits);
                    break;
            }
            return ret;
        }
    }
    /// <summary>
    /// Same as ConvertMtp400CH1, except that isTempSensor tests bit value 2 of sensortype.
    /// </summary>
    public class ConvertMtp400CH2 : IConvertTemperature
    {
        public bool isTemp = true;
        public bool isTempSensor(DataRow drow)
        {
            int type = Convert.ToInt16(drow["sensortype"]);
            // For example sensortype 2 or 3 gives false and 1 gives true.
            if ((type & 2) > 0)
                return false;

            return true;
        }


        public override double ConvertRaw(DataRow row)
        {
            try
            {
                int raw = Convert.ToInt32(row[m_sensor]);
                double val = raw / 10.0;
                return val;
            }
            catch
            {
                return -666;
            }
        }


        public override String UnitName()
        {
            if (!isTemp)
            {
                return "Amp";
            }
            // All three channel classes read IConvertTemperature.m_unitType, so one unit change
            // applies to each of them at once.
            switch (IConvertTemperature.m_unitType)
            {
                case (UnitType.ALL_STD):
                case (UnitType.TEMP_C):
                    return "C";
                case (UnitType.TEMP_F):
                    return "F";
                case (UnitType.TEMP_K):
                    return "K";
                default:
                    return "";
            }
        }

        public override double ConvertRow(DataRow row)
        {
            return ConvertEng(ConvertRaw(row));
        }

        public override double ConvertEng(double stdUnits)
        {
            if (!isTemp)
            {
                return stdUnits;
            }
            double ret = stdUnits;
            switch (IConvertTemperature.m_unitType)
            {
                case (UnitType.TEMP_F):
                    ret = ((stdUnits * 1.8) + 32.0);
                    break;
                case (UnitType.TEMP_K):
                    ret = (273.0 + stdUnits);
                    break;
            }
            return ret;
        }
    }
    /// <summary>
    /// Same as ConvertMtp400CH1, except that isTempSensor tests bit value 4 of sensortype.
    /// </summary>
    public class ConvertMtp400CH3 : IConvertTemperature
    {
        public bool isTemp = true;
        public bool isTempSensor(DataRow drow)
        {
            int type = Convert.ToInt16(drow["sensortype"]);
            // For example sensortype 4 or 5 gives false and 3 gives true.
            if ((type & 4) > 0)
                return false;

            return true;
        }

        public override double ConvertRaw(DataRow row)
        {
            try
            {
                int raw = Convert.ToInt32(row[m_sensor]);
                double val = raw / 10.0;
                return val;
            }
            catch
            {
                return -666;
            }
        }


        public override String UnitName()
        {
            if (!isTemp)
            {
                return "Amp";
            }
            switch (IConvertTemperature.m_unitType)
            {
                case (UnitType.ALL_STD):
                case (UnitType.TEMP_C):
                    return "C";
                case (UnitType.TEMP_F):
                    return "F";
                case (UnitType.TEMP_K):
                    return "K";
                default:
                    return "";
            }
        }

        public override double ConvertRow(DataRow row)
        {
            return ConvertEng(ConvertRaw(row));
        }

        public override double ConvertEng(double stdUnits)
        {
            if (!isTemp)
            {
                return stdUnits;
            }
            double ret = stdUnits;
            switch (IConvertTemperature.m_unitType)
            {
                case (UnitType.TEMP_F):
                    ret = ((stdUnits * 1.8) + 32.0);
                    break;
                case (UnitType.TEMP_K):
                    ret = (273.0 + stdUnits);
                    break;
            }
            return ret;
        }
    }

    /// <summary>
    /// Converts a 12-bit count to a concentration reported in ppm.
    /// </summary>
    public class ConvertGas : IConvertUnits
    {
        //Ethanol-variant of MIT/Draeger Chip

        public override double ConvertRaw(ushort raw)
        {
            // The count is taken as a fraction of 4095, scaled by 2500000 and divided by 3147.2,
            // so 4095 gives about 794.36 and 2048 about 397.28.
            return ((raw / 4095.0) * 2500000.0) / 3147.2;
        }
        
        public override String UnitName()
        {
            return "ppm";
        }
    }

    /// <summary>
    /// Converts a 12-bit differential count to a rounded, signed reading; its unit choice and menu
    /// are static and shared by every instance.
    /// </summary>
    public class ConvertDiff : IConvertUnits
    {
        public static UnitType m_unitType = UnitType.ALL_STD;
        public static MenuItem m_unitMenu = null;

        /// <summary>
        /// Math.Round here uses its default rounding, which takes exact halves to the nearest even
        /// number.
        /// </summary>
        public override double ConvertRaw(ushort raw)
        {
            //12bitADC
            //actual measurement range +/- 500 in/H20
            //0-4095 == -125 to 125 mv
            //let's do +/-125 mv == -500...500
            //C = (V / G) / (S * P)
            //C is the element's capacitance value, P is gas/fluid pressure

            /*(create a Vss=2.5V reference)
            ........4096
            ..-125mv +125mv
            -500IN/H2O    500IN/H2O
             */
            double converted = Math.Round(((raw * 250 / 4096.0) - 125) / 10.0);
            // The value is (raw * 250 / 4096 - 125) / 10, rounded. For example 2048 gives 0 and
            // 4095 gives 12. A count of 1966 or less gives a negative value, down to -12 at 0.
            return converted;
        }

        public override MenuItem UnitMenu()
        {
            return m_unitMenu;
        }

        public override UnitType ConvertTo()
        {
            return m_unitType;
        }

        /// <summary>
        /// ALL_STD reports mv; every other unit type reports an empty name.
        /// </summary>
        public override String UnitName()
        {
            switch (m_unitType)
            {
                case (UnitType.ALL_STD):
                    return "mv";
                case (UnitType.ALL_RAW):
                    return "";
                default:
                    return "";
            }
        }
    };
}
