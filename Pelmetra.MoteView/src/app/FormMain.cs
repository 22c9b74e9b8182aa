/*
 * Runs MoteView's main window: a node list, a tab control with the data grid and plugin views, a
 * time bar, message panes, a status bar and gateway start and stop buttons. Main shows a splash
 * screen, attaches the exception handlers, builds the form through theMainForm.Instance and loads
 * application settings before the message loop. OnLoad then connects to the database and loads
 * plugin settings. ForceRefresh and its variants push each refresh to the node list, the grid and
 * every plugin in vizPlugins. The unit, heartbeat and toolbar menus store their choices in shared
 * static settings, and the File and Tools menus run database tools through ProcessCaller.
 */
namespace Pelmetra.MoteView.app
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Net.Sockets;
	using System.Timers;
	using System.Threading;
	using System.Data;
	using System.Text;
	using System.Diagnostics;
	using System.IO;
	using System.Reflection;
	using GarveZa.lib;
	using GarveZa.lib.Alert;
	using Pelmetra.MoteView.lib;
   using Microsoft.Win32;

	/// <summary>
	/// Other classes reach this form through theMainForm.Instance and call its public refresh,
	/// reset and live-mode members. Much of the state it shows is kept in the static Units,
	/// MVSettings and MVTime members it writes to.
	/// </summary>
	public class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Starts at 4000, but this value reaches the timer only through the UpdateRate setter.
		/// Until then the timer uses the designer value of 2000 ms.
		/// </summary>
		private uint m_updateRate = 4000;
		/// <summary>
		/// Mirrors the LIVE check box. Only the LiveMode setter changes it, and CheckBoxLive_Click
		/// compares the box against it before calling that setter.
		/// </summary>
		private bool m_livemode = false;


		/// <summary>
		/// Assigned in the constructor after InitializeComponent. Every refresh, reset, print and
		/// JPEG export walks its List, and single plugins are looked up in it by their tab title.
		/// </summary>
		public PluginVizHost vizPlugins;

		/// <summary>
		/// Created by a field initializer, so it already exists when the constructor subscribes to
		/// _gwStopped. It is enabled and disabled only in the LiveMode setter and in OnClosed.
		/// </summary>
		public LiveStreamManager _live = new LiveStreamManager();

		/// <summary>
		/// Loaded in Initialize before the message loop starts, and saved in OnClosed.
		/// </summary>
		private AppConfig _appConfig = new AppConfig();
		/// <summary>
		/// A single properties form is reused for every Add Node request. MnToolNodeAdd_Click hands
		/// it each new mote record through Initialize.
		/// </summary>
		public FormMoteProperties formNewMoteProp = new FormMoteProperties(true);
		/// <summary>
		/// One wizard instance serves several callers. The toolbar opens it modally and File &gt;
		/// Connect opens it modelessly. InitializeGUI uses it for the startup connection, and the
		/// gateway buttons use it to start, stop and detect the gateway.
		/// </summary>
		public Pelmetra.MoteView.lib.FormConnectWizard formConnWizard = new Pelmetra.MoteView.lib.FormConnectWizard();
		private FormMDAConfiguration formMDAConfig = new FormMDAConfiguration();
		/// <summary>
		/// Shared by the toolbar Export button and File &gt; Export &gt; Spreadsheet. Both open it
		/// modally.
		/// </summary>
		private FormDBTableExport formTableExport = new FormDBTableExport();

		/// <summary>
		/// The window that showalert appends alert text to. This class only shows it and caps its
		/// text length.
		/// </summary>
		private ActionForm af = new ActionForm();
		/// <summary>
		/// MnUnitRefresh reaches the alert window through theFormAlert.GetInstance directly rather
		/// than through this field.
		/// </summary>
		private FormAlerts formAlerts = theFormAlert.GetInstance();
      /// <summary>
      /// Raises ShowStr, which the constructor wires to alertform_ShowStr. showalert reads
      /// ShowString through the same GetInstance accessor.
      /// </summary>
      private ActionForm alertform=theAlertStatusForm.GetInstance();
      /// <summary>
      /// Opened modally, owned by this form, from Tools &gt; Alerts &gt; Alert Mail Configure.
      /// </summary>
      private MailConfig formMailConfig = theMailConfig.GetInstance();
      
      
		#region Event Registration methods for updateInterval
		public delegate void UpdateInterval(uint interval);
		/// <summary>
		/// Both UpdateRate accessors raise this event without a null check, so it must keep at
		/// least one subscriber. The constructor adds the alert manager's Interval handler.
		/// </summary>
		private event UpdateInterval IntervalChanged;
		#endregion


		#region Event Registration methods for updateInterval
		public delegate void dataBind();
		

		public delegate void SocketUpdate(byte[] buffer, int size);
	


		#endregion

		#region Event Registration methods for updateInterval
		public delegate void socketBind(byte[] buffer, int size);

		
		private delegate void delaytime();


		#endregion


		#region Event Registration methods for updateInterval
		public delegate void liveModeOff();

		private event liveModeOff livemode;


		#endregion

		internal System.Windows.Forms.MainMenu MainMenu1;

		internal System.Windows.Forms.Panel PanelTools;
		internal System.Windows.Forms.ToolBar ToolBar1;
		internal System.Windows.Forms.Panel PanelMsgs;
		internal System.Windows.Forms.Panel PanelMain;
		internal System.Windows.Forms.Panel PanelNodes;
		private System.Windows.Forms.MenuItem menuItem42;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.ContextMenu contextMenuConnect;
		/// <summary>
		/// Enabled keeps its default of false in InitializeComponent, so the timer ticks only after
		/// something starts it. Each tick stops the timer and restarts it around the refresh.
		/// </summary>
		private System.Timers.Timer timerUpdate;

          /*The mainform splitter.*/
         internal Splitter SplitterNodeRight;
		/// <summary>
		/// Docked at the bottom above PanelMsgs. The order of Controls.Add in InitializeComponent
		/// decides how the docked panels and splitters stack.
		/// </summary>
		internal System.Windows.Forms.Splitter SplitterAboveLog;
		private System.Windows.Forms.Panel PanelView;
		private System.Windows.Forms.Panel PanelTimeBar;
		private System.Windows.Forms.Splitter splitter1;
		internal System.Windows.Forms.Panel PanelViewTabs;
		/// <summary>
		/// The designer adds only the Data page. Plugins add their pages through
		/// vizPlugins.Container, which the constructor sets to this control.
		/// </summary>
		internal System.Windows.Forms.TabControl TabControl1;
		internal System.Windows.Forms.TabPage TabPage1;

		private System.Windows.Forms.MenuItem MnHelpMoteViewHelp;

		private System.Windows.Forms.MenuItem MnHelpSupport;

		internal System.Windows.Forms.MenuItem MnHelpAbout;
		internal System.Windows.Forms.MenuItem MnFile;
		private System.Windows.Forms.MenuItem MnTools;
	
		internal System.Windows.Forms.MenuItem MnUnit;
		internal System.Windows.Forms.MenuItem MnHelp;

		private System.Windows.Forms.MenuItem MnFileExport;
		
		
		private System.Windows.Forms.MenuItem MnFilePrint;
		internal System.Windows.Forms.MenuItem MnFileExit;

		

   /*UNITS MENU ITEMS*/
		internal System.Windows.Forms.MenuItem MnUnitTemp;
		/// <summary>
		/// Celsius starts checked from the designer. UnitsMenuInit overwrites these marks from
		/// Units on every Reconnect.
		/// </summary>
		internal System.Windows.Forms.MenuItem MnUnitTempC;
		internal System.Windows.Forms.MenuItem MnUnitTempF;
		internal System.Windows.Forms.MenuItem MnUnitTempK;
		internal System.Windows.Forms.MenuItem MnUnitTempRaw;


		/// <summary>
		/// The pressure group holds six exclusive items. MnUnitPress_Clear and the pressure switch
		/// in UnitsMenuInit each list all six.
		/// </summary>
		internal System.Windows.Forms.MenuItem MnUnitPress;
		internal System.Windows.Forms.MenuItem MnUnitPressAtm;
		internal System.Windows.Forms.MenuItem MnUnitPressBar;
		internal System.Windows.Forms.MenuItem MnUnitPressPa;
		internal System.Windows.Forms.MenuItem MnUnitPressTorr;
		internal System.Windows.Forms.MenuItem MnUnitPressPsi;
		internal System.Windows.Forms.MenuItem MnUnitPressRaw;



		internal System.Windows.Forms.MenuItem MnUnitAccel;
		internal System.Windows.Forms.MenuItem MnUnitAccelMpss;
		internal System.Windows.Forms.MenuItem MnUnitAccelG;
		internal System.Windows.Forms.MenuItem MnUnitAccelRaw;

        /*Magnetometer*/
		internal System.Windows.Forms.MenuItem MnUnitMagnetometer;
		internal System.Windows.Forms.MenuItem MnUnitMagnetometerStd;
		internal System.Windows.Forms.MenuItem MnUnitMagnetometerRaw;


        internal System.Windows.Forms.MenuItem MnUnitEcho20;
		internal System.Windows.Forms.MenuItem MnUnitEcho20Std;
		internal System.Windows.Forms.MenuItem MnUnitEcho20Raw;

		internal System.Windows.Forms.MenuItem MnUnitEcho10;
		internal System.Windows.Forms.MenuItem MnUnitEcho10Std;
		internal System.Windows.Forms.MenuItem MnUnitEcho10Raw;


		internal System.Windows.Forms.MenuItem MnUnitHumidity;
		internal System.Windows.Forms.MenuItem MnUnitHumidityStd;
		internal System.Windows.Forms.MenuItem MnUnitHumidityRaw;


		internal System.Windows.Forms.MenuItem MnUnitSpeed;
		internal System.Windows.Forms.MenuItem MnUnitSpeedStd;
		internal System.Windows.Forms.MenuItem MnUnitSpeedRaw;


		/// <summary>
		/// The Light group has a single item, Raw Units, so its handler can only re-check that one
		/// item.
		/// </summary>
		internal System.Windows.Forms.MenuItem MnUnitLight;
		internal System.Windows.Forms.MenuItem MnUnitLightRaw;

		/// <summary>
		/// The voltage group also holds MnUnitVoltageScaled, declared further down. Besides its own
		/// menu click, MnToolMDASupt_Click checks that item.
		/// </summary>
		internal System.Windows.Forms.MenuItem MnUnitVoltage;
		internal System.Windows.Forms.MenuItem MnUnitVoltageStd;
        internal System.Windows.Forms.MenuItem MnUnitVoltageRaw;
        /*NodeLIST Object*/
		public Pelmetra.MoteView.lib.NodeList NodeList1;

		/*MV Output log*/
		public RichTextBox OutputLog
		{
			// StatusWindow1 sits on the tab titled Error Messages, so the output log writes into
			// the error pane.
			get { return StatusWindow1; }
		}
        /*Server message log*/
		public RichTextBox ServerMsgLog
		{
			// StatusWindow2 is the box on the Server Messages tab.
			get { return StatusWindow2; }
		}
        /*timerUpdate interval*/
		public System.UInt32 UpdateRate
      {
			get
          {
              // Reading the rate also reports it to the IntervalChanged subscribers.
              IntervalChanged(m_updateRate);
              return m_updateRate;
          }   
			// The value is in milliseconds and is copied to the timer. System.Timers.Timer rejects
			// an interval of 0, so 0 is not a valid rate. The alert manager is told of each change
			// through IntervalChanged, which gets its subscriber in the constructor.
			set
          {
              //updates this interval;
              m_updateRate = value;
              // Setting Interval on a running System.Timers.Timer restarts its countdown from the
              // moment of the change.
              timerUpdate.Interval = m_updateRate;
              IntervalChanged(m_updateRate);
          }
      }
		private System.Windows.Forms.MenuItem MnExportXML;
		private System.Windows.Forms.MenuItem MnToolNodeAdd;
		private System.Windows.Forms.MenuItem MnToolRefresh;
		private System.Windows.Forms.MenuItem MnWinAlerts;

      /*printing media*/
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		private System.Windows.Forms.MenuItem MnFilePrintPreview;
		private System.Windows.Forms.PrintDialog printDialog1;


		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.ToolBarButton toolSeparator2;
		private System.Windows.Forms.CheckBox CheckBoxLive;
		private System.Windows.Forms.Panel PanelTimeBarScroll;
		private ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem MnToolProgMote;
		private System.Windows.Forms.MenuItem menuItem1;
		/// <summary>
		/// Public so other code can drive it. NodeData reads its m_results, and it fills the Data
		/// page, which is tab 0 of TabControl1.
		/// </summary>
		public GarveZa.lib.DataGridGui dataGridGui1;

		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		internal System.Windows.Forms.MenuItem MnToolMDASupt;
		private MenuItem MnUnitVoltageScaled;
      internal MenuItem MnUnitQuality;
      internal MenuItem MnUnitQualityStd;
      internal MenuItem MnUnitQualityRaw;
      internal MenuItem MnUnitPathcost;
      internal MenuItem MnUnitPathcostStd;
      internal MenuItem MnUnitPathcostRaw;
      private MenuItem MnUnitPowsumRaw;
      private MenuItem MnUnitPowersum;
      private MenuItem MnUnitPowsumStd;
      private TabControl tabControl2;
      private TabPage tabPage2;
      private RichTextBox StatusWindow2;
      private TabPage tabPage3;
      private RichTextBox StatusWindow1;
      private MenuItem menuItem11;
      private MenuItem menuItem12;
      private MenuItem menuItem13;
      private MenuItem menuItem16;
      private MenuItem menuItem17;
      private MenuItem menuItem10;
      private MenuItem menuunshow;
      private MenuItem menufirst;
      private MenuItem menuall;
      private MenuItem menuItem15;
      private MenuItem MnExportFile;
      private MenuItem MnUnitHealth;
      private MenuItem MnUnitHealthStd;
      private MenuItem MnUnitHealthRaw;
      private MenuItem MnUnitBattery;
      private MenuItem MnUnitBatteryStd;
      private MenuItem MnUnitBatteryRaw;
      private MenuItem menuItem22;
      private MenuItem menuItem23;
      private MenuItem menuItem24;
      private MenuItem menuItem27;
      private MenuItem menuItem28;
      private MenuItem menuItem14;
      private MenuItem menuItem29;
      private MenuItem menuItem30;
      private MenuItem MnUnitPhotoC;
      private MenuItem MnUnitPhotoCStd;
      private MenuItem MnUnitPhotoCRaw;
      private MenuItem MnUnitLightC;
      private MenuItem MnUnitLightCStd;
      private MenuItem MnUnitLightCRaw;



      /*Windows designer component container*/
		private System.ComponentModel.IContainer components;
		

      private MenuItem MnUnitHealthNode;
      private StatusBar statusBar1;
      private StatusBarPanel statusBarPanel1;
      private StatusBarPanel statusBarPanel2;
      private StatusBarPanel statusBarPanel3;
      /// <summary>
      /// The designer gives it a range of 0 to 200. LiveMode sets the maximum to 0 while live and
      /// restores 200 afterwards.
      /// </summary>
      private guiTimeBar guiTimeBar1;
      private MenuItem MnConnectSampleData;
      private MenuItem MnConnectSampleHealth;
      private MenuItem MnConnectNodeHealth;
      private MenuItem menuItem9;
      private MenuItem MnExportSpreadsheet;
      private ToolBarButton toolSeparator1;
      private ToolBarButton toolProgMote;
      private ToolBarButton toolConnect;
      private ToolBarButton toolAlertMgr;
      private ToolBarButton toolExport;
      private ToolBarButton toolPrint;
      private ToolBarButton toolPreview;
      private ToolBarButton toolRefresh;
      private ToolBarButton toolSeparator4;
      private ToolBarButton toolMDASupt;
      private ToolBarButton toolSeparator3;
      /// <summary>
      /// Drawn as toggle buttons. Their CheckedChanged handlers swap the image index between the
      /// checked and unchecked pictures.
      /// </summary>
      public RadioButton rdoGwStart;
      public RadioButton rdoGwStop;
      /// <summary>
      /// Holds the Modern skin images and is the designer default for the toolbar and both gateway
      /// buttons. The Modern menu item starts checked to match.
      /// </summary>
      private ImageList imageList2;
      private ToolBarButton toolHelp;
      /// <summary>
      /// Holds the Simple skin images. It is assigned only by MnToolbarSimple_Click.
      /// </summary>
      private ImageList imageList1;
      /// <summary>
      /// Holds the Cartoon skin images. It is assigned only by MnToolbarCartoon_Click.
      /// </summary>
      private ImageList imageList3;
      private MenuItem menuItem6;
      private MenuItem MnToolbarSimple;
      private MenuItem MnToolbarModern;
      private MenuItem MnToolbarCartoon;

      private MenuItem MnFileConnect;
      private ToolTip toolTip1;
      private MenuItem MnHelpUpdates;
      private MenuItem MnAlertStatus;
      private MenuItem MnUnitHealthSent;
		

		

 

      #region MoteViewMain

      /// <summary>
      /// Reached when theMainForm builds its instance. None of the subscriptions made here are
      /// removed anywhere in this class, so each one lasts as long as the form.
      /// </summary>
      public FormMain()
      {
          
          //
          // Required for Windows Form Designer support
          //




          InitializeComponent();

          //register output log
          theBootLog.AddListener(new MSG_ERROR_STRING(theMainForm.MsgBoot));
          // These registrations come after InitializeComponent, which creates NodeList1,
          // guiTimeBar1 and the menu items they use.
          theErrorLog.AddListener(new MSG_ERROR_STRING(theMainForm.Msg));
          theOutputLog.AddListener(new MSG_ERROR_STRING(theMainForm.MsgErr));

          //register status bar updates
          theStatusBar.AddListener(new ShowStatusInfo(this.drawStatusText));

          //register alert form events
          alertform.ShowStr += new SendString(alertform_ShowStr);

				// A tick in the node list goes only to the plugins, through NodeListUpdate. The
				// data grid is not redrawn for it.
				NodeList1.CheckClick += new AxCTLISTLib._DctListEvents_CheckClickEventHandler(NodeList1_CheckClick);
				// ChangeNodeList and FormRefresh are static events of FormMoteProperties. The
				// subscription is held on the type, not on formNewMoteProp.
				FormMoteProperties.ChangeNodeList += new ThreadedCall(this.ChangeNodeList);
				FormMoteProperties.FormRefresh += new ThreadedCall(this.formRefresh);

          //set look of timeBar
         guiTimeBar1.Value = guiTimeBar1.Maximum;
         

         

         

          //initialize plugin architecture
         vizPlugins = new PluginVizHost();
         // The container is assigned before PluginsLoad runs, so loading sees the tab control
         // already set.
         vizPlugins.Container = this.TabControl1;
          // Plugin settings are not read here. InitializeGUI loads them after the database
          // connection attempt.
          vizPlugins.PluginsLoad();
          
          //add units change listeners
          Units.TempMenu = MnUnitTemp;
          // Units is handed the parent item of each unit group, whose MenuItems hold that group's
          // choices. Every group in the Units menu, down to PhotoC, gets such an assignment.
          Units.PressMenu = MnUnitPress;
          Units.AccelMenu = MnUnitAccel;
          Units.VoltageMenu = MnUnitVoltage;
          Units.LightCMenu = MnUnitLightC;
          Units.LightMenu = MnUnitLight;
          Units.SpeedMenu = MnUnitSpeed;
          Units.HumidityMenu = MnUnitHumidity;
          Units.Echo10Menu = MnUnitEcho10;
          Units.Echo20Menu = MnUnitEcho20;
          Units.MagnetometerMenu = MnUnitMagnetometer;
          Units.QualityMenu = this.MnUnitQuality;
          Units.PathcostMenu = this.MnUnitPathcost;
          Units.HealthPacketMenu = this.MnUnitHealth;
          Units.PowersumMenu = this.MnUnitPowersum;

          Units.BatteryMenu = this.MnUnitBattery;
          Units.PhotoCMenu = this.MnUnitPhotoC;
       
          
          // A database change made in the connect wizard is forwarded to the alert manager window
          // through DataBaseSelectChanged.
          formConnWizard.NotifyDatabaseChange += new ThreadedCallStringString(formAlerts.DataBaseSelectChanged);

          //register Update Alert events       
          this.IntervalChanged += new UpdateInterval(theAlertManager.GetInstance().Interval);
          // livemode is raised each time live mode is switched off.
          livemode += new liveModeOff(theAlertManager.GetInstance().resetAlertItem);
          // Each activation of the main window moves focus to the output log, through
          // FormMain_Activated.
          this.Activated += new EventHandler(this.FormMain_Activated);
       
          
          
          //mote table notification events
          MoteTable moteinstance = theMoteTable.Instance;

          
          // When nodes are added to or removed from the mote table, the alert window's node list
          // is refreshed.
          moteinstance.NodeListChanged += new NodeListAddRemove(formAlerts.NodeListRefresh);
          // A settings refresh from the mote table redraws only the Charts plugin, through
          // formRefresh.
          moteinstance.settingRefresh += new AddRefresh(formRefresh);
          // An added mote rebuilds the node list and refreshes the grid and all plugins, through
          // ChangeNodeList.
          moteinstance.NodeAdd += new FormMainNodelistAdd(ChangeNodeList);
          // _gwStopped leads to OnGwStopped, which turns live mode off and checks the stop button.
          _live._gwStopped += new ThreadedCall(this.OnGwStopped);
        
      }

      #region Disposal of Main Form Bindings
      protected override void OnClosed(EventArgs e)
      {
          // Shutdown order: the live stream stops first, then application and plugin settings are
          // saved. The database is disconnected only if it is still open, and base.OnClosed runs
          // last.
          _live.Disable();
          _appConfig.ConfigTreeSave();

              /*for plugin configure tree*/
          foreach (IPluginViz plugin in theMainForm.Instance.vizPlugins.List.Values)
          {
              // Each plugin saves its own settings tree. The list is read through
              // theMainForm.Instance, which is the form that Main runs.
              plugin.ConfigTreeSave();
          }   

          //disconnect from database
          if (theOdbcManager.Instance.m_connected == ConnectionState.Open)
          {
              theOdbcManager.Instance.Disconnect();
          }
          
          base.OnClosed(e);
      }

      #endregion



      protected override void OnLoad(EventArgs e)
      {
          base.OnLoad(e);

          // Runs after base.OnLoad, so Load subscribers run first. The database connection, plugin
          // settings and node list are loaded here, and the splash screen closes at the end.
          this.InitializeGUI();
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
          // components owns the three image lists and the tool tip created with it, so disposing
          // it releases them.
          if (disposing)
          {
              if (components != null)
              {
                  components.Dispose();
              }
          }
          base.Dispose(disposing);
      }

      #endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMain));
			this.MainMenu1 = new System.Windows.Forms.MainMenu();
			this.MnFile = new System.Windows.Forms.MenuItem();
			this.MnFileConnect = new System.Windows.Forms.MenuItem();
			this.menuItem23 = new System.Windows.Forms.MenuItem();
			this.menuItem22 = new System.Windows.Forms.MenuItem();
			this.menuItem24 = new System.Windows.Forms.MenuItem();
			this.MnFileExport = new System.Windows.Forms.MenuItem();
			this.menuItem27 = new System.Windows.Forms.MenuItem();
			this.menuItem28 = new System.Windows.Forms.MenuItem();
			this.MnExportSpreadsheet = new System.Windows.Forms.MenuItem();
			this.MnExportXML = new System.Windows.Forms.MenuItem();
			this.MnExportFile = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.MnFilePrintPreview = new System.Windows.Forms.MenuItem();
			this.MnFilePrint = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.MnFileExit = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menufirst = new System.Windows.Forms.MenuItem();
			this.menuall = new System.Windows.Forms.MenuItem();
			this.menuunshow = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.MnToolbarSimple = new System.Windows.Forms.MenuItem();
			this.MnToolbarModern = new System.Windows.Forms.MenuItem();
			this.MnToolbarCartoon = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.MnTools = new System.Windows.Forms.MenuItem();
			this.MnToolRefresh = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.MnToolNodeAdd = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.MnToolProgMote = new System.Windows.Forms.MenuItem();
			this.MnWinAlerts = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.MnToolMDASupt = new System.Windows.Forms.MenuItem();
			this.menuItem29 = new System.Windows.Forms.MenuItem();
			this.menuItem30 = new System.Windows.Forms.MenuItem();
			this.MnUnit = new System.Windows.Forms.MenuItem();
			this.MnUnitTemp = new System.Windows.Forms.MenuItem();
			this.MnUnitTempC = new System.Windows.Forms.MenuItem();
			this.MnUnitTempF = new System.Windows.Forms.MenuItem();
			this.MnUnitTempK = new System.Windows.Forms.MenuItem();
			this.MnUnitTempRaw = new System.Windows.Forms.MenuItem();
			this.MnUnitPress = new System.Windows.Forms.MenuItem();
			this.MnUnitPressAtm = new System.Windows.Forms.MenuItem();
			this.MnUnitPressBar = new System.Windows.Forms.MenuItem();
			this.MnUnitPressPa = new System.Windows.Forms.MenuItem();
			this.MnUnitPressTorr = new System.Windows.Forms.MenuItem();
			this.MnUnitPressPsi = new System.Windows.Forms.MenuItem();
			this.MnUnitPressRaw = new System.Windows.Forms.MenuItem();
			this.MnUnitAccel = new System.Windows.Forms.MenuItem();
			this.MnUnitAccelMpss = new System.Windows.Forms.MenuItem();
			this.MnUnitAccelG = new System.Windows.Forms.MenuItem();
			this.MnUnitAccelRaw = new System.Windows.Forms.MenuItem();
			this.MnUnitVoltage = new System.Windows.Forms.MenuItem();
			this.MnUnitVoltageScaled = new System.Windows.Forms.MenuItem();
			this.MnUnitVoltageStd = new System.Windows.Forms.MenuItem();
			this.MnUnitVoltageRaw = new System.Windows.Forms.MenuItem();
			this.MnUnitLightC = new System.Windows.Forms.MenuItem();
			this.MnUnitLightCStd = new System.Windows.Forms.MenuItem();
			this.MnUnitLightCRaw = new System.Windows.Forms.MenuItem();
			this.MnUnitLight = new System.Windows.Forms.MenuItem();
			this.MnUnitLightRaw = new System.Windows.Forms.MenuItem();
			this.MnUnitSpeed = new System.Windows.Forms.MenuItem();
			this.MnUnitSpeedStd = new System.Windows.Forms.MenuItem();
			this.MnUnitSpeedRaw = new System.Windows.Forms.MenuItem();
			this.MnUnitHumidity = new System.Windows.Forms.MenuItem();
			this.MnUnitHumidityStd = new System.Windows.Forms.MenuItem();
			this.MnUnitHumidityRaw = new System.Windows.Forms.MenuItem();
			this.MnUnitEcho10 = new System.Windows.Forms.MenuItem();
			this.MnUnitEcho10Std = new System.Windows.Forms.MenuItem();
			this.MnUnitEcho10Raw = new System.Windows.Forms.MenuItem();
			this.MnUnitEcho20 = new System.Windows.Forms.MenuItem();
			this.MnUnitEcho20Std = new System.Windows.Forms.MenuItem();
			this.MnUnitEcho20Raw = new System.Windows.Forms.MenuItem();
			this.MnUnitMagnetometer = new System.Windows.Forms.MenuItem();
			this.MnUnitMagnetometerStd = new System.Windows.Forms.MenuItem();
			this.MnUnitMagnetometerRaw = new System.Windows.Forms.MenuItem();
			this.MnUnitQuality = new System.Windows.Forms.MenuItem();
			this.MnUnitQualityStd = new System.Windows.Forms.MenuItem();
			this.MnUnitQualityRaw = new System.Windows.Forms.MenuItem();
			this.MnUnitPathcost = new System.Windows.Forms.MenuItem();
			this.MnUnitPathcostStd = new System.Windows.Forms.MenuItem();
			this.MnUnitPathcostRaw = new System.Windows.Forms.MenuItem();
			this.MnUnitPowersum = new System.Windows.Forms.MenuItem();
			this.MnUnitPowsumStd = new System.Windows.Forms.MenuItem();
			this.MnUnitPowsumRaw = new System.Windows.Forms.MenuItem();
			this.MnUnitHealth = new System.Windows.Forms.MenuItem();
			this.MnUnitHealthStd = new System.Windows.Forms.MenuItem();
			this.MnUnitHealthSent = new System.Windows.Forms.MenuItem();
			this.MnUnitHealthNode = new System.Windows.Forms.MenuItem();
			this.MnUnitHealthRaw = new System.Windows.Forms.MenuItem();
			this.MnUnitBattery = new System.Windows.Forms.MenuItem();
			this.MnUnitBatteryStd = new System.Windows.Forms.MenuItem();
			this.MnUnitBatteryRaw = new System.Windows.Forms.MenuItem();
			this.MnUnitPhotoC = new System.Windows.Forms.MenuItem();
			this.MnUnitPhotoCStd = new System.Windows.Forms.MenuItem();
			this.MnUnitPhotoCRaw = new System.Windows.Forms.MenuItem();
			this.MnHelp = new System.Windows.Forms.MenuItem();
			this.MnHelpMoteViewHelp = new System.Windows.Forms.MenuItem();
			this.MnHelpSupport = new System.Windows.Forms.MenuItem();
			this.MnHelpUpdates = new System.Windows.Forms.MenuItem();
			this.menuItem42 = new System.Windows.Forms.MenuItem();
			this.MnHelpAbout = new System.Windows.Forms.MenuItem();
			this.PanelTools = new System.Windows.Forms.Panel();
			this.rdoGwStop = new System.Windows.Forms.RadioButton();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.rdoGwStart = new System.Windows.Forms.RadioButton();
			this.CheckBoxLive = new System.Windows.Forms.CheckBox();
			this.ToolBar1 = new System.Windows.Forms.ToolBar();
			this.toolConnect = new System.Windows.Forms.ToolBarButton();
			this.toolSeparator1 = new System.Windows.Forms.ToolBarButton();
			this.toolProgMote = new System.Windows.Forms.ToolBarButton();
			this.toolAlertMgr = new System.Windows.Forms.ToolBarButton();
			this.toolMDASupt = new System.Windows.Forms.ToolBarButton();
			this.toolSeparator2 = new System.Windows.Forms.ToolBarButton();
			this.toolExport = new System.Windows.Forms.ToolBarButton();
			this.toolPrint = new System.Windows.Forms.ToolBarButton();
			this.toolPreview = new System.Windows.Forms.ToolBarButton();
			this.toolSeparator3 = new System.Windows.Forms.ToolBarButton();
			this.toolRefresh = new System.Windows.Forms.ToolBarButton();
			this.toolHelp = new System.Windows.Forms.ToolBarButton();
			this.toolSeparator4 = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageList3 = new System.Windows.Forms.ImageList(this.components);
			this.contextMenuConnect = new System.Windows.Forms.ContextMenu();
			this.MnConnectSampleData = new System.Windows.Forms.MenuItem();
			this.MnConnectSampleHealth = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.MnConnectNodeHealth = new System.Windows.Forms.MenuItem();
			this.dataGridGui1 = new GarveZa.lib.DataGridGui();
			this.NodeList1 = new Pelmetra.MoteView.lib.NodeList();
			this.PanelMsgs = new System.Windows.Forms.Panel();
			this.tabControl2 = new System.Windows.Forms.TabControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.StatusWindow2 = new System.Windows.Forms.RichTextBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.StatusWindow1 = new System.Windows.Forms.RichTextBox();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
			this.PanelMain = new System.Windows.Forms.Panel();
			this.PanelView = new System.Windows.Forms.Panel();
			this.PanelViewTabs = new System.Windows.Forms.Panel();
			this.TabControl1 = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.PanelTimeBar = new System.Windows.Forms.Panel();
			this.PanelTimeBarScroll = new System.Windows.Forms.Panel();
			this.guiTimeBar1 = new Pelmetra.MoteView.lib.guiTimeBar();
			this.SplitterNodeRight = new System.Windows.Forms.Splitter();
			this.PanelNodes = new System.Windows.Forms.Panel();
			this.SplitterAboveLog = new System.Windows.Forms.Splitter();
			this.timerUpdate = new System.Timers.Timer();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.MnAlertStatus = new System.Windows.Forms.MenuItem();
			this.PanelTools.SuspendLayout();
			this.PanelMsgs.SuspendLayout();
			this.tabControl2.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).BeginInit();
			this.PanelMain.SuspendLayout();
			this.PanelView.SuspendLayout();
			this.PanelViewTabs.SuspendLayout();
			this.TabControl1.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.PanelTimeBar.SuspendLayout();
			this.PanelTimeBarScroll.SuspendLayout();
			this.PanelNodes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timerUpdate)).BeginInit();
			this.SuspendLayout();
			// 
			// MainMenu1
			// 
			this.MainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnFile,
				this.menuItem11,
				this.MnTools,
				this.MnUnit,
				this.MnHelp});
			// 
			// MnFile
			// 
			this.MnFile.Index = 0;
			this.MnFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnFileConnect,
				this.menuItem23,
				this.menuItem22,
				this.MnFileExport,
				this.menuItem2,
				this.MnFilePrintPreview,
				this.MnFilePrint,
				this.menuItem5,
				this.MnFileExit});
			this.MnFile.Text = "File";
			// 
			// MnFileConnect
			// 
			this.MnFileConnect.Index = 0;
			this.MnFileConnect.Text = "Connect to WSN...";
			this.MnFileConnect.Click += new System.EventHandler(this.MnFileConnect_Click);
			// 
			// menuItem23
			// 
			this.menuItem23.Index = 1;
			this.menuItem23.Text = "-";
			// 
			// menuItem22
			// 
			this.menuItem22.Index = 2;
			this.menuItem22.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem24});
			this.menuItem22.Text = "Import";
			// 
			// menuItem24
			// 
			this.menuItem24.Index = 0;
			this.menuItem24.Text = "Import from SQL";
			this.menuItem24.Click += new System.EventHandler(this.ImportFile_Click);
			// 
			// MnFileExport
			// 
			this.MnFileExport.Index = 3;
			this.MnFileExport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem27,
				this.menuItem28,
				this.MnExportSpreadsheet,
				this.MnExportXML,
				this.MnExportFile});
			this.MnFileExport.Text = "Export";
			// 
			// menuItem27
			// 
			this.menuItem27.Index = 0;
			this.menuItem27.Text = "Export Database to SQL";
			this.menuItem27.Click += new System.EventHandler(this.ExportDb_Click);
			// 
			// menuItem28
			// 
			this.menuItem28.Index = 1;
			this.menuItem28.Text = "Export Table to SQL";
			this.menuItem28.Click += new System.EventHandler(this.ExportTable_Click);
			// 
			// MnExportSpreadsheet
			// 
			this.MnExportSpreadsheet.Index = 2;
			this.MnExportSpreadsheet.Text = "Export Table to Spreadsheet ...";
			this.MnExportSpreadsheet.Click += new System.EventHandler(this.MnExportSpreadsheet_Click);
			// 
			// MnExportXML
			// 
			this.MnExportXML.Index = 3;
			this.MnExportXML.Text = "Export Table to XML";
			this.MnExportXML.Click += new System.EventHandler(this.MnExportXML_Click);
			// 
			// MnExportFile
			// 
			this.MnExportFile.Index = 4;
			this.MnExportFile.Text = "Export Active Tab to JPEG";
			this.MnExportFile.Click += new System.EventHandler(this.MnExportFile_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 4;
			this.menuItem2.Text = "-";
			// 
			// MnFilePrintPreview
			// 
			this.MnFilePrintPreview.Index = 5;
			this.MnFilePrintPreview.Text = "Print Preview";
			this.MnFilePrintPreview.Click += new System.EventHandler(this.MnFilePrintPreview_Click);
			// 
			// MnFilePrint
			// 
			this.MnFilePrint.Index = 6;
			this.MnFilePrint.Text = "Print...";
			this.MnFilePrint.Click += new System.EventHandler(this.MnFilePrint_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 7;
			this.menuItem5.Text = "-";
			// 
			// MnFileExit
			// 
			this.MnFileExit.Index = 8;
			this.MnFileExit.Text = "Exit";
			this.MnFileExit.Click += new System.EventHandler(this.MnFileExit_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 1;
			this.menuItem11.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem12,
				this.menuItem13});
			this.menuItem11.Text = "Settings";
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 0;
			this.menuItem12.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem10,
				this.menuItem6,
				this.menuItem15});
			this.menuItem12.Text = "General";
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 0;
			this.menuItem10.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menufirst,
				this.menuall,
				this.menuunshow});
			this.menuItem10.Text = "Heartbeat ";
			// 
			// menufirst
			// 
			this.menufirst.Checked = true;
			this.menufirst.Index = 0;
			this.menufirst.Text = "Display First";
			this.menufirst.Click += new System.EventHandler(this.menufirst_Click);
			// 
			// menuall
			// 
			this.menuall.Index = 1;
			this.menuall.Text = "Display All";
			this.menuall.Click += new System.EventHandler(this.menuall_Click);
			// 
			// menuunshow
			// 
			this.menuunshow.Index = 2;
			this.menuunshow.Text = "Display None";
			this.menuunshow.Click += new System.EventHandler(this.menuItem11_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnToolbarSimple,
				this.MnToolbarModern,
				this.MnToolbarCartoon});
			this.menuItem6.Text = "Toolbar Style";
			// 
			// MnToolbarSimple
			// 
			this.MnToolbarSimple.Index = 0;
			this.MnToolbarSimple.Text = "Simple";
			this.MnToolbarSimple.Click += new System.EventHandler(this.MnToolbarSimple_Click);
			// 
			// MnToolbarModern
			// 
			this.MnToolbarModern.Checked = true;
			this.MnToolbarModern.Index = 1;
			this.MnToolbarModern.Text = "Modern";
			this.MnToolbarModern.Click += new System.EventHandler(this.MnToolbarModern_Click);
			// 
			// MnToolbarCartoon
			// 
			this.MnToolbarCartoon.Index = 2;
			this.MnToolbarCartoon.Text = "Cartoon";
			this.MnToolbarCartoon.Click += new System.EventHandler(this.MnToolbarCartoon_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 2;
			this.menuItem15.Text = "Playback Settings...";
			this.menuItem15.Click += new System.EventHandler(this.menuItem15_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 1;
			this.menuItem13.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem16,
				this.menuItem17});
			this.menuItem13.Text = "Node";
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 0;
			this.menuItem16.Text = "Health Status...";
			this.menuItem16.Click += new System.EventHandler(this.menuItem16_Click);
			// 
			// menuItem17
			// 
			this.menuItem17.Index = 1;
			this.menuItem17.Text = "Properties...";
			this.menuItem17.Click += new System.EventHandler(this.menuItem17_Click);
			// 
			// MnTools
			// 
			this.MnTools.Index = 2;
			this.MnTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnToolRefresh,
				this.menuItem14,
				this.MnToolNodeAdd,
				this.menuItem1,
				this.MnToolProgMote,
				this.MnWinAlerts,
				this.menuItem8,
				this.MnToolMDASupt,
				this.menuItem29,
				this.menuItem30});
			this.MnTools.Text = "Tools";
			// 
			// MnToolRefresh
			// 
			this.MnToolRefresh.Index = 0;
			this.MnToolRefresh.Text = "Refresh View";
			this.MnToolRefresh.Click += new System.EventHandler(this.MnToolRefresh_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 1;
			this.menuItem14.Text = "-";
			// 
			// MnToolNodeAdd
			// 
			this.MnToolNodeAdd.Index = 2;
			this.MnToolNodeAdd.Text = "Add Node...";
			this.MnToolNodeAdd.Click += new System.EventHandler(this.MnToolNodeAdd_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 3;
			this.menuItem1.Text = "-";
			// 
			// MnToolProgMote
			// 
			this.MnToolProgMote.Index = 4;
			this.MnToolProgMote.Text = "Program Mote...";
			this.MnToolProgMote.Click += new System.EventHandler(this.MnToolProgMote_Click);
			// 
			// MnWinAlerts
			// 
			this.MnWinAlerts.Index = 5;
			this.MnWinAlerts.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem4,
				this.menuItem7,
				this.MnAlertStatus});
			this.MnWinAlerts.Text = "Alerts";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 0;
			this.menuItem4.Text = "Alert Manager";
			this.menuItem4.Click += new System.EventHandler(this.MnWinAlerts_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 1;
			this.menuItem7.Text = "Alert Mail Configure";
			this.menuItem7.Click += new System.EventHandler(this.AlertMailConf);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 6;
			this.menuItem8.Text = "-";
			// 
			// MnToolMDASupt
			// 
			this.MnToolMDASupt.Index = 7;
			this.MnToolMDASupt.Text = "MDA Support...";
			this.MnToolMDASupt.Click += new System.EventHandler(this.MnToolMDASupt_Click);
			// 
			// menuItem29
			// 
			this.menuItem29.Index = 8;
			this.menuItem29.Text = "-";
			// 
			// menuItem30
			// 
			this.menuItem30.Index = 9;
			this.menuItem30.Text = "Reset Database";
			this.menuItem30.Click += new System.EventHandler(this.ResetDB_Click);
			// 
			// MnUnit
			// 
			this.MnUnit.Index = 3;
			this.MnUnit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnUnitTemp,
				this.MnUnitPress,
				this.MnUnitAccel,
				this.MnUnitVoltage,
				this.MnUnitLightC,
				this.MnUnitLight,
				this.MnUnitSpeed,
				this.MnUnitHumidity,
				this.MnUnitEcho10,
				this.MnUnitEcho20,
				this.MnUnitMagnetometer,
				this.MnUnitQuality,
				this.MnUnitPathcost,
				this.MnUnitPowersum,
				this.MnUnitHealth,
				this.MnUnitBattery,
				this.MnUnitPhotoC});
			this.MnUnit.Text = "Units";
			// 
			// MnUnitTemp
			// 
			this.MnUnitTemp.Index = 0;
			this.MnUnitTemp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnUnitTempC,
				this.MnUnitTempF,
				this.MnUnitTempK,
				this.MnUnitTempRaw});
			this.MnUnitTemp.Text = "Temperature";
			// 
			// MnUnitTempC
			// 
			this.MnUnitTempC.Checked = true;
			this.MnUnitTempC.Index = 0;
			this.MnUnitTempC.Text = "Celsius (C)";
			this.MnUnitTempC.Click += new System.EventHandler(this.MnUnitTempC_Click);
			// 
			// MnUnitTempF
			// 
			this.MnUnitTempF.Index = 1;
			this.MnUnitTempF.Text = "Fahrenheit (F)";
			this.MnUnitTempF.Click += new System.EventHandler(this.MnUnitTempF_Click);
			// 
			// MnUnitTempK
			// 
			this.MnUnitTempK.Index = 2;
			this.MnUnitTempK.Text = "Kelvin (K)";
			this.MnUnitTempK.Click += new System.EventHandler(this.MnUnitTempK_Click);
			// 
			// MnUnitTempRaw
			// 
			this.MnUnitTempRaw.Index = 3;
			this.MnUnitTempRaw.Text = "Raw Units";
			this.MnUnitTempRaw.Click += new System.EventHandler(this.MnUnitTempRaw_Click);
			// 
			// MnUnitPress
			// 
			this.MnUnitPress.Index = 1;
			this.MnUnitPress.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnUnitPressAtm,
				this.MnUnitPressBar,
				this.MnUnitPressPa,
				this.MnUnitPressTorr,
				this.MnUnitPressPsi,
				this.MnUnitPressRaw});
			this.MnUnitPress.Text = "Pressure";
			// 
			// MnUnitPressAtm
			// 
			this.MnUnitPressAtm.Index = 0;
			this.MnUnitPressAtm.Text = "Atmosphere (atm)";
			this.MnUnitPressAtm.Click += new System.EventHandler(this.MnUnitPressAtm_Click);
			// 
			// MnUnitPressBar
			// 
			this.MnUnitPressBar.Checked = true;
			this.MnUnitPressBar.Index = 1;
			this.MnUnitPressBar.Text = "Millibar (mbar)";
			this.MnUnitPressBar.Click += new System.EventHandler(this.MnUnitPressBar_Click);
			// 
			// MnUnitPressPa
			// 
			this.MnUnitPressPa.Index = 2;
			this.MnUnitPressPa.Text = "Pascal (Pa)";
			this.MnUnitPressPa.Click += new System.EventHandler(this.MnUnitPressPa_Click);
			// 
			// MnUnitPressTorr
			// 
			this.MnUnitPressTorr.Index = 3;
			this.MnUnitPressTorr.Text = "mm Hg (torr)";
			this.MnUnitPressTorr.Click += new System.EventHandler(this.MnUnitPressTorr_Click);
			// 
			// MnUnitPressPsi
			// 
			this.MnUnitPressPsi.Index = 4;
			this.MnUnitPressPsi.Text = "Pounds per square inch (psi)";
			this.MnUnitPressPsi.Click += new System.EventHandler(this.MnUnitPressPsi_Click);
			// 
			// MnUnitPressRaw
			// 
			this.MnUnitPressRaw.Index = 5;
			this.MnUnitPressRaw.Text = "Raw Units";
			this.MnUnitPressRaw.Click += new System.EventHandler(this.MnUnitPressRaw_Click);
			// 
			// MnUnitAccel
			// 
			this.MnUnitAccel.Index = 2;
			this.MnUnitAccel.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnUnitAccelMpss,
				this.MnUnitAccelG,
				this.MnUnitAccelRaw});
			this.MnUnitAccel.Text = "Acceleration";
			// 
			// MnUnitAccelMpss
			// 
			this.MnUnitAccelMpss.Checked = true;
			this.MnUnitAccelMpss.Index = 0;
			this.MnUnitAccelMpss.Text = "Meters per second squared (m/s^2)";
			this.MnUnitAccelMpss.Click += new System.EventHandler(this.MnUnitAccelMpss_Click);
			// 
			// MnUnitAccelG
			// 
			this.MnUnitAccelG.Index = 1;
			this.MnUnitAccelG.Text = "Relative gravity (g)";
			this.MnUnitAccelG.Click += new System.EventHandler(this.MnUnitAccelG_Click);
			// 
			// MnUnitAccelRaw
			// 
			this.MnUnitAccelRaw.Index = 2;
			this.MnUnitAccelRaw.Text = "Raw Units";
			this.MnUnitAccelRaw.Click += new System.EventHandler(this.MnUnitAccelRaw_Click);
			// 
			// MnUnitVoltage
			// 
			this.MnUnitVoltage.Index = 3;
			this.MnUnitVoltage.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnUnitVoltageScaled,
				this.MnUnitVoltageStd,
				this.MnUnitVoltageRaw});
			this.MnUnitVoltage.Text = "Voltage";
			// 
			// MnUnitVoltageScaled
			// 
			this.MnUnitVoltageScaled.Index = 0;
			this.MnUnitVoltageScaled.Text = "Scaled Units";
			this.MnUnitVoltageScaled.Click += new System.EventHandler(this.MnUnitVoltageScaled_Click);
			// 
			// MnUnitVoltageStd
			// 
			this.MnUnitVoltageStd.Checked = true;
			this.MnUnitVoltageStd.Index = 1;
			this.MnUnitVoltageStd.Text = "Voltage (V)";
			this.MnUnitVoltageStd.Click += new System.EventHandler(this.MnUnitVoltageStd_Click);
			// 
			// MnUnitVoltageRaw
			// 
			this.MnUnitVoltageRaw.Index = 2;
			this.MnUnitVoltageRaw.Text = "Raw Units";
			this.MnUnitVoltageRaw.Click += new System.EventHandler(this.MnUnitVoltageRaw_Click);
			// 
			// MnUnitLightC
			// 
			this.MnUnitLightC.Index = 4;
			this.MnUnitLightC.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnUnitLightCStd,
				this.MnUnitLightCRaw});
			this.MnUnitLightC.Text = "LightC (Taos)";
			// 
			// MnUnitLightCStd
			// 
			this.MnUnitLightCStd.Index = 0;
			this.MnUnitLightCStd.Text = "Lux";
			this.MnUnitLightCStd.Click += new System.EventHandler(this.MnUnitLightCStd_Click);
			// 
			// MnUnitLightCRaw
			// 
			this.MnUnitLightCRaw.Index = 1;
			this.MnUnitLightCRaw.Text = "Raw Units";
			this.MnUnitLightCRaw.Click += new System.EventHandler(this.MnUnitLightCRaw_Click);
			// 
			// MnUnitLight
			// 
			this.MnUnitLight.Index = 5;
			this.MnUnitLight.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnUnitLightRaw});
			this.MnUnitLight.Text = "Light";
			// 
			// MnUnitLightRaw
			// 
			this.MnUnitLightRaw.Index = 0;
			this.MnUnitLightRaw.Text = "Raw Units";
			this.MnUnitLightRaw.Click += new System.EventHandler(this.MnUnitLightRaw_Click);
			// 
			// MnUnitSpeed
			// 
			this.MnUnitSpeed.Index = 6;
			this.MnUnitSpeed.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnUnitSpeedStd,
				this.MnUnitSpeedRaw});
			this.MnUnitSpeed.Text = "Speed";
			// 
			// MnUnitSpeedStd
			// 
			this.MnUnitSpeedStd.Checked = true;
			this.MnUnitSpeedStd.Index = 0;
			this.MnUnitSpeedStd.Text = "Engineering Units";
			this.MnUnitSpeedStd.Click += new System.EventHandler(this.MnUnitSpeedStd_Click);
			// 
			// MnUnitSpeedRaw
			// 
			this.MnUnitSpeedRaw.Index = 1;
			this.MnUnitSpeedRaw.Text = "Raw Units";
			this.MnUnitSpeedRaw.Click += new System.EventHandler(this.MnUnitSpeedRaw_Click);
			// 
			// MnUnitHumidity
			// 
			this.MnUnitHumidity.Index = 7;
			this.MnUnitHumidity.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnUnitHumidityStd,
				this.MnUnitHumidityRaw});
			this.MnUnitHumidity.Text = "Humidity";
			// 
			// MnUnitHumidityStd
			// 
			this.MnUnitHumidityStd.Checked = true;
			this.MnUnitHumidityStd.Index = 0;
			this.MnUnitHumidityStd.Text = "Engineering Units";
			this.MnUnitHumidityStd.Click += new System.EventHandler(this.MnUnitHumidityStd_Click);
			// 
			// MnUnitHumidityRaw
			// 
			this.MnUnitHumidityRaw.Index = 1;
			this.MnUnitHumidityRaw.Text = "Raw Units";
			this.MnUnitHumidityRaw.Click += new System.EventHandler(this.MnUnitHumidityRaw_Click);
			// 
			// MnUnitEcho10
			// 
			this.MnUnitEcho10.Index = 8;
			this.MnUnitEcho10.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnUnitEcho10Std,
				this.MnUnitEcho10Raw});
			this.MnUnitEcho10.Text = "Echo10";
			// 
			// MnUnitEcho10Std
			// 
			this.MnUnitEcho10Std.Checked = true;
			this.MnUnitEcho10Std.Index = 0;
			this.MnUnitEcho10Std.Text = "Engineering Units";
			this.MnUnitEcho10Std.Click += new System.EventHandler(this.MnUnitEcho10Std_Click);
			// 
			// MnUnitEcho10Raw
			// 
			this.MnUnitEcho10Raw.Index = 1;
			this.MnUnitEcho10Raw.Text = "Raw Units";
			this.MnUnitEcho10Raw.Click += new System.EventHandler(this.MnUnitEcho10Raw_Click);
			// 
			// MnUnitEcho20
			// 
			this.MnUnitEcho20.Index = 9;
			this.MnUnitEcho20.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnUnitEcho20Std,
				this.MnUnitEcho20Raw});
			this.MnUnitEcho20.Text = "Echo20";
			// 
			// MnUnitEcho20Std
			// 
			this.MnUnitEcho20Std.Checked = true;
			this.MnUnitEcho20Std.Index = 0;
			this.MnUnitEcho20Std.Text = "Engineering Units";
			this.MnUnitEcho20Std.Click += new System.EventHandler(this.MnUnitEcho20Std_Click);
			// 
			// MnUnitEcho20Raw
			// 
			this.MnUnitEcho20Raw.Index = 1;
			this.MnUnitEcho20Raw.Text = "Raw Units";
			this.MnUnitEcho20Raw.Click += new System.EventHandler(this.MnUnitEcho20Raw_Click);
			// 
			// MnUnitMagnetometer
			// 
			this.MnUnitMagnetometer.Index = 10;
			this.MnUnitMagnetometer.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnUnitMagnetometerStd,
				this.MnUnitMagnetometerRaw});
			this.MnUnitMagnetometer.Text = "Magnetometer";
			// 
			// MnUnitMagnetometerStd
			// 
			this.MnUnitMagnetometerStd.Checked = true;
			this.MnUnitMagnetometerStd.Index = 0;
			this.MnUnitMagnetometerStd.Text = "mgauss";
			this.MnUnitMagnetometerStd.Click += new System.EventHandler(this.MnUnitMagnetometerStd_Click);
			// 
			// MnUnitMagnetometerRaw
			// 
			this.MnUnitMagnetometerRaw.Index = 1;
			this.MnUnitMagnetometerRaw.Text = "Raw Units";
			this.MnUnitMagnetometerRaw.Click += new System.EventHandler(this.MnUnitMagnetometerRaw_Click);
			// 
			// MnUnitQuality
			// 
			this.MnUnitQuality.Index = 11;
			this.MnUnitQuality.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnUnitQualityStd,
				this.MnUnitQualityRaw});
			this.MnUnitQuality.Text = "Quality";
			// 
			// MnUnitQualityStd
			// 
			this.MnUnitQualityStd.Checked = true;
			this.MnUnitQualityStd.Index = 0;
			this.MnUnitQualityStd.Text = "Engineering Units ";
			this.MnUnitQualityStd.Click += new System.EventHandler(this.MnUnitQualityStd_Click);
			// 
			// MnUnitQualityRaw
			// 
			this.MnUnitQualityRaw.Index = 1;
			this.MnUnitQualityRaw.Text = "raw units";
			this.MnUnitQualityRaw.Click += new System.EventHandler(this.MnUnitQualityRaw_Click);
			// 
			// MnUnitPathcost
			// 
			this.MnUnitPathcost.Index = 12;
			this.MnUnitPathcost.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnUnitPathcostStd,
				this.MnUnitPathcostRaw});
			this.MnUnitPathcost.Text = "Path Cost";
			// 
			// MnUnitPathcostStd
			// 
			this.MnUnitPathcostStd.Checked = true;
			this.MnUnitPathcostStd.Index = 0;
			this.MnUnitPathcostStd.Text = "node path cost";
			this.MnUnitPathcostStd.Click += new System.EventHandler(this.MnUnitPathcostStd_Click);
			// 
			// MnUnitPathcostRaw
			// 
			this.MnUnitPathcostRaw.Index = 1;
			this.MnUnitPathcostRaw.Text = "parent path cost";
			this.MnUnitPathcostRaw.Click += new System.EventHandler(this.MnUnitPathcostRaw_Click);
			// 
			// MnUnitPowersum
			// 
			this.MnUnitPowersum.Index = 13;
			this.MnUnitPowersum.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnUnitPowsumStd,
				this.MnUnitPowsumRaw});
			this.MnUnitPowersum.Text = "Power Sum";
			// 
			// MnUnitPowsumStd
			// 
			this.MnUnitPowsumStd.Checked = true;
			this.MnUnitPowsumStd.Index = 0;
			this.MnUnitPowsumStd.Text = "Engineering Units";
			this.MnUnitPowsumStd.Click += new System.EventHandler(this.MnUnitPowersumStd_Click);
			// 
			// MnUnitPowsumRaw
			// 
			this.MnUnitPowsumRaw.Index = 1;
			this.MnUnitPowsumRaw.Text = "Raw Units";
			this.MnUnitPowsumRaw.Click += new System.EventHandler(this.MnUnitPowersum_Click);
			// 
			// MnUnitHealth
			// 
			this.MnUnitHealth.Index = 14;
			this.MnUnitHealth.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnUnitHealthStd,
				this.MnUnitHealthSent,
				this.MnUnitHealthNode,
				this.MnUnitHealthRaw});
			this.MnUnitHealth.Text = "Health Packet";
			// 
			// MnUnitHealthStd
			// 
			this.MnUnitHealthStd.Index = 0;
			this.MnUnitHealthStd.Text = "% All Packets";
			this.MnUnitHealthStd.Click += new System.EventHandler(this.MnUnitHealthStd_Click);
			// 
			// MnUnitHealthSent
			// 
			this.MnUnitHealthSent.Index = 1;
			this.MnUnitHealthSent.Text = "% Sent Packets";
			this.MnUnitHealthSent.Click += new System.EventHandler(this.MnUnitHealthSent_Click);
			// 
			// MnUnitHealthNode
			// 
			this.MnUnitHealthNode.Index = 2;
			this.MnUnitHealthNode.Text = "% Node Packets";
			this.MnUnitHealthNode.Click += new System.EventHandler(this.MnUnitHealthNode_Click);
			// 
			// MnUnitHealthRaw
			// 
			this.MnUnitHealthRaw.Index = 3;
			this.MnUnitHealthRaw.Text = "Raw Units";
			this.MnUnitHealthRaw.Click += new System.EventHandler(this.MnUnitHealthRaw_Click);
			// 
			// MnUnitBattery
			// 
			this.MnUnitBattery.Index = 15;
			this.MnUnitBattery.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnUnitBatteryStd,
				this.MnUnitBatteryRaw});
			this.MnUnitBattery.Text = "Battery";
			// 
			// MnUnitBatteryStd
			// 
			this.MnUnitBatteryStd.Checked = true;
			this.MnUnitBatteryStd.Index = 0;
			this.MnUnitBatteryStd.Text = "Voltage";
			this.MnUnitBatteryStd.Click += new System.EventHandler(this.MnUnitBatteryStd_Click);
			// 
			// MnUnitBatteryRaw
			// 
			this.MnUnitBatteryRaw.Index = 1;
			this.MnUnitBatteryRaw.Text = "Raw Units";
			this.MnUnitBatteryRaw.Click += new System.EventHandler(this.MnUnitBatteryRaw_Click);
			// 
			// MnUnitPhotoC
			// 
			this.MnUnitPhotoC.Index = 16;
			this.MnUnitPhotoC.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnUnitPhotoCStd,
				this.MnUnitPhotoCRaw});
			this.MnUnitPhotoC.Text = "PhotoC";
			// 
			// MnUnitPhotoCStd
			// 
			this.MnUnitPhotoCStd.Checked = true;
			this.MnUnitPhotoCStd.Index = 0;
			this.MnUnitPhotoCStd.Text = "Engineering Units";
			this.MnUnitPhotoCStd.Click += new System.EventHandler(this.MnUnitPhotoCStd_Click);
			// 
			// MnUnitPhotoCRaw
			// 
			this.MnUnitPhotoCRaw.Index = 1;
			this.MnUnitPhotoCRaw.Text = "Raw Units";
			this.MnUnitPhotoCRaw.Click += new System.EventHandler(this.MnUnitPhotoCRaw_Click);
			// 
			// MnHelp
			// 
			this.MnHelp.Index = 4;
			this.MnHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnHelpMoteViewHelp,
				this.MnHelpSupport,
				this.MnHelpUpdates,
				this.menuItem42,
				this.MnHelpAbout});
			this.MnHelp.Text = "Help";
			// 
			// MnHelpMoteViewHelp
			// 
			this.MnHelpMoteViewHelp.Index = 0;
			this.MnHelpMoteViewHelp.Text = "User's Manual";
			this.MnHelpMoteViewHelp.Click += new System.EventHandler(this.MnHelpMoteViewHelp_Click);
			// 
			// MnHelpSupport
			// 
			this.MnHelpSupport.Index = 1;
			this.MnHelpSupport.Text = "Support";
			this.MnHelpSupport.Click += new System.EventHandler(this.MnHelpSupport_Click);
			// 
			// MnHelpUpdates
			// 
			this.MnHelpUpdates.Index = 2;
			this.MnHelpUpdates.Text = "Check for Updates";
			this.MnHelpUpdates.Click += new System.EventHandler(this.MnHelpUpdates_Click);
			// 
			// menuItem42
			// 
			this.menuItem42.Index = 3;
			this.menuItem42.Text = "-";
			// 
			// MnHelpAbout
			// 
			this.MnHelpAbout.Index = 4;
			this.MnHelpAbout.Text = "About";
			this.MnHelpAbout.Click += new System.EventHandler(this.MnHelpAbout_Click);
			// 
			// PanelTools
			// 
			this.PanelTools.Controls.Add(this.rdoGwStop);
			this.PanelTools.Controls.Add(this.rdoGwStart);
			this.PanelTools.Controls.Add(this.CheckBoxLive);
			this.PanelTools.Controls.Add(this.ToolBar1);
			this.PanelTools.Dock = System.Windows.Forms.DockStyle.Top;
			this.PanelTools.Location = new System.Drawing.Point(0, 0);
			this.PanelTools.Name = "PanelTools";
			this.PanelTools.Size = new System.Drawing.Size(611, 40);
			this.PanelTools.TabIndex = 8;
			// 
			// rdoGwStop
			// 
			this.rdoGwStop.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdoGwStop.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdoGwStop.Checked = true;
			this.rdoGwStop.ImageIndex = 9;
			this.rdoGwStop.ImageList = this.imageList2;
			this.rdoGwStop.Location = new System.Drawing.Point(447, 2);
			this.rdoGwStop.Name = "rdoGwStop";
			this.rdoGwStop.Size = new System.Drawing.Size(40, 36);
			this.rdoGwStop.TabIndex = 5;
			this.rdoGwStop.TabStop = true;
			this.toolTip1.SetToolTip(this.rdoGwStop, "Stop XServe");
			this.rdoGwStop.Click += new System.EventHandler(this.rdoGwStop_Click);
			this.rdoGwStop.CheckedChanged += new System.EventHandler(this.rdoGwStop_CheckedChanged);
			// 
			// imageList2
			// 
			this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList2.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// rdoGwStart
			// 
			this.rdoGwStart.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdoGwStart.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdoGwStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.rdoGwStart.ImageIndex = 12;
			this.rdoGwStart.ImageList = this.imageList2;
			this.rdoGwStart.Location = new System.Drawing.Point(488, 2);
			this.rdoGwStart.Name = "rdoGwStart";
			this.rdoGwStart.Size = new System.Drawing.Size(40, 36);
			this.rdoGwStart.TabIndex = 4;
			this.toolTip1.SetToolTip(this.rdoGwStart, "Start XServe");
			this.rdoGwStart.Click += new System.EventHandler(this.rdoGwStart_Click);
			this.rdoGwStart.CheckedChanged += new System.EventHandler(this.rdoGwStart_CheckedChanged);
			// 
			// CheckBoxLive
			// 
			this.CheckBoxLive.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CheckBoxLive.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CheckBoxLive.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CheckBoxLive.ForeColor = System.Drawing.Color.DarkGreen;
			this.CheckBoxLive.Location = new System.Drawing.Point(512, 8);
			this.CheckBoxLive.Name = "CheckBoxLive";
			this.CheckBoxLive.Size = new System.Drawing.Size(72, 16);
			this.CheckBoxLive.TabIndex = 3;
			this.CheckBoxLive.Text = "LIVE";
			this.CheckBoxLive.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip1.SetToolTip(this.CheckBoxLive, "Connect MoteView to XServe real-time data stream");
			this.CheckBoxLive.Click += new System.EventHandler(this.CheckBoxLive_Click);
			this.CheckBoxLive.CheckedChanged += new System.EventHandler(this.CheckBoxLive_CheckedChanged);
			// 
			// ToolBar1
			// 
			this.ToolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.ToolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.toolConnect,
				this.toolSeparator1,
				this.toolProgMote,
				this.toolAlertMgr,
				this.toolMDASupt,
				this.toolSeparator2,
				this.toolExport,
				this.toolPrint,
				this.toolPreview,
				this.toolSeparator3,
				this.toolRefresh,
				this.toolHelp,
				this.toolSeparator4});
			this.ToolBar1.ButtonSize = new System.Drawing.Size(36, 36);
			this.ToolBar1.Divider = false;
			this.ToolBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ToolBar1.DropDownArrows = true;
			this.ToolBar1.ImageList = this.imageList2;
			this.ToolBar1.Location = new System.Drawing.Point(0, 0);
			this.ToolBar1.Name = "ToolBar1";
			this.ToolBar1.ShowToolTips = true;
			this.ToolBar1.Size = new System.Drawing.Size(611, 42);
			this.ToolBar1.TabIndex = 0;
			this.ToolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.ToolBar1_ButtonClick);
			// 
			// toolConnect
			// 
			this.toolConnect.ImageIndex = 0;
			this.toolConnect.ToolTipText = "Connect to WSN";
			// 
			// toolSeparator1
			// 
			this.toolSeparator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolProgMote
			// 
			this.toolProgMote.ImageIndex = 1;
			this.toolProgMote.ToolTipText = "Program Mote";
			// 
			// toolAlertMgr
			// 
			this.toolAlertMgr.ImageIndex = 2;
			this.toolAlertMgr.ToolTipText = "Alerts Manager";
			// 
			// toolMDASupt
			// 
			this.toolMDASupt.ImageIndex = 3;
			this.toolMDASupt.ToolTipText = "MDA Configuration";
			// 
			// toolSeparator2
			// 
			this.toolSeparator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolExport
			// 
			this.toolExport.ImageIndex = 4;
			this.toolExport.ToolTipText = "Export to Spreadsheet";
			// 
			// toolPrint
			// 
			this.toolPrint.ImageIndex = 5;
			this.toolPrint.ToolTipText = "Print";
			// 
			// toolPreview
			// 
			this.toolPreview.ImageIndex = 6;
			this.toolPreview.ToolTipText = "Print Preview";
			// 
			// toolSeparator3
			// 
			this.toolSeparator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolRefresh
			// 
			this.toolRefresh.ImageIndex = 7;
			this.toolRefresh.ToolTipText = "Refresh View";
			// 
			// toolHelp
			// 
			this.toolHelp.ImageIndex = 8;
			this.toolHelp.ToolTipText = "MoteView Help";
			// 
			// toolSeparator4
			// 
			this.toolSeparator4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageList3
			// 
			this.imageList3.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList3.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
			this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// contextMenuConnect
			// 
			this.contextMenuConnect.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MnConnectSampleData,
				this.MnConnectSampleHealth,
				this.menuItem9,
				this.MnConnectNodeHealth});
			// 
			// MnConnectSampleData
			// 
			this.MnConnectSampleData.Index = 0;
			this.MnConnectSampleData.Text = "localhost:task:sample sensor data";
			this.MnConnectSampleData.Click += new System.EventHandler(this.MnConnectSampleData_Click);
			// 
			// MnConnectSampleHealth
			// 
			this.MnConnectSampleHealth.Index = 1;
			this.MnConnectSampleHealth.Text = "localhost:task:sample node health";
			this.MnConnectSampleHealth.Click += new System.EventHandler(this.MnConnectSampleHealth_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 2;
			this.menuItem9.Text = "-";
			// 
			// MnConnectNodeHealth
			// 
			this.MnConnectNodeHealth.Index = 3;
			this.MnConnectNodeHealth.Text = "localhost:task:node health";
			this.MnConnectNodeHealth.Click += new System.EventHandler(this.MnConnectNodeHealth_Click);
			// 
			// dataGridGui1
			// 
			this.dataGridGui1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.dataGridGui1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridGui1.Location = new System.Drawing.Point(0, 0);
			this.dataGridGui1.Name = "dataGridGui1";
			this.dataGridGui1.Size = new System.Drawing.Size(404, 183);
			this.dataGridGui1.TabIndex = 0;
			// 
			// NodeList1
			// 
			this.NodeList1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NodeList1.Location = new System.Drawing.Point(0, 0);
			this.NodeList1.Name = "NodeList1";
			this.NodeList1.Size = new System.Drawing.Size(188, 252);
			this.NodeList1.TabIndex = 0;
			// 
			// PanelMsgs
			// 
			this.PanelMsgs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PanelMsgs.Controls.Add(this.tabControl2);
			this.PanelMsgs.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PanelMsgs.Location = new System.Drawing.Point(0, 302);
			this.PanelMsgs.Name = "PanelMsgs";
			this.PanelMsgs.Size = new System.Drawing.Size(611, 120);
			this.PanelMsgs.TabIndex = 9;
			// 
			// tabControl2
			// 
			this.tabControl2.Controls.Add(this.tabPage2);
			this.tabControl2.Controls.Add(this.tabPage3);
			this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl2.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabControl2.ItemSize = new System.Drawing.Size(100, 22);
			this.tabControl2.Location = new System.Drawing.Point(0, 0);
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.Size = new System.Drawing.Size(609, 118);
			this.tabControl2.TabIndex = 4;
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.SystemColors.ControlLight;
			this.tabPage2.Controls.Add(this.StatusWindow2);
			this.tabPage2.Location = new System.Drawing.Point(4, 26);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(601, 88);
			this.tabPage2.TabIndex = 0;
			this.tabPage2.Text = "Server Messages";
			// 
			// StatusWindow2
			// 
			this.StatusWindow2.BackColor = System.Drawing.SystemColors.ControlLight;
			this.StatusWindow2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.StatusWindow2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.StatusWindow2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.StatusWindow2.Location = new System.Drawing.Point(0, 0);
			this.StatusWindow2.Name = "StatusWindow2";
			this.StatusWindow2.Size = new System.Drawing.Size(601, 88);
			this.StatusWindow2.TabIndex = 1;
			this.StatusWindow2.Text = "";
			// 
			// tabPage3
			// 
			this.tabPage3.BackColor = System.Drawing.SystemColors.ControlLight;
			this.tabPage3.Controls.Add(this.StatusWindow1);
			this.tabPage3.Location = new System.Drawing.Point(4, 26);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(601, 88);
			this.tabPage3.TabIndex = 1;
			this.tabPage3.Text = "Error Messages";
			this.tabPage3.Visible = false;
			// 
			// StatusWindow1
			// 
			this.StatusWindow1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.StatusWindow1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.StatusWindow1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.StatusWindow1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.StatusWindow1.Location = new System.Drawing.Point(0, 0);
			this.StatusWindow1.Name = "StatusWindow1";
			this.StatusWindow1.Size = new System.Drawing.Size(601, 88);
			this.StatusWindow1.TabIndex = 3;
			this.StatusWindow1.Text = "";
			// 
			// statusBar1
			// 
			this.statusBar1.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.statusBar1.Location = new System.Drawing.Point(0, 422);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
				this.statusBarPanel1,
				this.statusBarPanel2,
				this.statusBarPanel3});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(611, 24);
			this.statusBar1.TabIndex = 5;
			this.statusBar1.Text = "statusBar1";
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel1.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanel1.Width = 198;
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel2.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanel2.Width = 198;
			// 
			// statusBarPanel3
			// 
			this.statusBarPanel3.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel3.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanel3.Width = 198;
			// 
			// PanelMain
			// 
			this.PanelMain.Controls.Add(this.PanelView);
			this.PanelMain.Controls.Add(this.SplitterNodeRight);
			this.PanelMain.Controls.Add(this.PanelNodes);
			this.PanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelMain.Location = new System.Drawing.Point(0, 40);
			this.PanelMain.Name = "PanelMain";
			this.PanelMain.Size = new System.Drawing.Size(611, 254);
			this.PanelMain.TabIndex = 10;
			// 
			// PanelView
			// 
			this.PanelView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PanelView.Controls.Add(this.PanelViewTabs);
			this.PanelView.Controls.Add(this.splitter1);
			this.PanelView.Controls.Add(this.PanelTimeBar);
			this.PanelView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelView.Location = new System.Drawing.Point(197, 0);
			this.PanelView.Name = "PanelView";
			this.PanelView.Size = new System.Drawing.Size(414, 254);
			this.PanelView.TabIndex = 6;
			// 
			// PanelViewTabs
			// 
			this.PanelViewTabs.Controls.Add(this.TabControl1);
			this.PanelViewTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelViewTabs.Location = new System.Drawing.Point(0, 0);
			this.PanelViewTabs.Name = "PanelViewTabs";
			this.PanelViewTabs.Size = new System.Drawing.Size(412, 213);
			this.PanelViewTabs.TabIndex = 8;
			// 
			// TabControl1
			// 
			this.TabControl1.Controls.Add(this.TabPage1);
			this.TabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TabControl1.ItemSize = new System.Drawing.Size(50, 22);
			this.TabControl1.Location = new System.Drawing.Point(0, 0);
			this.TabControl1.Name = "TabControl1";
			this.TabControl1.SelectedIndex = 0;
			this.TabControl1.ShowToolTips = true;
			this.TabControl1.Size = new System.Drawing.Size(412, 213);
			this.TabControl1.TabIndex = 2;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.TabPage1.Controls.Add(this.dataGridGui1);
			this.TabPage1.Location = new System.Drawing.Point(4, 26);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(404, 183);
			this.TabPage1.TabIndex = 2;
			this.TabPage1.Text = "Data";
			this.TabPage1.ToolTipText = "Show sensor and node data in a spreadsheet format";
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 213);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(412, 1);
			this.splitter1.TabIndex = 7;
			this.splitter1.TabStop = false;
			// 
			// PanelTimeBar
			// 
			this.PanelTimeBar.Controls.Add(this.PanelTimeBarScroll);
			this.PanelTimeBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PanelTimeBar.Location = new System.Drawing.Point(0, 214);
			this.PanelTimeBar.Name = "PanelTimeBar";
			this.PanelTimeBar.Size = new System.Drawing.Size(412, 38);
			this.PanelTimeBar.TabIndex = 6;
			// 
			// PanelTimeBarScroll
			// 
			this.PanelTimeBarScroll.Controls.Add(this.guiTimeBar1);
			this.PanelTimeBarScroll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelTimeBarScroll.Location = new System.Drawing.Point(0, 0);
			this.PanelTimeBarScroll.Name = "PanelTimeBarScroll";
			this.PanelTimeBarScroll.Size = new System.Drawing.Size(412, 38);
			this.PanelTimeBarScroll.TabIndex = 3;
			// 
			// guiTimeBar1
			// 
			this.guiTimeBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.guiTimeBar1.Location = new System.Drawing.Point(0, 0);
			this.guiTimeBar1.Maximum = 200;
			this.guiTimeBar1.Minimum = 0;
			this.guiTimeBar1.Name = "guiTimeBar1";
			this.guiTimeBar1.Size = new System.Drawing.Size(412, 38);
			this.guiTimeBar1.TabIndex = 0;
			this.guiTimeBar1.Value = 0;
			// 
			// SplitterNodeRight
			// 
			this.SplitterNodeRight.BackColor = System.Drawing.SystemColors.Control;
			this.SplitterNodeRight.Location = new System.Drawing.Point(190, 0);
			this.SplitterNodeRight.Name = "SplitterNodeRight";
			this.SplitterNodeRight.Size = new System.Drawing.Size(7, 254);
			this.SplitterNodeRight.TabIndex = 2;
			this.SplitterNodeRight.TabStop = false;
			// 
			// PanelNodes
			// 
			this.PanelNodes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PanelNodes.Controls.Add(this.NodeList1);
			this.PanelNodes.Dock = System.Windows.Forms.DockStyle.Left;
			this.PanelNodes.Location = new System.Drawing.Point(0, 0);
			this.PanelNodes.Name = "PanelNodes";
			this.PanelNodes.Size = new System.Drawing.Size(190, 254);
			this.PanelNodes.TabIndex = 1;
			// 
			// SplitterAboveLog
			// 
			this.SplitterAboveLog.BackColor = System.Drawing.SystemColors.Control;
			this.SplitterAboveLog.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.SplitterAboveLog.Location = new System.Drawing.Point(0, 294);
			this.SplitterAboveLog.Name = "SplitterAboveLog";
			this.SplitterAboveLog.Size = new System.Drawing.Size(611, 8);
			this.SplitterAboveLog.TabIndex = 11;
			this.SplitterAboveLog.TabStop = false;
			// 
			// timerUpdate
			// 
			this.timerUpdate.Interval = 2000;
			this.timerUpdate.SynchronizingObject = this;
			this.timerUpdate.Elapsed += new System.Timers.ElapsedEventHandler(this.timerUpdate_Elapsed);
			// 
			// printDocument1
			// 
			this.printDocument1.DocumentName = "MoteView";
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog1.Document = this.printDocument1;
			this.printPreviewDialog1.Enabled = true;
			this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
			this.printPreviewDialog1.Location = new System.Drawing.Point(258, 90);
			this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
			this.printPreviewDialog1.Visible = false;
			// 
			// printDialog1
			// 
			this.printDialog1.Document = this.printDocument1;
			// 
			// MnAlertStatus
			// 
			this.MnAlertStatus.Index = 2;
			this.MnAlertStatus.Text = "Alert Status";
			this.MnAlertStatus.Click += new System.EventHandler(this.MnAlertStatus_Click);
			// 
			// FormMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(611, 446);
			this.Controls.Add(this.PanelMain);
			this.Controls.Add(this.SplitterAboveLog);
			this.Controls.Add(this.PanelMsgs);
			this.Controls.Add(this.PanelTools);
			this.Controls.Add(this.statusBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.MainMenu1;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MoteView 2.0";
			this.PanelTools.ResumeLayout(false);
			this.PanelMsgs.ResumeLayout(false);
			this.tabControl2.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).EndInit();
			this.PanelMain.ResumeLayout(false);
			this.PanelView.ResumeLayout(false);
			this.PanelViewTabs.ResumeLayout(false);
			this.TabControl1.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.PanelTimeBar.ResumeLayout(false);
			this.PanelTimeBarScroll.ResumeLayout(false);
			this.PanelNodes.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.timerUpdate)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        #region MainEntryPoint
        /// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
         // The splash screen opens first. Both exception handlers are attached before the form is
         // created, and application settings load before Application.Run. Connection and plugin
         // settings load later, in OnLoad.
         System.Threading.Thread.CurrentThread.Name = "MoteView Form";
         
         //start up splash screen first
         SplashScreen.ShowSplashScreen();
         // The status text goes to the splash screen opened on the line above. Each loading stage
         // updates it until InitializeGUI closes the screen.
         SplashScreen.SetStatus("Initializing");
         AppDomain currentDomain = AppDomain.CurrentDomain;
         // Attached before the form is built, so unhandled exceptions from then on, on any thread,
         // reach this static handler and the error log.
         currentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
         // ThreadException receives exceptions thrown by UI event handlers once the message loop
         // runs. Menu handlers that have no try of their own depend on it.
         Application.ThreadException += new
             System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
         
         // The first use of Instance runs the FormMain constructor: InitializeComponent, the log
         // listeners, plugin loading and all event wiring.
         FormMain app = theMainForm.Instance;
         SplashScreen.SetStatus("Loading...");
         // Only application settings load here. Window-dependent work waits for OnLoad.
         app.Initialize();

			// Run shows the form. OnLoad then calls InitializeGUI, which finishes loading and
			// closes the splash screen.
			Application.Run(app);
		}


        public void Initialize()
        {
            SplashScreen.SetStatus("Loading application settings...");
            // Runs before Application.Run, so no window handle exists yet. Only settings are
            // loaded here.
            _appConfig.ConfigTreeLoad();

        }

        public void InitializeGUI()
        {
            SplashScreen.SetStatus("Loading connection settings...");
            // The connection settings must load before ConnectDb. Plugin settings load only after
            // the connection attempt, and the splash screen closes after the node list update.
            formConnWizard.ConfigTreeLoad();

            // Written to the boot log before ConnectDb starts, so the message comes ahead of
            // anything the attempt logs.
            theBootLog.AppendString("Connecting to database...");

            // The result of ConnectDb is not checked. Plugin settings and the node list load
            // whether or not the connection succeeded.
            formConnWizard.ConnectDb();

              SplashScreen.SetStatus("Loading plugin settings...");
                // Plugins are reached through theMainForm.Instance, the same object that Main
                // passed to Application.Run.
                foreach (IPluginViz plugin in theMainForm.Instance.vizPlugins.List.Values)
                {
                    plugin.ConfigTreeLoad();
                }

            // The node list updates after the plugins have their settings, and only then does the
            // splash screen close.
            this.NodeListUpdate();
            SplashScreen.CloseForm();

              

        }

        public void NodeListUpdate()
        {
            // Runs on the calling thread, unlike UpdateNodeList, which posts its work to the
            // list's thread.
            NodeList1.UpdateCheckedItems();
        }
        public void UpdateNodeList()
        {

          // Posts the rebuild to the node list's thread and returns at once. Callers such as
          // ForceRefresh therefore update the grid and plugins before the node list has redrawn.
          NodeList1.BeginInvoke(new ThreadedCall(NodeList1.nodelistInvoke));
        }

        public void ResetNodeList()
        {
            SplashScreen.SetStatus("Updating node list...");
            // Motes are reloaded from the database before the list is rebuilt from them.
            theMoteTable.Instance.Load();
            // Initialize rebuilds the items from the mote table that was reloaded on the line
            // above, so these two calls must stay in this order.
            NodeList1.Initialize();

            NodeList1.Invalidate();
            NodeList1.Refresh();
        }

        /// <summary>
        /// Target of FormMoteProperties.ChangeNodeList and of the mote table's NodeAdd event.
        /// Unlike ResetNodeList, it does not reload motes from the database first.
        /// </summary>
        public void ChangeNodeList()
        {

            // Invalidate followed by Refresh repaints the list at once, before ForceRefresh
            // updates the other views.
            NodeList1.Initialize();
            NodeList1.Invalidate();
            NodeList1.Refresh();
            // ForceRefresh also posts a node list update, so the list is refreshed a second time
            // once that posted call runs.
            ForceRefresh();
            
        }

        /// <summary>
        /// Used by the update timer, Add Node and ChangeNodeList. The grid is reread with
        /// LiveUpdate in every mode, whereas MnToolRefresh_Click skips the grid in live mode.
        /// </summary>
        public void ForceRefresh()
        {
           
            UpdateNodeList();
            dataGridGui1.LiveUpdate();

              /*plugin interface*/
            vizPlugins.ForceRefresh();
        }

        /*update time bar*/

        public void TimeBarUpdate()
        {

            // Takes the same node list and grid steps as ForceRefresh, but the plugins receive
            // TimeBarUpdate instead of ForceRefresh.
            UpdateNodeList();
            dataGridGui1.LiveUpdate();

            /*plugin interface*/
            vizPlugins.TimeBarUpdate();
        }

        public void ForceRefreshLive(DataSet dset)
        {
            // The grid uses LiveUpdateNew here rather than LiveUpdate, and it is updated before
            // the node list update is posted.
            dataGridGui1.LiveUpdateNew();
            UpdateNodeList();
              /*plugin interface*/
            vizPlugins.LiveUpdate();
        }

      #region Reset

        /*reset for update database or update main form*/
        public void ResetAll()
        {
            // Clears the state of the views only; the node list and the database are left alone.
            // ResetDB_Click calls this after emptying the mote table.
            dataGridGui1.ResetState();
            foreach (IPluginViz plugin in vizPlugins.List.Values)
            {
                plugin.ResetState();
            }
        }
      #endregion


        public void resetCheckBox()
        {
            // Setting Checked from code raises CheckedChanged, whose handler is empty, but not
            // Click. LiveMode and m_livemode therefore stay as they are.
            CheckBoxLive.Checked = false;
        }
        
        public void Reconnect()
        {
            // Nothing is reloaded while the connection manager reports the connection as not
            // valid.
            if (theOdbcManager.Instance.m_valid == false)
            {
                return;
            }
            
            // Order: node list, then sensor table, then menus from stored settings, then grid and
            // plugins. ToolbarInit replays the stored skin through the skin click handlers, which
            // write the same skin back to MVSettings.
            ResetNodeList();
            // The sensor table is initialized after the node list, so the grid and the plugins
            // initialized below both see the new data.
            theSensorTable.Instance.Initialize();
            
            UnitsMenuInit();
            HeartBeatMenuInit();
            ToolbarInit();
           
 
            dataGridGui1.Initialize();
            

            /*plugin interface*/
   
            foreach (IPluginViz plugin in vizPlugins.List.Values)
            {
                // Plugins are initialized last, after the grid has been rebuilt.
                plugin.Initialize();
            }
        }

        public void XserveShutdown()
        {
            // Stops the gateway without the GatewayDetect check that rdoGwStop_Click makes, and
            // leaves live mode as it is.
            formConnWizard.GatewayStop();
        }

        public void formRefresh()
        {
            // Only the plugin registered under the key Charts is refreshed.
            IPluginViz plugin = (IPluginViz)vizPlugins.List["Charts"];
            // When the lookup returns null, nothing is refreshed.
            if (plugin != null)
                plugin.ForceRefresh();

        }
        


        /// <summary>
        /// Can be called from any thread. Each text is posted to the UI thread with BeginInvoke and
        /// set later. Indexes 1 to 3 map to panels 0 to 2, and any other index is ignored.
        /// BeginInvoke needs the form's window handle, so a call made before the handle exists
        /// throws.
        /// </summary>
        public void drawStatusText(int panel, string str)
        {
            switch (panel)
            {
                // Example: drawStatusText(2, "Connected") posts drawStatusText2 with that text,
                // and when it runs it sets Panels[1].
                case 1:
                    {
                        ThreadedCallString workdel = new ThreadedCallString(drawStatusText1);
                        this.BeginInvoke(workdel, new object[] {str});
                        break;
                    }
                case 2:
                    {
                        ThreadedCallString workdel = new ThreadedCallString(drawStatusText2);
                        this.BeginInvoke(workdel, new object[] { str });
                        break;
                    }
                case 3:
                    {
                        ThreadedCallString workdel = new ThreadedCallString(drawStatusText3);
                        this.BeginInvoke(workdel, new object[] { str });
                        break;
                    }
                default:
                    break;
            }
        }

        /*Status Bars*/
        public void drawStatusText1(string s)
        {
            // Panels[0] is statusBarPanel1. All three panels use Spring sizing, so they share the
            // bar's width.
            this.statusBar1.Panels[0].Text = s;
        }

        public void drawStatusText2(string s)
        {
            this.statusBar1.Panels[1].Text = s;
        }

        public void drawStatusText3(string s)
        {
            this.statusBar1.Panels[2].Text = s;
        }

        /// <summary>
        /// Buttons are matched by reference. Separators and any button not listed here fall through
        /// without an action.
        /// </summary>
        private void ToolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            //Evaluate the Button property to determine which button was clicked.
            if (e.Button == toolConnect)
            {
                // The toolbar opens the connect wizard modally, while File > Connect opens it
                // modelessly.
                formConnWizard.ShowDialog();
            }
            else if (e.Button == toolProgMote)
            {
                    // The menu handlers reused here never read sender or e, so null is passed for
                    // both.
                    this.MnToolProgMote_Click(null, null);
            }
            else if (e.Button == toolAlertMgr)
            {
                // The alert manager opens modally, owned by this form, exactly as from the Alerts
                // menu.
                formAlerts.ShowDialog(this);
                formAlerts.BringToFront();
            }
            else if (e.Button == toolMDASupt)
            {
                // The toolbar opens the MDA dialog without first making the voltage unit and board
                // changes that the Tools > MDA Support item makes.
                formMDAConfig.ShowDialog();
            }
            else if (e.Button == toolExport)
            {
                // Opens the same formTableExport instance that File > Export > Spreadsheet uses.
                formTableExport.ShowDialog();
            }
            else if (e.Button == toolPrint)
            {
                // Print, preview, refresh and help reuse the menu handlers, so the selected tab
                // decides what gets printed.
                this.MnFilePrint_Click(null, null);
            }
            else if (e.Button == toolPreview)
            {
                //print preview

                this.MnFilePrintPreview_Click(null, null);
            }
            else if (e.Button == toolRefresh)
            {
                //force a refresh
                this.MnToolRefresh_Click(null, null);
            }
            else if (e.Button == toolHelp)
            {
                //help button
                this.MnHelpMoteViewHelp_Click(null, null);
            }

        }


		#endregion

        #region MainForm Units Menu Event Handlers


        /// <summary>
        /// Each group is cleared, then the item matching the type stored in Units is checked. A
        /// type with no case here leaves the whole group unchecked. Reconnect calls this so the
        /// menus follow whatever Units holds for the new connection.
        /// </summary>
        private void UnitsMenuInit()
        {
            // init temp unit menu
            this.MnUnitTemp_Clear();
            // Only TEMP_C, TEMP_F, TEMP_K and ALL_RAW have an item, so only those values leave a
            // temperature item checked.
            switch (Units.TempType)
            {
                case UnitType.TEMP_C:
                    this.MnUnitTempC.Checked = true;
                    break;
                case UnitType.TEMP_F:
                    this.MnUnitTempF.Checked = true;
                    break;
                case UnitType.TEMP_K:
                    this.MnUnitTempK.Checked = true;
                    break;
                case UnitType.ALL_RAW:
                    this.MnUnitTempRaw.Checked = true;
                    break;
            }

            // init press unit menu
            this.MnUnitPress_Clear();
            // The cases need not follow the menu order. Each one checks the item for its stored
            // type.
            switch (Units.PressType)
            {
                case UnitType.PRESS_ATM:
                    this.MnUnitPressAtm.Checked = true;
                    break;
                case UnitType.PRESS_MBAR:
                    this.MnUnitPressBar.Checked = true;
                    break;
                case UnitType.PRESS_PA:
                    this.MnUnitPressPa.Checked = true;
                    break;
                case UnitType.PRESS_PSI:
                    this.MnUnitPressPsi.Checked = true;
                    break;
                case UnitType.ALL_RAW:
                    this.MnUnitPressRaw.Checked = true;
                    break;
                case UnitType.PRESS_TORR:
                    this.MnUnitPressTorr.Checked = true;
                    break;
            }

            // init accel unit menu
            this.MnUnitAccel_Clear();
            switch (Units.AccelType)
            {
                case UnitType.ACCEL_MPS2:
                    this.MnUnitAccelMpss.Checked = true;
                    break;
                case UnitType.ACCEL_G:
                    this.MnUnitAccelG.Checked = true;
                    break;
                case UnitType.ALL_RAW:
                    this.MnUnitAccelRaw.Checked = true;
                    break;
            }


            // init voltage unit menu
            this.MnUnitVoltage_Clear();
            // ALL_SCALED selects Scaled Units, the first voltage item, which is the same choice
            // that MDA Support forces.
            switch (Units.VoltageType)
            {
                case UnitType.ALL_STD:
                    this.MnUnitVoltageStd.Checked = true;
                    break;
                case UnitType.ALL_RAW:
                    this.MnUnitVoltageRaw.Checked = true;
                    break;

                case UnitType.ALL_SCALED:
                    this.MnUnitVoltageScaled.Checked = true;
                    break;
            }
            
            
            // init light unit menu
            this.MnUnitLight_Clear();
            switch (Units.LightType)
            {
                // Both the raw type and the LED-scaled light type check the Light menu's single
                // item, Raw Units.
                case UnitType.ALL_RAW:
                case UnitType.ALL_STD:
                    this.MnUnitLightRaw.Checked = true;
                    break;
            }

            // init speed unit menu
            this.MnUnitSpeed_Clear();
            switch (Units.SpeedType)
            {
                case UnitType.ALL_STD:
                    this.MnUnitSpeedStd.Checked = true;
                    break;
                case UnitType.ALL_RAW:
                    this.MnUnitSpeedRaw.Checked = true;
                    break;
            }

            // init humidity unit menu
            this.MnUnitHumidity_Clear();
            switch (Units.HumidityType)
            {
                case UnitType.ALL_STD:
                    this.MnUnitHumidityStd.Checked = true;
                    break;
                case UnitType.ALL_RAW:
                    this.MnUnitHumidityRaw.Checked = true;
                    break;
            }

            // init echo10 unit menu
            this.MnUnitEcho10_Clear();
            switch (Units.Echo10Type)
            {
                case UnitType.ALL_STD:
                    this.MnUnitEcho10Std.Checked = true;
                    break;
                case UnitType.ALL_RAW:
                    this.MnUnitEcho10Raw.Checked = true;
                    break;
            }

            // init echo20 unit menu
            this.MnUnitEcho20_Clear();
            switch (Units.Echo20Type)
            {
                case UnitType.ALL_STD:
                    this.MnUnitEcho20Std.Checked = true;
                    break;
                case UnitType.ALL_RAW:
                    this.MnUnitEcho20Raw.Checked = true;
                    break;
            }

            // init magnetometer unit menu
            this.MnUnitMagnetometer_Clear();
            switch (Units.MagnetometerType)
            {
                case UnitType.ALL_STD:
                    this.MnUnitMagnetometerStd.Checked = true;
                    break;
                case UnitType.ALL_RAW:
                    this.MnUnitMagnetometerRaw.Checked = true;
                    break;
            }


            this.MnUnitQuality_Clear();
            switch(Units.QualityType)
            {
                case UnitType.ALL_STD:
                    this.MnUnitQualityStd.Checked = true;
                break;
                case UnitType.ALL_RAW:
                    this.MnUnitQualityRaw.Checked = true;
                break;
            }
            


            this.MnUnitPathcost_Clear();
            switch(Units.PathcostType)
            {
                case UnitType.ALL_STD:
                    this.MnUnitPathcostStd.Checked = true;
                break;
                case UnitType.ALL_RAW:
                    this.MnUnitPathcostRaw.Checked = true;
                break;
            }

            //healthpacket
            this.MnUnitHealthPacket_Clear();
            switch (Units.HealthPacketType)
            {
                case UnitType.ALL_STD:
                    this.MnUnitHealthStd.Checked = true;
                    break;
                case UnitType.ALL_RAW:
                    this.MnUnitHealthRaw.Checked = true;
                    break;
            }
            
            switch (Units.LightCType)
            {
                case UnitType.ALL_STD:
                    this.MnUnitLightCStd.Checked = true;
                    break;
                
                case UnitType.ALL_RAW:
                    this.MnUnitLightCRaw.Checked = true;
                    break;
            }

            // power sum, battery and photo C units
            this.MnUnitPowsumStd.Checked = (Units.PowsumType == UnitType.ALL_STD);
            // Like the line above, each pair assigns a comparison, which both sets and clears the
            // item, so no clear helper is needed. A type that matches neither value leaves both
            // items unchecked.
            this.MnUnitPowsumRaw.Checked = (Units.PowsumType == UnitType.ALL_RAW);
            this.MnUnitBatteryStd.Checked = (Units.BatteryType == UnitType.ALL_STD);
            this.MnUnitBatteryRaw.Checked = (Units.BatteryType == UnitType.ALL_RAW);
            this.MnUnitPhotoCStd.Checked = (Units.PhotoCType == UnitType.ALL_STD);
            this.MnUnitPhotoCRaw.Checked = (Units.PhotoCType == UnitType.ALL_RAW);
        }


        /// <summary>
        /// Called after every unit change. The alert form is told first, then the grid is rebuilt,
        /// then every plugin is redrawn in the new unit.
        /// </summary>
        private void MnUnitRefresh() 
        {
            theFormAlert.GetInstance().UnitPreferChanged();
            // The grid is rebuilt with Initialize rather than reloaded with LiveUpdate.
            dataGridGui1.Initialize();

              /*plugin interface*/
            foreach (IPluginViz plugin in vizPlugins.List.Values)
            {
                // Every plugin is redrawn, not only the one whose tab is visible.
                plugin.ForceRefresh();
            }
        }

        // magnetometer units
        private void MnUnitMagnetometer_Clear()
        {
            // Clear helpers only uncheck items and leave Units alone, so each caller sets the
            // stored type itself.
            this.MnUnitMagnetometerStd.Checked = false;
            this.MnUnitMagnetometerRaw.Checked = false;
        }

        private void MnUnitMagnetometerStd_Click(object sender, System.EventArgs e)
        {
            // Every unit handler keeps the same order: store the type in Units, clear the group,
            // check the chosen item, then refresh. The redraw therefore already sees the new type.
            Units.MagnetometerType = UnitType.ALL_STD;
            this.MnUnitMagnetometer_Clear();
            this.MnUnitMagnetometerStd.Checked = true;
            this.MnUnitRefresh();
        }

        private void MnUnitMagnetometerRaw_Click(object sender, System.EventArgs e)
        {
            Units.MagnetometerType = UnitType.ALL_RAW;
            this.MnUnitMagnetometer_Clear();
            this.MnUnitMagnetometerRaw.Checked = true;
            this.MnUnitRefresh();
        }

		// echo20 units 
		private void MnUnitEcho20_Clear()
		{
			this.MnUnitEcho20Std.Checked = false;
			this.MnUnitEcho20Raw.Checked = false;
		}

		private void MnUnitEcho20Std_Click(object sender, System.EventArgs e)
		{
			// Echo20 and Echo10 are independent groups, each with its own Units field and clear
			// helper.
			Units.Echo20Type = UnitType.ALL_STD;
			this.MnUnitEcho20_Clear();
			this.MnUnitEcho20Std.Checked = true;
            this.MnUnitRefresh();
		}

		private void MnUnitEcho20Raw_Click(object sender, System.EventArgs e)
		{
			Units.Echo20Type = UnitType.ALL_RAW;
			this.MnUnitEcho20_Clear();
			this.MnUnitEcho20Raw.Checked = true;
            this.MnUnitRefresh();
		}

		// echo10 units 
		private void MnUnitEcho10_Clear()
		{
			this.MnUnitEcho10Std.Checked = false;
			this.MnUnitEcho10Raw.Checked = false;
		}

		private void MnUnitEcho10Std_Click(object sender, System.EventArgs e)
		{
			Units.Echo10Type = UnitType.ALL_STD;
			this.MnUnitEcho10_Clear();
			this.MnUnitEcho10Std.Checked = true;
            this.MnUnitRefresh();
		}

		private void MnUnitEcho10Raw_Click(object sender, System.EventArgs e)
		{
			Units.Echo10Type = UnitType.ALL_RAW;
			this.MnUnitEcho10_Clear();
			this.MnUnitEcho10Raw.Checked = true;
            this.MnUnitRefresh();
		}

		// humidity units 
		private void MnUnitHumidity_Clear()
		{
			this.MnUnitHumidityStd.Checked = false;
			this.MnUnitHumidityRaw.Checked = false;
		}

		private void MnUnitHumidityStd_Click(object sender, System.EventArgs e)
		{
			Units.HumidityType = UnitType.ALL_STD;
			this.MnUnitHumidity_Clear();
			this.MnUnitHumidityStd.Checked = true;
            this.MnUnitRefresh();
		}

		private void MnUnitHumidityRaw_Click(object sender, System.EventArgs e)
		{
			Units.HumidityType = UnitType.ALL_RAW;
			this.MnUnitHumidity_Clear();
			this.MnUnitHumidityRaw.Checked = true;
            this.MnUnitRefresh();
		}

		// speed units 
		private void MnUnitSpeed_Clear()
		{
			this.MnUnitSpeedStd.Checked = false;
			this.MnUnitSpeedRaw.Checked = false;
		}

		private void MnUnitSpeedStd_Click(object sender, System.EventArgs e)
		{
			Units.SpeedType = UnitType.ALL_STD;
			this.MnUnitSpeed_Clear();
			this.MnUnitSpeedStd.Checked = true;
            this.MnUnitRefresh();
		}

		private void MnUnitSpeedRaw_Click(object sender, System.EventArgs e)
		{
			Units.SpeedType = UnitType.ALL_RAW;
			this.MnUnitSpeed_Clear();
			this.MnUnitSpeedRaw.Checked = true;
            this.MnUnitRefresh();
		}

		// light units 

		private void MnUnitLight_Clear()
		{
			this.MnUnitLightRaw.Checked = false;
		}

		/// <summary>
		/// Because this is the only item in its group, clearing and re-checking always leaves it
		/// checked. The click still redraws every view.
		/// </summary>
		private void MnUnitLightRaw_Click(object sender, System.EventArgs e)
		{

			Units.LightType = UnitType.ALL_RAW;
			this.MnUnitLight_Clear();
			this.MnUnitLightRaw.Checked = true;
            this.MnUnitRefresh();
		}

		

       
		// voltage units 
		private void MnUnitVoltage_Clear()
		{
			this.MnUnitVoltageStd.Checked = false;
            this.MnUnitVoltageRaw.Checked = false;
            
            // The scaled item is cleared as well, so the three voltage items stay mutually
            // exclusive.
            this.MnUnitVoltageScaled.Checked = false;
		}

        /// <summary>
        /// Stores the same ALL_SCALED value that MnToolMDASupt_Click sets before opening the MDA
        /// dialog.
        /// </summary>
        private void MnUnitVoltageScaled_Click(object sender, System.EventArgs e)
		{
			Units.VoltageType = UnitType.ALL_SCALED;
			this.MnUnitVoltage_Clear();
			this.MnUnitVoltageScaled.Checked = true;
            this.MnUnitRefresh();
		}

		private void MnUnitVoltageStd_Click(object sender, System.EventArgs e)
		{
			Units.VoltageType = UnitType.ALL_STD;
			this.MnUnitVoltage_Clear();
			this.MnUnitVoltageStd.Checked = true;
            this.MnUnitRefresh();
		}

        

		private void MnUnitVoltageRaw_Click(object sender, System.EventArgs e)
		{
			Units.VoltageType = UnitType.ALL_RAW;
			this.MnUnitVoltage_Clear();
			this.MnUnitVoltageRaw.Checked = true;
            this.MnUnitRefresh();
		}

		// temp units 
		private void MnUnitTemp_Clear()
		{
			// Clearing all four means exactly one temperature item is checked after any
			// temperature handler, whichever was checked before.
			this.MnUnitTempC.Checked = false;
			this.MnUnitTempF.Checked = false;
			this.MnUnitTempK.Checked = false;
			this.MnUnitTempRaw.Checked = false;
		}

		private void MnUnitTempF_Click(object sender, System.EventArgs e)
		{
			Units.TempType = UnitType.TEMP_F;
			MnUnitTemp_Clear();
			this.MnUnitTempF.Checked = true;
            this.MnUnitRefresh();
		}

		private void MnUnitTempC_Click(object sender, System.EventArgs e)
		{
			Units.TempType = UnitType.TEMP_C;
			MnUnitTemp_Clear();
			this.MnUnitTempC.Checked = true;
            this.MnUnitRefresh();
		}

		private void MnUnitTempK_Click(object sender, System.EventArgs e)
		{
			Units.TempType = UnitType.TEMP_K;
			MnUnitTemp_Clear();
			this.MnUnitTempK.Checked = true;
            this.MnUnitRefresh();
		}
		
		private void MnUnitTempRaw_Click(object sender, System.EventArgs e)
		{
			Units.TempType = UnitType.ALL_RAW;
			MnUnitTemp_Clear();
			this.MnUnitTempRaw.Checked = true;
            this.MnUnitRefresh();
		}

		// press units 
		private void MnUnitPress_Clear()
		{
			this.MnUnitPressAtm.Checked = false;
			this.MnUnitPressBar.Checked = false;
			this.MnUnitPressPa.Checked = false;
			this.MnUnitPressTorr.Checked = false;
			this.MnUnitPressPsi.Checked = false;
			this.MnUnitPressRaw.Checked = false;
		}

		private void MnUnitPressAtm_Click(object sender, System.EventArgs e)
		{
			Units.PressType = UnitType.PRESS_ATM;
			MnUnitPress_Clear();
			this.MnUnitPressAtm.Checked = true;
            this.MnUnitRefresh();
		}

		private void MnUnitPressBar_Click(object sender, System.EventArgs e)
		{
			// MnUnitPressBar is the Millibar (mbar) item and stores PRESS_MBAR.
			Units.PressType = UnitType.PRESS_MBAR;
			MnUnitPress_Clear();
			this.MnUnitPressBar.Checked = true;
            this.MnUnitRefresh();
		}

		private void MnUnitPressPa_Click(object sender, System.EventArgs e)
		{
			Units.PressType = UnitType.PRESS_PA;
			MnUnitPress_Clear();
			this.MnUnitPressPa.Checked = true;
            this.MnUnitRefresh();
		}

		private void MnUnitPressTorr_Click(object sender, System.EventArgs e)
		{
			Units.PressType = UnitType.PRESS_TORR;
			MnUnitPress_Clear();
			this.MnUnitPressTorr.Checked = true;
            this.MnUnitRefresh();
		}


		private void MnUnitPressPsi_Click(object sender, System.EventArgs e)
		{
			Units.PressType = UnitType.PRESS_PSI;
			MnUnitPress_Clear();
			this.MnUnitPressPsi.Checked = true;
            this.MnUnitRefresh();
		}
		
		private void MnUnitPressRaw_Click(object sender, System.EventArgs e)
		{
			Units.PressType = UnitType.ALL_RAW;
			MnUnitPress_Clear();
			this.MnUnitPressRaw.Checked = true;
            this.MnUnitRefresh();
		}



		
		// accel units
		private void MnUnitAccel_Clear()
		{
			this.MnUnitAccelMpss.Checked = false;
			this.MnUnitAccelG.Checked = false;
			this.MnUnitAccelRaw.Checked = false;
		}

		private void MnUnitAccelMpss_Click(object sender, System.EventArgs e)
		{
			// The metres per second squared item stores ACCEL_MPS2.
			Units.AccelType = UnitType.ACCEL_MPS2;
			MnUnitAccel_Clear();
			this.MnUnitAccelMpss.Checked = true;
            this.MnUnitRefresh();
		}

		private void MnUnitAccelG_Click(object sender, System.EventArgs e)
		{
			Units.AccelType = UnitType.ACCEL_G;
			MnUnitAccel_Clear();
			this.MnUnitAccelG.Checked = true;
            this.MnUnitRefresh();
		}
		
		private void MnUnitAccelRaw_Click(object sender, System.EventArgs e)
		{
			Units.AccelType = UnitType.ALL_RAW;
			MnUnitAccel_Clear();
			this.MnUnitAccelRaw.Checked = true;
            this.MnUnitRefresh();
		}



        //quality
       
        private void MnUnitQuality_Clear()
        {
            MnUnitQualityStd.Checked = false;
            MnUnitQualityRaw.Checked = false;
        }
        
        private void MnUnitQualityStd_Click(object sender, EventArgs e)
        {
            Units.QualityType = UnitType.ALL_STD;
            this.MnUnitQuality_Clear();
            this.MnUnitQualityStd.Checked = true;
            this.MnUnitRefresh();
        }

        private void MnUnitQualityRaw_Click(object sender, System.EventArgs e)
        {
            Units.QualityType = UnitType.ALL_RAW;
            this.MnUnitQuality_Clear();
            this.MnUnitQualityRaw.Checked = true;
            this.MnUnitRefresh();
        }


        //pathcost
        private void MnUnitPathcost_Clear()
        {
            MnUnitPathcostStd.Checked = false;
            MnUnitPathcostRaw.Checked = false;
        }
        
        private void MnUnitPathcostStd_Click(object sender, EventArgs e)
        {
            Units.PathcostType = UnitType.ALL_STD;
            this.MnUnitPathcost_Clear();
            this.MnUnitPathcostStd.Checked = true;
            this.MnUnitRefresh();
        }

        private void MnUnitPathcostRaw_Click(object sender, System.EventArgs e)
        {
            // In this group the Raw item is the one labelled parent path cost, and the Std item is
            // labelled node path cost.
            Units.PathcostType = UnitType.ALL_RAW;
            this.MnUnitPathcost_Clear();
            this.MnUnitPathcostRaw.Checked = true;
            this.MnUnitRefresh();
        }


        //battery voltage
        private void MnUnitBattery_Clear()
        {
            MnUnitBatteryStd.Checked = false;
            MnUnitBatteryRaw.Checked = false;
        }

        /// <summary>
        /// The Std item of the Battery group is the one labelled Voltage.
        /// </summary>
        private void MnUnitBatteryStd_Click(object sender, EventArgs e)
        {
            Units.BatteryType = UnitType.ALL_STD;
            this.MnUnitBattery_Clear();
            this.MnUnitBatteryStd.Checked = true;
            this.MnUnitRefresh();
        }

        private void MnUnitBatteryRaw_Click(object sender, System.EventArgs e)
        {
            Units.BatteryType = UnitType.ALL_RAW;
            this.MnUnitBattery_Clear();
            this.MnUnitBatteryRaw.Checked = true;
            this.MnUnitRefresh();
        }

        //powersum

        private void MnUnitPowersum_Clear()
        {
            MnUnitPowsumStd.Checked = false;
            MnUnitPowsumRaw.Checked = false;
        }

        /// <summary>
        /// Serves the Std item MnUnitPowsumStd. The handler and field name stems differ.
        /// </summary>
        private void MnUnitPowersumStd_Click(object sender, EventArgs e)
        {
            Units.PowsumType = UnitType.ALL_STD;
            this.MnUnitPowersum_Clear();
            this.MnUnitPowsumStd.Checked = true;
            this.MnUnitRefresh();
        }

        private void MnUnitPowersum_Click(object sender, System.EventArgs e)
        {
            // This handler belongs to the Raw Units item of Power Sum.
            Units.PowsumType = UnitType.ALL_RAW;
            this.MnUnitPowersum_Clear();
            this.MnUnitPowsumRaw.Checked = true;
            this.MnUnitRefresh();
        }


        //healthpacket
        public void MnUnitHealthPacket_Clear()
        {
            // The group has four items, including the Sent and Node percentages, so all four are
            // cleared to keep only one checked.
            MnUnitHealthStd.Checked = false;
            MnUnitHealthRaw.Checked = false;
            MnUnitHealthNode.Checked = false;
            MnUnitHealthSent.Checked = false;
        }
        
        private void MnUnitHealthStd_Click(object sender, EventArgs e)
        {
            // The % All Packets item stores ALL_STD.
            Units.HealthPacketType = UnitType.ALL_STD;
            this.MnUnitHealthPacket_Clear();
            this.MnUnitHealthStd.Checked = true;
            this.MnUnitRefresh();
        }

        private void MnUnitHealthNode_Click(object sender, EventArgs e)
        {
            // The % Node Packets item stores PKTS_NODE.
            Units.HealthPacketType = UnitType.PKTS_NODE;
            this.MnUnitHealthPacket_Clear();
            this.MnUnitHealthNode.Checked = true;
            this.MnUnitRefresh();
        }
        private void MnUnitHealthSent_Click(object sender, EventArgs e)
        {
            // The % Sent Packets item stores PKTS_SENT.
            Units.HealthPacketType = UnitType.PKTS_SENT;
            this.MnUnitHealthPacket_Clear();
            this.MnUnitHealthSent.Checked = true;
            this.MnUnitRefresh();
        }

        private void MnUnitHealthRaw_Click(object sender, System.EventArgs e)
        {
            Units.HealthPacketType = UnitType.ALL_RAW;
            this.MnUnitHealthPacket_Clear();
            this.MnUnitHealthRaw.Checked = true;
            this.MnUnitRefresh();
        }
        
        //PhotoC
        public void MnUnitPhotoC_Clear() 
        {
            MnUnitPhotoCStd.Checked = false;
            MnUnitPhotoCRaw.Checked = false;
        }

        public void MnUnitPhotoCStd_Click(object sender, System.EventArgs e)
        {
            Units.PhotoCType = UnitType.ALL_STD;
            this.MnUnitPhotoC_Clear();
            this.MnUnitPhotoCStd.Checked = true;
            this.MnUnitRefresh();
        }

        public void MnUnitPhotoCRaw_Click(object sender, System.EventArgs e)
        {
            Units.PhotoCType = UnitType.ALL_RAW;
            this.MnUnitPhotoC_Clear();
            this.MnUnitPhotoCRaw.Checked = true;
            this.MnUnitRefresh();
        }

        //LIGHTC
        public void MnUnitLightC_Clear()
        {
            MnUnitLightCStd.Checked = false;
            MnUnitLightCRaw.Checked = false;
        }

        private void MnUnitLightCStd_Click(object sender, System.EventArgs e)
        {
            // LightC (Taos) keeps its choice in Units.LightCType, separate from the LightType used
            // by the Light group.
            Units.LightCType = UnitType.ALL_STD;
            this.MnUnitLightC_Clear();
            this.MnUnitLightCStd.Checked = true;
            this.MnUnitRefresh();
        }

        private void MnUnitLightCRaw_Click(object sender, System.EventArgs e)
        {
            Units.LightCType = UnitType.ALL_RAW;
            this.MnUnitLightC_Clear(); 
            this.MnUnitLightCRaw.Checked = true;
            this.MnUnitRefresh();
        }


        #endregion


        #region MainForm File & Connect Menu Events

        private void MnFileConnect_Click(object sender, System.EventArgs e)
        {
            // Show returns at once, so the wizard stays open beside the main window.
            formConnWizard.Show();
         }





        private void MnFileLogData_Click(object sender, System.EventArgs e)
        {
            
        }

        #region Debugging Connect Methods

        private void MnConnectNodeHealth_Click(object sender, System.EventArgs e)
        {
				// Points the shared connection manager at a fixed local database and table, then
				// reloads every view through Reconnect.
				OdbcManager db = theOdbcManager.Instance;
				db.m_Driver = "{PostgreSQL}";
				db.m_Server = "localhost";
				db.m_Port = "5432";
				db.m_User = "tele";
				db.m_Password = "DB_PASSWORD";
				db.m_Database = "task";
				db.m_Table = "node_health";
				// The assignments alone do not reconnect anything. Reconnect reloads the views
				// only when the manager reports the connection as valid.
				this.Reconnect();
			
        }

        private void MnConnectSampleHealth_Click(object sender, System.EventArgs e)
        {
            OdbcManager db = theOdbcManager.Instance;
            db.m_Driver = "{PostgreSQL}";
            db.m_Server = "localhost";
            db.m_Port = "5432";
            db.m_User = "tele";
            db.m_Password = "DB_PASSWORD";

            db.m_Database = "task";
            // Uses the same fixed settings as the node health item; only the table name differs
            // among the three sample items.
            db.m_Table = "sample_nodeHealth";
            this.Reconnect();
			
        }

        private void MnConnectSampleData_Click(object sender, System.EventArgs e)
        {
				OdbcManager db = theOdbcManager.Instance;
				db.m_Driver = "{PostgreSQL}";
				db.m_Server = "localhost";
				db.m_Port = "5432";
				db.m_User = "tele";
				db.m_Password = "DB_PASSWORD";
				db.m_Database = "task";
				db.m_Table = "sample_mts300";
				this.Reconnect();
				
				
        }
        #endregion
        #endregion

        #region MainForm File Menu EventHandlers

        /*wraps a value as a single quoted command line argument*/
        private static string QuoteArg(string value)
        {
            // Wraps one value as a single argument the way the Microsoft C runtime parses a
            // command line. Backslashes stay literal unless a quote follows them, so they are
            // doubled only before a quote and at the end, where the closing quote follows. A null
            // value becomes an empty quoted argument.
            if (value == null)
                return "\"\"";

            StringBuilder sb = new StringBuilder("\"");
            int slashes = 0;
            // Backslashes are only counted here, because how many to write depends on the next
            // character. Example: a\"b becomes "a\\\"b", and C:\dir\ becomes "C:\dir\\".
            foreach (char ch in value)
            {
                if (ch == '\\')
                {
                    slashes++;
                }
                else if (ch == '"')
                {
                    // A run of n backslashes before a quote becomes 2n+1 backslashes, so the
                    // parser gives back n backslashes and a literal quote. One backslash then a
                    // quote is written as \\\".
                    sb.Append('\\', slashes * 2 + 1);
                    sb.Append('"');
                    slashes = 0;
                }
                else
                {
                    // A run of backslashes that no quote follows is written unchanged.
                    sb.Append('\\', slashes);
                    sb.Append(ch);
                    slashes = 0;
                }
            }
            // Trailing backslashes are doubled so the closing quote is not read as escaped.
            sb.Append('\\', slashes * 2);
            sb.Append('"');
            // Example: my file.sql becomes "my file.sql", so the space stays inside one argument;
            // an empty string becomes "".
            return sb.ToString();
        }


        private void ImportFile_Click(object sender, System.EventArgs e)
        {
            // A new dialog is made on each click. Its filter lists SQL files first and all files
            // second.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Filter = "SQL files (*.sql)|*.sql|All files (*.*)|*.*";
            String strpath = null;
            String olddir = System.IO.Directory.GetCurrentDirectory();
            // If the dialog is cancelled, strpath stays null and the method returns before
            // anything is disconnected.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                strpath = openFileDialog1.FileName;
            }

            if (strpath == null)
                return;



            // The file dialog can move the process working directory, so the directory saved
            // before it is put back. olddir is then reused to hold the tool path.
            Environment.CurrentDirectory = olddir;
            OdbcManager db = theOdbcManager.Instance;
            // The open connection is closed before the external tool runs. Nothing in this method
            // opens it again.
            if (db.m_connected == ConnectionState.Open)
            {
                db.Disconnect();
            }



            if (db.Server != "127.0.0.1" && db.Server != "localhost")
          {
              String title = "Warning";
              String warning;
              warning = " You are about to modify the postgres database on " + db.Server
              + ". Do you want to continue?";
              DialogResult result = MessageBox.Show(this, warning, title,
              MessageBoxButtons.YesNo, MessageBoxIcon.Warning); 
              if (result == DialogResult.No)
                  return;
          }




            //File Checking

            // Get the actual key.
            RegistryKey RK1 = Registry.LocalMachine.OpenSubKey("Software\\\\PostgreSQL\\\\Services");

            // The subkeys are tried in the order written, and the first one found supplies the
            // data directory. With neither present, the method logs an error and stops.
            RegistryKey RK2 = null;
            // Get sub keys.

            if (RK1 != null && (RK2 = RK1.OpenSubKey("pgsql-8.2")) != null)
          {
              olddir = (String)RK2.GetValue("Data Directory");
          }
            else if (RK1 != null && (RK2 = RK1.OpenSubKey("pgsql-8.0.0-rc1")) != null)
          {
              olddir = (String)RK2.GetValue("Data Directory");
          }
            else
          {
              theErrorLog.AppendString("No PostgreSQL is installed!");
              return;
          }


            // Drops the last six characters of the registered data directory and appends \bin, so
            // C:\pgsql\data\ becomes C:\pgsql\bin. The value must exist and be at least six
            // characters long, or this line throws before the try below.
            olddir = olddir.Substring(0, olddir.Length - 6) + "\\bin";

            // psql gets the user, the host and the database name, and -f runs the chosen file. The
            // host and the path go through QuoteArg, so spaces or quotes in them still make one
            // argument each.
            String arg = "-U tele -h " + QuoteArg(db.Server) + " task -f " + QuoteArg(strpath);

          try
          {
              ProcessCaller p = new ProcessCaller(this);
              p.FileName = olddir + "\\psql.exe";
              p.WorkingDirectory = olddir;
              p.Arguments = arg;
              

            // Both output streams go to the output log.
            p.StdErrReceived += new DataReceivedHandler(writeStreamInfo);
            p.StdOutReceived += new DataReceivedHandler(writeStreamInfo);
            // A finished import logs nothing, because processCompleted is empty. Only a cancelled
            // run writes a line.
            p.Completed += new EventHandler(processCompleted);
            p.Cancelled += new EventHandler(processCompletedOrCanceled);
            // The handlers are attached before Start, so they are in place when the process
            // begins.
            p.Start();
              
          }
          catch (Exception ex)
          {
              // Failures to set up or start the process are logged here. The tool's own errors
              // arrive through StdErrReceived.
              theErrorLog.Msg(ex);

          }

        }


        /// <summary>
        /// Dumps the whole task database to the chosen file with pg_dump, which runs from the bin
        /// directory derived from the registry.
        /// </summary>
        private void ExportDb_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "SQL file(*.sql)|*.sql";
            String strpath = null;
            String olddir = System.IO.Directory.GetCurrentDirectory();
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                strpath = saveFileDialog1.FileName;
            }

            if (strpath == null)
                return;



            Environment.CurrentDirectory = olddir;
            OdbcManager db = theOdbcManager.Instance;
            // Closes the connection as the import does, but no confirmation is asked for a remote
            // host before a dump.
            if (db.m_connected == ConnectionState.Open)
            {
                db.Disconnect();
            }

            
            // The trailing word is the database to dump and -f names the output file. The host and
            // the path are quoted by QuoteArg.
            String arg = "-U tele -h " + QuoteArg(db.Server) + " -f " + QuoteArg(strpath) + "  task ";

            // Get the actual key.

            RegistryKey RK1 = Registry.LocalMachine.OpenSubKey("Software\\\\PostgreSQL\\\\Services");

            RegistryKey RK2 = null;
            // Get sub keys.

            if (RK1 != null && (RK2 = RK1.OpenSubKey("pgsql-8.2")) != null)
          {
              olddir = (String)RK2.GetValue("Data Directory");
          }
            else if (RK1 != null && (RK2 = RK1.OpenSubKey("pgsql-8.0.0-rc1")) != null)
          {
              olddir = (String)RK2.GetValue("Data Directory");
          }
            else
          {
              theErrorLog.AppendString("No PostgreSQL is installed!");
              return;
          }


            // Same six-character trim as the import. The registered data directory must exist and
            // hold at least six characters.
            olddir = olddir.Substring(0, olddir.Length - 6) + "\\bin";

          try
          {
              ProcessCaller p = new ProcessCaller(this);
              p.FileName = olddir + "\\pg_dump.exe";
              p.WorkingDirectory = olddir;
              p.Arguments = arg;

            p.StdErrReceived += new DataReceivedHandler(writeStreamInfo);
            p.StdOutReceived += new DataReceivedHandler(writeStreamInfo);
            // Completion and cancellation share one handler, so either one writes a [MV] line to
            // the output log.
            p.Completed += new EventHandler(processCompletedOrCanceled);
            p.Cancelled += new EventHandler(processCompletedOrCanceled);
            p.Start();
              
          }
          catch (Exception ex)
          {
              theErrorLog.Msg(ex);

          }


        }

        private void ExportTable_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "SQL file(*.sql)|*.sql";
            String strpath = null;
            String olddir = System.IO.Directory.GetCurrentDirectory();
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                strpath = saveFileDialog1.FileName;
            }

            if (strpath == null)
                return;



            // The working directory is restored after the save dialog, as in the other SQL paths.
            Environment.CurrentDirectory = olddir;
            // Unlike the import and the database export, this path does not close the connection
            // before dumping.
            OdbcManager db = theOdbcManager.Instance;
            
            
            // -t limits the dump to the table currently selected in the connection manager.
            String arg = "-U tele -h " + QuoteArg(db.Server)
                + " -t "
                + QuoteArg(db.Table)
                + " -f " + QuoteArg(strpath) + " task";


            RegistryKey RK1 = Registry.LocalMachine.OpenSubKey("Software\\\\PostgreSQL\\\\Services");

            RegistryKey RK2 = null;
            // Get sub keys.

            if (RK1 != null && (RK2 = RK1.OpenSubKey("pgsql-8.2")) != null)
          {
              olddir = (String)RK2.GetValue("Data Directory");
          }
            else if (RK1 != null && (RK2 = RK1.OpenSubKey("pgsql-8.0.0-rc1")) != null)
          {
              olddir = (String)RK2.GetValue("Data Directory");
          }
            else
          {
              theErrorLog.AppendString("No PostgreSQL is installed!");
              return;
          }


            // Same six-character trim as the import. The registered data directory must exist and
            // hold at least six characters.
            olddir = olddir.Substring(0, olddir.Length - 6) + "\\bin";
           

          try
          {
              ProcessCaller p = new ProcessCaller(this);
              p.FileName = olddir + "\\pg_dump.exe";
              p.WorkingDirectory = olddir;
              p.Arguments = arg;

            p.StdErrReceived += new DataReceivedHandler(writeStreamInfo);
            p.StdOutReceived += new DataReceivedHandler(writeStreamInfo);
            p.Completed += new EventHandler(processCompletedOrCanceled);
            p.Cancelled += new EventHandler(processCompletedOrCanceled);
            p.Start();
              
          }
          catch (Exception ex)
          {
              theErrorLog.Msg(ex);

          }

        }
        #region Export XML & CSV

        /// <summary>
        /// RestoreDirectory makes the dialog put the working directory back itself, the effect the
        /// SQL paths get by resetting Environment.CurrentDirectory.
        /// </summary>
        private void MnExportXML_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The connection manager writes the XML file itself from the selected table.
                theOdbcManager.Instance.ExportXml(saveFileDialog1.FileName);
            }
        }

        //export spreadsheet button
        private void MnExportSpreadsheet_Click(object sender, System.EventArgs e)
        {

            formTableExport.ShowDialog();
        }
        //export jpeg button
        private void MnExportFile_Click(object sender, System.EventArgs e)
        {
            // The Command tab is rejected before the save dialog opens.
            if (TabControl1.SelectedTab.Text == "Command")
          {
              MessageBox.Show("A jpeg file cannot be exported for the Command tab. Please select another tab", "JPEG Export Failure", MessageBoxButtons.OK, MessageBoxIcon.Information);
              return;
          }
            

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            // The filter offers only .jpeg files.
            saveFileDialog1.Filter = "Jpeg file(*.jpeg)|*.jpeg";

            saveFileDialog1.RestoreDirectory = true;
            String strpath = null;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                strpath = saveFileDialog1.FileName;
            }

            if (strpath == null)
            {
                return;
            }

            // Tab 0 is the data grid. Every other tab is looked up in the plugin list by its
            // title, so a tab's title must equal its plugin's key.
            int tab = TabControl1.SelectedIndex;
            if (tab == 0)
            {
                // The grid renders its own image, and the method returns before the plugin lookup.
                dataGridGui1.SaveAsJpeg(strpath);
                return;
            }

                    /*plugin interface*/
            IPluginViz plugin = (IPluginViz)vizPlugins.List[TabControl1.SelectedTab.Text];
            plugin.SaveAsJpeg(strpath);

        }
#endregion

        private void MnFilePrintPreview_Click(object sender, System.EventArgs e)
        {

            // The preview renders printDocument1, so it runs printDocument1_PrintPage for the
            // selected tab, just as printing does.
            printPreviewDialog1.ShowDialog();
        }




        private void MnFilePrint_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Printing starts only on OK. The chosen printer settings apply to printDocument1
                // because printDialog1.Document points at it.
                if (DialogResult.OK == printDialog1.ShowDialog())
                {
                    printDocument1.Print();

                }
            }
            catch (Exception ex)
            {
                // Errors from the dialog or from printing are written to the error log instead of
                // propagating.
                theErrorLog.Msg(ex);

            }





        }

        

        private void MnFileExit_Click(object sender, System.EventArgs e)
        {
            // Close raises OnClosed, which stops the live stream and saves the application and
            // plugin settings.
            this.Close();
        }
        #endregion

        #region MainForm Help Menu Event Handlers

        private void MnHelpAbout_Click(object sender, System.EventArgs e)
        {
            formAbout help = new formAbout();
            // The build part drops the first four characters of the assembly version text, so
            // 2.0.1234.5678 shows as 1234.5678.
            help.label1.Text = " MoteView " + "\n" +
                    " Version " + AppVersion.MajorVersion + "." + AppVersion.MinorVersion + "." + AppVersion.ReleaseNumber + "\n" +
            " Revision: " + AppVersion.RevisionLetter + "\n" +
                " Build: " +
                Assembly.GetExecutingAssembly().GetName().Version.ToString().Substring(4);
                
            
			// The About form is created anew and shown modally on each click.
			help.ShowDialog();
			

        }
        private void MnHelpSupport_Click(object sender, System.EventArgs e)
        {
					string target = "http://www.support.example/Support/wSupportPortal.aspx";
					// The address is passed to Process.Start, which hands it to the shell to open.
					Process.Start(target);
        }
        private void MnHelpUpdates_Click(object sender, System.EventArgs e)
        {
            string target = "http://www.support.example/Support/wSoftwareDownloads.aspx";
            // Opened through the shell in the same way as the Support item.
            Process.Start(target);
        }
        private void MnHelpMoteViewHelp_Click(object sender, System.EventArgs e)
        {
            // The manual is opened by the shell under a relative name, so it is looked up in the
            // current directory. Any failure goes to the error log.
            string target = "MoteView_UserManual.pdf";

            try
            {
                Process.Start(target);
            }
            catch (Exception ex)
            {
                theErrorLog.Msg(ex);

            }
            
        }

        #endregion

        #region MainForm Tools Menu EventHandlers
        private void MnToolRefresh_Click(object sender, System.EventArgs e)
        {
            
            
            // Posted to the list's thread, so the node list redraws after this handler returns.
            UpdateNodeList();
            // In live mode the grid is not reloaded here. The node list and all plugins are
            // refreshed in every mode.
            if (MVTime.Mode != MVMode.LIVE)
            {
                dataGridGui1.LiveUpdate();
            }
            /*plugin interface*/
            foreach (IPluginViz plugin in vizPlugins.List.Values)
            {
                // Every plugin is force-refreshed, including those on tabs that are not visible.
                plugin.ForceRefresh();
            }
        }

        private void MnToolNodeAdd_Click(object sender, System.EventArgs e)
        {
            // The new id is the current mote count. That id is free only while the existing ids
            // run from 0 to Count-1 without gaps: with ids 0 and 2, the count 2 proposes an id
            // already in use. The ushort cast keeps only the low 16 bits of the count.
            ushort nextNodeid = (ushort)theMoteTable.Instance.Count;
            MoteInfo new_node = new MoteInfo();
            // New motes start with no flags, no parent and position 10,10. The name shows the
            // proposed id; with five motes loaded it is Node 5.
            new_node.m_flags = 0;
            new_node.m_nodeid = nextNodeid;
            new_node.m_parent = MoteInfo.MF_NO_PARENT;
            new_node.m_name = "Node " + nextNodeid.ToString();
            new_node.m_x = 10;
            new_node.m_y = 10;

            

            // ForceRefresh follows straight after the record has been handed to the properties
            // form.
            formNewMoteProp.Initialize(new_node);
            ForceRefresh();

        }

        private void MnToolProgMote_Click(object sender, System.EventArgs e)
        {
            string target = "moteconfig.exe";
            // Launched by relative name with no try around it, so a launch failure propagates to
            // Application_ThreadException, which logs it. The toolbar reaches this same call.
            Process.Start(target);
        }


        private void MnWinAlerts_Click(object sender, System.EventArgs e)
        {
            // Opened modally with this form as owner, just as the toolbar's Alerts button does.
            formAlerts.ShowDialog(this);
            formAlerts.BringToFront();

        }
        private void AlertMailConf(object sender, EventArgs e)
        {
            // Opened modally with this form as owner.
            formMailConfig.ShowDialog(this);
            formMailConfig.BringToFront();
        }

        private void MnToolMDASupt_Click(object sender, EventArgs e)
        {
            // The voltage unit is forced to the scaled setting before the dialog opens. The views
            // are redrawn only after the dialog closes, and if the dialog throws, that redraw is
            // skipped.
            Units.VoltageType = UnitType.ALL_SCALED;
            this.MnUnitVoltage_Clear();
            this.MnUnitVoltageScaled.Checked = true;

            // The board preset follows the selected table. Two table types share one board name,
            // and any other table gets an empty name.
            if (MVTable.m_selectedTable == MVTableType.T_MDA100)
            {
                formMDAConfig.SetSelectedBoard("MDA 100");
            }
            else if (MVTable.m_selectedTable == MVTableType.T_MDA300 ||
                    MVTable.m_selectedTable == MVTableType.T_MDA300P)
            {
                formMDAConfig.SetSelectedBoard("MDA 300");
            }
            else if (MVTable.m_selectedTable == MVTableType.T_MDA320)
            {
                formMDAConfig.SetSelectedBoard("MDA 320");
            }
            else if (MVTable.m_selectedTable == MVTableType.T_XBWDA325)
            {
                formMDAConfig.SetSelectedBoard("MDA 325");
            }
            else if (MVTable.m_selectedTable == MVTableType.T_MDA500)
            {
                formMDAConfig.SetSelectedBoard("MDA 500");
            }
            else
            {
                formMDAConfig.SetSelectedBoard("");
            }

            try
            {
                formMDAConfig.ShowDialog();
                this.MnUnitRefresh();
            }
            catch (Exception ex)
            {
                theErrorLog.Msg(ex);

            }

        }

   //Tools=>Reset Database
        private void ResetDB_Click(object sender, EventArgs e)
        {
			 OdbcManager db = theOdbcManager.Instance;

          String title,warning;
			 if (db.Server != "127.0.0.1" && db.Server != "localhost")
		  {
              title="Warning";
              warning = "Resetting a remote database is not currently supported.";

              MessageBox.Show(this, warning, title);
              return;
        
            }

			title="Warning";
			warning ="Resetting your database will delete all data. Do you wish to continue?";
          DialogResult result = MessageBox.Show(this, warning, title,
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning); 
            // Only a Yes answer goes on to disconnect and clear data.
            if (result == DialogResult.No)
                return;
			  
              
			  
        


            // resetdb.cmd is looked up in the working directory as it is at the moment of the
            // click.
            String cwd = System.Environment.CurrentDirectory;
            // The connection is closed after confirmation and before the script starts.
            if (db.m_connected == ConnectionState.Open)
            {
                db.Disconnect();
            }

            // The mote table and all views are cleared before the script starts. They stay empty
            // even if the script cannot be launched or fails.
            SortedList temp = theMoteTable.Instance;
             temp.Clear();
            this.ResetAll();
			try
			{
				//run reset db
				ProcessCaller p = new ProcessCaller(this);
              
                // The script path is built from the directory captured above, and no arguments are
                // passed.
                p.FileName = cwd + "\\resetdb.cmd";
				p.WorkingDirectory = cwd;

                p.StdErrReceived += new DataReceivedHandler(writeStreamInfo);
                p.StdOutReceived += new DataReceivedHandler(writeStreamInfo);
                // A finished reset logs nothing, because processCompleted is empty.
                p.Completed += new EventHandler(processCompleted);
                p.Cancelled += new EventHandler(processCompletedOrCanceled);
                p.Start();
              
			}
          catch (Exception ex)
          {
              // Failures to set up or start the script are logged. The mote table and the views
              // have already been cleared by then.
              theErrorLog.Msg(ex);
          }
        }


        #endregion

        #region MoteView Main Forms UI Controls

       //Heart Beat Drop Down Menu
        private void menuItem11_Click(object sender, System.EventArgs e)
        {
            this.menufirst.Checked = false;
            this.menuall.Checked = false;
            this.menuunshow.Checked = true;

            // This handler belongs to the Display None item. The heartbeat choice is stored in
            // MVSettings, and the three items are kept mutually exclusive.
            MVSettings.HeartMode = MVHeartBeat.UNSHOW;
        }

        private void menufirst_Click(object sender, System.EventArgs e)
        {
            this.menufirst.Checked = true;
            this.menuall.Checked = false;
            this.menuunshow.Checked = false;

            MVSettings.HeartMode = MVHeartBeat.FIRST;

        }

        private void menuall_Click(object sender, System.EventArgs e)
        {
            this.menufirst.Checked = false;
            this.menuall.Checked = true;
            this.menuunshow.Checked = false;

            MVSettings.HeartMode = MVHeartBeat.AlWAYS;

        }


		
     


        //Node => health,property
        private void menuItem16_Click(object sender, System.EventArgs e)
        {
            // Delegates to the node list's own menu handlers, passing this item's sender and
            // arguments through.
            this.NodeList1.MnNodeTime_Click(sender, e);
        }

        private void menuItem17_Click(object sender, System.EventArgs e)
        {
            this.NodeList1.MnNodeProp_Click(sender, e);
        }
        private void HeartBeatMenuInit()
        {
            // All three items are cleared first, so a mode with no case leaves none checked.
            this.menuall.Checked = false;
            this.menufirst.Checked = false;
            this.menuunshow.Checked = false;
            switch (MVSettings.HeartMode)
            {
                case MVHeartBeat.UNSHOW:
                    this.menuunshow.Checked = true;
                    break;
                case MVHeartBeat.FIRST:
                    this.menufirst.Checked = true;
                    break;

                case MVHeartBeat.AlWAYS:
                    this.menuall.Checked = true;
                    break;
                default:
                    break;
            }
        }

        private void ToolbarInit()
        {
            switch (MVSettings.ToolbarSkin)
            {
                case MVToolbarSkin.SIMPLE:
                    this.MnToolbarSimple_Click(null, null);
                    break;
                    
                case MVToolbarSkin.MODERN:
                    this.MnToolbarModern_Click(null, null);
                    break;

                case MVToolbarSkin.CARTOON:
                    this.MnToolbarCartoon_Click(null, null);
                    break;

                    // An unknown stored skin leaves the current image lists and check marks as
                    // they are.
                    default:
                    break;
            }
        }
        //timer set
        private void menuItem15_Click(object sender, System.EventArgs e)
        {
            // A new dialog is built on every click, and Initialize runs before it is shown.
            FormTimeInterval formInterval = new FormTimeInterval();
            formInterval.Initialize();

            formInterval.ShowDialog();
            // ShowDialog returns only after the dialog has closed.
            formInterval.Hide();
        }

        /*node list checkbox*/
        private void NodeList1_CheckClick(object sender, AxCTLISTLib._DctListEvents_CheckClickEvent e)
        {
              /*plugin interface*/
              vizPlugins.NodeListUpdate();
        }

// OnCheck Event Handler Live handle
        private void CheckBoxLive_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        private void CheckBoxLive_Click(object sender, System.EventArgs e)
        {
            // Click fires after the box has toggled. The comparison skips the setter when the box
            // already matches m_livemode.
            if (m_livemode != CheckBoxLive.Checked)
                LiveMode = CheckBoxLive.Checked;
        }
#endregion

        #region LiveMode Handlers
        /// <summary>
        /// Turning live mode on sets the global mode to LIVE, resumes the stream and collapses the
        /// time bar by setting its maximum to 0. Turning it off stops the stream first and raises
        /// livemode so the alert manager resets its items. It then returns to MANUAL and restores
        /// the 0 to 200 time bar with the value at the maximum.
        /// </summary>
        public bool LiveMode
        {
            get
            {
                return m_livemode;
            }

            set
            {
                if (value == true)
                {
                    MVTime.Mode = MVMode.LIVE;
						  _live.Enable();//resume
                     
                        // Setting Checked from code raises CheckedChanged but not Click, so this
                        // cannot re-enter CheckBoxLive_Click.
                        CheckBoxLive.Checked = true;
                        // With a maximum of 0 the time bar has no range while live.
                        guiTimeBar1.Maximum = 0;
                        m_livemode = true;
                }
                else
                {
						  _live.Disable();
                    // The alert manager subscribes to this event in the constructor, so it has a
                    // target here.
                    this.livemode();
                    m_livemode = false;
                    // The mode restored when live mode turns off is MVMode.HISTORICAL.
                    MVTime.Mode = MVMode.HISTORICAL;
                    CheckBoxLive.Checked = false;
                    guiTimeBar1.Maximum = 200;
                    // Value is set to the restored maximum, as the constructor also does.
                    guiTimeBar1.Value = guiTimeBar1.Maximum;

                }
            }
        }


        #endregion

        public DataTable NodeData
        {
            get
            {
                // Null until the grid holds results. Otherwise this is the first table of the
                // results, which must exist.
                if (dataGridGui1.m_results == null)
                    return null;
                else
                    return dataGridGui1.m_results.Tables[0];
            }
        }


        #region Timer Event Handler
        private void timerUpdate_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The timer is stopped while the refresh runs, so a slow refresh cannot overlap the
            // next tick. SynchronizingObject is the form, so this runs on the UI thread, and the
            // next tick comes one full interval after the refresh ends.
            this.timerUpdate.Stop();
            // The AppStarting cursor shows while the refresh runs, and the default cursor returns
            // afterwards.
            this.Cursor = System.Windows.Forms.Cursors.AppStarting;
						// ForceRefresh already calls the plugins' ForceRefresh. The line below
						// then gives them LiveUpdate as well.
						this.ForceRefresh();
						
				    /*plugin interface*/
   
            vizPlugins.LiveUpdate();
            
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.timerUpdate.Start();
        }
        #endregion

        #region MoteView Form General Event Handlers

        //form being activated -> used for focusing MVOutput Log

        private void FormMain_Activated(object sender, EventArgs e)
        {
            try
            {
                // Every activation moves focus to the output log. Failures are logged, not thrown.
                OutputLog.Focus();//bring focus on output log
            }
            catch (Exception ex) 
            {
                theErrorLog.Msg(ex);

            }
        }

        /*alert form listen event*/
        private void alertform_ShowStr()
        {

            // The display is posted to the UI thread with BeginInvoke. ShowStr can therefore be
            // raised without touching the alert window directly.
            this.BeginInvoke(new ThreadedCall(this.showalert));
        }


        private void showalert()
        {

            // The alert text is cleared once it is longer than 3000 characters, and then the new
            // message is appended. The box therefore holds at most 3000 characters plus one
            // message.
            if (af.AlertInfo.TextLength > 3000)
            {
                af.AlertInfo.Clear();
            }


            // The text comes from the alert status form's ShowString, which is read when the
            // posted call runs.
            af.AlertInfo.AppendText(theAlertStatusForm.GetInstance().ShowString);
            if (af.Visible == false)
            {


                // TopMost is set before Show, so the alert window opens above other windows that
                // are not topmost.
                af.TopMost = true;
                af.Show();
            }
        }
        #endregion

        //print
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Only the data grid can ask for more pages. A plugin's PrintPage result is never
            // read, so a plugin tab prints as one page. Plugins are found by tab title, as in the
            // JPEG export.
            bool more=false;
            int tab = TabControl1.SelectedIndex;
            if (tab == 0)
            {
                // Returns true while rows remain. HasMorePages then makes the print system raise
                // PrintPage again for the next page.
                more=dataGridGui1.PrintPage(e);
            }
            else
            {
                
                    /*plugin interface*/
                IPluginViz plugin = (IPluginViz)vizPlugins.List[TabControl1.SelectedTab.Text];
                plugin.PrintPage(e);
            }
            
            
            if (more == true)
            {
                // HasMorePages is set only when more is true, so otherwise it keeps its default of
                // false and printing ends.
                e.HasMorePages = true;
            }

        }





        #region Delegate method, open process outputting methods********

        /// <summary>
        /// Each output chunk is written on a new line of the output log.
        /// </summary>
        private void writeStreamInfo(object sender, GarveZa.lib.DataReceivedEventArgs e)
        {
            // Both stdout and stderr chunks land here, so the output log mixes the two streams.
            theOutputLog.AppendString ("\n" + e.Text);
        }

        private void processCompleted(object sender, EventArgs e)
        {
            return;
        }

        private void processCompletedOrCanceled(object sender, EventArgs e)
        {
            

            // Unless the event arguments override ToString, the line shows the type name, for
            // example [MV]: System.EventArgs.
            theOutputLog.AppendString("\n[MV]: " + e.ToString());
            


        }



        #endregion


        #region Exception Handling

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Handling ThreadException keeps the default error dialog from appearing. The
            // exception is only logged and the application keeps running.
            theErrorLog.Msg(e.Exception);
        }


        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {


            Exception ex = (Exception)e.ExceptionObject;
            // A thread abort is recognised only by this exact English message text, and it is not
            // logged.
            if (ex.Message == "Thread was being aborted.")
                return;
            theErrorLog.Msg(ex);
        }

        #endregion

        private void rdoGwStart_CheckedChanged(object sender, System.EventArgs e)
        {
            // Indexes 11 and 12 here, and 9 and 10 for the stop button, point into whichever image
            // list the chosen skin set. All three image lists must therefore hold at least 13
            // images.
            if (rdoGwStart.Checked == true)
                rdoGwStart.ImageIndex = 11;
            else rdoGwStart.ImageIndex = 12;
        }

        private void rdoGwStart_Click(object sender, System.EventArgs e)
        {
            // Starts the gateway only when the click leaves the button checked. Live mode is not
            // switched on here.
            if (rdoGwStart.Checked == true)
            {
                    //start up live stream
                    formConnWizard.GatewayStart();
            }

        }

        /// <summary>
        /// Reached through _live._gwStopped. Live mode is turned off first, then the stop button is
        /// checked. A Checked change made from code raises no Click, so rdoGwStop_Click and its
        /// gateway stop do not run again.
        /// </summary>
        public void OnGwStopped()
        {
            LiveMode = false;
            rdoGwStop.Checked = true;
        }


        private void rdoGwStop_CheckedChanged(object sender, System.EventArgs e)
        {
            // Index 9 is the checked picture and 10 the unchecked one, taken from the image list
            // of the current skin.
            if (rdoGwStop.Checked == true)
                rdoGwStop.ImageIndex = 9;
            else rdoGwStop.ImageIndex = 10;
        }

        private void rdoGwStop_Click(object sender, System.EventArgs e)
        {
            if (rdoGwStop.Checked == true)
            {
                // The gateway is stopped only if one is detected, but live mode is turned off
                // either way.
                if (formConnWizard.GatewayDetect())
                {
                    formConnWizard.GatewayStop();

                }
                else
                {
                    theOutputLog.AppendString("\nNo xserve running.\n");
                }
                // Uses theMainForm.Instance rather than this. For the form that Main runs, the two
                // are the same object.
                theMainForm.Instance.LiveMode = false;
            }
        }

        #region -------------------
        private void MnToolbarSimple_Click(object sender, EventArgs e)
        {
            // Each skin swaps the image list of the toolbar and both gateway buttons together,
            // keeps exactly one skin item checked, and stores the choice in MVSettings.
            this.ToolBar1.ImageList = imageList1;
            rdoGwStart.ImageList = imageList1;
            rdoGwStop.ImageList = imageList1;

            this.MnToolbarSimple.Checked = true;
            this.MnToolbarModern.Checked = false;
            this.MnToolbarCartoon.Checked = false;

            MVSettings.ToolbarSkin = MVToolbarSkin.SIMPLE;


            // Refresh repaints the form at once, so the new images appear without waiting for the
            // next paint.
            this.Refresh();
        }

        private void MnToolbarModern_Click(object sender, EventArgs e)
        {
            // Modern is the designer default, so choosing it restores the startup images.
            this.ToolBar1.ImageList = imageList2;
            rdoGwStart.ImageList = imageList2;
            rdoGwStop.ImageList = imageList2;

            this.MnToolbarSimple.Checked = false;
            this.MnToolbarModern.Checked = true;
            this.MnToolbarCartoon.Checked = false;

            MVSettings.ToolbarSkin = MVToolbarSkin.MODERN;
            this.Refresh();
        }

        private void MnToolbarCartoon_Click(object sender, EventArgs e)
        {
            this.ToolBar1.ImageList = imageList3;
            this.rdoGwStart.ImageList = imageList3;
            this.rdoGwStop.ImageList = imageList3;

            this.MnToolbarSimple.Checked = false;
            this.MnToolbarModern.Checked = false;
            this.MnToolbarCartoon.Checked = true;

            MVSettings.ToolbarSkin = MVToolbarSkin.CARTOON;
            this.Refresh();
        }
        #endregion

      #region --------------------------------
        //support for active alert showing
        private void MnAlertStatus_Click(object sender, EventArgs e)
        {
            // Called directly because this handler already runs on the UI thread.
            this.showalert();
        }
        #endregion
    }
}
