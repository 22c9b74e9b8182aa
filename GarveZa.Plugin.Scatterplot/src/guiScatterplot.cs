/*
 * A user control that wraps a ScatterGraph and plots one sensor against another, with one scatter
 * plot per mote flagged for plotting. ChartSensor checks the sensor pair against theSensorTable
 * and clears the plots when the pair changes or the control is first shown. It then calls
 * ChartUpdate, which walks theMoteTable, pulls paired values through FillNode, and adds or removes
 * plots keyed "N"+nodeid in m_plots. The zoom and pan handlers turn off per-plot autoscaling, and
 * they take the same instance Monitor lock as plot creation. The control expects a
 * guiScatterplotPanel three parents up, whose chart count and legend it updates.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

using GarveZa.lib;

namespace GarveZa.Plugin.Scatterplot
{
	public class guiScatterplot : UserControl
	{
		/// <summary>
		/// Sensor names for the X and Y axes, null when unset or unknown to theSensorTable;
		/// ChartUpdate draws nothing while either is null.
		/// </summary>
		public string m_chartSensorX;
		public string m_chartSensorY;

		public string m_sensor;

        /// <summary>
        /// Static, so shared by every chart; the Start_Time and End_Time setters keep these numeric
        /// copies of the time window in step with the DateTime values.
        /// </summary>
        public static double m_xaxis_start = 0;
        public static double m_xaxis_end = 0;

        /// <summary>
        /// Marks that this chart has already been counted in the panel's m_chartCount, so the count
        /// grows only once; OutputBitmap returns null while it is false.
        /// </summary>
        public bool m_visible = false;

        public int m_chartNum = 0;

        /// <summary>
        /// Maps "N"+nodeid to the plot built for that mote, so ChartUpdate can skip motes already
        /// drawn and remove the plots of motes no longer flagged.
        /// </summary>
        protected Hashtable m_plots = new Hashtable();

        public NationalInstruments.UI.ScatterPlot scatterPlot1;

		public static bool b_showalldata = false;

		public DataSet m_DataOfChart = null;

		public bool b_changed=false;

		/// <summary>
		/// Set by the Zoom and Pan handlers and cleared by the ZoomPanReset handler.
		/// </summary>
		private bool b_zoompan=false;

        NationalInstruments.UI.XAxis m_xAxes;
        NationalInstruments.UI.YAxis m_yAxes;

        NationalInstruments.UI.WindowsForms.ScatterGraph m_chart;

		public static System.DateTime Start_Time
		{
			get
			{
				return m_startTime;
			}
			set
			{
				m_startTime=value;
				m_xaxis_start=(double)DataConverter.Convert(value,typeof(double));
			}
		}

		public static DateTime m_startTime;

		public static System.DateTime End_Time
		{
			get
			{
				return m_endTime;
			}
			set
			{
				m_endTime=value;
				m_xaxis_end=(double)DataConverter.Convert(value,typeof(double));
			}
		}

		/// <summary>
		/// Write-only; forwards the value to the graph's default interaction mode.
		/// </summary>
		public GraphDefaultInteractionMode GraphMode
		{
			set
			{
				m_chart.InteractionModeDefault=value;
			}
		}

		public static DateTime m_endTime;

        private Container components=null;

        public guiScatterplot()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components!=null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.m_chart = new NationalInstruments.UI.WindowsForms.ScatterGraph();
			this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
			this.m_xAxes = new NationalInstruments.UI.XAxis();
			this.m_yAxes = new NationalInstruments.UI.YAxis();
			((System.ComponentModel.ISupportInitialize)(this.m_chart)).BeginInit();
			this.SuspendLayout();
			// 
			// m_chart
			// 
			this.m_chart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_chart.Location = new System.Drawing.Point(0, 0);
			this.m_chart.Name = "m_chart";
			this.m_chart.PlotAreaColor = System.Drawing.Color.White;
			this.m_chart.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
                                                                                     this.scatterPlot1});
			this.m_chart.SelectionColor = System.Drawing.Color.Gold;
			this.m_chart.Size = new System.Drawing.Size(376, 160);
			this.m_chart.TabIndex = 0;
			this.m_chart.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
                                                                               this.m_xAxes});
			this.m_chart.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
                                                                               this.m_yAxes});
			this.m_chart.ZoomPanReset += new NationalInstruments.UI.ActionEventHandler(this.m_chart_ZoomPanReset);
			this.m_chart.Zoom += new NationalInstruments.UI.ActionEventHandler(this.m_chart_Zoom);
			this.m_chart.GotFocus += new System.EventHandler(this.m_chart_GotFocus);
			this.m_chart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_chart_MouseUp);
			this.m_chart.XAxisRangeChanged += new NationalInstruments.UI.XAxisEventHandler(this.m_chart_XAxisRangeChanged);
			this.m_chart.Pan += new NationalInstruments.UI.ActionEventHandler(this.m_chart_Pan);
			// 
			// scatterPlot1
			// 
			this.scatterPlot1.LineStyle = NationalInstruments.UI.LineStyle.None;
			this.scatterPlot1.PointColor = System.Drawing.Color.Red;
			this.scatterPlot1.PointStyle = NationalInstruments.UI.PointStyle.Plus;
			this.scatterPlot1.XAxis = this.m_xAxes;
			this.scatterPlot1.YAxis = this.m_yAxes;
			// 
			// m_xAxes
			// 
			this.m_xAxes.MajorDivisions.GridVisible = true;
			// 
			// m_yAxes
			// 
			this.m_yAxes.MajorDivisions.GridVisible = true;
			// 
			// guiScatterplot
			// 
			this.Controls.Add(this.m_chart);
			this.Name = "guiScatterplot";
			this.Size = new System.Drawing.Size(376, 160);
			((System.ComponentModel.ISupportInitialize)(this.m_chart)).EndInit();
			this.ResumeLayout(false);
		}
        #endregion
        
		/// <summary>
		/// Returns the number of rows for this mote in dSet.Tables[0], with xData/yData trimmed to
		/// that count. A mote is matched on the "nodeid" column when the table has one, otherwise
		/// on "Id". A null set, a "(none)" sensor, or an exception in any row gives 0 and empty
		/// arrays.
		/// </summary>
		public int FillNode(DataSet dSet,MoteInfo moteInfo,string sensorX,string sensorY,out double[] xData,out double[] yData)
		{
			int numPackets=0;
			ushort moteNode=moteInfo.m_nodeid;
			xData=new double[0];
			yData=new double[0];

			if(dSet == null)
			{
				return 0;
			}               
			if(sensorX=="(none)"||sensorY=="(none)")
				return 0;

			double[] xtemp,ytemp;

			int numRows=0;
			int i=0;

			//get data for node (of parent table)
			try
			{
						 numRows = dSet.Tables[0].Rows.Count; 
						 if (numRows < 0) numRows = 0; 

				xtemp = new double[numRows];
				ytemp = new double[numRows];
						 foreach (DataRow xRow in dSet.Tables[0].Rows) 
						 {
                            
                            try
                            {
                                if (dSet.Tables[0].Columns.Contains("nodeid"))
							{
								if (Convert.ToInt16(xRow["nodeid"]) != moteNode)
								{
									continue;
								}
							}
                                else
							{
								if (Convert.ToInt16(xRow["Id"]) != moteNode)
								{
									continue;
								}
							}

							
							// A result of -666 leaves that slot at the array's default 0, but the
							// row is still counted: X=5.2 with a failed Y becomes the point (5.2,
							// 0).
							if(Units.ConvertEng(xRow,sensorX) != -666)	//-666 error in conversion
								xtemp[i] = Units.ConvertEng(xRow,sensorX) ;
							if(Units.ConvertEng(xRow,sensorY) != -666)
								ytemp[i] = Units.ConvertEng(xRow,sensorY) ;

							i++;
                            }
                            catch(Exception exc)
                            {
								// One bad row discards every row already matched for this mote,
								// not just itself.
								theErrorLog.Msg(exc);
                                return 0;
                            }
						}
				// Trims the arrays to the matched rows: 10 rows with 4 for this mote give arrays
				// of length 4.
				xData = new double[i];
				yData = new double[i];
				numPackets=i;
				for (i=0;i<numPackets;i++)
					{
						xData[i]=xtemp[i];
						yData[i]=ytemp[i];
					}
			}
            catch(Exception e)
            {
				theErrorLog.Msg(e);
                numPackets=0;
            }
			return numPackets;
		}

		public void ChartSensor(DataSet newset,string sensorX,string sensorY)
		{
            guiScatterplotPanel tab1 = (guiScatterplotPanel)this.Parent.Parent.Parent;


			bool b_clear=false;

			if(sensorX==null&&sensorY==null) return;

			// A single given sensor is used on both axes; a name missing from theSensorTable
			// becomes null, which clears the chart and leaves it empty.
			if(sensorX==null) sensorX=sensorY;
			if(sensorY==null) sensorY=sensorX;

			if(theSensorTable.Instance.ContainsKey(sensorX)==false) sensorX=null;
			if(theSensorTable.Instance.ContainsKey(sensorY)==false) sensorY=null;

            // On first display the panel's chart count is raised once, guarded by m_visible;
            // OutputBitmap divides the image height by that count.
            if (this.Visible == false)
            {
                Visible = true;

                if (m_visible == false)
                {
                    tab1.m_chartCount++;
                    m_visible = true;
                }
				b_clear=true;
            }

			if (m_chartSensorX != sensorX)
			{
				b_clear=true;
			}
			if (m_chartSensorY != sensorY)
			{
				b_clear=true;
			}

			m_chartSensorX = sensorX;
			m_chartSensorY = sensorY;

			// Clearing is needed because ChartUpdate only builds plots that are missing from
			// m_chart.Plots; without it, old plots for the previous sensor pair would stay.
			if(b_clear)
			{
				m_chart.Plots.Clear();
			}

            try
            {
                ChartUpdate(newset);


				//RESCALE
                if (b_clear)
                {
                    tab1.m_legend.BuildLegend();
                    tab1.RecalcSize();
                    tab1.Refresh();
                }
            }
            catch (Exception e)
            {
                theErrorLog.Msg(e);
            }
        }

        public static  bool b_request = false;

		/// <summary>
		/// Motes flagged MF_PLOT that have no plot on the chart get a new one built from dSet;
		/// unflagged motes lose theirs. Plots already on the chart are not refreshed with new data.
		/// </summary>
		public void ChartUpdate(DataSet dSet)
		{
			double[] xData;
			double[] yData;

			string sensorX=m_chartSensorX;
			string sensorY=m_chartSensorY;

			if(sensorX==null)
				return;
			if(sensorY==null)
				return;


			m_xAxes.Caption = sensorX + " [" + Units.GetName(sensorX) + "]";
			m_yAxes.Caption = sensorY + " [" + Units.GetName(sensorY) + "]";
			m_xAxes.AutoSpacing=true;
			m_yAxes.AutoSpacing=true;
            // Static flag that is true while this loop builds and removes plots.
            b_request = true;
			m_xAxes.AutoSpacing=true;


			foreach(MoteInfo mi in theMoteTable.Instance.Values)
			{
				//filter
				ushort nodeId=mi.m_nodeid;

				if ((mi.m_flags & MoteFlags.MF_PLOT) > 0)
				{
					// The plot is rebuilt when there is no entry, or when the entry was removed
					// from the chart (for example by Clear or a sensor change).
					if ((!m_plots.ContainsKey("N"+nodeId.ToString())) || 
						(!m_chart.Plots.Contains( (ScatterPlot)m_plots["N" + nodeId.ToString()])))
					{
						FillNode(dSet,mi,sensorX,sensorY,out xData,out yData);


						// Motes with no matching rows get no plot and no m_plots entry, so they
						// are tried again on the next update.
						if(xData.Length > 0)
						{
							ScatterPlot newplot=new ScatterPlot(m_xAxes, m_yAxes);

							newplot.HistoryCapacity=MVData.max_plot_size;

							newplot.LineWidth=1.0f;
							newplot.LineColor=Color.White;
							newplot.PointColor=mi.m_color;
							newplot.PointStyle = NationalInstruments.UI.PointStyle.SolidDiamond;
							newplot.PointSize = new System.Drawing.Size(12, 12);


							try 
							{
								// When start and end are equal (both 0 if never set), the shared
								// fields become -10000 and 10000.
								if (m_xaxis_start==m_xaxis_end)
								{									//end-start=0 => can't create ranges with zero width.
									m_xaxis_start -=10000;
									m_xaxis_end +=10000;
								}

								guiScatterplot m;
								// Same lock as the zoom, pan and reset handlers, so adding a plot
								// and turning on its autoscaling cannot interleave with them.
								Monitor.Enter(m=this);
								try
								{
									newplot.PlotXY(xData,yData);
										m_chart.Plots.Add(newplot);
				
									newplot.CanScaleXAxis=true;
									newplot.CanScaleYAxis=true;
								}
								finally
								{
									Monitor.Exit(m);
								}
							}
							catch(Exception e)
							{
								theErrorLog.Msg(e);
							}

							if (m_plots.ContainsKey("N" + nodeId.ToString()))
							{
								m_plots["N" + nodeId.ToString()] = newplot;
							}
							else
							{
								m_plots.Add("N" + nodeId.ToString(), newplot);
							}

							// Each new plot turns on zoom and pan on both axes, then calls the
							// reset handler directly with null arguments to clear the zoom state
							// and cursor.
							m_chart.InteractionMode = GraphInteractionModes.ZoomX | GraphInteractionModes.ZoomY | GraphInteractionModes.PanX | GraphInteractionModes.PanY;
							m_chart_ZoomPanReset(null,null);
						}
					}
				}
				else
				{
					// The Hashtable indexer gives null for a missing key, so unflagged motes that
					// were never plotted are skipped.
					object chartplot = m_plots["N" + nodeId.ToString()];
					if (chartplot != null)
					{
						m_chart.Plots.Remove((ScatterPlot)chartplot);
						m_plots.Remove("N" + nodeId.ToString());
					}
				}
			}

            b_request = false;

		}

		//filters packet by sensor
		public void FillLatest(MoteInfo moteInfo,string sensor, ref double xData, ref double yData)
		{
			System.Data.DataTable dt = null;
			
			//grab table pointer:
			lock(MVData.NodeData)  
			{
				dt = MVData.NodeData;
			}

						//make sure isn't in mote or packet catagory
						switch(sensor)
						{
							case "nodeid":
								sensor="Id";
								break;

							case "epoch":
								sensor="Sample #";
								break;

							case "(none)":
								return;

							default:
								break;
						}

						foreach (DataRow xRow in dt.Rows)
						{
							try
							{
                                string moteString = xRow["Id"].ToString();
								if("" == moteString)	//if node is asleep can get empty packets
									continue;

								ushort mote=Convert.ToUInt16(moteString); 

								if(mote == moteInfo.m_nodeid)              
								{
									DateTime xtime= Convert.ToDateTime(xRow["Time"]);
									object o=null;

									if ((sensor!=null)&&(sensor!="(none)"))
										o = xRow[sensor]; 
									else
										return;

									if (o == null) continue;
									// A DBNull cell moves the scan on to this mote's next row
									// instead of stopping it.
									if (o.GetType() == Type.GetType("System.DBNull")) continue;


									yData=Convert.ToDouble(o);
									xData=(double)DataConverter.Convert(xtime,typeof(double));

									break;
								}
							}
                            catch (Exception e)
                            {
                                // An exception in one row is logged, and the scan goes on with the
                                // remaining rows.
                                theErrorLog.Msg(e);
                            }
						}
		}


		public void ChartLiveUpdate()
		{
		}


		/// <summary>
		/// Leaves the m_plots entries in place; because they are no longer in m_chart.Plots, the
		/// next ChartUpdate rebuilds them.
		/// </summary>
		public void Clear()
		{
			m_chart.Plots.Clear();
		}


        private void OnPrintPage( object sender, PrintPageEventArgs e ) 
        {
			// Prints the chart at full margin width and one third of the margin height, at the
			// top-left corner of the margins.
			int width =e.MarginBounds.Width;
			int height =e.MarginBounds.Height/3;

			Bitmap bmp =new Bitmap( width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb ); 
			using (Graphics dc =Graphics.FromImage(bmp))
			{                           
				Rectangle bounds =new Rectangle( 0, 0, width, height );

				m_chart.Draw(new NationalInstruments.UI.ComponentDrawArgs(dc, bounds));

				e.Graphics.DrawImage(bmp, e.MarginBounds.X, e.MarginBounds.Y);
			}
			bmp.Dispose();
        } // End OnPrintPage



        private void m_chart_XAxisRangeChanged(object sender, XAxisEventArgs e)
        {
            //Re-calculate tick spacing when the x-Axis range changes
            e.XAxis.AutoSpacing = false;
            // Base is the visible minimum, with 6 major and 18 minor intervals: a range of 0 to 60
            // gives major ticks every 10 and minor every 3.33.
            Range axisRange = e.XAxis.Range;
            double range = axisRange.Maximum - axisRange.Minimum;
            e.XAxis.MinorDivisions.Base = axisRange.Minimum;
            e.XAxis.MajorDivisions.Base = axisRange.Minimum;
            e.XAxis.MinorDivisions.Interval = range / 18;
            e.XAxis.MajorDivisions.Interval = range / 6;
        }


        /// <param name="width">Width, in pixels</param>
        /// <param name="height">Height, in pixels</param>
        public System.Drawing.Bitmap OutputBitmap(System.Drawing.Graphics g1, int width, int height)
        {
            // The caller owns the returned bitmap. Its height is shared among the panel's visible
            // charts, less 10 pixels: 600 pixels with 3 charts gives 190.
            if (!m_visible)
                return null;

            guiScatterplotPanel tab1 = (guiScatterplotPanel)this.Parent.Parent.Parent;

            height = (height / tab1.m_chartCount) - 10;

            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            using (Graphics dc = Graphics.FromImage(bmp))
            {                           
                Rectangle bounds = new Rectangle( 0, 0, width, height );

                m_chart.Draw(new NationalInstruments.UI.ComponentDrawArgs(dc, bounds));
            }

            return bmp;
        }



		/// <summary>
		/// Thins a series. It always keeps the first and last index; for each triple of points
		/// starting at index 1, it drops the point whose Y is the median and keeps the other two
		/// only if their X is above t. For y = 3,1,2 at indices 1 to 3 the median is 2, so indices
		/// 1 and 2 are kept. On a tie, the first position holding the median value counts as the
		/// median. Sorting the indices keeps the original order.
		/// </summary>
		public static void SubChart(double[]xData,double[]yData,out double[]xtemp,out double[]ytemp,double t)
		{

			int count=yData.Length;

			ArrayList inserted=new ArrayList();

			inserted.Add(0);	//0,end always need to be plotted
			inserted.Add(count-1);	

			//invisible for ploting
			for(int a=1;a<=count-3;a+=3)
			{
				ArrayList triple=new ArrayList();
				triple.Add(yData[a]);
				triple.Add(yData[a+1]);
				triple.Add(yData[a+2]);
				triple.Sort();
				if((double)triple[1]==yData[a])
				{
					if(xData[a+1]>t)
						inserted.Add(a+1);
					if(xData[a+2]>t)
						inserted.Add(a+2);
				}
				else if((double)triple[1]==yData[a+1])
				{
					if(xData[a]>t)
						inserted.Add(a);
					if(xData[a+2]>t)
						inserted.Add(a+2);
				}

				else if((double)triple[1]==yData[a+2])
				{
					if(xData[a]>t)
						inserted.Add(a);
					if(xData[a+1]>t)
						inserted.Add(a+1);
				}
			}
			xtemp=new double[inserted.Count];
			ytemp=new double[inserted.Count];

			inserted.Sort();
			for(int index=0;index<inserted.Count;index++)
			{
				xtemp[index]=xData[(int)inserted[index]];
				ytemp[index]=yData[(int)inserted[index]];
			}
		}
		
		private void m_chart_KeyDown(object sender, KeyEventArgs e)
		{
			// Moves focus to the graph when Ctrl or Shift is pressed.
			if(e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.ShiftKey )
			{
				m_chart.Focus();
			}
		}

		/// <summary>
		/// After a user zoom, autoscaling is turned off on every plot so the axes keep the zoomed
		/// range; only plots created later have it turned on again.
		/// </summary>
		private void m_chart_Zoom(object sender, NationalInstruments.UI.ActionEventArgs e)
		{
			guiScatterplot m;
			Monitor.Enter(m=this);
			try
			{
				b_zoompan=true;

				for(int index=0;index<m_chart.Plots.Count;index++)
				{
					m_chart.Plots[index].CanScaleYAxis=false;
					m_chart.Plots[index].CanScaleXAxis=false;
				}
			}
			finally
			{
				Monitor.Exit(m);
			}
		}

		/// <summary>
		/// Chooses an action from the button and modifiers. Ctrl or Shift with left freezes
		/// autoscaling and focuses the graph, and with right resets zoom and pan; other left clicks
		/// switch to EditRange. The modifier tests use exact equality, so Ctrl and Shift held
		/// together count as neither modifier.
		/// </summary>
		private void m_chart_MouseUp(object sender, MouseEventArgs e)
		{ 
			base.OnMouseDown (e);

			guiScatterplot m;
			Monitor.Enter(m=this);
			try
			{
				if(e.Button == MouseButtons.Right && 
					(Control.ModifierKeys!=Keys.Control && Control.ModifierKeys!=Keys.Shift))
				{
					Point pos = Control.MousePosition;
					guiScatterplotPanel tab1 = (guiScatterplotPanel)this.Parent.Parent.Parent;
					tab1.PointToClient(pos);
				}

				else if(e.Button == MouseButtons.Left &&
					(Control.ModifierKeys==Keys.Control || Control.ModifierKeys==Keys.Shift))
				{
						for(int index=0;index<m_chart.Plots.Count;index++)
						{
							m_chart.Plots[index].CanScaleYAxis=false;
							m_chart.Plots[index].CanScaleXAxis=false;
						}
						m_chart.Focus();
				}
				else if(e.Button == MouseButtons.Right &&
					(Control.ModifierKeys==Keys.Control || Control.ModifierKeys==Keys.Shift))
				{
						m_chart.ResetZoomPan();
				}
				else
				{
						m_chart.InteractionMode=GraphInteractionModes.EditRange;
				}
			}
			finally
			{
				Monitor.Exit(m);
			}
		}                      


		private void m_chart_GotFocus(object sender, EventArgs e)
		{
			// Raises the shared ChartComboBox.b_drop flag; the ZoomPanReset handler lowers it.
			ChartComboBox.b_drop=true;
		}

		/// <summary>
		/// Also called directly from ChartUpdate with null sender and args, so it must not use
		/// either.
		/// </summary>
		private void m_chart_ZoomPanReset(object sender, NationalInstruments.UI.ActionEventArgs e)
		{
			guiScatterplot m;
			Monitor.Enter(m=this);
			try
			{
				ChartComboBox.b_drop=false;
				b_zoompan=false;
				m_chart.Cursor=Cursors.Default;
			}
			finally
			{
				Monitor.Exit(m);
			}
		}

		private void m_chart_Pan(object sender, NationalInstruments.UI.ActionEventArgs e)
		{
			guiScatterplot m;
			Monitor.Enter(m=this);
			try
			{
				b_zoompan=true;

				for(int index=0;index<m_chart.Plots.Count;index++)
				{

					m_chart.Plots[index].CanScaleYAxis=false;
					m_chart.Plots[index].CanScaleXAxis=false;
				}
			}
			finally
			{
				Monitor.Exit(m);
			}
		}

		public void ResetChart()
		{
			// Per-plot autoscaling stays off after this and after UndoChartZoomPan, until
			// ChartUpdate builds a new plot.
			m_chart.ResetZoomPan();
		}

		public void UndoChartZoomPan()
		{
			m_chart.UndoZoomPan();
		}
    }
}
