/*
 * A Windows Forms control that shows one scatterplot, plotting the sensor picked in the X Axis
 * combo box against the sensor picked in the Y Axis combo box. Picking a sensor stores it on the
 * chart and asks the shared database cache singleton to start a query. The cache's completion
 * callbacks are passed to the UI thread with BeginInvoke, where the matching Finish method reads
 * the cache's data set and time window, redraws the chart and rebuilds the legend. A context menu
 * stores a time range in the cache and starts a full query. Settings pass through a
 * ConfigInfoPluginChart object that a ConfigFile loads and saves.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Timers;

using NationalInstruments.UI;

using GarveZa.lib;
using GarveZa.lib.Data;
using GarveZa.Plugin.Graph.NI;



namespace GarveZa.Plugin.Scatterplot
{
    /// <summary>
    /// Hosts a single guiScatterplot (m_chart1) above a legend, with a toolbar of sensor pickers
    /// and zoom, pan and undo buttons; all data comes from theDbCache.Instance.
    /// </summary>
    public class guiScatterplotPanel : System.Windows.Forms.UserControl, IPluginViz, ISettings
    {

        internal System.Windows.Forms.Panel Panel1;
        ChartComboBox ComboBoxChart2;
        ChartComboBox ComboBoxChart1;
        internal System.Windows.Forms.Label Label11;
        internal System.Windows.Forms.Label Label10;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel Panel2;
        public System.Windows.Forms.ContextMenu MnChartPopup;
        private System.Windows.Forms.MenuItem MnChartLastHour;
        private System.Windows.Forms.MenuItem MnChartLastDay;
        private System.Windows.Forms.MenuItem MnChartLastWeek;
        private System.Windows.Forms.MenuItem MnChartLastMonth;
        private System.Windows.Forms.MenuItem MnChartLastQuarter;
        private System.Windows.Forms.MenuItem MnChartLastAll;


        public guiChartLegend m_legend;
        /// <summary>
        /// Number of chart rows that share Panel2's height; RecalcSize and output divide by it and
        /// treat 0 as "no charts".
        /// </summary>
        public int m_chartCount = 0;
        /// <summary>
        /// The only chart; its m_chartSensorX and m_chartSensorY fields hold the current axis
        /// sensor names that the rest of this class reads back.
        /// </summary>
        guiScatterplot m_chart1;


        // Config
        ConfigInfoPluginChart m_config;
        /// <summary>
        /// Registered with this control so it can read and write the Settings property.
        /// </summary>
        ConfigFile m_configFile;

        private System.Windows.Forms.Button btnUndo;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.RadioButton rdoPointer;
        private System.Windows.Forms.RadioButton rdoZoom;
        private System.Windows.Forms.RadioButton rdoPan;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolTip toolTip1;

        private System.ComponentModel.IContainer components;

        public guiScatterplotPanel()
        {
            // Must run first, because m_chart1 and the combo boxes are created inside
            // InitializeComponent.
            InitializeComponent();
            
            m_chart1.m_chartNum = 0;
            // dropTimer is created by its field initializer, which runs before this constructor
            // body, so it is never null here.
            dropTimer.Elapsed += new ElapsedEventHandler(elapse);



            m_config = new ConfigInfoPluginChart();

            // config
            m_configFile = new ConfigFile("PluginChartConfig.xml");
            // Makes this control the settings source whose Settings object the file reads and
            // writes.
            m_configFile.Add(this);

            // hook chart callbacks to database
            theDbCache.Instance._updateSensorDone += new ThreadedCallString(chartUpdateSensorDone);
            // Together with the sensor handler above, these callbacks are raised by the cache when
            // a query finishes and only queue work onto the UI thread.
            theDbCache.Instance._updateNodeDone += new ThreadedCall(chartUpdateNodeDone);
            theDbCache.Instance._updateAllDone += new ThreadedCall(chartUpdateAllDone);

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// 

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(guiScatterplotPanel));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.rdoPointer = new System.Windows.Forms.RadioButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ComboBoxChart2 = new GarveZa.lib.ChartComboBox();
            this.ComboBoxChart1 = new GarveZa.lib.ChartComboBox();
            this.Label11 = new System.Windows.Forms.Label();
            this.Label10 = new System.Windows.Forms.Label();
            this.btnUndo = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.rdoZoom = new System.Windows.Forms.RadioButton();
            this.rdoPan = new System.Windows.Forms.RadioButton();
            this.MnChartPopup = new System.Windows.Forms.ContextMenu();
            this.MnChartLastHour = new System.Windows.Forms.MenuItem();
            this.MnChartLastDay = new System.Windows.Forms.MenuItem();
            this.MnChartLastWeek = new System.Windows.Forms.MenuItem();
            this.MnChartLastMonth = new System.Windows.Forms.MenuItem();
            this.MnChartLastQuarter = new System.Windows.Forms.MenuItem();
            this.MnChartLastAll = new System.Windows.Forms.MenuItem();
            this.panel3 = new System.Windows.Forms.Panel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.m_chart1 = new guiScatterplot();
            this.m_legend = new GarveZa.Plugin.Graph.NI.guiChartLegend();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.rdoPointer);
            this.Panel1.Controls.Add(this.ComboBoxChart2);
            this.Panel1.Controls.Add(this.ComboBoxChart1);
            this.Panel1.Controls.Add(this.Label11);
            this.Panel1.Controls.Add(this.Label10);
            this.Panel1.Controls.Add(this.btnUndo);
            this.Panel1.Controls.Add(this.btnReset);
            this.Panel1.Controls.Add(this.rdoZoom);
            this.Panel1.Controls.Add(this.rdoPan);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(750, 40);
            this.Panel1.TabIndex = 4;
            // 
            // rdoPointer
            // 
            this.rdoPointer.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoPointer.BackColor = System.Drawing.Color.AliceBlue;
            this.rdoPointer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoPointer.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rdoPointer.ImageIndex = 2;
            this.rdoPointer.ImageList = this.imageList1;
            this.rdoPointer.Location = new System.Drawing.Point(450, 6);
            this.rdoPointer.Name = "rdoPointer";
            this.rdoPointer.Size = new System.Drawing.Size(26, 26);
            this.rdoPointer.TabIndex = 18;
            this.rdoPointer.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.rdoPointer, "Pointer");
            this.rdoPointer.CheckedChanged += new System.EventHandler(this.rdoPointer_CheckedChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(24, 24);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ComboBoxChart2
            // 
            this.ComboBoxChart2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ComboBoxChart2.Location = new System.Drawing.Point(189, 8);
            this.ComboBoxChart2.Name = "ComboBoxChart2";
            this.ComboBoxChart2.Size = new System.Drawing.Size(96, 21);
            this.ComboBoxChart2.TabIndex = 15;
            this.ComboBoxChart2.Text = "(none)";
            this.ComboBoxChart2.DropDown += new System.EventHandler(this.ComboBoxChart2_DropDown);
            this.ComboBoxChart2.SelectedIndexChanged += new System.EventHandler(this.ComboBoxChart2_SelectedIndexChanged);
            // 
            // ComboBoxChart1
            // 
            this.ComboBoxChart1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ComboBoxChart1.Location = new System.Drawing.Point(42, 8);
            this.ComboBoxChart1.Name = "ComboBoxChart1";
            this.ComboBoxChart1.Size = new System.Drawing.Size(96, 21);
            this.ComboBoxChart1.TabIndex = 14;
            this.ComboBoxChart1.Text = "(none)";
            this.ComboBoxChart1.DropDown += new System.EventHandler(this.ComboBoxChart1_DropDown);
            this.ComboBoxChart1.SelectedIndexChanged += new System.EventHandler(this.ComboBoxChart1_SelectedIndexChanged);
            // 
            // Label11
            // 
            this.Label11.AutoSize = true;
            this.Label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Label11.Location = new System.Drawing.Point(145, 10);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(36, 16);
            this.Label11.TabIndex = 3;
            this.Label11.Text = "Y Axis";
            this.Label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label10
            // 
            this.Label10.AutoSize = true;
            this.Label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Label10.Location = new System.Drawing.Point(2, 10);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(39, 16);
            this.Label10.TabIndex = 2;
            this.Label10.Text = " X Axis";
            this.Label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnUndo
            // 
            this.btnUndo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnUndo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUndo.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnUndo.ImageIndex = 3;
            this.btnUndo.ImageList = this.imageList1;
            this.btnUndo.Location = new System.Drawing.Point(534, 6);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(26, 26);
            this.btnUndo.TabIndex = 17;
            this.toolTip1.SetToolTip(this.btnUndo, "Undo");
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // btnReset
            // 
            this.btnReset.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReset.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnReset.Image = ((System.Drawing.Image)(resources.GetObject("btnReset.Image")));
            this.btnReset.Location = new System.Drawing.Point(562, 6);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(26, 26);
            this.btnReset.TabIndex = 17;
            this.toolTip1.SetToolTip(this.btnReset, "View All");
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // rdoZoom
            // 
            this.rdoZoom.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoZoom.BackColor = System.Drawing.SystemColors.ControlLight;
            this.rdoZoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoZoom.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rdoZoom.ImageIndex = 0;
            this.rdoZoom.ImageList = this.imageList1;
            this.rdoZoom.Location = new System.Drawing.Point(478, 6);
            this.rdoZoom.Name = "rdoZoom";
            this.rdoZoom.Size = new System.Drawing.Size(26, 26);
            this.rdoZoom.TabIndex = 18;
            this.rdoZoom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.rdoZoom, "Zoom");
            this.rdoZoom.CheckedChanged += new System.EventHandler(this.rdoZoom_CheckedChanged);
            // 
            // rdoPan
            // 
            this.rdoPan.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoPan.BackColor = System.Drawing.SystemColors.ControlLight;
            this.rdoPan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoPan.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rdoPan.ImageIndex = 1;
            this.rdoPan.ImageList = this.imageList1;
            this.rdoPan.Location = new System.Drawing.Point(506, 6);
            this.rdoPan.Name = "rdoPan";
            this.rdoPan.Size = new System.Drawing.Size(26, 26);
            this.rdoPan.TabIndex = 18;
            this.rdoPan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.rdoPan, "Pan");
            this.rdoPan.CheckedChanged += new System.EventHandler(this.rdoPan_CheckedChanged);
            // 
            // MnChartPopup
            // 
            this.MnChartPopup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.MnChartLastHour,
                                                                                         this.MnChartLastDay,
                                                                                         this.MnChartLastWeek,
                                                                                         this.MnChartLastMonth,
                                                                                         this.MnChartLastQuarter,
                                                                                         this.MnChartLastAll});
            // 
            // MnChartLastHour
            // 
            this.MnChartLastHour.Index = 0;
            this.MnChartLastHour.Text = "View last hour";
            this.MnChartLastHour.Click += new System.EventHandler(this.MnChartLastHour_Click);
            // 
            // MnChartLastDay
            // 
            this.MnChartLastDay.Index = 1;
            this.MnChartLastDay.Text = "View last day";
            this.MnChartLastDay.Click += new System.EventHandler(this.MnChartLastDay_Click);
            // 
            // MnChartLastWeek
            // 
            this.MnChartLastWeek.Index = 2;
            this.MnChartLastWeek.Text = "View last week";
            this.MnChartLastWeek.Click += new System.EventHandler(this.MnChartLastWeek_Click);
            // 
            // MnChartLastMonth
            // 
            this.MnChartLastMonth.Index = 3;
            this.MnChartLastMonth.Text = "View last month";
            this.MnChartLastMonth.Click += new System.EventHandler(this.MnChartLastMonth_Click);
            // 
            // MnChartLastQuarter
            // 
            this.MnChartLastQuarter.Index = 4;
            this.MnChartLastQuarter.Text = "View last quarter";
            this.MnChartLastQuarter.Click += new System.EventHandler(this.MnChartLastQuarter_Click);
            // 
            // MnChartLastAll
            // 
            this.MnChartLastAll.Index = 5;
            this.MnChartLastAll.Text = "View all data";
            this.MnChartLastAll.Click += new System.EventHandler(this.MnChartLastAll_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.Panel2);
            this.panel3.Controls.Add(this.m_legend);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 40);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(750, 288);
            this.panel3.TabIndex = 6;
            // 
            // Panel2
            // 
            this.Panel2.Controls.Add(this.m_chart1);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Location = new System.Drawing.Point(0, 0);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(686, 288);
            this.Panel2.TabIndex = 8;
            // 
            // m_chart1
            // 
            this.m_chart1.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_chart1.Location = new System.Drawing.Point(0, 0);
            this.m_chart1.Name = "m_chart1";
            this.m_chart1.Size = new System.Drawing.Size(686, 96);
            this.m_chart1.TabIndex = 4;
            this.m_chart1.Visible = false;
            // 
            // m_legend
            // 
            this.m_legend.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_legend.Location = new System.Drawing.Point(686, 0);
            this.m_legend.Name = "m_legend";
            this.m_legend.Size = new System.Drawing.Size(64, 288);
            this.m_legend.TabIndex = 7;
            // 
            // guiScatterplotPanel
            // 
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.Panel1);
            this.Name = "guiScatterplotPanel";
            this.Size = new System.Drawing.Size(750, 328);
            this.Load += new System.EventHandler(this.guiScatterplotPanel_Load);
            this.Panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Splits Panel2's height evenly among m_chartCount rows, e.g. a height of 288 with a count
        /// of 1 gives 288; a count of 0 gives 0, and a chart whose m_visible is false always gets
        /// height 0.
        /// </summary>
        public void RecalcSize()
        {
            int sub_height;
            if (m_chartCount > 0)
                sub_height = Panel2.Height / m_chartCount;
            else
                sub_height = 0;

            m_chart1.Height = m_chart1.m_visible ? sub_height : 0;
            m_chart1.Top = 0;
            m_chart1.Width = Panel2.Width;

        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            RecalcSize();
        }

        public void Initialize()
        {
            theBootLog.AppendString("Rendering charts...\n");

            ComboBoxChart1.Initialize();
            ComboBoxChart2.Initialize();
         }


        /// <summary>
        /// Starts a full cache query unless neither axis has a sensor. The checks are separate, so
        /// X "(none)" with Y null passes both and still starts a query.
        /// </summary>
        public void RecalcAll()
        {
            if (m_chart1.m_chartSensorX == null &&
                m_chart1.m_chartSensorY == null)
            {
                return;
            }
            if ((m_chart1.m_chartSensorX == "(none)" &&
                m_chart1.m_chartSensorY == "(none)" ))
            {
                return;
            }

            theDbCache.Instance.chartUpdateAllStart();
        }

      
        public void NodeListUpdate()
        {
            // not used
        }

        /// <summary>
        /// Runs on the cache's thread; BeginInvoke queues chartUpdateNodeFinish and returns without
        /// waiting. If the control's handle does not exist yet, BeginInvoke throws and the error is
        /// only logged.
        /// </summary>
        public void chartUpdateNodeDone()
        {

            try
            {
                // Switch to the UI thread
                ThreadedCall dlg = new ThreadedCall(chartUpdateNodeFinish);
                BeginInvoke(dlg);
            }
            catch (Exception e)
            {
                theErrorLog.Msg(e);
            }

        }

        /// <summary>
        /// Unlike the other two Finish methods, this one reads the single-node data set
        /// (_nodeSingle) rather than _nodeSet. Start_Time and End_Time are static on
        /// guiScatterplot, so they are shared by every scatterplot.
        /// </summary>
        public void chartUpdateNodeFinish()
        {
            System.Data.DataSet myDataSet = theDbCache.Instance._nodeSingle;
            guiScatterplot.Start_Time = theDbCache.Instance._startTime;
            guiScatterplot.End_Time = theDbCache.Instance._endTime;
            m_chart1.ChartUpdate(myDataSet);

            m_legend.BuildLegend();


            this.Refresh();
        }


        public void chartUpdateSensorDone(string sensor)
        {

            try
            {
                // Switch to the UI thread
                ThreadedCallString dlg = new ThreadedCallString(chartUpdateSensorFinish);
                // The sensor name goes through the argument array so the UI-thread call receives
                // the same string.
                BeginInvoke(dlg, new object[] { sensor });

            }
            catch (Exception e)
            {
                theErrorLog.Msg(e);
            }

        }

        /// <summary>
        /// Redraws only when the finished sensor is still on an axis. For example, with X "temp"
        /// and Y "humid", a result for "light" leaves the chart alone and only rebuilds the legend.
        /// A match clears the chart and replots both axes together.
        /// </summary>
        public void chartUpdateSensorFinish(string sensor)
        {
            System.Data.DataSet myDataSet = theDbCache.Instance._nodeSet;
            guiScatterplot.Start_Time = theDbCache.Instance._startTime;
            guiScatterplot.End_Time = theDbCache.Instance._endTime;
            string x = ChartGetSensor(1);
            string y = ChartGetSensor(2);
			
            // Charts with more than one data set that clear almost always have to update
            // just one data set, so the utility `Clear' is not always used.  However it
            // can also be used (as below) to regres the chart back to its initial state.
            if( sensor == x || sensor == y )
            {
                m_chart1.Clear();
                m_chart1.ChartSensor(myDataSet, x, y);
            }

            m_legend.BuildLegend();
            this.Refresh();
          
        }


        public void chartUpdateAllDone()
        {
 
            try
            {
                // Switch to the UI thread
                ThreadedCall dlg = new ThreadedCall(chartUpdateAllFinish);
                BeginInvoke(dlg);
            }
            catch (Exception e)
            {
                theErrorLog.Msg(e);
            }

         
        }

        /// <summary>
        /// Replots both axes from _nodeSet without the Clear call used on the per-sensor path.
        /// </summary>
        public void chartUpdateAllFinish()
        {
            System.Data.DataSet myDataSet = theDbCache.Instance._nodeSet;
            guiScatterplot.Start_Time = theDbCache.Instance._startTime;
            guiScatterplot.End_Time = theDbCache.Instance._endTime;
            m_chart1.ChartSensor(myDataSet, ChartGetSensor(1), ChartGetSensor(2));
            m_legend.BuildLegend();

            this.Refresh();
  
        }

        public void LiveUpdate()
        {
            // Skips live points while a cache query holds the lock, so they are not drawn over a
            // data set that is being replaced.
            if (theDbCache.Instance._queryLock)
            {
                return;
            }
            m_chart1.ChartLiveUpdate();
            this.Refresh();
        }
        public void TimeBarUpdate()
        {
        }

        public void ForceRefresh()
        {
            RecalcAll();
        }


        /// <summary>
        /// A completed pick ends the drop-down state early. The new X sensor is stored before the
        /// query starts, so chartUpdateSensorFinish will see it as a current axis when the result
        /// comes back.
        /// </summary>
        private void ComboBoxChart1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChartComboBox.b_drop = false;
            dropTimer.Stop();
            string sensor = ComboBoxChart1.Text;
            m_chart1.m_chartSensorX = sensor;
            theDbCache.Instance.chartUpdateSensorStart(sensor);
        }

        private void ComboBoxChart2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChartComboBox.b_drop = false;
            dropTimer.Stop();
            string sensor = ComboBoxChart2.Text;
            m_chart1.m_chartSensorY = sensor;
            theDbCache.Instance.chartUpdateSensorStart(sensor);

        }



        private void ComboBoxChart3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChartComboBox.b_drop = false;
            dropTimer.Stop();
            return;
        }


        /// <summary>
        /// Index 1 is X and 2 is Y; any other index, including 3, gives null.
        /// </summary>
        public string ChartGetSensor(int index)
        {
            // chart index from 1-3
            switch (index)
            {
                case 1:
                    return m_chart1.m_chartSensorX;
                case 2:
                    return m_chart1.m_chartSensorY;
                default:
                    return null;
            }

        }

        /// <summary>
        /// Null becomes "(none)", the same text the combo boxes show by default. Indexes other than
        /// 1 and 2 are ignored, so Chart3 from the config is dropped.
        /// </summary>
        public void ChartSetSensor(int index, string sensor)
        {
            if (sensor == null)
                sensor = "(none)";

            switch (index)
            {
                case 1:
                    ComboBoxChart1.Text = sensor;
                    m_chart1.m_chartSensorX = sensor;
                    break;
                case 2:
                    ComboBoxChart2.Text = sensor;
                    m_chart1.m_chartSensorY = sensor;
                    break;
                default: break;
            }


        }

        /// <summary>
        /// Only checks the item matching the cache's range and never unchecks the others, so
        /// callers must call MnChartPopup_Clear first; an unmatched value leaves every item
        /// unchecked.
        /// </summary>
        public void SetContextMenu()
        {

            // Set the radio buttons checked
            switch (theDbCache.Instance._startViewSelect)
            {

                case ChartTimeRange.HOUR:
                    MnChartLastHour.Checked = true;
                    break;

                case ChartTimeRange.DAY:
                    MnChartLastDay.Checked = true;
                    break;

                case ChartTimeRange.WEEK:
                    MnChartLastWeek.Checked = true;
                    break;

                case ChartTimeRange.MONTH:
                    MnChartLastMonth.Checked = true;
                    break;

                case ChartTimeRange.QUARTER:
                    MnChartLastQuarter.Checked = true;
                    break;

                case ChartTimeRange.ALL:
                    MnChartLastAll.Checked = true;
                    break;

            }

        }


        // -------------------------------------------------------------------
        // Printing
        //
        public bool PrintPage(PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // Renders the panel into the page's margin rectangle through output.
            output(g, e.MarginBounds.Width, e.MarginBounds.Height, e.MarginBounds.X, e.MarginBounds.Y);
            return true;

        }

        public bool output(Graphics g, int width, int height, int BoundX, int BoundY)
        {
            // The chart bitmap is narrowed by the legend width, e.g. 750 wide with a 64-wide
            // legend gives a 686-wide chart image.
            Bitmap GraphBitmap = m_chart1.OutputBitmap(g, width - m_legend.Width, height);

            Bitmap LegendBitmap = m_legend.OutputBitmap(g, m_legend.Width, height);

            int DisplayTop = 0;
            int DisplayLeft = 0;

            // With no chart rows the legend is drawn at the left edge, because DisplayLeft is
            // still 0.
            if (m_chartCount == 0)
            {
                // No Charts to print.  Just draw the legend.
                if (LegendBitmap != null)
                {
                    g.DrawImage(LegendBitmap, BoundX + DisplayLeft, BoundY);
                }

                return false;
            }


            int sub_height = height / m_chartCount;


            // Draw the charts
            if (GraphBitmap != null)
            {
                g.DrawImage(GraphBitmap, BoundX, BoundY);
                DisplayTop += sub_height;
                // The legend is placed to the right of the chart's on-screen width, not the width
                // of the bitmap just drawn.
                DisplayLeft = m_chart1.Width;
            }

            // Draw the legend
            if (LegendBitmap != null)
            {
                g.DrawImage(LegendBitmap, BoundX + DisplayLeft, BoundY);
            }

            return false;

        }



        // --------------------------------------------------------------------
        // Config
        //
        public object Settings
        {
            get
            {
                return m_config;
            }
            set
            {
                // The cast throws if the value is not a ConfigInfoPluginChart; otherwise the new
                // settings are applied at once.
                m_config = (ConfigInfoPluginChart)value;
                UpdateFromConfig();
            }
        }

        public void UpdateFromConfig()
        {
            // checkboxes
            ConfigInfoPluginChart info = m_config;
            ushort[] checkedList = info.PlottedNodes;
            // A null node list returns before the sensors and time range are applied, so those
            // settings are then left unchanged.
            if (checkedList == null)
                return;

            // set checkboxes
            foreach (ushort mote in checkedList)
            {
                // Node ids missing from the mote table are skipped. Flags are only ORed in here,
                // so motes flagged before this call stay plotted.
                MoteInfo moteInfo = (MoteInfo)theMoteTable.Instance[mote];
                if (null != moteInfo)
                {
                    moteInfo.m_flags |= MoteFlags.MF_PLOT;
                    theDbCache.Instance._checkedNodes.Add(mote);
                }
            }


            // set start mode
            theDbCache.Instance._startViewSelect = m_config.startviewSelect;

            // reset combos on chart
            ChartSetSensor(1, m_config.Chart1);
            ChartSetSensor(2, m_config.Chart2);
            ChartSetSensor(3, m_config.Chart3);

            // Clears the menu before SetContextMenu, which only ever checks one item.
            MnChartPopup_Clear();
            SetContextMenu();

        }

        public void ConfigTreeLoad()
        {
            // Uses the same section name that ConfigTreeSave writes.
            m_configFile.Load("MoteViewConfig");
        }

        public void ConfigTreeSave()
        {
            // Chart3 is always saved as null, because ChartGetSensor has no third slot.
            m_config.Chart1 = ChartGetSensor(1);
            m_config.Chart2 = ChartGetSensor(2);
            m_config.Chart3 = ChartGetSensor(3);

            // Two passes over the mote table: the first counts flagged motes so the array has the
            // exact size, and the second fills it, e.g. 3 flagged motes give a 3-element
            // PlottedNodes.
            int plotted = 0;
            foreach (MoteInfo moteInfo in theMoteTable.Instance.Values)
            {
                if ((moteInfo.m_flags & MoteFlags.MF_PLOT) > 0)
                    ++plotted;
            }

            m_config.PlottedNodes = new ushort[plotted];
            plotted = 0;
            foreach (MoteInfo moteInfo in theMoteTable.Instance.Values)
            {
                if ((moteInfo.m_flags & MoteFlags.MF_PLOT) > 0)
                    m_config.PlottedNodes[plotted++] = moteInfo.m_nodeid;
            }

            m_config.startviewSelect = theDbCache.Instance._startViewSelect;

            // Clearing and re-adding this control means only this panel's settings are written.
            m_configFile.Clear();
            m_configFile.Add(this);
            m_configFile.Save("MoteViewConfig");
        }

        // --------------------------------------------------------------------------
        //
        public void SaveAsJpeg(string path)
        {
            // Draws the whole panel at client size onto a white background, since output only
            // paints where its bitmaps land. Any existing file at the path is deleted before the
            // JPEG is saved.
            int w = ClientSize.Width;
            int h = ClientSize.Height;

            Image myImage = new Bitmap(w, h);
            Graphics gr = Graphics.FromImage(myImage);
            SolidBrush brush = new SolidBrush(Color.White);

            gr.FillRectangle(brush, 0, 0, w, h);
            output(gr, w, h, 0, 0);

            if (File.Exists(path))
                File.Delete(path);

            myImage.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
            brush.Dispose();
        }

        public void ResetState()
        {
            // before we load local data, wipe our the old stuff
            // clear everything
            ChartSetSensor(1, "(none)"); ChartSetSensor(2, "(none)");

            m_chart1.Visible = false;
            ComboBoxChart1.Items.Clear(); ComboBoxChart2.Items.Clear();


            // Drops the cached query sensors as well as the sensor table, so the next data load
            // starts from scratch.
            theSensorTable.Instance.m_querySensors = null;
            theSensorTable.Instance.Clear();


        }

        private void MnChartLastHour_Click(object sender, System.EventArgs e)
        {
            // Picking the range that is already checked does nothing and starts no query.
            if (MnChartLastHour.Checked)
                return;

            MnChartPopup_Clear();
            MnChartLastHour.Checked = true;
            // The range is stored in the cache before the full query is started.
            theDbCache.Instance._startViewSelect = ChartTimeRange.HOUR;

            theDbCache.Instance.chartUpdateAllStart();
        }

        private void MnChartLastDay_Click(object sender, System.EventArgs e)
        {
            if (MnChartLastDay.Checked)
                return;

            MnChartPopup_Clear();
            MnChartLastDay.Checked = true;
            theDbCache.Instance._startViewSelect = ChartTimeRange.DAY;

            theDbCache.Instance.chartUpdateAllStart();
        }

        private void MnChartLastWeek_Click(object sender, System.EventArgs e)
        {
            if (MnChartLastWeek.Checked)
                return;

            MnChartPopup_Clear();
            MnChartLastWeek.Checked = true;
            theDbCache.Instance._startViewSelect = ChartTimeRange.WEEK;

            theDbCache.Instance.chartUpdateAllStart();
        }

        private void MnChartLastMonth_Click(object sender, System.EventArgs e)
        {
            if (MnChartLastMonth.Checked)
                return;

            MnChartPopup_Clear();
            MnChartLastMonth.Checked = true;
            theDbCache.Instance._startViewSelect = ChartTimeRange.MONTH;

            theDbCache.Instance.chartUpdateAllStart();
        }

        private void MnChartLastQuarter_Click(object sender, System.EventArgs e)
        {
            if (MnChartLastQuarter.Checked)
                return;

            MnChartPopup_Clear();
            MnChartLastQuarter.Checked = true;
            theDbCache.Instance._startViewSelect = ChartTimeRange.QUARTER;

            theDbCache.Instance.chartUpdateAllStart();
        }

        private void MnChartLastAll_Click(object sender, System.EventArgs e)
        {
            if (MnChartLastAll.Checked)
                return;

            MnChartPopup_Clear();
            MnChartLastAll.Checked = true;
            theDbCache.Instance._startViewSelect = ChartTimeRange.ALL;

            theDbCache.Instance.chartUpdateAllStart();


        }

        /// <summary>
        /// Makes the six time-range items behave like one radio group; every click handler clears
        /// them all before checking its own.
        /// </summary>
        private void MnChartPopup_Clear()
        {
            // uncheck them all as a group
            MnChartLastHour.Checked = false;
            MnChartLastDay.Checked = false;
            MnChartLastWeek.Checked = false;
            MnChartLastMonth.Checked = false;
            MnChartLastQuarter.Checked = false;
            MnChartLastAll.Checked = false;
        }

        /// <summary>
        /// Saved panel settings: a sensor name per chart slot, the node ids of plotted motes, and
        /// the start view time range.
        /// </summary>
        [Serializable()]
        public class ConfigInfoPluginChart
        {

            public string Chart1;
            public string Chart2;
            public string Chart3;
            public ushort[] PlottedNodes;

            public ChartTimeRange startviewSelect;
        }

        /// <summary>
        /// Raises the static b_drop flag, which is shared by every ChartComboBox, and starts the
        /// 5-second timer that lowers it again if no pick is made.
        /// </summary>
        private void ComboBoxChart1_DropDown(object sender, System.EventArgs e)
        {


            dropTimer.Enabled = true;
            ChartComboBox.b_drop = true;

        }


        /// <summary>
        /// A 5000 ms System.Timers.Timer; with no SynchronizingObject set, Elapsed runs on a
        /// thread-pool thread, not the UI thread.
        /// </summary>
        private System.Timers.Timer dropTimer = new System.Timers.Timer(5000);

        /// <summary>
        /// Stops the timer so it fires only once per drop-down, then lowers b_drop.
        /// </summary>
        private void elapse(object sender, ElapsedEventArgs e)
        {
            dropTimer.Enabled = false;
            dropTimer.Stop();
            ChartComboBox.b_drop = false;

        }

        private void ComboBoxChart2_DropDown(object sender, System.EventArgs e)
        {

            dropTimer.Enabled = true;
            ChartComboBox.b_drop = true;

        }


        private void ComboBoxChart3_DropDown(object sender, System.EventArgs e)
        {

            dropTimer.Enabled = true;
            ChartComboBox.b_drop = true;

        }

        private void btnReset_Click(object sender, System.EventArgs e)
        {
            // View All: the chart resets its own zoom and pan.
            m_chart1.ResetChart();


        }

        private void btnUndo_Click(object sender, System.EventArgs e)
        {
            // Undoes the chart's last zoom or pan step.
            m_chart1.UndoChartZoomPan();
        }

        private void rdoZoom_CheckedChanged(object sender, System.EventArgs e)
        {
            // Each interaction radio button sets the chart's NI interaction mode directly.
            m_chart1.GraphMode = GraphDefaultInteractionMode.ZoomXMode;
        }

        private void rdoPointer_CheckedChanged(object sender, System.EventArgs e)
        {
            m_chart1.GraphMode = GraphDefaultInteractionMode.None;
        }

        private void rdoPan_CheckedChanged(object sender, System.EventArgs e)
        {
            m_chart1.GraphMode = GraphDefaultInteractionMode.BothPan;
        }

        private void guiScatterplotPanel_Load(object sender, System.EventArgs e)
        {
            // Checking Pointer on load fires rdoPointer_CheckedChanged, so the graph starts with
            // no zoom or pan mode.
            rdoPointer.Checked = true;
        }
    }


}
