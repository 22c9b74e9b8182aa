/*
 * Central static entry point for unit handling. Its properties read and write each converter
 * class's static unit setting and menu, so one assignment changes every converter of that family.
 * Create picks a converter for a sensor name, preferring a board-specific one for the board in
 * MVTable.m_selectedTable. ConvertDataSet rebuilds the first table of a DataSet with renamed,
 * retyped columns and converts each cell through the converter registered in theSensorTable.
 * Convert2Std runs that conversion with the main families set to standard units. CalibrateMTS400
 * decodes and caches the per-mote words that ConvertIntersemaTemp uses.
 */
using System;
using System.Windows.Forms;
using System.Data;

using GarveZa.lib.Unit;

namespace GarveZa.lib
{
	/// <summary>
	/// Summary description for Units.
	/// </summary>
	public class Units
	{
        private static bool m_SurgeCompressed = false;
        public static bool SurgeCompressed { get { return m_SurgeCompressed; } set { m_SurgeCompressed = value; } }
		#region Get/Set
        /// <summary>
        /// Reads and writes the one static field that IConvertTemperature shares with
        /// ConvertSpectrum, ConvertHumTemp, ConvertHumTempWB, IConvertMEPThermResistance and
        /// ConvertIntersemaTemp, since none of them declares its own.
        /// </summary>
        public static UnitType TempType
        {
            get
            {
                return IConvertTemperature.m_unitType;
            }
            set
            {
                IConvertTemperature.m_unitType = value;
            }
        }
		public static UnitType PressType
		{
			get
			{
                    return IConvertPressure.m_unitType;
			}
			set
			{
                IConvertPressure.m_unitType = value;
			}
		}
        public static UnitType AccelType 
        { 
            get 
            {
                    return IConvertAcceleration.m_unitType; 
            } 
            set 
            { 
                IConvertAcceleration.m_unitType = value; 
            } 
        }
		public static UnitType MagnetometerType
		{
			get
			{
                return ConvertMagnetometer.m_unitType;
			}
			set
			{
                ConvertMagnetometer.m_unitType = value;
			}
		}
        public static UnitType Echo20Type
        {
            get
            {
                    return ConvertEcho20.m_unitType;
            }
            set
            {
                ConvertEcho20.m_unitType = value;
            }
        }

        public static UnitType Echo10Type
        {
            get
            {
                    return ConvertEcho10.m_unitType;
            }
            set
            {
                ConvertEcho10.m_unitType = value;
            }
        }

        /// <summary>
        /// The getter reads only ConvertHumidity, while the setter writes both humidity classes, so
        /// the two agree only when set through this property.
        /// </summary>
        public static UnitType HumidityType
        {
            get
            {
                    return ConvertHumidity.m_unitType;
            }
            set
            {
                ConvertHumidity.m_unitType = value;
                ConvertMEPHumidity.m_unitType = value;
            }
        }

        public static UnitType SpeedType
        {
            get
            {
                    return ConvertSpeed.m_unitType;
            }
            set
            {
                ConvertSpeed.m_unitType = value;
            }
        }

        public static UnitType LightType
        {
            get
            {
                    return ConvertLight.m_unitType;
            }
            set
            {
                ConvertLight.m_unitType = value;
            }
        }

        /// <summary>
        /// The setter also writes IXmlConvertable.UnitType, while the getter reads only
        /// IConvertVoltage.
        /// </summary>
        public static UnitType VoltageType
        {
            get
            {
                    return IConvertVoltage.m_unitType;
            }
            set
            {
                IConvertVoltage.m_unitType = value;
                GarveZa.lib.Unit.IXmlConvertable.UnitType = value;
            }
        }

        public static UnitType PhotoCType
        {
            get
            {
                    return ConvertPhotoC.m_unitType;
            }
            set
            {
                ConvertPhotoC.m_unitType = value;
            }
        }

        public static UnitType LightCType
        {
            get
            {
                return ConvertLightC.m_unitType;
            }
            set
            {
                ConvertLightC.m_unitType = value;
            }
        }

      	/// <summary>
      	/// Menu properties store the MenuItem that UnitMenu returns for that family; nothing here
      	/// builds or fills the menu.
      	/// </summary>
      	public static MenuItem TempMenu
		{
			get
			{
				return IConvertTemperature.m_unitMenu;
			}
			set
			{
				IConvertTemperature.m_unitMenu = value;
			}
		}

		public static MenuItem PressMenu
		{
			get
			{
				return IConvertPressure.m_unitMenu;
			}
			set
			{
				IConvertPressure.m_unitMenu = value;
			}
		}

		public static MenuItem AccelMenu
		{
			get
			{
				return IConvertAcceleration.m_unitMenu;
			}
			set
			{
				IConvertAcceleration.m_unitMenu = value;
			}
		}

		public static MenuItem MagnetometerMenu
		{
			get
			{
				return ConvertMagnetometer.m_unitMenu;
			}
			set
			{
				ConvertMagnetometer.m_unitMenu = value;
			}
        }

        public static MenuItem Echo20Menu
        {
            get
            {
                return ConvertEcho20.m_unitMenu;
            }
            set
            {
                ConvertEcho20.m_unitMenu = value;
            }
        }

        public static MenuItem Echo10Menu
        {
            get
            {
                return ConvertEcho10.m_unitMenu;
            }
            set
            {
                ConvertEcho10.m_unitMenu = value;
            }
        }

        /// <summary>
        /// Unlike HumidityType, this setter writes only ConvertHumidity's field, so
        /// ConvertMEPHumidity's menu is left unchanged.
        /// </summary>
        public static MenuItem HumidityMenu
        {
            get
            {
                return ConvertHumidity.m_unitMenu;
            }
            set
            {
                ConvertHumidity.m_unitMenu = value;
            }
        }

        public static MenuItem SpeedMenu
        {
            get
            {
                return ConvertSpeed.m_unitMenu;
            }
            set
            {
                ConvertSpeed.m_unitMenu = value;
            }
        }

        public static MenuItem LightMenu
        {
            get
            {
                return ConvertLight.m_unitMenu;
            }
            set
            {
                ConvertLight.m_unitMenu = value;
            }
        }

        /// <summary>
        /// The setter also passes the menu on to IXmlConvertable.m_unitMenu.
        /// </summary>
        public static MenuItem VoltageMenu
        {
            get
            {
                return IConvertVoltage.m_unitMenu;
            }
            set
            {
                IConvertVoltage.m_unitMenu = value;
                GarveZa.lib.Unit.IXmlConvertable.m_unitMenu = value;
            }
        }

        public static MenuItem PhotoCMenu
        {
            get
            {
                return ConvertPhotoC.m_unitMenu;
            }
            set
            {
                ConvertPhotoC.m_unitMenu = value;
            }
        }

        public static MenuItem LightCMenu
        {
            get
            {
                return ConvertLightC.m_unitMenu;
            }
            set
            {
                ConvertLightC.m_unitMenu = value;
            }
        }

        public static MenuItem QualityMenu
        {
            get
            {
                return ConvertQuality.m_unitMenu;
            }
            set
            {
                ConvertQuality.m_unitMenu = value;
            }
        }

        public static UnitType QualityType
        {
            get
            {
                return ConvertQuality.m_unitType;
            }
            set
            {
                ConvertQuality.m_unitType = value;
            }
        }

        public static MenuItem PathcostMenu
        {
            get
            {
                return ConvertPathcost.m_unitMenu;
            }
            set
            {
                ConvertPathcost.m_unitMenu = value;
            }
        }

        public static UnitType PathcostType
        {
            get
            {
                return ConvertPathcost.m_unitType;
            }
            set
            {
                ConvertPathcost.m_unitType = value;
            }
        }

        public static MenuItem HealthPacketMenu
        {
            get
            {
                return ConvertPacket.m_unitMenu;
            }
            set
            {
                ConvertPacket.m_unitMenu = value;
            }
        }

        public static UnitType HealthPacketType
        {
            get
            {
                return ConvertPacket.m_unitType;
            }
            set
            {
                ConvertPacket.m_unitType = value;
            }
        }

        public static MenuItem PowersumMenu
        {
            get
            {
                return ConvertPowersum.m_unitMenu;
            }
            set
            {
                ConvertPowersum.m_unitMenu = value;
            }
        }

        public static UnitType PowsumType
        {
            get
            {
                return ConvertPowersum.m_unitType;
            }
            set
            {
                ConvertPowersum.m_unitType = value;
            }
        }
        
        public static MenuItem BatteryMenu
        {
            get
            {
                return ConvertBatteryt.m_unitMenu;
            }
            set
            {
                ConvertBatteryt.m_unitMenu = value;
            }
        }

        public static UnitType BatteryType
        {
            get
            {
                return ConvertBatteryt.m_unitType;
            }
            set
            {
                ConvertBatteryt.m_unitType = value;
            }
        }
        #endregion

		#region Factory Method
        /// <summary>
        /// Works in two stages. It first tries a board-specific converter for channel names. If
        /// that gives null, because the board or name is not listed or the lookup returns null, it
        /// picks a converter by name alone, with a plain IConvertUnits for unknown names. Example:
        /// board T_MDA320 with "adc3" uses MDA320CustomConvert, while board T_MDA300 with "adc3" is
        /// not listed and gets a ConvertADCSingle.
        /// </summary>
        public static IConvertUnits Create( string sensor)
		{
			IConvertUnits converter = null;

			//In MDA300, search relative strings first
			switch (MVTable.m_selectedTable)
			{
				// Both MDA300 variants share one set of channel converters, covering adc0 to adc2,
				// digi0 to digi2 and p_adc0 to p_adc3.
				case MVTableType.T_MDA300:
				case MVTableType.T_MDA300P:
					switch (sensor)
					{
						case "adc0":
						case "adc1":
						case "adc2":
						case "digi0":
						case "digi1":
						case "digi2":
						case "p_adc0":
						case "p_adc1":
						case "p_adc2":
						case "p_adc3":
							converter = MDA300CustomConvert.Instance.GetConversionBySensor(sensor);
							break;
					}
					break;
                case MVTableType.T_MDA320:
                    switch (sensor)
                    {
                        case "adc0":
                        case "adc1":
                        case "adc2":
                        case "adc3":
                        case "digi0":
                        case "digi1":
                        case "digi2":
                        case "digi3":
                            converter = MDA320CustomConvert.Instance.GetConversionBySensor(sensor);
                            break;
                    }
                    break;
                case MVTableType.T_XBWDA325:
                    switch (sensor)
                    {
                        case "adc0":
                        case "adc1":
                        case "adc2":
                        case "adc3":
                        case "digi0":
                        case "digi1":
                        case "digi2":
                        case "digi3":
                            converter = MDA325CustomConvert.Instance.GetConversionBySensor(sensor);
                            break;
                    }
                    break;
                // On these boards only adc2 to adc6 have board converters; adc0 and adc1 fall
                // through to ConvertADCSingle.
                case MVTableType.T_MDA100:
                case MVTableType.T_XBWDA100:
                    switch (sensor)
                    {
                        case "adc2":
                        case "adc3":
                        case "adc4":
                        case "adc5":
                        case "adc6":
                            converter = MDA100CustomConvert.Instance.GetConversionBySensor(sensor);
                            break;
                    }
                    break;
                // Same as the boards above, with adc7 added.
                case MVTableType.T_MDA500:
                    switch (sensor)
                    {
                        case "adc2":
                        case "adc3":
                        case "adc4":
                        case "adc5":
                        case "adc6":
                        case "adc7":
                            converter = MDA500CustomConvert.Instance.GetConversionBySensor(sensor);
                            break;
                    }
                    break;
				// Any other board skips the first stage.
				default:
					converter = null;
					break;
			}

			if(converter == null)
			{
				switch (sensor)
				{
					case "adc0":
					case "adc1":
					case "adc2":
					case "adc3":
					case "adc4":
					case "adc5":
					case "adc6":
					case "adc7":
						converter = new ConvertADCSingle();
						break;

					case "voltage":
						converter = new ConvertVoltage();
						break;
					
					case "temp":
						converter = new ConvertTemp();
						break;

					case "light":
						converter = new ConvertLight();
						break;

					// Each axis gets its own ConvertAccel instance.
					case "accel_x":
						converter = new ConvertAccel();
						break;

					case "accel_y":
						converter = new ConvertAccel();
						break;	

					case "speed":
						converter = new ConvertSpeed();
						break;

					// Either name gets the compensated humidity converter, which reads temperature
					// from the humtemp or temp_hum column of the same row.
					case "humid":
					case "inthum":
						converter = new ConvertHumidity();
						break;

					// The same converter also serves temp_hum below, so all three names use the
					// line -39.60 + 0.01 * count.
					case "humtemp":
					case "inttemp":
						converter = new ConvertHumTemp();
						break;
                    case "echo10":
                        converter = new ConvertEcho10();
                        break;

                    case "echo20":
                        converter = new ConvertEcho20();
						break;

					case "soiltemp":
						converter = new ConvertSpectrum();			
						break;

					case "press":	
						converter = new ConvertIntersemaPress();
						break;

					case "prtemp":
						converter = new ConvertIntersemaTemp();
						break;

					// Plain temperature family: the count is taken as Celsius, and only the unit
					// step applies.
					case "thmtemp":
						converter = new IConvertTemperature();
						break;

					// Returns the count unchanged, with no unit step.
					case "therm":		
						converter = new IConvertThermResistance();
						break;

					case "mag_x":
					case "mag_y":
						converter = new ConvertMagnetometer();
						break;

					case "par_bottom":
					case "tsr_bottom":
					case "par_top":				
					case "tsr_top":
						converter = new ConvertPhotoC();
						break;

					case "lightc":
						converter = new ConvertLightC();
						break;

                    // These columns are read as UInt32, so values above 65535 are kept.
                    case "taosbot":
					case "toastop":
					case "hamatop":				
					case "hamabot":
                    case "seconds":
						converter = new IConvertUnitsU32();
						break;

                    // MEP humidity reads temperature from inttemp or temp_hum and skips null
                    // cells.
                    case "humidity":
						converter = new ConvertMEPHumidity();
						break;

                    case "temp_hum":
						converter = new ConvertHumTemp();
						break;

                    case "pressure":
						converter = new ConvertMEPIntersemaPress();
						break;

                    case "temp_pr":
						converter = new ConvertMEPIntersemaTemp();
						break;

                    // Reads the thermister column directly and converts it through the
                    // Steinhart-Hart form to Celsius.
                    case "thermister":
						converter = new IConvertMEPThermResistance();
						break;

                    case "ch1_reading":
                        converter = new ConvertMtp400CH1();
                        break;

                    case "ch2_reading":
                        converter = new ConvertMtp400CH2();
                        break;

                    case "ch3_reading":
                        converter = new ConvertMtp400CH3();
                        break;

                    case "gas":
                        converter = new ConvertGas();
                        break;

                    case "quality_rx":
                    case "quality_tx":
                        converter = new ConvertQuality();
                        break;

                    case "health_pkts":
                    case "node_pkts":
                    case "forwarded":
                    case "dropped":
                    case "retries":
                        converter = new ConvertPacket();
                        break;

                    case "path_cost":
                        converter = new ConvertPathcost();
                        break;

                    case "battery":
                        converter = new ConvertBatteryt();
                        break;

                    case "power_sum":
                        converter = new ConvertPowersum();
                        break;

					// Unknown names get the base converter: the cell as a number, no label and no
					// menu.
					default:
						converter = new IConvertUnits();
						break;
				}
			}

            // Set after both stages, so the converter reads the column it was created for.
            converter.m_sensor = sensor;
			return converter;
		}
		#endregion

        #region CalibrateMTS400
        /// <summary>
        /// Returns six calibration coefficients for a mote. An id missing from theMoteTable gives a
        /// fresh zero array that is not stored. Otherwise the first call reads the bytes from the
        /// database, keeps them in m_calib_original, decodes them and caches the result in m_calib.
        /// Later calls return that same array without a database read, so a caller that writes into
        /// it changes the cache. Fewer than eight bytes, or null, throws.
        /// </summary>
        public static ushort [] CalibrateMTS400(ushort nodeid)
        {
            
            MoteInfo currMote = (MoteInfo)theMoteTable.Instance[nodeid];
            if (currMote == null)
            {
                ushort[] temp = new ushort[6];
                temp[0] = 0;
                temp[1] = 0;
                temp[2] = 0;
                temp[3] = 0;
                temp[4] = 0;
                temp[5] = 0;
                return temp;
            }
            if (currMote.m_calib == null)
            {
                ushort[] value = new ushort[6];
                byte[] calibBytes = theOdbcManager.Instance.GetMTS400Calibrate(nodeid);

                currMote.m_calib_original = calibBytes;

                ushort[] raw = new ushort[4];
                // Each pair of bytes forms a little-endian 16-bit word: the bytes 0x34, 0x12 give
                // 0x1234.
                for (int index = 0; index < 4; ++index)
                {
                    raw[index] = 0;
                    raw[index] += calibBytes[index * 2 + 1];
                    raw[index] <<= 8;
                    raw[index] |= calibBytes[index * 2];
                }
                if (raw != null && raw.Length >= 4)
                {
                    ushort[] words = new ushort[4];
                    for (int i = 0; i < raw.Length && i < 4; ++i)
                    {
                        words[i] = raw[i];
                    }

                    // Unpacks bit fields. value[0] is the top 15 bits of word 0, and value[1]
                    // joins the low 6 bits of words 2 and 3. value[2] and value[3] are the top 10
                    // bits of words 3 and 2. value[4] puts bit 0 of word 0 above the top 10 bits
                    // of word 1, and value[5] is the low 6 bits of word 1. Example: words 0x0001
                    // and 0x1234 give value[4] = 1024 + 72 = 1096 and value[5] = 52.
                    value[0] = (ushort)(words[0] >> 1);
                    value[1] = (ushort)(((words[2] & 0x3f) << 6) | (words[3] & 0x3f));
                    value[2] = (ushort)(words[3] >> 6);
                    value[3] = (ushort)(words[2] >> 6);
                    value[4] = (ushort)(((words[0] & 0x1) << 10) | (words[1] >> 6));
                    value[5] = (ushort)(words[1] & 0x3f);
                    currMote.m_calib = value;

                }
                return value;

            }
            else
            {
                return currMote.m_calib;
            }
        }
        #endregion

		#region Convert Entire Data Set Methods
        /*
         * Attempts to make the dSet's colums and types match the "standard" format
         * This is mainly achieved by converting the time 
         */
        public static DataSet Convert2Std(DataSet dSet)
        {
            // Converts to standard units by switching the twelve unit settings below to ALL_STD
            // for one ConvertDataSet call, then restoring them. Other settings (quality, path
            // cost, packets, power sum, battery) keep their current values during the call. The
            // settings are static, so other code converting at the same time sees ALL_STD.
            DataSet retSet;
            // HumidityType reads ConvertHumidity only, and the restore below writes that value
            // into both humidity classes.
            UnitType voltType = VoltageType;
            UnitType tempType = TempType;
            UnitType speedType = SpeedType;
            UnitType pressType = PressType;
            UnitType photocType = PhotoCType;
            UnitType magnetometerType = MagnetometerType;
            UnitType humidityType = HumidityType;
            UnitType echo20Type = Echo20Type;
            UnitType echo10Type = Echo10Type;
            UnitType accelType = AccelType;
            UnitType lightType = LightType;
            UnitType lightcType = LightCType;
            VoltageType = UnitType.ALL_STD;
            TempType = UnitType.ALL_STD;
            SpeedType = UnitType.ALL_STD;
            PressType = UnitType.ALL_STD;
            PhotoCType = UnitType.ALL_STD;
            MagnetometerType = UnitType.ALL_STD;
            HumidityType = UnitType.ALL_STD;
            Echo20Type = UnitType.ALL_STD;
            Echo10Type = UnitType.ALL_STD;
            AccelType = UnitType.ALL_STD;
            LightType = UnitType.ALL_STD;
            LightCType = UnitType.ALL_STD;
            // If ConvertDataSet throws, the restore lines are skipped and the twelve settings stay
            // ALL_STD.
            retSet = ConvertDataSet(dSet);
            VoltageType = voltType;
            TempType = tempType;
            SpeedType = speedType;
            PressType = pressType;
            PhotoCType = photocType;
            MagnetometerType = magnetometerType;
            HumidityType = humidityType;
            Echo20Type = echo20Type;
            Echo10Type = echo10Type;
            AccelType = accelType;
            LightType = lightType;
            LightCType = lightcType;
            return retSet;
        }
        
		/*
		 * Attempts to make the dSet's colums and types match the "standard" format
		 * This is mainly achieved by converting the time 
		 */
		public static DataSet ConvertDataSet( DataSet dSet )
		{
            // Only Tables[0] of the input is read, so a DataSet with no tables throws here. The
            // result is a new DataSet with one table of the same name.
            DataSet retSet = new DataSet();
            DataTable retTable = new DataTable(dSet.Tables[0].TableName);
            retSet.Tables.Add(retTable);
            bool hasTime = false;
            // Convert the columns
            foreach (DataColumn c in dSet.Tables[0].Columns)
            {
                string name = c.ColumnName;
                DataColumn newCol = new DataColumn(name);
                // The first group of names has no case body, but those columns are still added
                // below with the DataColumn default type, String. The row pass never writes hours,
                // minutes or the two minute columns, since it folds them into gps_time, latitude
                // and longitude.
                switch (name)
                {
                    case "hours":
                    case "minutes":
                    case "latitudeminutes":
                    case "longitudeminute":
                    case "sensortype":
                        break;
                    // Both source names become Time, so a table holding both names, or both Id and
                    // nodeid, makes Columns.Add throw DuplicateNameException for the second
                    // column.
                    case "Time":
                    case "result_time":
					{
                        newCol.DataType = c.DataType;
                        newCol.ColumnName = "Time";
                        hasTime = true;
						break;
					}
                    case "parent":
                    case "Sample #":
                    case "Id":
                    case "epoch":
					{
						newCol.DataType = c.DataType;
						break;
					}
                    // Adds a derived lightc column just before taosch0; the row pass fills it from
                    // the lightc converter.
                    case "taosch0":
					{
                        DataColumn lightcColumn = new DataColumn("lightc");
                        lightcColumn.DataType = Type.GetType("System.Double");
                        retTable.Columns.Add(lightcColumn);
                        newCol.DataType = Type.GetType("System.Double");
                        break;
                    }
                   
                    // seconds, latitudedegree, longitudedegree and fixed are replaced by the text
                    // columns gps_time, latitude, longitude and gps_fixed.
                    case "seconds":
                    {
                        newCol.ColumnName = "gps_time";
                        newCol.DataType = Type.GetType("System.String");
                        break;
                    }
                    case "latitudedegree":
                    {
                        newCol.ColumnName = "latitude";
                        newCol.DataType = Type.GetType("System.String");
                        break;
                    }
                    case "longitudedegree":
                    {
                        newCol.ColumnName = "longitude";
                        newCol.DataType = Type.GetType("System.String");
                        break;
                    }
                    case "fixed":
                    {
                        newCol.ColumnName = "gps_fixed";
                        newCol.DataType = Type.GetType("System.String");
                        break;
                    }
                    case "nodeid":
                    {
                        newCol.DataType = c.DataType;
                        newCol.ColumnName = "Id";
                        break;
                    }
                    case "quad":
                    {
                        newCol.DataType = Type.GetType("System.String");
                        break;
                    }
                    // Every other column, nsewind included, becomes Double to hold ConvertEng
                    // results.
                    default:
                    {
						newCol.DataType = Type.GetType("System.Double");
						break;
                    }
                }
                retTable.Columns.Add(newCol);
            }
            // Without a source time column, Time is appended last, typed as the database's
            // times so live rows merge into the grid's rows, and filled at conversion time.
            if (!hasTime)
            {
                DataColumn c = new DataColumn("Time");
                c.DataType = Type.GetType("System.DateTime");
                retTable.Columns.Add(c);
            }
            // Convert the data
            foreach (DataRow r in dSet.Tables[0].Rows)
            {
                // These strings are built up across the row's columns, so source column order
                // matters. hours must come before minutes and seconds. latitudedegree must come
                // before latitudeminutes, because the degree case replaces latdeg while the
                // minutes case appends. nsewind must come after all four position columns, since
                // only its case writes latitude and longitude.
                DataRow newRow = retTable.NewRow();
                string latdeg = null;
                string londeg = null;
                string gps_time = null;
                string lat = null;
                string lon = null;
                foreach (DataColumn c in dSet.Tables[0].Columns)
                {

                    // Each cell has its own try, so a failing cell is logged and left empty while
                    // the rest of the row is still converted.
                    try
                    {
                        string name = c.ColumnName;

                        switch (name)
                        {
                            case "epoch":
                            case "Sample #":
                                {
                                    // The epoch and Sample # columns exist in the result but are
                                    // never filled.
                                    break;
                                }
                            case "Id":
                            case "nodeid":
                                {
									// The result is discarded; the call only makes an id that is
									// null or outside 0..65535 throw before the copy, which leaves
									// Id empty.
									Convert.ToUInt16(r[c]);
									newRow["Id"] = r[c]; 
                                    break;
                                }
                            case "Time":
                            case "result_time":
                                {
                                    newRow["Time"] = r[c];
                                    break;
                                }
                            case "parent":
                                {
                                    newRow["parent"] = r[c];
                                    break;
                                }
                            case "taosch0":
                                {
                                    // A lightc result of -666 leaves the lightc cell empty;
                                    // taosch0 itself is then converted like a default column.
                                    double lightc = ConvertEng(r, "lightc");
                                    if (lightc != -666)
                                    {
                                        newRow["lightc"] = lightc;
                                    }
                                    object cell = r[name];
                                    if (cell.GetType() == Type.GetType("System.DBNull"))
                                    {
                                        newRow[c.ColumnName] = cell;
                                    }
                                    else
                                    {
                                        newRow[c.ColumnName] = ConvertEng(r, name);
                                    }
                                    break;
                                }
                            case "hours":
                                {
                                    object cell = r[name];
                                    if (cell.GetType() == Type.GetType("System.DBNull"))
                                    {
                                        break;
                                    }
                                    // Hours and minutes are zero-padded to two digits and followed
                                    // by a colon.
                                    ushort hours = Convert.ToUInt16(r[c]);
                                    if (hours < 10)
                                    {
                                        gps_time = "0" + Convert.ToString(hours);
                                    }
                                    else
                                    {
                                        gps_time = Convert.ToString(hours);
                                    }
                                    gps_time = gps_time + ":";
                                    break;
                                }
                            case "minutes":
                                {
                                    object cell = r[name];
                                    if (cell.GetType() == Type.GetType("System.DBNull"))
                                    {
                                        break;
                                    }
                                    ushort minutes = Convert.ToUInt16(r[c]);
                                    if (minutes < 10)
                                    {
                                        gps_time = gps_time + "0" + Convert.ToString(minutes);
                                    }
                                    else
                                    {
                                        gps_time = gps_time + Convert.ToString(minutes);
                                    }
                                    gps_time = gps_time + ":";
                                    break;
                                }
                            case "seconds":
                                {
                                    object cell = r[name];
                                    if (cell.GetType() == Type.GetType("System.DBNull"))
                                    {
                                        break;
                                    }
                                    // The value is divided by 1000 in integer arithmetic before
                                    // padding: hours 9, minutes 5 and seconds 7000 give "09:05:07
                                    // UTC". Only this case stores gps_time.
                                    uint seconds = Convert.ToUInt32(r[c]);
                                    seconds = seconds / 1000;
                                    if (seconds < 10)
                                    {
                                        gps_time = gps_time + "0" + Convert.ToString(seconds);
                                    }
                                    else
                                    {
                                        gps_time = gps_time + Convert.ToString(seconds);
                                    }
                                    gps_time = gps_time + " UTC";
                                    newRow["gps_time"] = gps_time;
                                    break;
                                }
                            case "latitudeminutes":
                                {
                                    object cell = r[name];
                                    if (cell.GetType() == Type.GetType("System.DBNull"))
                                    {
                                        break;
                                    }
                                    // The value is divided by 10000 and its default string form
                                    // cut to six characters: 123456 gives "12.3456", then
                                    // "12.345". A value whose string is shorter than six
                                    // characters, such as 50000 giving "5", adds nothing.
                                    double latdig = Convert.ToDouble(r[c]) / 10000.0000;
                                    string latdig_str = Convert.ToString(latdig);
                                    if( latdig_str.Length < 6)
                                    {
                                        break;
                                    }
                                    latdig_str = latdig_str.Substring(0, 6);
                                    latdeg = latdeg + latdig_str;
                                    break;

                                }
                            case "latitudedegree":
                                {
                                    object cell = r[name];
                                    // A null or zero degree leaves latdeg untouched. Otherwise
                                    // latdeg is replaced by the degree and ", ", dropping any
                                    // minutes added earlier.
                                    if (cell.GetType() == Type.GetType("System.DBNull") || Convert.ToInt16(r[c]) == 0)
                                    {
                                        break;
                                    }
                                    latdeg = Convert.ToString(r[c]);
                                    latdeg = latdeg + ", ";
                                    break;
                                }
                            case "longitudedegree":
                                {
                                    object cell = r[name];
                                    if (cell.GetType() == Type.GetType("System.DBNull") || Convert.ToInt16(r[c]) == 0)
                                    {
                                        break;
                                    }
                                    // Unlike latitude, the degree is appended, so the longitude
                                    // text follows column order.
                                    londeg = londeg + Convert.ToString(r[c]);
                                    londeg = londeg + ", ";
                                    break;
                                }
                            case "longitudeminute":
                                {
                                    object cell = r[name];
                                    if (cell.GetType() == Type.GetType("System.DBNull"))
                                    {
                                        break;
                                    }
                                    double londig = Convert.ToDouble(r[c]) / 10000.0000;
                                    string londig_str = Convert.ToString(londig);
                                    if (londig_str.Length < 6)
                                    {
                                        break;
                                    }
                                    londig_str = londig_str.Substring(0, 6);

                                    londeg = londeg + londig_str;
                                    break;
                                }
                            case "fixed":
                                {
                                    object cell = r[name];
                                    if (cell.GetType() == Type.GetType("System.DBNull"))
                                    {
                                        break;
                                    }
                                    short fixFlag = Convert.ToInt16(r[c]);
                                    // Only 1 counts as Valid; any other number gives Invalid.
                                    if (fixFlag == 1)
                                    {
                                        newRow["gps_fixed"] = "Valid";
                                    }
                                    else
                                    {
                                        newRow["gps_fixed"] = "Invalid";
                                    }
                                    break;

                                }
                            case "nsewind":
                                {
                                    object cell = r[name];
                                    if (cell.GetType() == Type.GetType("System.DBNull") )
                                    {
                                        break;
                                    }
                                    newRow["nsewind"] = r[c];

                                    // Bit 0x10 picks N or S, and bit 0x01 picks W or E. Example:
                                    // latdeg "37, 12.345" with nsewind 0x10 becomes "N37, 12.345",
                                    // and the longitude gets E. A part with no text is written as
                                    // "0" without a letter.
                                    int nsewind = Convert.ToInt16(r[c]);
                                    if (latdeg != null)
                                    {
                                        if ((nsewind & 0x10) == 0x10)
                                        {
                                            lat = "N" + latdeg;
                                        }
                                        else
                                        {
                                            lat = "S" + latdeg;
                                        }
                                    }
                                    else
                                    {
                                        lat = "0";
                                    }

                                    if (londeg != null)
                                    {

                                        if ((nsewind & 0x01) == 0x01)
                                        {
                                            lon = "W" + londeg;
                                        }
                                        else
                                        {
                                            lon = "E" + londeg;
                                        }
                                    }
                                    else
                                    {
                                        lon = "0";
                                    }
                                    newRow["latitude"] = lat;
                                    newRow["longitude"] = lon;

                                    break;

								}
							case "quad":
							{
                                // There is no null check here, so a null quad throws, is logged
                                // and leaves the cell empty. The binary string is cut to its last
                                // four digits or left-padded to four: 5 gives "0101", and 18
                                // ("10010") gives "0010".
                                int quadBits = Convert.ToInt16(r[c]); 
                                string quad = Convert.ToString(quadBits,2);
                                //need 4 digits 
                                if ( quad.Length > 4 )
                                {
                                    quad = quad.Substring((quad.Length - 4),4);
                                }
                                if ( quad.Length == 1 )
                                {
                                    quad = "000"+quad;
                                }
                                if ( quad.Length == 2 )
                                {
                                    quad = "00" + quad;
                                }
                                if(quad.Length == 3 )
                                {
                                    quad = "0" + quad;
                                }
                                newRow["quad"] = quad;
								break;
							}

                            default:
                                {
                                    object cell = r[name];
                                    if (cell.GetType() == Type.GetType("System.DBNull"))
                                    {
                                        newRow[name] = cell;
                                    }
                                    else
                                    {
                                        // Null cells are copied as DBNull; others go through the
                                        // column's registered converter, unit step included.
                                        newRow[name] = ConvertEng(r, name);
                                    }
                                    break;
                                }
                        }
                    }
                    catch (Exception e)
                    {
                        theErrorLog.Msg(e);
                    }

                }
                if (!hasTime)
                {
                    // Every row converted without a source time gets the local time at the moment
                    // of conversion.
                    newRow["Time"] = DateTime.Now;
                }
                retTable.Rows.Add(newRow);
            }
            return retSet;
        }
		#endregion

		#region Convert Single Row Methods
		/// <summary>
		/// Standard-unit value of one column: the registered converter's ConvertRaw without
		/// ConvertEng, so a temperature stays Celsius whatever TempType says. Unlike ConvertEng, it
		/// does not set m_sensor. With no registered converter, the cell is cast to UInt16, which
		/// throws for null or out-of-range cells.
		/// </summary>
		public static double ConvertStd(DataRow row, string sensor)
		{
			SensorInfo sensorInfo = (SensorInfo)theSensorTable.Instance[sensor];
			if(sensorInfo != null && sensorInfo.m_convert != null)
			{
				return sensorInfo.m_convert.ConvertRaw(row);
			}
			// Get the data
			return Convert.ToUInt16(row[sensor]);
		}

		/*
		 * Convert one row.
		 * Will convert the row as per the sensor table entry with given sensor name.
		 */
		public static double ConvertEng(DataRow row, string sensor)
		{
            // Map upper-case channel names to their sensor keys
            if (sensor == "CH1_reading") sensor = "ch1_reading";
            else if (sensor == "CH2_reading") sensor = "ch2_reading";
            else if (sensor == "CH3_reading") sensor = "ch3_reading";

			SensorInfo sensorInfo = (SensorInfo)theSensorTable.Instance[sensor];
			if(sensorInfo != null && sensorInfo.m_convert != null)
			{
				// m_sensor is overwritten with the name looked up, after the channel mapping, so
				// the converter reads that column.
				sensorInfo.m_convert.m_sensor = sensor;
				return sensorInfo.m_convert.ConvertRow(row);
			}
			else
			{
				return Convert.ToUInt16(row[sensor]); 
			}
		}

		/// <summary>
		/// Applies only the unit step to a value already in standard units. Example: with TempType
		/// set to TEMP_F, a sensor registered with an IConvertTemperature converter turns 25 into
		/// 77. Names with no entry return the input unchanged.
		/// </summary>
		public static double ConvertEng(double raw, string sensor)
		{
			SensorInfo sensorInfo = (SensorInfo)theSensorTable.Instance[sensor];
			if(sensorInfo != null && sensorInfo.m_convert != null)
			{
				sensorInfo.m_convert.m_sensor = sensor;
				return sensorInfo.m_convert.ConvertEng(raw);
			}
			else
			{
				return raw; 
			}
		}


		public static void SetConversion(string sensor, IConvertUnits conversion)
		{
			// There is no null check, so a name missing from the sensor table throws
			// NullReferenceException on the next line.
			SensorInfo info = (SensorInfo)theSensorTable.Instance[sensor];
			info.m_convert = conversion;			
		}

		/*
		 * Get the display string for a measurement by sensor name.
		 */
		public static string GetName(string sensor)
		{
			// Empty string when the name has no entry or no converter; otherwise the label for the
			// family's current setting.
			SensorInfo sensorInfo = (SensorInfo)theSensorTable.Instance[sensor];
			if(sensorInfo != null && sensorInfo.m_convert != null)
			{
				return sensorInfo.m_convert.UnitName();
			}
			return "";
		}
        #endregion
    }
}
