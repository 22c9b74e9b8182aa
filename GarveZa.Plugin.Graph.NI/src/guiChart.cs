/*
 * Plots one sensor's readings against time for every node flagged MF_PLOT, one coloured scatter
 * plot per node on a National Instruments graph. ChartSensor picks the sensor, shows or hides the
 * control and keeps the parent panel's chart count, then ChartUpdate builds plots from a DataSet
 * through FillNode. ChartLiveUpdate queues ThreadedChartLiveUpdate on the UI thread, which appends
 * each node's newest row and scrolls a time window that all instances share. When a plot fills up,
 * ClearSomePoint thins it with SubChart, GetNewData and GetData. The zoom and pan handlers set
 * b_zoompan, which stops live updates from rescaling until a zoom-pan reset.
 */
namespace GarveZa.Plugin.Graph.NI
{
	using System;
	using GarveZa.lib;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using NationalInstruments.UI;
	using NationalInstruments.UI.WindowsForms;

	public class guiChart : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Sensor column plotted on this chart; null means nothing is plotted and ChartUpdate
		/// returns at once.
		/// </summary>
		public string	m_chartSensor;
		public string	m_sensor;
		public ScatterPlot scatterPlot1;
		private XAxis m_xAxes;
		private YAxis m_yAxes;
		private ScatterGraph m_chart;
		/// <summary>
		/// Shared by every chart: when true, plots autoscale X instead of being pinned to the
		/// m_xaxis_start..m_xaxis_end window.
		/// </summary>
		public static bool b_showalldata = false;
		public static DateTime m_startTime;
		public static DateTime m_endTime;
		public bool b_changed=false;
		/// <summary>
		/// Set for the length of ChartUpdate; ThreadedChartLiveUpdate returns without plotting
		/// while it is true.
		/// </summary>
		public static bool b_request = false;
		/// <summary>
		/// Set by the Zoom and Pan handlers and cleared by the zoom-pan reset handler; while set,
		/// live updates turn off autoscaling instead of forcing the window.
		/// </summary>
		private bool b_zoompan = false;
		/// <summary>
		/// Time window in the graph's double time units, shared by all instances; the Start_Time
		/// and End_Time setters keep it in step, and live updates slide it forward.
		/// </summary>
		public static double m_xaxis_start = 0;
		public static double m_xaxis_end = 0;
		public static DateTime Start_Time
		{
			get { return m_startTime; }
			set 
			{ 
				m_startTime = value;
				m_xaxis_start = (double)NationalInstruments.DataConverter.Convert(value,typeof(double));
			}
		}

		public static DateTime End_Time
		{
			get { return m_endTime; }
			set 
			{ 
				m_endTime = value;
				m_xaxis_end = (double)NationalInstruments.DataConverter.Convert(value,typeof(double));
			}
		}
		
		public NationalInstruments.UI.GraphDefaultInteractionMode GraphMode
		{
			set { m_chart.InteractionModeDefault = value; }
		}
		public bool		m_visible = false;
		public int		m_chartNum = 0;
		/// <summary>
		/// Each node's plot keyed by "N" plus the node id, e.g. node 7 is "N7". After Clear an
		/// entry can remain that is no longer on the graph, so ChartUpdate checks both collections.
		/// </summary>
		protected Hashtable	m_plots = new Hashtable();
		public DataSet	m_DataOfChart=null;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Average X spacing of the last thinned plot, zero until ClearSomePoint first runs; lastx
		/// is the X of the last point kept then.
		/// </summary>
		private double den = 0;
		private double lastx = 0;

		public guiChart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.m_chart.InteractionMode = NationalInstruments.UI.GraphInteractionModes.EditRange;
			this.m_chart.Location = new System.Drawing.Point(0, 0);
			this.m_chart.Name = "m_chart";
			this.m_chart.PlotAreaBorder = NationalInstruments.UI.Border.None;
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
			this.scatterPlot1.LineColor = System.Drawing.Color.Red;
			this.scatterPlot1.PointColor = System.Drawing.Color.Red;
			this.scatterPlot1.PointStyle = NationalInstruments.UI.PointStyle.SolidCircle;
			this.scatterPlot1.ToolTipsEnabled = true;
			this.scatterPlot1.XAxis = this.m_xAxes;
			this.scatterPlot1.YAxis = this.m_yAxes;
			// 
			// m_xAxes
			// 
			this.m_xAxes.MajorDivisions.GridColor = System.Drawing.Color.DarkGray;
			this.m_xAxes.MajorDivisions.GridVisible = true;
			this.m_xAxes.MajorDivisions.Interval = 10;
			this.m_xAxes.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.DateTime, "M/d/yy h:mmtt");
			this.m_xAxes.MajorDivisions.TickColor = System.Drawing.Color.Maroon;
			this.m_xAxes.MinorDivisions.GridColor = System.Drawing.Color.Gainsboro;
			this.m_xAxes.MinorDivisions.GridVisible = true;
			this.m_xAxes.MinorDivisions.Interval = 10;
			this.m_xAxes.MinorDivisions.TickColor = System.Drawing.Color.Tan;
			this.m_xAxes.MinorDivisions.TickLength = 2;
			this.m_xAxes.MinorDivisions.TickVisible = true;
			this.m_xAxes.Mode = NationalInstruments.UI.AxisMode.Fixed;
			// 
			// m_yAxes
			// 
			this.m_yAxes.MajorDivisions.GridColor = System.Drawing.Color.Gainsboro;
			this.m_yAxes.MajorDivisions.GridVisible = true;
			this.m_yAxes.Mode = NationalInstruments.UI.AxisMode.Fixed;
			// 
			// guiChart
			// 
			this.Controls.Add(this.m_chart);
			this.Name = "guiChart";
			this.Size = new System.Drawing.Size(376, 160);
			((System.ComponentModel.ISupportInitialize)(this.m_chart)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Reads table 0 for rows of this node, using the "nodeid" or "Id" column and the
		/// "result_time" or "Time" column, whichever exists. It skips null or DBNull sensor values,
		/// rows where Units.ConvertEng gives -666, and NaN results. It returns the count kept. Any
		/// exception logs and returns 0.
		/// </summary>
		public int FillNode( DataSet dSet, MoteInfo moteInfo, string sensor, out double[] xData, out double[] yData)
		{
 			ushort	id = moteInfo.m_nodeid;
			int		rows=0;
			int		count=0,i;
			double[]	xTemp;
			double[]	yTemp;
			DateTime	time;

            // Outputs start empty so callers can read Length even after an early return.
            xData = new double[0];
            yData = new double[0];
            if (dSet == null || sensor == "(none)")
				return 0;
			try {
				rows = dSet.Tables[0].Rows.Count;
				if (rows<0) rows=0;
				// Arrays are sized to the row count as an upper bound; count tracks how many slots
				// are really filled.
				xTemp = new double[rows];
				yTemp = new double[rows];

				foreach (DataRow row in dSet.Tables[0].Rows)
				{
					try
					{
						if (dSet.Tables[0].Columns.Contains("nodeid")) 
						{	
							if (Convert.ToInt16(row["nodeid"])!=id) 
								continue;
						}	
						else
						{
							if (Convert.ToInt16(row["Id"])!=id) continue;
						}		

						if (dSet.Tables[0].Columns.Contains("result_time"))
						{
							time = Convert.ToDateTime(row["result_time"]);
						}
						else
						{
							time = Convert.ToDateTime(row["Time"]);
						}
						
						// For "lightc" the column check is skipped and the row is left to
						// Units.ConvertEng.
						if (sensor!="lightc")
						{
							object monitoredValue = row[sensor];
							if (monitoredValue == null)
								continue;
							if (monitoredValue.GetType() == System.Type.GetType("System.DBNull"))
								continue;
						}
						
						// -666 is the value Units.ConvertEng returns when a row cannot be
						// converted; such rows are skipped.
						if (Units.ConvertEng(row,sensor) != -666)
						{
							yTemp[count] = Units.ConvertEng(row,sensor);
							xTemp[count] = (double)NationalInstruments.DataConverter.Convert(time,typeof(double));
							if(!double.IsNaN(yTemp[count]) && !double.IsNaN(xTemp[count]))
								count++;
						}
					}
					catch (Exception e){theErrorLog.Msg(e);return 0;}
				}

				// Trims to the kept entries, e.g. 100 rows with 40 for this node give arrays of
				// length 40.
				xData = new double[count];
				yData = new double[count];
				for (i=0;i<count;i++)
				{
					xData[i] = xTemp[i];
					yData[i] = yTemp[i];
				}


				return count;
			}
			catch (Exception e){theErrorLog.Msg(e);return 0;}
		}

		/// <summary>
		/// Adds a plot only for flagged nodes that have none on the graph, so existing plots are
		/// left alone. It removes plots for nodes whose MF_PLOT flag is clear.
		/// </summary>
		public void ChartUpdate(DataSet dSet)
		{
			double[] xData = null;
			double[] yData = null;
			if(m_chartSensor==null)
				return;
			b_request = true;
			m_yAxes.Caption = m_chartSensor +" ["+Units.GetName( m_chartSensor)+"]";
			m_xAxes.AutoSpacing =true;
			foreach (MoteInfo mote in theMoteTable.Instance.Values)
			{
				ushort	nodeid;
				nodeid = mote.m_nodeid;

				// Only nodes flagged MF_PLOT are plotted; plots for the other nodes are
				// removed.
				if ((mote.m_flags & MoteFlags.MF_PLOT) > 0)	
				{
					if (!m_plots.Contains("N"+nodeid.ToString()) || !m_chart.Plots.Contains((ScatterPlot)m_plots["N"+nodeid.ToString()]))
					{
 						FillNode(dSet,mote,m_chartSensor, out xData, out yData);
						if (xData.Length>0)
						{
							ScatterPlot plot = new ScatterPlot(m_xAxes,m_yAxes);
							plot.HistoryCapacity = MVData.max_plot_size;
							plot.LineWidth = 2.0f;
							plot.LineColor = mote.m_color; 
							plot.PointColor = mote.m_color;
							plot.PointStyle = NationalInstruments.UI.PointStyle.SolidCircle;
							try
							{
								// A zero-width window is widened by 10000 on each side, e.g. 5..5
								// becomes -9995..10005.
								if(m_xaxis_start == m_xaxis_end)
								{
									m_xaxis_start -= 10000;
									m_xaxis_end +=10000;
								}
								NationalInstruments.UI.Range ranget = new NationalInstruments.UI.Range(m_xaxis_start,m_xaxis_end);
								lock(this)
								{
									plot.PlotXY(xData,yData);
									m_chart.Plots.Add(plot);
									// With a fixed window the X range is forced and only Y
									// autoscales; in show-all mode both axes autoscale.
									if(!b_showalldata)
									{
										plot.XAxis.Range = ranget; //seting range.
										plot.CanScaleYAxis = true;
										plot.CanScaleXAxis = false;
									}
									else
									{
										plot.CanScaleXAxis = true;
										plot.CanScaleYAxis = true;
									}
								}
							}
							catch(Exception e)
							{
								theErrorLog.Msg(e);
							}
							if(m_plots.Contains("N"+nodeid.ToString()))
								m_plots["N"+nodeid.ToString()] = plot;
							else
							{
								m_plots.Add("N"+nodeid.ToString(),plot);
							}
							// Turns on zoom and pan for both axes, then calls the reset handler
							// directly to clear b_zoompan and ChartComboBox.b_drop.
							m_chart.InteractionMode = GraphInteractionModes.ZoomX | GraphInteractionModes.ZoomY | GraphInteractionModes.PanX | GraphInteractionModes.PanY;
							m_chart_ZoomPanReset(null,null);
						}
					}
				}
				else
				{
					// The Hashtable indexer yields null for a missing key, so nodes that were
					// never plotted are passed over.
					object tem =m_plots["N"+nodeid.ToString()];
					if(tem!=null)
					{
						m_chart.Plots.Remove((ScatterPlot) tem);
						m_plots.Remove("N"+nodeid.ToString());
					}	

				}
			
			}
			b_request = false;

		}
		/// <summary>
		/// Uses MVData.NodeData and maps "nodeid" to "Id" and "epoch" to "Sample #". The first row
		/// with a matching Id and a non-null value sets both refs and ends the loop. With "(none)",
		/// or when no row matches, the caller's values stay unchanged.
		/// </summary>
		public void FillLatest(MoteInfo moteInfo, string sensor, ref double xData, ref double yData)
		{
			DataTable table = null;
			lock(MVData.NodeData)
			{
				table = MVData.NodeData;
			}
			foreach (DataRow row in table.Rows)
			{
				try
				{
					switch (sensor) 
					{
						case "nodeid":
							sensor = "Id"; break;
						case "epoch":
							sensor = "Sample #"; break;
						case "(none)" :
							return;
					}
					// Rows with an empty Id are skipped before the numeric conversion.
					string temp = row["Id"].ToString();
					if(temp=="")
						continue;

					ushort	tempid = Convert.ToUInt16(temp);
					if (tempid != moteInfo.m_nodeid) continue;
					DateTime	time = Convert.ToDateTime(row["Time"]);
					object monitoredValue=null;
					if (sensor != null && sensor != "(none)")
						monitoredValue = row[sensor];
					else
						return;
					if (monitoredValue == null)
						continue;
					if (monitoredValue.GetType() == System.Type.GetType("System.DBNull"))
						continue;
					yData	= Convert.ToDouble(monitoredValue);
					xData = (double)NationalInstruments.DataConverter.Convert(time,typeof(double));
					break; // just return the first one
				}catch (Exception e){theErrorLog.Msg(e);}
			}
		}

		/// <summary>
		/// BeginInvoke queues the update on the control's UI thread and returns without waiting.
		/// </summary>
		public void ChartLiveUpdate()
		{
			BeginInvoke(new ThreadedCall(ThreadedChartLiveUpdate));
		}
		public void ThreadedChartLiveUpdate()
		{
			double xData = 0;
			double yData = 0;
			string sensor;
			sensor =m_chartSensor;
			if(b_request)
				return;
			// Iterates a clone so changes to the shared mote table do not disturb the enumeration.
			SortedList sl = (SortedList)theMoteTable.Instance.Clone();
			foreach (MoteInfo mote in sl.Values)
			{
				if ((mote.m_flags & MoteFlags.MF_PLOT) > 0)	
				{
					// -666 marks "no value"; a point is plotted only if FillLatest replaced both.
					xData = -666;
					yData = -666;
					int	id;
					id = mote.m_nodeid;
					
					FillLatest(mote, sensor, ref xData,ref yData);
					if(xData!=-666 && yData !=-666)
					{
						ScatterPlot plot = null;
						// Reuses the node's plot or creates and registers one; it is added to the
						// graph only after the append below.
						if (m_plots.Contains("N"+id.ToString()))
							plot = (ScatterPlot)m_plots["N"+id.ToString()];
						else
						{
							plot = new ScatterPlot(m_xAxes,m_yAxes);
							plot.HistoryCapacity = MVData.max_plot_size;
							plot.LineWidth = 2.0f;
							plot.LineColor = mote.m_color; 
							plot.PointColor = mote.m_color;
							plot.PointStyle = NationalInstruments.UI.PointStyle.SolidCircle;
							m_plots.Add("N"+id.ToString(),plot);
							if(m_xaxis_start == m_xaxis_end)
							{
								m_xaxis_start -= 10000;
								m_xaxis_end +=10000;
							}
							NationalInstruments.UI.Range ranget = new NationalInstruments.UI.Range(m_xaxis_start,m_xaxis_end);
							if(!b_showalldata)
							{
								plot.XAxis.Range = ranget;
								plot.CanScaleYAxis = true;
								plot.CanScaleXAxis = false;
							}
							else
							{
								plot.CanScaleXAxis = true;
								plot.CanScaleYAxis = true;
							}
						}
						double t1 = m_xAxes.Range.Maximum;
						double t0 = m_xAxes.Range.Minimum;
						
						// Once a plot holds max_plot_size-1 points or more, it is thinned instead,
						// and this sample is dropped by the continue.
						if (plot.HistoryCount >= MVData.max_plot_size -1)
						{
							try
							{
								OdbcManager dh = theOdbcManager.Instance;
								DateTime t3 = dh.GetUpdateLastTime();
								DateTime.Now.Subtract(t3);
								ClearSomePoint(plot);
								continue;
							}
							catch(Exception e1)
							{
								theErrorLog.Msg(e1);
								continue;
							}

						}
						try
						{
							plot.PlotXYAppend(xData,yData);
							NationalInstruments.UI.Range temprange;
							// Slides the window right by the overshoot and keeps its width, e.g.
							// 100..200 with x=230 becomes 130..230.
							if (xData>m_xaxis_end)
							{	
								temprange = new NationalInstruments.UI.Range(m_xaxis_start+(xData-m_xaxis_end),xData); 
								m_xaxis_start =m_xaxis_start+(xData-m_xaxis_end); 
								m_xaxis_end = xData;
							}//stream right
							else
								temprange = new NationalInstruments.UI.Range(m_xaxis_start,m_xaxis_end); 
							// Three cases: normal live view pins X to the window; show-all
							// autoscales both axes; after a user zoom or pan, all autoscaling
							// stops so the view stays put.
							if(!b_zoompan && !b_showalldata)
							{
								plot.XAxis.Range = temprange;
								plot.CanScaleXAxis = false; 
								plot.CanScaleYAxis = true; 
							}
							else if(!b_zoompan && b_showalldata)
							{
								plot.CanScaleYAxis = true; 
								plot.CanScaleXAxis = true; 
							}
							else
							{
								
								plot.CanScaleXAxis = false; 
								plot.CanScaleYAxis = false; 
							}
							
							// Adds the plot to the graph once, so repeated appends do not
							// duplicate it.
							if(!m_chart.Plots.Contains(plot))
								m_chart.Plots.Add(plot);
						}
						catch(Exception e)
						{
							theErrorLog.Msg(e);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Clears the plots and treats a null sensor as "no sensor" without changing visibility. A
		/// sensor found in theSensorTable shows the control; one not found hides it. It then
		/// rebuilds the plots, and on any change rebuilds the legend and resizes the panel.
		/// </summary>
		public void ChartSensor(DataSet dSet, string sensor)
		{
			this.Clear();
			// Relies on the control sitting three parents below a guiChartsPanel.
			guiChartsPanel parent = (guiChartsPanel)(Parent.Parent.Parent);
			bool	change=false;
			if (sensor == null) {
				m_chartSensor = null;
				return;
			}
			if (theSensorTable.Instance.ContainsKey(sensor)) {
				if (!Visible) {
					Visible = true;
					// m_visible records whether this chart is counted in the parent's
					// m_chartCount, so each show or hide changes the count only once.
					if (!m_visible) {
                        ++parent.m_chartCount;
						m_visible = true;
					}
					change = true;
				}
                if (m_chartSensor != sensor)
                    change = true;
                m_chartSensor = sensor;
                if (change)
                    m_chart.Plots.Clear();
			} else {	
				if (Visible) {
					Visible = false;
					if (m_visible) {
						--parent.m_chartCount;
						m_visible = false;
					}
					change = true;
				}
				m_chartSensor = null;
			}
			try{
				ChartUpdate(dSet);
				if (change) {
					parent.m_legend.BuildLegend();
					parent.RecalcSize();
					parent.Refresh();
				}
			} catch (Exception e){theErrorLog.Msg(e);}
		}
		/// <summary>
		/// Splits points at threshold t while keeping their order, e.g. x {1,2,3,4} with t=2 gives
		/// {1,2} in the first pair and {3,4} in the second.
		/// </summary>
		public static void GetNewData(double[] xData, double[] yData, out double[] xtemp1, out double[] ytemp1,
			out double[] xtemp2, out double[] ytemp2,double t)
		{
			ArrayList xarray = new ArrayList();
			ArrayList yarray = new ArrayList();
			ArrayList xarray1 = new ArrayList();
			ArrayList yarray1 = new ArrayList();
			for(int i=0; i< xData.Length;i++)
			{
				if(xData[i] > t)
				{
					xarray1.Add(xData[i]);
					yarray1.Add(yData[i]);
				}
				else
				{
					xarray.Add(xData[i]);
					yarray.Add(yData[i]);
				}
			}
			xtemp1 = new double[xarray.Count]; 
			xtemp2 = new double[xarray1.Count];
			ytemp1 = new double[yarray.Count];
			ytemp2 = new double[yarray1.Count];
			for(int j=0; j< xarray.Count;j++)
			{
				xtemp1[j] = (double)xarray[j];
				ytemp1[j] = (double)yarray[j];
			}
			for(int j1=0;j1<xarray1.Count;j1++)
			{
				xtemp2[j1] = (double)xarray1[j1];
				ytemp2[j1] = (double)yarray1[j1];
			}
		}

		public void Clear()
		{
			m_chart.Plots.Clear();
		}

		private void OnPrintPage(object sender,System.Drawing.Printing.PrintPageEventArgs ppea)
		{
			// Renders the chart into a bitmap the width of the margins and a third of their
			// height, then draws it at the top-left margin corner.
			using (Bitmap bitmap	 = new Bitmap(ppea.MarginBounds.Width,ppea.MarginBounds.Height/3,System.Drawing.Imaging.PixelFormat.Format32bppPArgb))
			using (Graphics graphics1 = Graphics.FromImage(bitmap))
			{
	            Rectangle rect = new Rectangle(0, 0, ppea.MarginBounds.Width, ppea.MarginBounds.Height / 3);
	            m_chart.Draw(new NationalInstruments.UI.ComponentDrawArgs(graphics1,rect));
			    ppea.Graphics.DrawImage(bitmap,ppea.MarginBounds.X,ppea.MarginBounds.Y);
			}
        }

		/// <summary>
		/// Turns off auto spacing and anchors ticks at the range minimum: 6 major and 18 minor
		/// divisions, e.g. 0..60 gives major 10 and minor 10/3.
		/// </summary>
		private void m_chart_XAxisRangeChanged(object sender, XAxisEventArgs e)
		{
			e.XAxis.AutoSpacing = false;
			Range axisRange = e.XAxis.Range;
			double range = axisRange.Maximum - axisRange.Minimum;
			e.XAxis.MinorDivisions.Base = axisRange.Minimum;
			e.XAxis.MajorDivisions.Base = axisRange.Minimum;
			e.XAxis.MinorDivisions.Interval = range/18;
			e.XAxis.MajorDivisions.Interval = range/6;
		}

		/// <summary>
		/// Returns null when hidden. Otherwise it returns a new bitmap that the caller owns.
		/// </summary>
		public Bitmap OutputBitmap(Graphics g1, int width, int height)
		{
			if(!m_visible)
				return null;
			guiChartsPanel chartPanel = (guiChartsPanel)(this.Parent.Parent.Parent);
			// Height is shared among the visible charts, less 10, e.g. 600 over 3 charts gives
			// 190.
			height = height / chartPanel.m_chartCount-10;
			Bitmap bitmap  = new Bitmap(width,height,System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            Rectangle rect = new Rectangle(0, 0, width, height);
            using (Graphics graphics1 = Graphics.FromImage(bitmap))
            {
                m_chart.Draw(new NationalInstruments.UI.ComponentDrawArgs(graphics1, rect));
            }
			return bitmap;
		}
		/// <summary>
		/// Thins a series to about two thirds. It always keeps indices 0 and num-1, then walks
		/// groups of three from index 1. In each group it drops the median-Y point and keeps the
		/// others whose X exceeds t. Leftover points after the last full group are dropped.
		/// </summary>
		public static void SubChart(double[] xData, double[] yData, out double[] xtemp, out double[] ytemp, double t)
		{
			int num = yData.Length;
			ArrayList xyarray = new ArrayList();
			xyarray.Add(0);
			xyarray.Add(num-1);
			for(int i = 1; i <= (num-3);i+=3)
			{
				ArrayList tempsort = new ArrayList();
				tempsort.Add(yData[i]);
				tempsort.Add(yData[i+1]);
				tempsort.Add(yData[i+2]);
				tempsort.Sort();
				// E.g. y {5,9,7} sorts to {5,7,9}; the median 7 is y[i+2], so i and i+1 are kept.
				// With equal values the first matching branch wins.
				if((double)tempsort[1] == yData[i])
				{
					if(xData[i+1] > t)
						xyarray.Add(i+1);
					if(xData[i+2] > t)
						xyarray.Add(i+2);
				}
				else if((double)tempsort[1] == yData[i+1])
				{
					if(xData[i] > t)
						xyarray.Add(i);
					if(xData[i+2] > t)
						xyarray.Add(i+2);
				}	
				else if((double)tempsort[1] == yData[i+2])
				{
					if(xData[i] > t)
						xyarray.Add(i);
					if(xData[i+1] > t)
						xyarray.Add(i+1);					
				}
			}
			xtemp = new double[xyarray.Count];
			ytemp = new double[xyarray.Count];
			// Indices were collected out of order, so they are sorted before copying to keep X
			// ascending.
			xyarray.Sort();
			for(int j = 0; j < xyarray.Count;j++)
			{
				xtemp[j] = xData[(int)xyarray[j]];
				ytemp[j] = yData[(int)xyarray[j]];
			}

		}


		private void m_chart_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Shift || e.KeyCode == Keys.Control)
				m_chart.Focus();
		}

		/// <summary>
		/// Marks a user zoom and turns off autoscaling on every plot so live updates do not undo
		/// the view; Pan does the same.
		/// </summary>
		private void m_chart_Zoom(object sender, ActionEventArgs e)
		{
			lock(this)
			{
				b_zoompan = true;
				for (int i=0;i<m_chart.Plots.Count;i++)
				{
					m_chart.Plots[i].CanScaleYAxis = false;
					m_chart.Plots[i].CanScaleXAxis = false;
				}
			}
		}

		/// <summary>
		/// Right-click without Shift or Control opens the panel's popup menu at the cursor.
		/// Left-click with either key stops autoscaling and takes focus; right-click with either
		/// key resets zoom and pan. Any other click returns to EditRange. ModifierKeys is compared
		/// as a whole, so a combination of keys matches none of them.
		/// </summary>
		private void m_chart_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDown(e);
			lock (this)
			{
				if (e.Button==MouseButtons.Right && Control.ModifierKeys!=Keys.Shift && Control.ModifierKeys!=Keys.Control)
				{
                    Point _popupCoord = Control.MousePosition;
                    guiChartsPanel _toplevel = (guiChartsPanel)Parent.Parent.Parent;

                    Point _chartCoord = _toplevel.PointToClient(_popupCoord);
                    _toplevel.MnChartPopup.Show(_toplevel, _chartCoord);
                    return;
				}
				if(e.Button==MouseButtons.Left)
				{
					if (Control.ModifierKeys==Keys.Shift ||Control.ModifierKeys==Keys.Control)
					{
						for (int i=0;i<m_chart.Plots.Count;i++)
						{
							m_chart.Plots[i].CanScaleYAxis = false;
							m_chart.Plots[i].CanScaleXAxis = false;
						}
						m_chart.Focus();
						return;
					}
				}
				if(e.Button==MouseButtons.Right)
				{
					if (Control.ModifierKeys==Keys.Shift ||Control.ModifierKeys==Keys.Control)
					{
						m_chart.ResetZoomPan();
						return;
					}
				}
				m_chart.InteractionMode = GraphInteractionModes.EditRange;
			}
		}

		private void m_chart_GotFocus(object sender, System.EventArgs e)
		{
            // Cleared again in m_chart_ZoomPanReset.
            ChartComboBox.b_drop = true;
		}

		private void m_chart_ZoomPanReset(object sender, ActionEventArgs e)
		{
            lock (this)
            {
                ChartComboBox.b_drop = false;
                b_zoompan = false;
                m_chart.Cursor = Cursors.Default;

            }
		}

		private void m_chart_Pan(object sender, ActionEventArgs e)
		{
			lock(this)
			{
				b_zoompan = true;
				for (int i=0;i<m_chart.Plots.Count;i++)
				{
					m_chart.Plots[i].CanScaleYAxis = false;
					m_chart.Plots[i].CanScaleXAxis = false;
				}
			}
		}

		/// <summary>
		/// The first call (den is zero) applies SubChart until at most max_DBquery_size points
		/// remain. Later calls keep points up to lastx, resample newer ones with GetData at spacing
		/// den, then thin the whole series the same way. The do-while thins at least once even when
		/// already under the limit.
		/// </summary>
		private void ClearSomePoint(NationalInstruments.UI.ScatterPlot plot)
		{
			double[] xData = plot.GetXData(); //get x data 
			double[] yData = plot.GetYData(); //get y data
			double[] tdatax = null;
			double[] tdatay = null;
			double[] temp1x, temp1y, temp2x, temp2y;
			
			if(den == 0)
			{
				do
				{
					SubChart(xData, yData, out tdatax, out tdatay, 0);
					xData = tdatax;
					yData = tdatay;
				}
				while(xData.Length > MVData.max_DBquery_size);
			}
			else
			{
				GetNewData(xData, yData, out temp1x, out temp1y,out temp2x, out temp2y, lastx);
				double[] t1x, t1y;
				GetData(temp2x, temp2y, out t1x, out t1y);
				double[] tdata1 = new double[temp1x.Length + t1x.Length];
				double[] tdata2 = new double[temp1x.Length + t1x.Length];
				temp1x.CopyTo(tdata1,0);
				t1x.CopyTo(tdata1, temp1x.Length);
				temp1y.CopyTo(tdata2,0);
				t1y.CopyTo(tdata2, temp1x.Length);

				do
				{
					SubChart(tdata1, tdata2, out tdatax, out tdatay, 0);
					tdata1 = tdatax;
					tdata2 = tdatay;
				}
				while(tdata1.Length > MVData.max_DBquery_size);
				tdatax = tdata1;
				tdatay = tdata2;
			}

			lastx =tdatax[tdatax.Length-1];
			// Average spacing of what was kept, e.g. X from 0 to 1000 over 50 points gives den 20.
			den =(lastx - tdatax[0])/tdatax.Length;
			plot.ClearData();
			plot.PlotXY(tdatax,tdatay);
		}

		/// <summary>
		/// With empty input or den not positive, it returns copies. Otherwise it works out how many
		/// points spacing den would give (newlen), strides by length/newlen (at least 1) from index
		/// 1, and also adds indices 1 and len-1.
		/// </summary>
		private void GetData(double[] xData, double[] yData, out double[] xtemp, out double[] ytemp)
		{
			if(xData.Length <= 0 || yData.Length <= 0 || den <= 0)
			{
				xtemp = new double[xData.Length];
				ytemp = new double[yData.Length];
				xData.CopyTo(xtemp,0);
				yData.CopyTo(ytemp,0);
				return;
			}
			int xlen = xData.Length;
			ArrayList xytempArray = new ArrayList();
			xytempArray.Add(1);
			xytempArray.Add(xlen -1);
			// E.g. 100 points spanning 500 with den 20 give newlen 25 and stride 4, so indices
			// 1,5,...,97 are taken plus 1 and 99.
			int newlen = (int)((xData[xData.Length-1] - xData[0])/den);
			if(newlen<=0)
			{
				xtemp = new double[xData.Length];
				ytemp = new double[yData.Length];
				xData.CopyTo(xtemp,0);
				yData.CopyTo(ytemp,0);
				return;
			}
			int dens =(int)(((double)xData.Length)/((double)newlen));
			if (dens <= 0)
				dens = 1;
			for (int i=1; i<= xlen-1;i+=dens)
			{
				xytempArray.Add(i);
			}
			xtemp = new double[xytempArray.Count];
			ytemp = new double[xytempArray.Count];
			xytempArray.Sort();
			for(int j = 0; j < xytempArray.Count;j++)
			{
				xtemp[j] = xData[(int)xytempArray[j]];
				ytemp[j] = yData[(int)xytempArray[j]];
			}
		}

		public void ResetChart()
		{
			// Returns the axes to the view from before any user zoom or pan.
			m_chart.ResetZoomPan();
		}

		public void UndoChartZoomPan()
		{
			// Reverts the most recent zoom or pan step.
			m_chart.UndoZoomPan();
		}
	}

}
