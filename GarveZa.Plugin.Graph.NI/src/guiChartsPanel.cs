/*
 * Shows up to three stacked charts, a legend docked at the right, and a toolbar of sensor combo
 * boxes, zoom, pan and pointer buttons, and a time-span context menu. Choosing a sensor or a span
 * starts a query on the theDbCache singleton. Its completion events are sent through BeginInvoke
 * to the matching Finish method, which copies the cache's start and end times into guiChart's
 * shared range, redraws charts from a cache DataSet and rebuilds the legend. Panel settings
 * round-trip through ConfigInfoPluginChart and a ConfigFile, and UpdateFromConfig pushes loaded
 * values into the mote table, the cache and the combo boxes. output draws chart and legend bitmaps
 * onto any Graphics, which serves both printing and JPEG export.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

using GarveZa.lib;
using GarveZa.lib.Data;

namespace GarveZa.Plugin.Graph.NI
{
    /// <summary>
    /// Three stacked charts share one toolbar and one legend docked at the right. Data arrives
    /// through theDbCache completion events, and each chart is drawn for the sensor chosen in its
    /// combo box.
    /// </summary>
    public class guiChartsPanel : System.Windows.Forms.UserControl, IPluginViz, ISettings
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Toolbar strip docked at the top, 40 px high, holding the chart labels, the three sensor
		/// combo boxes and the mode and view buttons.
		/// </summary>
		internal System.Windows.Forms.Panel Panel1;
        /// <summary>
        /// Each combo box picks the sensor for the chart with the same number. Its
        /// SelectedIndexChanged handler stores the text on that chart and starts a sensor query.
        /// </summary>
        private ChartComboBox ComboBoxChart3;
        private ChartComboBox ComboBoxChart2;
        private ChartComboBox ComboBoxChart1;
		internal System.Windows.Forms.Label Label12;
		internal System.Windows.Forms.Label Label11;
		internal System.Windows.Forms.Label Label10;
		private Panel panel3;
		private Panel Panel2;
		/// <summary>
		/// Six span items, kept mutually exclusive by MnChartPopup_Clear. The checked item mirrors
		/// theDbCache._startViewSelect.
		/// </summary>
		public ContextMenu MnChartPopup;
        private System.Windows.Forms.MenuItem MnChartLastHour;
        private System.Windows.Forms.MenuItem MnChartLastDay;
        private System.Windows.Forms.MenuItem MnChartLastWeek;
        private System.Windows.Forms.MenuItem MnChartLastMonth;
        private System.Windows.Forms.MenuItem MnChartLastQuarter;
        private System.Windows.Forms.MenuItem MnChartLastAll;
        /// <summary>
        /// Docked right inside panel3, 64 px wide. Every Finish method rebuilds it after the charts
        /// redraw, and output places its bitmap beside the charts.
        /// </summary>
        public guiChartLegend m_legend;
        /// <summary>
        /// All three charts start with Visible false in InitializeComponent.
        /// </summary>
        private guiChart m_chart3;
        private guiChart m_chart2;
        private guiChart m_chart1;

		public guiChartsPanel()
		{
			//This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Charts are numbered from 0 here, but ChartGetSensor and ChartSetSensor number them
			// from 1.
			m_chart1.m_chartNum = 0;
			m_chart2.m_chartNum = 1;
			m_chart3.m_chartNum = 2;
			// elapse clears the shared drop-down flag if no selection arrives within the timer's
			// 5000 ms interval.
			dropTimer.Elapsed += new System.Timers.ElapsedEventHandler(elapse);

			// m_config is created before this panel is added to m_configFile, so the Settings
			// getter already returns an object at that point.
			m_config = new ConfigInfoPluginChart();
			m_configFile = new ConfigFile("PluginChartConfig.xml");
			m_configFile.Add(this);
            // These callbacks only queue work through BeginInvoke, so each chart update runs later
            // on the control's own thread.
            theDbCache.Instance._updateSensorDone += new ThreadedCallString(this.chartUpdateSensorDone);
            theDbCache.Instance._updateNodeDone += new ThreadedCall(this.chartUpdateNodeDone);
            theDbCache.Instance._updateAllDone += new ThreadedCall(this.chartUpdateAllDone);

		}	

		//UserControl overrides dispose to clean up the component list.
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

		/// <summary>
		/// Designer layout: Panel1 is docked at the top and panel3 fills the rest, with m_legend
		/// docked right and Panel2 holding the charts. imageList1 images 0 to 4 serve zoom, pan,
		/// pointer, undo and reset.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(guiChartsPanel));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.rdoPointer = new System.Windows.Forms.RadioButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ComboBoxChart3 = new GarveZa.lib.ChartComboBox();
            this.ComboBoxChart2 = new GarveZa.lib.ChartComboBox();
            this.ComboBoxChart1 = new GarveZa.lib.ChartComboBox();
            this.Label12 = new System.Windows.Forms.Label();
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
            this.m_chart3 = new GarveZa.Plugin.Graph.NI.guiChart();
            this.m_chart2 = new GarveZa.Plugin.Graph.NI.guiChart();
            this.m_chart1 = new GarveZa.Plugin.Graph.NI.guiChart();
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
            this.Panel1.Controls.Add(this.ComboBoxChart3);
            this.Panel1.Controls.Add(this.ComboBoxChart2);
            this.Panel1.Controls.Add(this.ComboBoxChart1);
            this.Panel1.Controls.Add(this.Label12);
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
            this.rdoPointer.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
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
            // ComboBoxChart3
            // 
            this.ComboBoxChart3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.ComboBoxChart3.Location = new System.Drawing.Point(340, 8);
            this.ComboBoxChart3.Name = "ComboBoxChart3";
            this.ComboBoxChart3.Size = new System.Drawing.Size(88, 21);
            this.ComboBoxChart3.TabIndex = 16;
            this.ComboBoxChart3.Text = "(none)";
            this.ComboBoxChart3.DropDown += new System.EventHandler(this.ComboBoxChart3_DropDown);
            this.ComboBoxChart3.SelectedIndexChanged += new System.EventHandler(this.ComboBoxChart3_SelectedIndexChanged);
            // 
            // ComboBoxChart2
            // 
            this.ComboBoxChart2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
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
            this.ComboBoxChart1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.ComboBoxChart1.Location = new System.Drawing.Point(42, 8);
            this.ComboBoxChart1.Name = "ComboBoxChart1";
            this.ComboBoxChart1.Size = new System.Drawing.Size(96, 21);
            this.ComboBoxChart1.TabIndex = 14;
            this.ComboBoxChart1.Text = "(none)";
            this.ComboBoxChart1.DropDown += new System.EventHandler(this.ComboBoxChart1_DropDown);
            this.ComboBoxChart1.SelectedIndexChanged += new System.EventHandler(this.ComboBoxChart1_SelectedIndexChanged);
            // 
            // Label12
            // 
            this.Label12.AutoSize = true;
            this.Label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.Label12.Location = new System.Drawing.Point(297, 10);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(38, 16);
            this.Label12.TabIndex = 5;
            this.Label12.Text = "Chart3";
            this.Label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label11
            // 
            this.Label11.AutoSize = true;
            this.Label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.Label11.Location = new System.Drawing.Point(145, 10);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(38, 16);
            this.Label11.TabIndex = 3;
            this.Label11.Text = "Chart2";
            this.Label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label10
            // 
            this.Label10.AutoSize = true;
            this.Label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.Label10.Location = new System.Drawing.Point(2, 10);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(38, 16);
            this.Label10.TabIndex = 2;
            this.Label10.Text = "Chart1";
            this.Label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnUndo
            // 
            this.btnUndo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnUndo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUndo.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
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
            this.btnReset.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.btnReset.ImageIndex = 4;
            this.btnReset.ImageList = this.imageList1;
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
            this.rdoZoom.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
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
            this.rdoPan.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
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
            this.Panel2.Controls.Add(this.m_chart3);
            this.Panel2.Controls.Add(this.m_chart2);
            this.Panel2.Controls.Add(this.m_chart1);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Location = new System.Drawing.Point(0, 0);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(686, 288);
            this.Panel2.TabIndex = 8;
            // 
            // m_chart3
            // 
            this.m_chart3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_chart3.Location = new System.Drawing.Point(0, 192);
            this.m_chart3.Name = "m_chart3";
            this.m_chart3.Size = new System.Drawing.Size(686, 96);
            this.m_chart3.TabIndex = 6;
            this.m_chart3.Visible = false;
            // 
            // m_chart2
            // 
            this.m_chart2.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_chart2.Location = new System.Drawing.Point(0, 96);
            this.m_chart2.Name = "m_chart2";
            this.m_chart2.Size = new System.Drawing.Size(686, 96);
            this.m_chart2.TabIndex = 5;
            this.m_chart2.Visible = false;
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
            // guiChartsPanel
            // 
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.Panel1);
            this.Name = "guiChartsPanel";
            this.Size = new System.Drawing.Size(750, 328);
            this.Load += new System.EventHandler(this.guiChartsPanel_Load);
            this.Panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
        /// <summary>
        /// Visible charts split Panel2's height evenly, using integer division. For example, 288 /
        /// 3 = 96 each, or 290 / 3 = 96 with 2 px left unused at the bottom. Hidden charts get
        /// height 0, so the Top chaining below stacks the visible ones with no gaps. With
        /// m_chartCount at 0, every chart gets height 0.
        /// </summary>
        public void RecalcSize()
        {
            int chartHeight = (m_chartCount > 0)
                ? (Panel2.Height / m_chartCount)
                : 0;

            m_chart1.Height = (m_chart1.m_visible) ? chartHeight : 0;
            m_chart2.Height = (m_chart2.m_visible) ? chartHeight : 0;
            m_chart3.Height = (m_chart3.m_visible) ? chartHeight : 0;

            
            // Each chart takes Panel2's full width. The legend sits in panel3 outside Panel2, so
            // it does not narrow the charts.
            m_chart1.Top = 0;
     		m_chart1.Width = Panel2.Width;
            
            m_chart2.Top = m_chart1.Top + m_chart1.Height;
     		m_chart2.Width = Panel2.Width;
            
            m_chart3.Top = m_chart2.Top + m_chart2.Height;
     		m_chart3.Width = Panel2.Width;

     	}
         
     	/// <summary>
     	/// Recomputing on every resize keeps chart heights matched to the control's current size.
     	/// </summary>
     	protected override void OnResize(EventArgs e)
     	{
     		base.OnResize (e);
     		RecalcSize();
     	}

        /// <summary>
        /// System.Timers.Timer with no SynchronizingObject raises Elapsed on a thread-pool thread.
        /// So elapse runs off the UI thread and touches only the timer and the static flag.
        /// </summary>
        System.Timers.Timer dropTimer = new System.Timers.Timer(5000);	
        /// <summary>
        /// Holds either the values ConfigTreeSave last captured or the object last passed to the
        /// Settings setter.
        /// </summary>
        private ConfigInfoPluginChart m_config;
        /// <summary>
        /// Load and Save below are both passed the name MoteViewConfig.
        /// </summary>
        private ConfigFile m_configFile;
        private Button btnUndo;
        private Button btnReset;
        private RadioButton rdoPointer;
        private RadioButton rdoZoom;
        private RadioButton rdoPan;
        private ImageList imageList1;
        private ToolTip toolTip1;
        /// <summary>
        /// This must equal the number of visible charts. RecalcSize and output divide heights by it
        /// and treat 0 as "nothing to draw".
        /// </summary>
        public int m_chartCount = 0;
        private IContainer components;

        /// <summary>
        /// The persisted panel state. Chart1 to Chart3 hold sensor names (null or "(none)" for no
        /// sensor), and PlottedNodes holds the ids of motes flagged MF_PLOT.
        /// </summary>
        [Serializable]
        public class ConfigInfoPluginChart
        {
            public string Chart1;
            public string Chart2;
            public string Chart3;
            public ushort[] PlottedNodes;
            /// <summary>
            /// Copied from theDbCache._startViewSelect by ConfigTreeSave and written back to it by
            /// UpdateFromConfig.
            /// </summary>
            public ChartTimeRange startviewSelect;
        }

        #region IPluginViz Implementation

        /// <summary>
        /// Writes a boot-log line, then initializes each combo box in chart order.
        /// </summary>
        public void Initialize()
        { 
            theBootLog.AppendString("Rendering charts...\n");
            ComboBoxChart1.Initialize();
            ComboBoxChart2.Initialize();
            ComboBoxChart3.Initialize();
        }

        public void RecalcAll()
        { 
            // The refresh is skipped only when all three sensors are null, or all three are
            // "(none)".
            if ((m_chart1.m_chartSensor == null)
                && (m_chart2.m_chartSensor == null)
                && (m_chart3.m_chartSensor == null))
            {
                return;
            }
            if ((m_chart1.m_chartSensor == "(none)")
                && (m_chart2.m_chartSensor == "(none)")
                && (m_chart3.m_chartSensor == "(none)"))
            {
                return;
            }
            // A mix still gets through both tests. For example, chart1 null with chart2 and chart3
            // "(none)" passes both and starts a full update.
            theDbCache.Instance.chartUpdateAllStart();
        }

        #region Threaded RecalcAll
 
        /// <summary>
        /// The result comes back through the _updateNodeDone event, which reaches
        /// chartUpdateNodeFinish.
        /// </summary>
        public void NodeListUpdate()
        {
            // A node checked or unchecked in the node list adds or removes its plots.
            theDbCache.Instance.chartUpdateNodeStart();
        }

        public void chartUpdateNodeDone()
        {
            try 
            {
                ThreadedCall myCaller = new ThreadedCall(chartUpdateNodeFinish);
                // BeginInvoke throws if the window handle does not exist yet. The exception is
                // logged, and this update is lost rather than retried.
                this.BeginInvoke(myCaller);
            }
            catch (Exception e)
            {
                theErrorLog.Msg(e);
            }
        }

        public void chartUpdateNodeFinish()
        {
            DataSet set;

            // Node updates read _nodeSingle, while sensor and full updates read _nodeSet.
            set = theDbCache.Instance._nodeSingle;

            // Start_Time and End_Time are set on the guiChart type rather than on a chart, so all
            // three charts share one time range. They are assigned before any chart is redrawn.
            guiChart.Start_Time = theDbCache.Instance._startTime;
            guiChart.End_Time = theDbCache.Instance._endTime;

            // All three charts get the single-node set, whatever sensor each one shows.
            m_chart1.ChartUpdate(set);
            m_chart2.ChartUpdate(set);
            m_chart3.ChartUpdate(set);

            m_legend.BuildLegend();

            // Refresh invalidates the control and its children and repaints them at once.
            this.Refresh();
        }

        /// <summary>
        /// The sensor string travels in BeginInvoke's argument array to chartUpdateSensorFinish on
        /// the UI thread. As with the node path, an exception from BeginInvoke is logged and this
        /// update is dropped.
        /// </summary>
        public void chartUpdateSensorDone(string sensor)
        {
            try
            {
                ThreadedCallString myCaller = new ThreadedCallString(chartUpdateSensorFinish);
                this.BeginInvoke(myCaller, sensor);
            }
            catch (Exception e)
            {
                theErrorLog.Msg(e);
            }    
        }       

        public void chartUpdateSensorFinish(string sensor)
        {
            DataSet set;

            set = theDbCache.Instance._nodeSet;

            guiChart.Start_Time = theDbCache.Instance._startTime;
            guiChart.End_Time = theDbCache.Instance._endTime;

            // The same sensor may be on more than one chart, so each match is tested separately. A
            // matching chart is cleared before it is redrawn.
            if (sensor == this.ChartGetSensor(1))
            {
                m_chart1.Clear();
                m_chart1.ChartSensor(set, sensor);
            }              
            if (sensor == this.ChartGetSensor(2))
            {
                m_chart2.Clear();
                m_chart2.ChartSensor(set, sensor);
            }              
            if (sensor == this.ChartGetSensor(3))
            {
                m_chart3.Clear();
                m_chart3.ChartSensor(set, sensor);
            }

            m_legend.BuildLegend();

            this.Refresh();
        }

        public void chartUpdateAllDone()
        {
            try
            {
                ThreadedCall myCaller = new ThreadedCall(chartUpdateAllFinish);
                this.BeginInvoke(myCaller);
            }
            catch (Exception e)
            {
                theErrorLog.Msg(e);
            }
        }

        /// <summary>
        /// Unlike the sensor path, no chart is cleared first. Every chart is redrawn, including
        /// ones whose sensor is null or "(none)", and those values are passed to ChartSensor as
        /// they are.
        /// </summary>
        public void chartUpdateAllFinish()
        {
            DataSet set;

            set = theDbCache.Instance._nodeSet;

            guiChart.Start_Time = theDbCache.Instance._startTime;
            guiChart.End_Time = theDbCache.Instance._endTime;

            m_chart1.ChartSensor(set, this.ChartGetSensor(1));
            m_chart2.ChartSensor(set, this.ChartGetSensor(2));
            m_chart3.ChartSensor(set, this.ChartGetSensor(3));

            m_legend.BuildLegend();

            this.Refresh();
        }

        #endregion

        public void LiveUpdate()
        {
            // While _queryLock is set, the live update is dropped, not queued.
            if (theDbCache.Instance._queryLock == false)
            {
                ChartPanelLiveUpdate();
            }
        }

        /// <summary>
        /// Unlike the Done handlers, this has no try/catch, so an exception from BeginInvoke
        /// propagates to LiveUpdate's caller.
        /// </summary>
        public void ChartPanelLiveUpdate()
        {
            ThreadedCall myCaller = new ThreadedCall(this.ThreadedChartPanelLiveUpdate);
            this.BeginInvoke(myCaller);
        }

        /// <summary>
        /// This runs on the UI thread through BeginInvoke from ChartPanelLiveUpdate.
        /// </summary>
        public void ThreadedChartPanelLiveUpdate()
        {
            m_chart1.ThreadedChartLiveUpdate();
            m_chart2.ThreadedChartLiveUpdate();
            m_chart3.ThreadedChartLiveUpdate();
            this.Refresh();
        }


        public void TimeBarUpdate()
        {
        }

        /// <summary>
        /// Goes through RecalcAll, so it is skipped in the same all-null or all-"(none)" cases.
        /// </summary>
        public void ForceRefresh()
        {
            RecalcAll();
        }

        #endregion

        private void ComboBoxChart1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A selection ends the drop-down state, so the flag and the 5 s timer started in
            // DropDown are reset here.
            ChartComboBox.b_drop = false;
            this.dropTimer.Stop();
         
            // Text is read rather than SelectedItem, so the query uses the displayed string as it
            // is.
            string sensor = ComboBoxChart1.Text;
           	
  			// The sensor is stored before the query starts because chartUpdateSensorFinish finds
  			// the charts to redraw by comparing against ChartGetSensor.
  			m_chart1.m_chartSensor = sensor;
            theDbCache.Instance.chartUpdateSensorStart(sensor);
        	
  		}

 		/// <summary>
 		/// Same sequence as chart 1: clear the drop flag, stop the timer, store the sensor, then
 		/// start the query.
 		/// </summary>
 		private void ComboBoxChart2_SelectedIndexChanged(object sender, System.EventArgs e)
 		{           
            ChartComboBox.b_drop = false;
            this.dropTimer.Stop();

            string sensor = ComboBoxChart2.Text;
           	
       		m_chart2.m_chartSensor = sensor;
            theDbCache.Instance.chartUpdateSensorStart(sensor);

        }

 		/// <summary>
 		/// Same sequence as chart 1, applied to chart 3.
 		/// </summary>
 		private void ComboBoxChart3_SelectedIndexChanged(object sender, System.EventArgs e)
 		{
            ChartComboBox.b_drop = false;
            this.dropTimer.Stop();

            string sensor = ComboBoxChart3.Text;
           	
       		m_chart3.m_chartSensor = sensor;
            theDbCache.Instance.chartUpdateSensorStart(sensor);
      	           
		}


        /// <summary>
        /// The index is 1 to 3. Any other value gives null.
        /// </summary>
        public string ChartGetSensor(int index)
        {
            switch (index)
            {
                case 1:     return m_chart1.m_chartSensor;
                case 2:     return m_chart2.m_chartSensor;
                case 3:     return m_chart3.m_chartSensor;
                default:    return null;
            }
        }

        /// <summary>
        /// m_chartSensor is not assigned here. A chart's sensor changes only if setting the Text
        /// raises the combo box's SelectedIndexChanged handler.
        /// </summary>
        public void ChartSetSensor(int index, string sensor)
        {
            // Null becomes "(none)", the combo boxes' text for no sensor. Indexes outside 1 to 3
            // are ignored.
            if (sensor == null)
            {
                sensor = "(none)";
            }

            switch (index)
            {
                case 1:
                    ComboBoxChart1.Text = sensor;
                    break;
                case 2:
                    ComboBoxChart2.Text = sensor;
                    break;
                case 3:
                    ComboBoxChart3.Text = sensor;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This only checks an item and never unchecks one, so callers must first call
        /// MnChartPopup_Clear. A value outside the six ranges leaves every item unchecked.
        /// </summary>
        public void SetContextMenu()
        {
            // The span is read from theDbCache, not from m_config, so the menu shows whatever span
            // the cache currently holds.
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

        /// <summary>
        /// The margin origin is passed, so drawing starts at the top-left of the printable area.
        /// This returns true whatever output returns.
        /// </summary>
        public bool PrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
           
            Graphics g = e.Graphics;
            int height = e.MarginBounds.Height;
            int width = e.MarginBounds.Width;
            int BoundX = e.MarginBounds.X;
            int BoundY = e.MarginBounds.Y;

            output(g,width,height,BoundX,BoundY);

            return true;

        }

        /// <summary>
        /// Each chart bitmap is requested at the full height less the legend width, but charts are
        /// placed height / m_chartCount apart. For example, height 900 with 3 charts places them at
        /// 0, 300 and 600. A null bitmap is skipped without advancing the offset. The legend goes
        /// right of the last chart drawn, at that chart's on-screen Width. This always returns
        /// false.
        /// </summary>
        public bool output(Graphics g,int width,int height, int BoundX, int BoundY)
        {
            Bitmap Bitmap1;
            Bitmap Bitmap2;
            Bitmap Bitmap3;
            Bitmap BitmapL;

            // Chart bitmaps are narrowed by the on-screen legend width so charts and legend fit
            // side by side. For example, width 750 with a 64 px legend gives 686 px charts.
            Bitmap1 = this.m_chart1.OutputBitmap(g, width - m_legend.Width, height);
            Bitmap2 = this.m_chart2.OutputBitmap(g, width - m_legend.Width, height);
            Bitmap3 = this.m_chart3.OutputBitmap(g, width - m_legend.Width, height);
            BitmapL = this.m_legend.OutputBitmap(g, m_legend.Width, height);

            int pos_height = 0;
            int pos_width = 0;

            // With no charts, only the legend is drawn, and the division below is never reached.
            if (m_chartCount == 0)
            {
                if (BitmapL != null) g.DrawImage(BitmapL, BoundX + pos_width, BoundY);
                return false;
            }

            int chartHeight = height / m_chartCount;

            if (Bitmap1 != null)
            {
                g.DrawImage(Bitmap1, BoundX, BoundY);
                pos_height = pos_height + chartHeight;
                pos_width = m_chart1.Width;
            }
            if (Bitmap2 != null)
            {
                g.DrawImage(Bitmap2, BoundX, BoundY + pos_height);
                pos_height = pos_height + chartHeight;
                pos_width = m_chart2.Width;
            }
            if (Bitmap3 != null)
            {
                g.DrawImage(Bitmap3, BoundX, BoundY + pos_height);
                pos_width = m_chart3.Width;
            }
            // With no chart bitmaps drawn, pos_width stays 0 and the legend is drawn at the left
            // edge.
            if (BitmapL != null) g.DrawImage(BitmapL, BoundX + pos_width, BoundY);
            return false;
        }

        #region ISettings implementation

        /// <summary>
        /// ISettings property. Get returns the live m_config object, and set replaces it and
        /// applies it at once.
        /// </summary>
        public object Settings
        {
            get
            {
                return m_config;
            }
            set
            {
                // Any value that is not a ConfigInfoPluginChart throws InvalidCastException here.
                m_config = (ConfigInfoPluginChart)value;
                UpdateFromConfig();
            }
        }

        public void UpdateFromConfig()
        {
            // A null m_config throws NullReferenceException at the first field read. If
            // PlottedNodes is null, the method returns before applying the sensors and the span,
            // so such a config changes nothing.
            ConfigInfoPluginChart info = m_config;

            // Set Chart status from this config

            if (info.PlottedNodes == null)
            {
                return;
            }

            foreach (ushort node in info.PlottedNodes)
            {
                // Node ids missing from theMoteTable are skipped. Existing flags are kept and
                // MF_PLOT is added.
                MoteInfo moteEntry = (MoteInfo)theMoteTable.Instance[node];

                if (moteEntry != null)
                {
                    moteEntry.m_flags |= MoteFlags.MF_PLOT;
                    theDbCache.Instance._checkedNodes.Add(node);
                }
            }

            // The span is stored before the sensors are set. If setting a combo box's text starts
            // a query, that query sees the loaded span.
            theDbCache.Instance._startViewSelect = m_config.startviewSelect;
            ChartSetSensor(1, m_config.Chart1);
            ChartSetSensor(2, m_config.Chart2);
            ChartSetSensor(3, m_config.Chart3);
            // The menu is cleared before SetContextMenu because that method only checks items.
            MnChartPopup_Clear();
            SetContextMenu();
        }

        #endregion 




        #region Config tree load/save

        public void ConfigTreeLoad()
        {
            m_configFile.Load("MoteViewConfig");
        }

        public void ConfigTreeSave()
        {
            // Sensors are read from the charts' fields, not from the combo box text, so a chart
            // never given a sensor saves null.
            m_config.Chart1 = ChartGetSensor(1);
            m_config.Chart2 = ChartGetSensor(2);
            m_config.Chart3 = ChartGetSensor(3);

            // The first pass counts and the second fills an array of exactly that size. The mote
            // table must not change between the two passes.
            int count = 0;
            foreach (MoteInfo mote in theMoteTable.Instance.Values)
            {
                // Any nonzero result of the mask means MF_PLOT is set. For example, motes 3 and 7
                // flagged give count 2, then an array holding 3 and 7 in the table's enumeration
                // order.
                if ((mote.m_flags & MoteFlags.MF_PLOT) > 0)
                {
                    count++;
                }
            }

            m_config.PlottedNodes = new ushort[count];

            count = 0;
            foreach (MoteInfo mote in theMoteTable.Instance.Values)
            {
                if ((mote.m_flags & MoteFlags.MF_PLOT) > 0)
                {
                    m_config.PlottedNodes[count++] = mote.m_nodeid;
                }
            }

            // Saved so UpdateFromConfig can restore the span and the checked menu item.
            m_config.startviewSelect = theDbCache.Instance._startViewSelect;

            // The file is cleared before this panel is re-added, so only this panel's settings are
            // saved.
            m_configFile.Clear();
            m_configFile.Add(this);
            m_configFile.Save("MoteViewConfig");
        }

        #endregion

        /// <summary>
        /// The image size is the control's client area. Chart bitmaps are requested at that width
        /// less the legend width, and the legend is placed at the last drawn chart's on-screen
        /// Width.
        /// </summary>
        public void SaveAsJpeg(string path)
        {
            int width = this.ClientSize.Width;
            int height = this.ClientSize.Height;

            // ClientSize must be non-zero, or the Bitmap constructor throws ArgumentException. The
            // fill comes first because a new bitmap is transparent, and JPEG has no alpha channel
            // for areas the charts do not cover.
            Image canvas = new Bitmap(width, height);
            Graphics g = System.Drawing.Graphics.FromImage(canvas);
            SolidBrush brush = new SolidBrush(Color.White);
            g.FillRectangle(brush, 0, 0, width, height);
            output(g, width, height, 0, 0);

            // An existing file at the path is deleted first, then replaced.
            if (File.Exists(path))
                File.Delete(path);

            // The format is given explicitly, so the file is JPEG whatever extension the path has.
            canvas.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
            brush.Dispose();
        }

        /// <summary>
        /// Returns the panel to an empty state: combo boxes show "(none)" with no items, the charts
        /// are hidden, and the sensor table and its query list are cleared.
        /// </summary>
        public void ResetState()
        {
            ChartSetSensor(1, "(none)");
            ChartSetSensor(2, "(none)");
            ChartSetSensor(3, "(none)");
            // This sets Control.Visible. RecalcSize reads each chart's m_visible field instead.
            m_chart1.Visible = false;
            m_chart2.Visible = false;
            m_chart3.Visible = false;
            ComboBoxChart3.Items.Clear();
            ComboBoxChart1.Items.Clear();
            ComboBoxChart2.Items.Clear();
            theSensorTable.Instance.m_querySensors = null;
            theSensorTable.Instance.Clear();
        }

        #region contextmenu

        private void MnChartLastHour_Click(object sender, System.EventArgs e)
        {
            // Choosing the span already checked does nothing, which avoids a repeated full query.
            if (MnChartLastHour.Checked == true)
                return;

            MnChartPopup_Clear();
            MnChartLastHour.Checked = true;
            // The span is stored on theDbCache before chartUpdateAllStart, so the query it starts
            // uses the new span.
            theDbCache.Instance._startViewSelect = ChartTimeRange.HOUR;
            theDbCache.Instance.chartUpdateAllStart();
        }
        
        /// <summary>
        /// Same pattern as the hour item, for the day span.
        /// </summary>
        private void MnChartLastDay_Click(object sender, System.EventArgs e)
        {
            if (MnChartLastDay.Checked == true)
                return;

            MnChartPopup_Clear();
            MnChartLastDay.Checked = true;
            theDbCache.Instance._startViewSelect = ChartTimeRange.DAY;
            theDbCache.Instance.chartUpdateAllStart();
        }

        /// <summary>
        /// Same pattern, for the week span.
        /// </summary>
        private void MnChartLastWeek_Click(object sender, System.EventArgs e)
        {
            if (MnChartLastWeek.Checked == true)
                return;

            MnChartPopup_Clear();
            MnChartLastWeek.Checked = true;
            theDbCache.Instance._startViewSelect = ChartTimeRange.WEEK;
            theDbCache.Instance.chartUpdateAllStart();
        }

        /// <summary>
        /// Same pattern, for the month span.
        /// </summary>
        private void MnChartLastMonth_Click(object sender, System.EventArgs e)
        {
            if (MnChartLastMonth.Checked == true)
                return;

            MnChartPopup_Clear();
            MnChartLastMonth.Checked = true;
            theDbCache.Instance._startViewSelect = ChartTimeRange.MONTH;
            theDbCache.Instance.chartUpdateAllStart();
        }

        /// <summary>
        /// Same pattern, for the quarter span.
        /// </summary>
        private void MnChartLastQuarter_Click(object sender, System.EventArgs e)
        {
            if (MnChartLastQuarter.Checked == true)
                return;

            MnChartPopup_Clear();
            MnChartLastQuarter.Checked = true;
            theDbCache.Instance._startViewSelect = ChartTimeRange.QUARTER;
            theDbCache.Instance.chartUpdateAllStart();
        }
            
        /// <summary>
        /// Same pattern. ALL stores the span meant for the full data range.
        /// </summary>
        private void MnChartLastAll_Click(object sender, System.EventArgs e)
        {
            if (MnChartLastAll.Checked == true)
                return;

            MnChartPopup_Clear();
            MnChartLastAll.Checked = true;
            theDbCache.Instance._startViewSelect = ChartTimeRange.ALL;
            theDbCache.Instance.chartUpdateAllStart();
        }

        /// <summary>
        /// Unchecks all six items. Each caller then checks at most one, which keeps a single span
        /// marked.
        /// </summary>
        private void MnChartPopup_Clear()
        {
            MnChartLastHour.Checked = false;
            MnChartLastDay.Checked = false;
            MnChartLastWeek.Checked = false;
            MnChartLastMonth.Checked = false;
            MnChartLastQuarter.Checked = false;
            MnChartLastAll.Checked = false;
        }
        #endregion

        /// <summary>
        /// b_drop is static on ChartComboBox, so all three boxes share one drop-down flag and this
        /// one timer.
        /// </summary>
        private void ComboBoxChart1_DropDown(object sender, EventArgs e)
        {
            dropTimer.Enabled = true;
            ChartComboBox.b_drop = true;
        }

        /// <summary>
        /// Disables the timer on its first tick, so b_drop clears once about 5 s after a drop-down
        /// opens, unless a selection cleared it sooner.
        /// </summary>
        private void elapse(object sender, System.Timers.ElapsedEventArgs e)
        {
            dropTimer.Enabled = false; 
            dropTimer.Stop();
            ChartComboBox.b_drop = false;
        }

        private void ComboBoxChart2_DropDown(object sender, EventArgs e)
        {
            dropTimer.Enabled = true;
            ChartComboBox.b_drop = true;
        }

        private void ComboBoxChart3_DropDown(object sender, EventArgs e)
        {
            dropTimer.Enabled = true;
            ChartComboBox.b_drop = true;
        }

        #region Control Button Click
        /// <summary>
        /// Reset and Undo act on all three charts together, hidden ones included.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            m_chart1.ResetChart();
            m_chart2.ResetChart();
            m_chart3.ResetChart();

        }

        /// <summary>
        /// Each chart undoes its own last zoom or pan, so charts with different histories step back
        /// independently.
        /// </summary>
        private void btnUndo_Click(object sender, EventArgs e)
        {
            m_chart1.UndoChartZoomPan();
            m_chart2.UndoChartZoomPan();
            m_chart3.UndoChartZoomPan();
        }

        private void rdoZoom_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires for the button being unchecked. Only the newly checked
            // button applies its mode and highlight.
            if (rdoZoom.Checked)
            {
                rdoPointer.BackColor = SystemColors.ControlLight;
                rdoZoom.BackColor = Color.AliceBlue;
                rdoPan.BackColor = SystemColors.ControlLight;

                m_chart1.GraphMode = GraphDefaultInteractionMode.ZoomXY;
                m_chart2.GraphMode = GraphDefaultInteractionMode.ZoomXY;
                m_chart3.GraphMode = GraphDefaultInteractionMode.ZoomXY;

            }
        }

        /// <summary>
        /// Mode None means mouse drags on the charts neither zoom nor pan.
        /// </summary>
        private void rdoPointer_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoPointer.Checked)
            {
                rdoPointer.BackColor = Color.AliceBlue;
                rdoZoom.BackColor = SystemColors.ControlLight;
                rdoPan.BackColor = SystemColors.ControlLight;

                m_chart1.GraphMode = GraphDefaultInteractionMode.None;
                m_chart2.GraphMode = GraphDefaultInteractionMode.None;
                m_chart3.GraphMode = GraphDefaultInteractionMode.None;
            }

        }

        /// <summary>
        /// The three mode buttons share Panel1 as their container, so checking one unchecks the
        /// others and fires their handlers, which ignore the uncheck.
        /// </summary>
        private void rdoPan_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoPan.Checked)
            {
                rdoPointer.BackColor = SystemColors.ControlLight;
                rdoZoom.BackColor = SystemColors.ControlLight;
                rdoPan.BackColor = Color.AliceBlue;

                // Pan mode moves along the x axis only. Zoom works on both axes.
                m_chart1.GraphMode = GraphDefaultInteractionMode.PanX;
                m_chart2.GraphMode = GraphDefaultInteractionMode.PanX; 
                m_chart3.GraphMode = GraphDefaultInteractionMode.PanX; 
            }
        }

        #endregion


        private void guiChartsPanel_Load(object sender, EventArgs e)
        {
            // Checking the pointer button at load fires its CheckedChanged, which sets every chart
            // to no interaction mode.
            rdoPointer.Checked = true;
        }
    }
}
