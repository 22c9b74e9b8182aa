using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
using GarveZa.lib;

namespace GarveZa.Plugin.Topology
{
	/// <summary>
	/// Mote map that draws an interpolated iso-bar of the selected sensor's values.
	/// </summary>
	public class MoteMapIsoBar : MoteMap
	{
        //for add some string in the map
        public string m_textLogo1 = null;
		public string m_textLogo2 = null;

        //you can set some parameter to decide how is the iso-bar display in the map.
        public bool m_drawLink = true;
		/// <summary>
		/// 2 draws a plain dot and 3 draws a glow with a label. Any other value draws no mote,
		/// although sensor info is still drawn.
		/// </summary>
		public int m_drawMotestyle = 3; 
		/// <summary>
		/// 2 draws plane strips and 3 draws filled 3D cells. Any other value draws no iso-bar.
		/// </summary>
		public int m_drawIsobarstyle = 3;	
		public bool m_drawScalebar = false;
		public bool m_drawLogo = false;
        /// <summary>
        /// Rebuilt on every DrawChangedRadius call. It is the union of circles around each mote.
        /// </summary>
        public Region m_sumOfRegion = new Region();
        /// <summary>
        /// Values 0..9 mask the iso-bar to circles around the motes. 10 or more shows it
        /// everywhere.
        /// </summary>
        public int m_moteRadius = 10;

        //for draw the mote on the map
		public bool m_gatewayHasSensor = false;
		public bool m_drawSensorInfo = false;
		
		//for make some color and Open Type Fonts
		public int m_colorOfFont = Color.Black.ToArgb();
		public string m_nameOfFont = "Arial";
		public float m_sizeOfFont = 7.0f;
		/// <summary>
		/// These ARGB values set the ends of the per-mote value bar, not of the iso-bar.
		/// </summary>
		public int m_maxOfColor = Color.Red.ToArgb();
		public int m_minOfColor = Color.Green.ToArgb();
		
        /// <summary>
        /// A member to prevent the memory leak.
        /// Create a bitmap and dispose the graphic attribute and graphic context, which were used to
        /// drew the bitmap. 
        /// </summary>
		public Bitmap m_img = null;


		public MoteMapIsoBar()
		{

			
        }

        /// <summary>
        /// Decide how to calculate the motes' color on the map.
        /// </summary>
        /// <param name="nodeid">The mote id</param>
        /// <param name="sensor">Draw the iso-bar according to the data of which sensor</param>
		public override Brush DrawMoteGlow(ushort nodeid, string sensor)
		{
			// The glow colour for one mote. Gray means the sensor is not a data column or the
			// mote's value cannot be read. m_glow_color is returned when no row matches.
			Brush res = m_glow_color;
			// These names are bookkeeping columns, not sensor readings.
			if(sensor=="(none)" || sensor=="epoch" || sensor=="nodeid" || sensor=="parent") 
			{
				return Brushes.Gray;
			}
			
			try 
			{
				MoteInfo mi = (MoteInfo)theMoteTable.Instance[nodeid];
			
				DataTable nodesTab = MVData.NodeData;
				if(nodesTab.Rows==null) 
				{
					return Brushes.Gray;
				}

				// If several rows share this Id, the last readable one decides the colour.
				foreach(DataRow node in nodesTab.Rows)
				{
					try 
					{
						string id = node["Id"].ToString();
						if("" == id) continue;
						UInt16 rid = Convert.ToUInt16(id);
						if(nodeid != rid)continue;
						
						//now does they have this sensor info?
						try 
						{
							double sensorraw = Convert.ToDouble(node[sensor]);
							
							res = calculateBrushColorLinear(sensor, sensorraw);
						} 
						catch 
						{
							// A missing or non-numeric reading stops the scan and turns the mote
							// gray.
							res = Brushes.Gray;
							break;
						}
					} 
					catch (Exception ee)
					{
						theErrorLog.Msg(ee);
					}
				}	

			} 
			catch (Exception ee)
			{
				theErrorLog.Msg(ee);
			}
			return res;
		}

		
		
		/// <summary>
		/// Draw the network with the style chosen.
		/// 1. Draw the background picture.
		/// 2. Draw the iso-bar based on the sensor chosen. 
		/// 3. Draw links between the motes.
		/// 4. Draw motes' nodeid on the map.
		/// 5. Draw Scale Bar.
		/// 6. Draw Logo (bitmap+textLogo1+textLogo2).
		/// </summary>
		/// <param name="g">The graphics attribute</param>
		public override void Draw(Graphics g)
		{
			
			// Drawing order matters: background, iso-bar, links, motes, then scale and logo. Each
			// layer paints over the previous one.
			if(m_image != null)
			{
				g.DrawImage(m_image, 0, 0, m_image.Width*m_scaleX, m_image.Height*m_scaleY);
			}
		

			//if the sensor chosen is not an effective one, then just draw the picture.
			if(this.m_motemapSensor != null && m_motemapSensor!="(none)" && m_motemapSensor!="epoch" && m_motemapSensor!="nodeid" && m_motemapSensor!="parent" && m_motemapSensor!="result_time" && m_motemapSensor!="")
			{
				//1.isobar:3D display
				if(m_drawIsobarstyle == 2 || m_drawIsobarstyle == 3)
				{
					try
					{
					
					
						// Locking serialises rebuilding and disposing of the shared m_img.
						lock(this)
						{
						
							Graphics dc = g;
							

							if(MoteMapXSM.b_Redraw == false)
							{
								// With m_moteRadius at 10 or more, every paint rebuilds the
								// bitmap. Below 10, the slow per-pixel masking runs only on a
								// timer tick, in historical mode, or when b_Redraw was set.
								if(m_moteRadius >= 10)MoteMapXSM.b_Redraw = true;
							}
							if(MoteMapXSM.b_timedraw || MVTime.Mode==MVMode.HISTORICAL || MoteMapXSM.b_Redraw)//you can decide the speed of redrawing the isobar.
							{
								// The timer is paused during the rebuild. b_timedraw is cleared
								// before the timer restarts.
								MoteMapXSM.timertemp.Stop();
								if(m_img != null)
								{
									// The previous bitmap is disposed before it is replaced, so
									// its GDI+ memory is released on every rebuild.
									m_img.Dispose();
									m_img = null;
								}
								// new Bitmap(w, h) is 32bppArgb. The alpha that DrawChangedRadius
								// writes therefore survives into the final DrawImage.
								m_img = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
								Graphics imgdc = Graphics.FromImage(m_img);

								DrawGradient(imgdc);							
		
								imgdc.Dispose();
								// Masking applies only to the 3D style.
								if(m_drawIsobarstyle == 3) DrawChangedRadius(m_img);
								
								dc.DrawImage(m_img, this.ClientRectangle);
								if(MoteMapXSM.b_Redraw == true)
								{
									MoteMapXSM.b_Redraw = false;
								}
								MoteMapXSM.b_timedraw = false;
								MoteMapXSM.timertemp.Start();
							}
							else
							{
								// Between rebuilds the cached bitmap is reused as it is.
								dc.DrawImage(m_img, this.ClientRectangle);
							}
						
						}
					}
					catch(Exception ee)
					{
						theErrorLog.Msg(ee);
					}
				}
			}
		

			//2. Draw links between motes
			try 
			{
				MoteTable tab = theMoteTable.Instance;
				if(m_drawLink )
				{
					foreach (MoteInfo m in tab.Values)
					{
						try 
						{
							UInt16 p=m.m_parent;
							Pen pen = this.GetLinkColor(m);
							// MF_NO_PARENT marks a mote with no parent. A parent missing from the
							// table is skipped.
							if (p != MoteInfo.MF_NO_PARENT)
							{
								MoteInfo mPar = (MoteInfo)tab[p];
								if (mPar == null) continue;

								g.DrawLine(pen, m.m_x*m_scaleX*m_scaleNodeX, m.m_y*m_scaleY*m_scaleNodeY, mPar.m_x*m_scaleX*m_scaleNodeX, mPar.m_y*m_scaleY*m_scaleNodeY);
							}
						} 
						catch (Exception ee)
						{
							theErrorLog.Msg(ee);
						}
					}
				}
				
				//3. Draw motes
				foreach (MoteInfo m in tab.Values)
				{
					// Motes are drawn after the links, so their circles cover the line ends.
					DrawMote(g, m);
				}
			} 
			catch {}

			
			//4.Draw scale rect
			//5.Draw logo rect
			if(m_motemapSensor!=null && m_motemapSensor!="(none)" && m_motemapSensor!="epoch" && m_motemapSensor!="nodeid" && m_motemapSensor!="parent" && m_motemapSensor!="result_time" && m_motemapSensor!="") 
			{
				// The scale and logo are drawn only when the grandparent control is wider than 400
				// pixels. Parent.Parent must therefore be set.
				if(this.Parent.Parent.Width>400)
				{
					if(m_drawScalebar)DrawScaleRect(g);
					if(m_drawLogo)DrawLogoRect(g);
				}
			}
		}

		/// <summary>
		/// Draw the node with the style chosen.
		/// Can be overridden to draw other things.
		/// 1. Create the moteInfo list which contain the position infomation of every motes.
		/// 2. Draw mote with the style chosen:
		///    NO circle --> display nodeid
		///    Circle, if there is the iso-bar--> no color---> display nodeid
		///    have the iso-bar, and has the color ---> display nodeid
		/// 3. If sensor info is turned on-----> display the sensor infomation on the motemap.
		/// </summary>
		/// <param name="g">The graphics attribute</param>
		/// <param name="moteInfo">The mote information</param>
		public override void DrawMote(Graphics g, MoteInfo moteInfo)
		{
			
			
			// Mote sizes follow the larger node scale. For example, with m_scaleX 1.0 and a node
			// scale of 1.2, the node is 30 and the glow 48 pixels.
			float scaleXY = (m_scaleNodeX > m_scaleNodeY ? m_scaleNodeX : m_scaleNodeY);
			
			float moteSize = 25 * m_scaleX * scaleXY;
			
			float motegSize = 40 * m_scaleX * scaleXY;
			
			float moteOffset = moteSize / 2;
			
			float motegOffset = motegSize / 2;
            if (m_drawMotestyle == 2)
            {
                try
                {
                    UInt16 nodeid = moteInfo.m_nodeid;
                    float x = moteInfo.m_x * m_scaleX * m_scaleNodeX;
                    float y = moteInfo.m_y * m_scaleY * m_scaleNodeY;


                    DrawMoteHook(g, moteInfo);
                    SolidBrush color = new SolidBrush(Color.Black);
                    g.FillEllipse(color, x - moteOffset, y - moteOffset, moteSize / 2, moteSize / 2);

                }
                catch (Exception ee)
                {
                    theErrorLog.Msg(ee);
                }
            }
            else if (m_drawMotestyle == 3)
            {
                try
                {
                    UInt16 nodeid = moteInfo.m_nodeid;
                    float x = moteInfo.m_x * m_scaleX * m_scaleNodeX;
                    float y = moteInfo.m_y * m_scaleY * m_scaleNodeY;

                    /// call the hook to draw overlays
                    DrawMoteHook(g, moteInfo);

                    Brush color = this.DrawMoteGlow(nodeid, m_motemapSensor);
                    // The glow is drawn first, so the node circle sits on top of it.
                    g.FillEllipse(color, x - motegOffset, y - motegOffset, motegSize, motegSize);
                    g.FillEllipse(m_node_color, x - moteOffset, y - moteOffset, moteSize, moteSize);
                    Font font = m_node_font;

                    String text = nodeid.ToString();
                    // Node 0 is labelled as the gateway.
                    if (nodeid == 0) text = "GW";
                    g.DrawString(text, font, m_text_color, x - moteOffset, y - font.Height / 2);
                }
                catch (Exception ee)
                {
                    theErrorLog.Msg(ee);
                }
            }
			// Drawn for every style, after the mote itself.
			if(m_drawSensorInfo)
			{
				drawSensorInfo(g, moteInfo);
			}

		}

        /// <summary>
        /// Draw the sensor name and sensor value on the motemap.
        /// </summary>
        /// <param name="g"> Graphics context</param>
        /// <param name="moteInfo"> The mote information</param>
		public void drawSensorInfo(Graphics g, MoteInfo moteInfo)
		{
			float scaleXY = (m_scaleNodeX > m_scaleNodeY ? m_scaleNodeX : m_scaleNodeY);
			float moteSize = 25 * m_scaleX * scaleXY;
			float motegSize = 40 * m_scaleX * scaleXY;
			float moteOffset = moteSize / 2;
			float motegOffset = motegSize / 2;

			// This reads the Results table, not NodeData as the colouring does.
			DataTable data = MVData.Results.Tables[0];
			if(data == null) return;
			
			//if this sensor is selected to be shown on map
			string sensorName = m_motemapSensor;
			if(sensorName != "(none)")
			{
				#region DRAW_TEXT_INFORMATION
				// Skipped when the panel is 160 x 100 pixels or smaller.
				if(this.Parent.Width > 160 && this.Parent.Height > 100) {
					SensorInfo sensor_info = (SensorInfo)theSensorTable.Instance[sensorName];
					double maxValue = sensor_info.m_maxValue;
					maxValue = sensor_info.m_convert.ConvertEng(maxValue);
					double minValue = sensor_info.m_minValue;
					minValue = sensor_info.m_convert.ConvertEng(minValue);
					// A zero range would divide by zero in the bar fraction below.
					if((maxValue - minValue == 0) )return;
					
					UInt16 nodeid = moteInfo.m_nodeid;
						
					string sensorNameValueUnit = "";
					string sensorValueConvertString = null;
					double sensorRawValue = 0;
				
					//find this sensor's value
						
					foreach (DataRow dr in data.Rows)
					{
						try 
						{
							string id = dr["Id"].ToString();
							if("" == id) continue;
							UInt16 rid = Convert.ToUInt16(id);
							if(rid != nodeid) continue;

							//search a column
							foreach (DataColumn col in data.Columns)
							{
								string colName = col.ColumnName;
								if(dr[colName].GetType() != Type.GetType("System.DBNull")
									&& colName == sensor_info.m_name)
								{
									double sensorValueConvert = Convert.ToDouble(dr[colName]);
									// The value is rounded to two decimals here and parsed back
									// below. The bar therefore uses the rounded value.
									sensorValueConvertString = sensorValueConvert.ToString("0.##");
									sensorNameValueUnit = sensorName 
										+ " :" 
										+ sensorValueConvertString 
										+ Units.GetName(col.Caption);					
								
									if(sensor_info.m_convert.ConvertTo() == UnitType.ALL_RAW)
									{
									
										sensorRawValue = sensor_info.m_convert.ConvertRaw(dr);
									}
									break;
								}
							}
							
						}
						catch{}
					}
				
				
					if(sensorValueConvertString == null)return;
			

					double sensorConvertValue = Convert.ToDouble(sensorValueConvertString);
					double sensorDelta = 0;


					//at last, draw sensor information and bar

					try
					{
						if(sensor_info.m_convert.ConvertTo() != UnitType.ALL_RAW)
						{
							sensorDelta = (sensorConvertValue - minValue) / (maxValue - minValue);	
						}
						else
						{
							sensorDelta = (sensorRawValue - minValue) / (maxValue - minValue);
						}
						//not draw gateway's sensor
						if(m_gatewayHasSensor == false && nodeid == 0) return;

						// For example, with motegSize 40 the bar is 60 x 9 pixels, and a fraction
						// of 0.5 fills 30 pixels. The gateway's bar is skipped unless
						// m_gatewayHasSensor is set.
						int BarWidth = (int)(motegSize * 1.5); 
						int BarHeight = (int)(motegSize * 0.24);
						SolidBrush brush = new SolidBrush(Color.FromArgb(m_colorOfFont));
						Font font = new Font(m_nameOfFont, m_sizeOfFont);
						int fontHeight = Convert.ToInt16(m_sizeOfFont);
						int x = (int)(moteInfo.m_x * m_scaleX * m_scaleNodeX + moteOffset); 
						int y = (int)(moteInfo.m_y * m_scaleY * m_scaleNodeY - moteOffset * 0.7);
					
						// The bar is clamped to 5%..102% of the width. A value below the range
						// still shows a sliver, and one above it overshoots slightly.
						if(sensorDelta > 1) sensorDelta = 1.02;
						if(sensorDelta < 0.05) sensorDelta = 0.05;
						Rectangle bg_sensorBar = new Rectangle(x-1, y, Convert.ToInt16(BarWidth+1), BarHeight);
						Rectangle sensorBar = new Rectangle(x, y-8+fontHeight, Convert.ToInt16(BarWidth*sensorDelta), BarHeight);
					
						//create a linearGradientBrush which is filled with the	gradient color between min and max sensor value
						Color e1 = Color.FromArgb(m_maxOfColor);
						Color e2 = Color.FromArgb(m_minOfColor);
					
						// The gradient spans the full background rectangle. A short bar shows only
						// the low-end colours rather than one colour for its value.
						LinearGradientBrush barBrush = new LinearGradientBrush(bg_sensorBar,e2,e1,LinearGradientMode.Horizontal);

					
					
						g.FillRectangle(barBrush, sensorBar);
					
						// The caption sits 15 pixels above the bar.
						g.DrawString(sensorNameValueUnit, font, brush, x, y-15);	
						brush.Dispose();
						barBrush.Dispose();
					}
					catch(Exception ee)
					{
						theErrorLog.Msg(ee);
					}

				}
				#endregion
			}

		}


        /// <summary>
        /// Calculate the mote's color based on the sensor data.
        /// </summary>
        /// <param name="sensor">the sensor name</param>
        /// <param name="rawColorValue">raw value of the sensor</param>
		public Brush calculateBrushColorLinear(string sensor, double rawColorValue)
		{
			
			// Maps a value onto a colour between the sensor's min and max colours. Values outside
			// the range clamp to the end colours. Each call returns a new SolidBrush with alpha
			// 180. For example, with min 0, max 100 and value 25, delta is 0.25.
			double delta;
			SensorInfo sensor_info = (SensorInfo)theSensorTable.Instance[sensor];
			double maxValue = sensor_info.m_maxValue;
			double minValue = sensor_info.m_minValue;
			Color maxColor = sensor_info.m_maxColor;
			Color minColor = sensor_info.m_minColor;
			
			// The range checks come before the zero-range check, so delta always lies in 0..1.
			if(rawColorValue < minValue)//for low than min
			{
				return new SolidBrush(Color.FromArgb(180, minColor.R, minColor.G, minColor.B));
			}
		
			if(rawColorValue > maxValue)//for high than max
			{
				return new SolidBrush(Color.FromArgb(180, maxColor.R, maxColor.G, maxColor.B));
			}
			
			//if max = min
			if(maxValue - minValue == 0)
			{
				return new SolidBrush(Color.FromArgb(180, maxColor.R, maxColor.G, maxColor.B));
			}
			else 
			{
				//for between min and max
				delta = (rawColorValue - minValue)/(maxValue - minValue);
		

			}

			//calculate interporlation
			Color resultColor = calculColorInterporlation(minColor, maxColor, delta);
		
			return new SolidBrush(Color.FromArgb(180, resultColor.R, resultColor.G, resultColor.B));
		}

        /// <summary>
        /// Create a color between startColor and endColor with delta.
        /// </summary>
        /// <param name="delta">indication of where the color should be between the start and the end</param>
        /// <returns>the calcualted color</returns>
		private Color calculColorInterporlation(Color startColor, Color endColor, double delta)
		{
			// Interpolates in HSV rather than RGB. Midpoints therefore pass through intermediate
			// hues instead of greying out.
			ColorHandler.RGB startRGB = new ColorHandler.RGB(startColor.R, startColor.G, startColor.B);
			ColorHandler.RGB endRGB = new ColorHandler.RGB(endColor.R, endColor.G, endColor.B);

			double hDouble,sDouble,vDouble;         /*  HSV value  */
			double hStart,sStart,vStart;             /*  HSV value   */
			double hEnd,sEnd,vEnd;                  /*  HSV value   */
		
			ColorHandler.HSV startHSV = ColorHandler.RGBtoHSV(startRGB);
			ColorHandler.HSV endHSV = ColorHandler.RGBtoHSV(endRGB);
		
			hEnd = endHSV.Hue;
			sEnd = endHSV.Saturation;
			vEnd = endHSV.value;

			hStart = startHSV.Hue;
			sStart = startHSV.Saturation;
			vStart = startHSV.value;
		
		
			// Hue is blended linearly by number, with no wrap-around. The (int) casts below
			// truncate each component.
			hDouble = hStart + delta * (hEnd - hStart);
			sDouble = sStart + delta * (sEnd - sStart);
			vDouble = vStart + delta * (vEnd - vStart);
		
			ColorHandler.RGB resultRGB = ColorHandler.HSVtoRGB(
				(int)hDouble, (int)sDouble, (int)vDouble);
			return Color.FromArgb(180, resultRGB.Red, resultRGB.Green, resultRGB.Blue);
		}

        /// <summary>
        /// Draw the isoBar in a evenly distributed manner on the map.
        /// </summary>
        /// <param name="g">graphics attribute</param>
		public void DrawGradient(Graphics g)
		{
			// Multiquadric radial basis interpolation. The weights alpha come from solving Φ·alpha
			// = readings, with Φ[a,b] = sqrt(dist(a,b)² + deltaSqua). The surface is then sampled
			// on a 25 x 25 grid, and the cells are filled with gradients.
			int motecount = 0;
			int i;
			const int pointCount = 25;//point of iso-bar
			const int gardenOffset = 20;

			Color[,] pointArray = new Color[pointCount, pointCount];
			
			//top-left and bottom-right in the map
			Rectangle gardenScene = new Rectangle(gardenOffset, gardenOffset, 1050, 1050);
			
			//the width and height of the retangle cell
			int xGrid = Convert.ToInt16(gardenScene.Width / Convert.ToDouble(pointCount));
			// 1050 / 25 gives 42 map units for both xGrid and yGrid.
			int yGrid = Convert.ToInt16(gardenScene.Height / Convert.ToDouble(pointCount));

			//count the number of motes on the map with sensors
			MoteTable motetable = theMoteTable.Instance;

			motecount = 0;
			foreach (MoteInfo m in motetable.Values)
			{
				try  
				{
					UInt16 nodeid = m.m_nodeid;
					// The gateway is left out unless m_gatewayHasSensor is set. The second pass
					// below must use the same rule.
					if(m_gatewayHasSensor == false && nodeid == 0)continue;

					DataTable dataTable = MVData.NodeData;
					if(dataTable == null) 
						return;

					//for every mote, calculate the alpha
					foreach (DataRow dr in dataTable.Rows)
					{
						try 
						{
							string id = dr["Id"].ToString();
							if("" == id) 
								continue;
							UInt16 rid = Convert.ToUInt16(id);
							if(nodeid != rid)
								continue;
							// Rows without a reading for the sensor are skipped. A mote matched by
							// several rows is counted once per row.
							if(dr[m_motemapSensor].GetType() == Type.GetType("System.DBNull"))//remove may cause error, so just have a try
								continue;
							motecount++;
							
						} 
						catch (Exception ee)
						{
							theErrorLog.Msg(ee);
						}
					}
				} 
				catch (Exception ee)
				{
					theErrorLog.Msg(ee);
				}
			}
	
			
			// With no readings there is nothing to interpolate, and the bitmap stays empty.
			if(motecount==0)
				return;//if no mote has this kind of sensor

		
			//Inverse distance, for calculating the alpha
			double deltaSqua = Convert.ToDouble(xGrid + yGrid) / Convert.ToDouble(motecount);
			// The shape parameter squared is ((xGrid + yGrid) / motecount)². For example, with 4
			// motes it is (84 / 4)² = 441.
			deltaSqua *= deltaSqua;

			//for reverse, this is for radial basis function
			
			int matrixlenth = motecount;
		
			// matrixA holds the readings on input to calculateFormula and the alpha coefficients
			// after it returns.
			double[] matrixA = new double[matrixlenth];
			double[] b = new double[matrixlenth];

			//The first set of arrays coordiante record the nodeid(which has sensor data)'s alpha in matrixA
			double[] xCoorMoteInfo = new double[matrixlenth];
			double[] yCoorMoteInfo = new double[matrixlenth];
			double[,] matrix = new double[matrixlenth, matrixlenth];
			double[] flatMatrix = new double[matrixlenth * matrixlenth];

			//compute the matrix we need to do the Gaussian elimination 
			motecount = 0;
			// This pass must keep exactly the filters of the counting pass, because matrixlenth
			// fixed the array sizes from that count.
			foreach (MoteInfo m in motetable.Values)
			{
				try  
				{
					UInt16 nodeid = m.m_nodeid;
					if(m_gatewayHasSensor == false && nodeid == 0) continue;

					DataTable dataTable = MVData.NodeData;
					foreach (DataRow dr in dataTable.Rows)
					{
						try 
						{
							string id = dr["Id"].ToString();
							if("" == id) 
								continue;
							
							UInt16 rid = Convert.ToUInt16(id);
							if(nodeid != rid)
								continue;
							
							if(dr[m_motemapSensor].GetType() == Type.GetType("System.DBNull"))
								continue;
							
							try
							{
								//calculate the alpha
								matrixA[motecount] = b[motecount] = Convert.ToDouble(dr[m_motemapSensor]);


								// Positions are kept in unscaled map units, the same units as the
								// sample points passed to calculatePointColorMultiquadric.
								xCoorMoteInfo[motecount] = m.m_x;
								yCoorMoteInfo[motecount] = m.m_y;
								motecount++;
							}
							catch
							{
								break;
							}
						} 
						catch (Exception ee)
						{
							theErrorLog.Msg(ee);
						}
					}
				} 
				catch (Exception ee)
				{
					theErrorLog.Msg(ee);
				}
			}


			//Formula the matrix for calculating alpha
			for(motecount = 0; motecount < matrixlenth; motecount ++)
			{
				// Only the upper triangle is computed here. The diagonal is sqrt(deltaSqua), which
				// is positive. Two motes at the same position give identical rows and a singular
				// matrix.
				for(i = motecount; i < matrixlenth; i++)
				{
					//f(x)=sqrt(x*x)
					matrix[motecount, i] = Math.Sqrt((xCoorMoteInfo[motecount] - xCoorMoteInfo[i])
						*(xCoorMoteInfo[motecount] - xCoorMoteInfo[i])
						+(yCoorMoteInfo[motecount] - yCoorMoteInfo[i])
						*(yCoorMoteInfo[motecount] - yCoorMoteInfo[i])+deltaSqua);
				}
			}

			// The lower triangle is mirrored from the upper one. calculateFormula reads only the
			// lower triangle.
			for(motecount = 1; motecount < matrixlenth; motecount++)
			{
				for(i = 0; i < motecount; i++)
				{
					matrix[motecount, i] = matrix[i, motecount];
				}
			}
		
			//put all data to one dimension array, for matlab
			{
				// Row-major flattening, matching the a[i*n+j] indexing in calculateFormula.
				int t= 0;
				for(motecount = 0; motecount < matrixlenth; motecount ++)
				{
					for(i = 0; i < matrixlenth; i++)
					{
						flatMatrix[t] = matrix[motecount, i];
						t++;
					}
				}
			}

			//sovle the sparse matrix
			try
			{
				// If the solve reports a zero pivot, nothing is drawn onto the bitmap.
				if(2 != calculateFormula(flatMatrix, matrixlenth, 1, matrixA))//solve the matrixA
				{ 
					return;
				}
			}
			catch(Exception ee)
			{
				theErrorLog.Msg(ee);
			}

			//draw isobar
			{
				Point ptGrid=new Point(0,0);
				// add delta
				Point offset = new Point(gardenOffset, gardenOffset);
				// The first index steps along x and the second along y. The samples run from 20 to
				// 20 + 24*42 = 1028 map units.
				for(motecount = 0; motecount < pointCount; motecount++)//yaxie
				{
					for(i = 0; i < pointCount; i++)//xaxie
					{
						pointArray[motecount,i] = calculatePointColorMultiquadric(gardenScene.Location.X + motecount*xGrid, gardenScene.Location.Y+i*yGrid, deltaSqua, matrixA, xCoorMoteInfo, yCoorMoteInfo);
					}
				}
			
			
				//two draw style of isobar
				//3d:draw retangle shade
				if(m_drawIsobarstyle == 3)
				{
					
					// 3D style: each cell is one quad filled with a PathGradientBrush. The corners
					// take the sampled colours, and the centre takes their average.
					for(i = 0; i < pointCount-2; i++)//yaxie
					{
						for(motecount = 0; motecount < pointCount-2; motecount++)//xaxie
						{
							try
							{
							
								ptGrid.X = motecount*xGrid+gardenScene.Location.X;
								ptGrid.Y = i*yGrid+gardenScene.Location.Y;
								// The fifth point repeats the first, so the path closes. The
								// surround colours below follow the same five-point order.
								Point[] ptArr = new Point[5];
							
								ptArr[0] = new Point(Convert.ToInt16(ptGrid.X*m_scaleX*m_scaleNodeX),
								Convert.ToInt16(ptGrid.Y*m_scaleY*m_scaleNodeY));
								ptArr[1] = new Point(Convert.ToInt16((ptGrid.X+xGrid)*m_scaleX*m_scaleNodeX),
									Convert.ToInt16(ptGrid.Y*m_scaleY*m_scaleNodeY));
								ptArr[2] = new Point(Convert.ToInt16((ptGrid.X+xGrid)*m_scaleX*m_scaleNodeX),
									Convert.ToInt16((ptGrid.Y+yGrid)*m_scaleY*m_scaleNodeY));
								ptArr[3] = new Point(Convert.ToInt16(ptGrid.X*m_scaleX*m_scaleNodeX),
									Convert.ToInt16((ptGrid.Y+yGrid)*m_scaleY*m_scaleNodeY));
								ptArr[4] = new Point(Convert.ToInt16(ptGrid.X*m_scaleX*m_scaleNodeX),
									Convert.ToInt16(ptGrid.Y*m_scaleY*m_scaleNodeY));
							
								Point[] ptArray  = ptArr;
							
								// Once scaling collapses a cell to zero width or height, the whole
								// fill stops.
								if(ptArray[0].X == ptArray[1].X)return;
								if(ptArray[1].Y == ptArray[2].Y)return;
							
							
								GraphicsPath roundRectRgnTo = new GraphicsPath();
								roundRectRgnTo.AddLines(ptArray);
							
								PathGradientBrush pB = new PathGradientBrush(roundRectRgnTo);
							
								// The centre colour is the mean of the four corner samples, so the
								// cell interior blends smoothly.
								pB.CenterColor = System.Drawing.Color.FromArgb(180, 
									Convert.ToInt16((Convert.ToDouble(
									pointArray[motecount,i].R+
									pointArray[motecount,i+1].R+
									pointArray[motecount+1,i+1].R+
									pointArray[motecount+1,i].R)/4.0)), 
									Convert.ToInt16((Convert.ToDouble(
									pointArray[motecount,i].G+
									pointArray[motecount,i+1].G+
									pointArray[motecount+1,i+1].G+
									pointArray[motecount+1,i].G)/4.0)),
									Convert.ToInt16((Convert.ToDouble(
									pointArray[motecount,i].B+
									pointArray[motecount,i+1].B+
									pointArray[motecount+1,i+1].B+
									pointArray[motecount+1,i].B)/4.0)));
								Color[] surroundColors = new Color[5]
								{ 
									pointArray[motecount,i],
									pointArray[motecount+1,i],
									pointArray[motecount+1,i+1],
									pointArray[motecount, i+1],
									pointArray[motecount,i]
								};
							
								pB.SurroundColors = surroundColors;
							
							
								g.FillPath(pB, roundRectRgnTo);

								pB.Dispose();
								roundRectRgnTo.Dispose();
							
							}
							catch(Exception ee)
							{
								theErrorLog.Msg(ee);
							}
						}
					}
					return;
				}		
				//2d:draw two-dimensional gradient rect
				else if(m_drawIsobarstyle == 2)
				{
					// Plane style: a lattice of 4-pixel-wide strips is drawn. Horizontal strips
					// along each row come first, then vertical strips down each column.
					int fixWith = 4;
					for(i = 0; i < pointCount-1; i++)//yaxie
					{
						for(motecount = 0; motecount < pointCount-2; motecount++)//xaxie
						{
							try
							{
							
								ptGrid.X = motecount*xGrid+offset.X;
								ptGrid.Y = i*yGrid+offset.Y;
							
								// The +1 overlaps each strip with the next one, so rounding leaves
								// no gap.
								Rectangle fillBackGroudRect = new Rectangle(
									Convert.ToInt16(ptGrid.X*m_scaleX*m_scaleNodeX), 
									Convert.ToInt16(ptGrid.Y*m_scaleY*m_scaleNodeY),
									Convert.ToInt16(xGrid*m_scaleX*m_scaleNodeX)+1, 
									fixWith);
                            	
								LinearGradientBrush fillBackGroud = new LinearGradientBrush(
									fillBackGroudRect,
									pointArray[motecount,i], 
									pointArray[motecount+1,i], 
									LinearGradientMode.Horizontal); 
							
							
								g.FillRectangle(fillBackGroud, fillBackGroudRect) ;
								fillBackGroud.Dispose();
							}
							catch(Exception ee)
							{
								theErrorLog.Msg(ee);
							}
						}
					}
					// Vertical strips blend between neighbouring samples along y.
					for(motecount = 0; motecount < pointCount-1; motecount++)//xaxie
					{
						for(i = 0; i < pointCount-2; i ++)//yaxie
						{
							try
							{
								ptGrid.X = motecount*xGrid+offset.X;
								ptGrid.Y = i*yGrid+offset.Y;

						
								Rectangle fillBackGroudRect = new Rectangle(
									Convert.ToInt16(ptGrid.X*m_scaleX*m_scaleNodeX), 
									Convert.ToInt16(ptGrid.Y*m_scaleY*m_scaleNodeY),
									fixWith, 
									Convert.ToInt16(yGrid*m_scaleY*m_scaleNodeY)+1);
                            	
								LinearGradientBrush fillBackGroud = new LinearGradientBrush(
									fillBackGroudRect,
									pointArray[motecount,i], 
									pointArray[motecount,i+1], 
									LinearGradientMode.Vertical); 
							
							
								g.FillRectangle(fillBackGroud, fillBackGroudRect) ;
								fillBackGroud.Dispose();
							
							}
							catch(Exception ee)
							{
								theErrorLog.Msg(ee);
							}
						}
					}
					return;
				}
			}
		}
		

        /// <summary>
        ///  Calculate the color of one point on the map, which will be used to
        ///  calculate the gradient color of the inside the rectangle.
        /// </summary>
        /// <param name="xPosition">x position of the point</param>
        /// <param name="yPosition">y position of the point</param>
        /// <param name="deltaSqua">used for inverse distance</param>
        /// <param name="alpha">coefficient of every motes</param>
        /// <param name="xCoorMoteInfo">position of mote in x axie</param>
        /// <param name="yCoorMoteInfo">position of mote in y axie</param>
		public Color calculatePointColorMultiquadric(int xPosition, int yPosition, double deltaSqua, double[] alpha, double[] xCoorMoteInfo, double[] yCoorMoteInfo)
		{

			// Evaluates the interpolated surface at one map point and maps the result onto the
			// sensor's colour range. The three arrays must have the same length.
			SensorInfo sensor_info = (SensorInfo)theSensorTable.Instance[m_motemapSensor];

			// The bounds are converted to engineering units before the interpolated value is
			// compared with them.
			double maxValue = Units.ConvertEng(sensor_info.m_maxValue, m_motemapSensor);
			double minValue = Units.ConvertEng(sensor_info.m_minValue, m_motemapSensor);
			Color maxColor = sensor_info.m_maxColor;
			Color minColor = sensor_info.m_minColor;

			double delta;
			int i=0;
		
			double colorValue = 0;
			
			// The value is the sum over motes of sqrt(distance² + deltaSqua) * alpha.
			foreach(double xCoorM in xCoorMoteInfo)
			{
				//use (f(x)*alpha(x)) + (f(x1)*alpha(x1)) + ....(f(xn)*alpha(xn))
				colorValue += Math.Sqrt((xPosition-xCoorMoteInfo[i])
					*(xPosition-xCoorMoteInfo[i])
					+(yPosition-yCoorMoteInfo[i])
					*(yPosition-yCoorMoteInfo[i])+deltaSqua)*alpha[i];
				
			
				i++; 
			}
			
			//x<min
			if(colorValue < minValue)
			{
				return Color.FromArgb(180,minColor.R, minColor.G, minColor.B);
			}
		
			//x>max
			if(colorValue > maxValue)
			{
				return Color.FromArgb(180,maxColor.R, maxColor.G, maxColor.B);
			}
			
			// This equal-bounds check keeps the division below from dividing by zero.
			if(maxValue - minValue == 0)
			{
				return Color.FromArgb(180, maxColor.R, maxColor.G, maxColor.B);
			}
			else//min < x < max
			{
				delta = (colorValue - minValue)/(maxValue - minValue);
			}

			//calculate interporlation
			return calculColorInterporlation(minColor, maxColor, delta);
		}
		
        /// <summary>
        /// Formula the matrix.
        /// </summary>
		public int calculateFormula(double[] a, int n, int m, double[] c)
		{
			int i,j,k, p, t, q, r, v;
			double d;
			
			// A value whose magnitude vanishes when added to 1.0 counts as a zero pivot. In that
			// case -2 is returned and c is left unsolved.
			if(Math.Abs(a[ 0])+1.0==1.0)
			{	
				return(-2); 
			}
			
			// Column 0 of L is the first column divided by the first pivot, D[0] = a[0].
			for(i=1;i<=n-1;i++)
			{
				r=i*n;
				a[r]=a[r]/a[0];
			}

			// For each row i, the diagonal becomes D[i] = a[i,i] minus the sum of L[i,k]² times
			// D[k]. The entries below it become L[j,i].
			for(i=1;i<=n-2;i++)
			{ 
				r=i*n+i;
				for(j=1;j<=i;j++)
				{
					p=i*n+j-1;
					q=(j-1)*n+j-1;
					a[r]=a[r]-a[p]*a[p]*a[q];}
				
				
				d=a[r];
				if(Math.Abs(d)+1.0==1.0)
				{ 
					return(-2);
				}

				for(j=i+1;j<=n-1;j++)
				{ 
					r=j*n+i;
					for(k=1;k<=i;k++)
					{ p=j*n+k-1;
						q=i*n+k-1;
						t=(k-1)*n+k-1;
						a[r]=a[r]-a[p]*a[q]*a[t];
					}
					a[r]=a[r]/d;
				}
			}
			
			// The last diagonal pivot, D[n-1], is finished on its own because the loop above stops
			// at n-2.
			r=n*n-1;
			
			for(j=1;j<=n-1;j++)
			{
				p=(n-1)*n+j-1;
				q=(j-1)*n+j-1;
				a[r]=a[r]-a[p]*a[p]*a[q];
			}

			d=a[r];
			if(Math.Abs(d)+1.0==1.0)
			{
				return(-2); 
			}

			// Forward substitution with the unit lower triangle L.
			for(j=0; j<=m-1; j++)
			{

				for(i=1;i<=n-1; i++)
				{
					r=i*m+j;
					for(k=1;k<=i;k++)
					{
						p=i*n+k-1;
						q=(k-1)*m+j;
						c[r]=c[r]-a[p]*c[q];
					}
				}
			}

			// Turns the upper triangle into D times Lᵀ, so the back substitution below can divide
			// by each diagonal a[t,t] = D[t].
			for(i=1; i<=n-1; i++)
			{
				r=(i-1)*n+i-1;
				for(j=i; j<=n-1; j++)
				{
					p=(i-1)*n+j;
					q=j*n+i-1;
					a[p]=a[r]*a[q];
				}
			}

			// Back substitution from the last row up. This order is required because each c[t]
			// uses the c[q] values for q > t that are already solved.
			for(j=0; j<=m-1; j++)
			{ 
				r=(n-1)*m+j;
				c[r]=c[r]/d; 
				for(k=1;k<=n-1; k++)
				{
					i=n-k;
					t=i-1;
					r=t*m+j;
					for(q=i; q<=n-1; q++)
					{
						p=t*n+q;
						v=q*m+j;
						c[r]=c[r]-a[p]*c[v];
					}
					v=t*n+t;
					c[r]=c[r]/a[v];
				}
			}
			return(2);
		}

        /// <summary>
        /// Draw the scale rect at left-bottom corner on the map.
        /// </summary>
        /// <param name="g">Graphics context</param>
		public void DrawScaleRect(Graphics g)
		{
			try
			{
				//paint scale
				string scalesensor;
				string highsensor;
				string lowsensor;
			
				// The box sits at fixed map position 790,790 and scales with the map.
				SensorInfo sensor_info = (SensorInfo)theSensorTable.Instance[m_motemapSensor];
			
				scalesensor = "" + m_motemapSensor;

				highsensor ="High: " + sensor_info.m_maxValue;
			
				lowsensor ="Low:  " + sensor_info.m_minValue;
				

				Point scaleStart = new Point(790,790);

			

				SolidBrush fillscale = new SolidBrush(Color.AntiqueWhite);
			
				SolidBrush drawstring = new SolidBrush(Color.Black);

				Font drawscale = new Font("Arial",9,FontStyle.Bold);
			
				Font drawdetails = new Font("Arial",6,FontStyle.Bold);
			

			
				Rectangle scaleSize_sensor = new Rectangle(
					Convert.ToInt16(scaleStart.X * m_scaleX * m_scaleNodeX), 
					Convert.ToInt16(scaleStart.Y * m_scaleY * m_scaleNodeY), 
					Convert.ToInt16(180 * m_scaleX * m_scaleNodeX), 
					Convert.ToInt16(180 * m_scaleY * m_scaleNodeY));

				Rectangle backColor_scaleBar = new Rectangle(
					Convert.ToInt16(scaleStart.X * m_scaleX * m_scaleNodeX), 
					Convert.ToInt16((scaleStart.Y+40) * m_scaleY * m_scaleNodeY), 
					Convert.ToInt16(60 * m_scaleX * m_scaleNodeX), 
					Convert.ToInt16(140 * m_scaleY * m_scaleNodeY));

			
			
				g.FillRectangle(fillscale, scaleSize_sensor);

			
			
				g.DrawString(scalesensor, drawscale, drawstring, scaleSize_sensor);
			
				g.DrawString(highsensor, drawdetails, drawstring, 
					Convert.ToInt16(860 * m_scaleX * m_scaleNodeX), 
					Convert.ToInt16(840 * m_scaleY * m_scaleNodeY));
			
				g.DrawString(lowsensor, drawdetails, drawstring, 
					Convert.ToInt16(860 * m_scaleX * m_scaleNodeX), 
					Convert.ToInt16(940 * m_scaleY * m_scaleNodeY));
			


				Color e1 = sensor_info.m_maxColor;
											
				Color e2 = sensor_info.m_minColor;
			
				// The vertical bar has the max colour at the top and the min colour at the bottom.
				LinearGradientBrush backColor = new LinearGradientBrush(backColor_scaleBar,e1,e2,LinearGradientMode.Vertical);								

				// The stops are computed in HSV, so the bar matches the map colours instead of a
				// plain RGB blend by GDI+.
				ColorBlend interploationColors = new ColorBlend();


				interploationColors.Colors	= new Color[] 
				{
					e1,
					this.calculColorInterporlation(e2,e1, 0.9),
					this.calculColorInterporlation(e2,e1, 0.8),
					this.calculColorInterporlation(e2,e1, 0.7),
					this.calculColorInterporlation(e2,e1, 0.6),
					this.calculColorInterporlation(e2,e1, 0.5),
					this.calculColorInterporlation(e2,e1, 0.4),
					this.calculColorInterporlation(e2,e1, 0.3),
					this.calculColorInterporlation(e2,e1, 0.2),
					this.calculColorInterporlation(e2,e1, 0.1),
					e2			
				};
			
				// GDI+ requires the positions to start at 0 and end at 1, with one entry per
				// colour.
				interploationColors.Positions = new float[]
				{
					0.0f,
					0.1f,
					0.2f,
					0.3f,
					0.4f,
					0.5f,
					0.6f,
					0.7f,
					0.8f,
					0.9f,
					1.0f
				}; 
			
				backColor.InterpolationColors = interploationColors;

			
				g.FillRectangle(backColor, backColor_scaleBar);
				backColor.Dispose();
			}
			catch(Exception ee)
			{
				theErrorLog.Msg(ee);
			}
		}

        /// <summary>
        /// Draw the Logo at the left-bottom corner on the map.
        /// </summary>
		public void DrawLogoRect(Graphics g)
		{
			// The 20 x 20 fallback sets the text offset when the bitmap cannot be loaded.
			Bitmap bmp = null;
			int xBmp = 20;
			int yBmp = 20;
			int logoFontSize = 6;
            try
            {
                // The bitmap is loaded from the working directory on every call. A missing file
                // leaves bmp null.
                bmp = new Bitmap("CompanyLogo.bmp");
                xBmp = bmp.Width;
                yBmp = bmp.Height;
            }
            catch { }
	
			try
			{
				string textLogo1 = "Sensor Network Topology";
				if(!string.IsNullOrEmpty(m_textLogo1))
				{
					textLogo1 = m_textLogo1;
				}
			
				string textLogo2 = "Example Sensor Co. Copyright 2004";
				if(!string.IsNullOrEmpty(m_textLogo2))
				{
					textLogo2 = m_textLogo2;
				}
			
				Point logoTextStart = new Point(30,900);
				SolidBrush fillscale = new SolidBrush(Color.AntiqueWhite);
			

				SolidBrush shadow = new SolidBrush(Color.Black);
			

				// The font size steps with the grandparent width: 9 above 600, 7 above 450,
				// otherwise 6.
				if(this.Parent.Parent.Width > 600)
				{
					logoFontSize = 9; 
				}
				else if(this.Parent.Parent.Width > 450)
				{
					logoFontSize = 7;
				}
				else
				{
					logoFontSize = 6;
				}

				Font drawscale = new Font("Arial",logoFontSize,FontStyle.Bold);
				

				Rectangle logoRect = new Rectangle(
					Convert.ToInt16(logoTextStart.X * m_scaleX * m_scaleNodeX), 
					Convert.ToInt16(logoTextStart.Y * m_scaleY * m_scaleNodeY), 
					Convert.ToInt16(580 * m_scaleX * m_scaleNodeX), 
					Convert.ToInt16(60 * m_scaleY * m_scaleNodeY));
			
				g.FillRectangle(fillscale, logoRect);

				if(bmp != null)
					g.DrawImage(bmp, 
					Convert.ToInt16(logoTextStart.X * m_scaleX * m_scaleNodeX), 
					Convert.ToInt16(logoTextStart.Y * m_scaleY * m_scaleNodeY),
						bmp.Width, bmp.Height);
			
				// The text starts twice the bitmap width to the right of the logo. With the
				// fallback that is 30 + 40 = 70 map units.
				g.DrawString(textLogo1, drawscale, shadow, 
					Convert.ToInt16((logoTextStart.X + xBmp*2) * m_scaleX * m_scaleNodeX), 
					Convert.ToInt16(logoTextStart.Y * m_scaleY * m_scaleNodeY));
			
				g.DrawString(textLogo2, drawscale, shadow, 
					Convert.ToInt16((logoTextStart.X + xBmp*2) * m_scaleX * m_scaleNodeX), 
					Convert.ToInt16((logoTextStart.Y + yBmp) * m_scaleY * m_scaleNodeY));
			}
			catch(Exception ee)
			{
				theErrorLog.Msg(ee);
			}
		}

		public void initialize()
		{
			//you can decide to draw the link or not by set m_drawLink true or false
			m_drawLink = true;

			//you can decide the style you want to draw the mote by set m_drawMotestyle
			//[1] :  If m_drawMotestyle = 2, draw circle
			//[2] :  If m_drawMotestyle = 3, draw circle glow		
			m_drawMotestyle = 3;
		
			//you can decide the style you want to draw the iso-bar  by set m_drawIsobarstyle
			//[1] :  If m_drawIsobarstyle = 2, draw plane
			//[2] :  If m_drawIsobarstyle = 3, draw 3D
			m_drawIsobarstyle = 3;
			
			//you can decide  if draw the scale rect or not by set m_drawScalebar
			//[1] :  If m_drawScalebar = false, not draw it
			//[2] :  If m_drawScalebar = true, draw it
			m_drawScalebar = false;

			//you can decide  if draw the logo rect or not by set m_drawLogo
			//[1] :  If m_drawLogo = false, not draw it
			//[2] :  If m_drawLogo = true, draw it
			m_drawLogo = false;
		}


        /// <summary>
        /// Draw the handled mote.
        /// </summary>
        /// <param name="image">bitmap</param>
		public void DrawChangedRadius(Bitmap image)
		{
			// Makes every pixel outside the motes' circles fully transparent. The scan is pixel by
			// pixel, so the cost grows with the bitmap area.
			if(m_moteRadius < 10 && m_moteRadius >= 0)
			{
				int alpha;
				alpha = 0;
				Color oc,nc;
				int width,height,i,j;
				width = image.Width;
				height = image.Height;
				int radius,longradius;
                // Integer arithmetic with the multiplication first. For example, an 800 x 600
                // bitmap with radius 5 gives 1400*5/50 = 140 pixels. A radius of 0 gives empty
                // circles, and the whole bitmap turns transparent.
                radius = (image.Width + image.Height) * m_moteRadius / 50;
				longradius = radius * 2;
                m_sumOfRegion.MakeEmpty();
                try
                {
                    MoteTable motetable = theMoteTable.Instance;
                    //calculate the sum of region
                    foreach (MoteInfo m in motetable.Values)
                    {
                        // The gateway gets a circle only when it carries a sensor.
                        if (m_gatewayHasSensor == true || m.m_nodeid != 0)
                        {
                            //two-dimension graphics
                            GraphicsPath circlePath = new GraphicsPath();

                            #region create the rectangle
                            // The circles are placed in scaled screen pixels, the same space as
                            // the bitmap.
                            Rectangle rect = new Rectangle((int)(m.m_x * m_scaleX * m_scaleNodeX - radius), (int)(m.m_y * m_scaleY * m_scaleNodeY - radius), longradius, longradius);
                            circlePath.AddEllipse(rect);
                            #endregion
                            //create region
                            Region region = new Region(circlePath);
                            //combine
                            m_sumOfRegion.Union(region);
                            region.Dispose();
                            circlePath.Dispose();
                        }
                    }
                }
                catch (Exception ee)
                {
                    theErrorLog.Msg(ee);
                }

				//for all dots on the map, if it is not in the region, then make it transparent

				for(i=0;i<height;i++)
				{
					for(j=0;j<width;j++)
					{			
						oc = image.GetPixel(j,i);

						// Pixels inside the union keep their alpha, and pixels outside get alpha
						// 0.
						if(m_sumOfRegion.IsVisible(new Point(j,i))==false)
						{
							alpha = 0;
                            //set the tranparent color
							nc = Color.FromArgb(alpha,oc.R, oc.G, oc.B);
							image.SetPixel(j,i,nc);
						}
					}
				}
			}
		}
	}
}
