/*
 * Runs a four-page connection wizard whose Mode, Gateway, Database and Sensor Board pages are kept
 * in step with a column of side radio buttons, with _state recording the page shown and Next and
 * Back skipping disabled steps. Saved DbConfigInfo objects arrive through the Settings setter: the
 * one with Age 0 becomes the running configuration and the others fill the database tree, while
 * their gateway hosts and ports are added to the host queues and port list. On Done, ConnectDb
 * builds _configNew from the pages, probes the server on a private OdbcManager, then configures
 * the shared manager and refreshes the main form. ConfigTreeSave then writes the file, the gateway
 * process is started for live data, and _configNew becomes the running configuration. Cancel and
 * the close box reload the running configuration and hide the form rather than disposing it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using GarveZa.lib;

using GarveZa.Plugin.Command;
using GarveZa.lib.XServe;
using GarveZa.lib.Controls;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Data;

namespace Pelmetra.MoteView.lib
{
	/// <summary>
	/// Wizard for setting up the gateway and database connection.
	/// </summary>
	public class FormConnectWizard : System.Windows.Forms.Form, ISettings
	{
		/// <summary>
		/// Raised by ConnectDb with the server name and then the table name, only after both
		/// connection checks pass. It is checked for null first, so having no subscriber is
		/// allowed.
		/// </summary>
		public event ThreadedCallStringString NotifyDatabaseChange;

		/// <summary>
		/// Written only by the side-button handlers when a page becomes current. btnNext_Click and
		/// btnBack_Click read it to decide where to go next.
		/// </summary>
		WizardState _state = WizardState.MODE;
		/// <summary>
		/// The enum value is cast to and from int when configurations are saved and loaded, so the
		/// stored Mode numbers depend on the enum order.
		/// </summary>
		WizardMode	_mode = WizardMode.LOCAL;
        /// <summary>
        /// Used only to probe a candidate server and to list its tables. The shared manager is
        /// configured only after a check on this one has passed.
        /// </summary>
        OdbcManager _dbManager = new OdbcManager();
        /// <summary>
        /// Replaced by the Settings setter when an Age 0 entry arrives, and by btnDone_Click after
        /// a successful connect. Cancel and closing reload the pages from it.
        /// </summary>
        DbConfigInfo _config   = new DbConfigInfo();	// running configuration
		/// <summary>
		/// Overwritten with a fresh object by each call of ConnectDb, ConfigTreeSave and the
		/// alternate-table check. Only btnDone_Click copies it into _config.
		/// </summary>
		DbConfigInfo _configNew= new DbConfigInfo();	// Next configuration to take effect
        /// <summary>
        /// ConfigTreeLoad and ConfigTreeSave pass the key "XServeConnect" to this file object.
        /// </summary>
        ConfigFile _configFile = new ConfigFile("XServeConnect.xml");

		/// <summary>
		/// Numbered in declaration order: LOCAL 0, REMOTE 1, MIRROR 2, HISTORICAL 3. Saved tree
		/// entries store 3, and ConfigLoadAll casts the stored number back.
		/// </summary>
		enum WizardMode
		{
			LOCAL,
			REMOTE,
			MIRROR,
			HISTORICAL
		}

		/// <summary>
		/// The order matches the tab page indexes 0 to 3 that the side-button handlers select.
		/// </summary>
		enum WizardState
		{
			MODE,
			GATEWAY,
			DATABASE,
			SENSOR
		}

		private System.Windows.Forms.TabControl tabConnection;
		private System.Windows.Forms.TabPage tabMode;
		private System.Windows.Forms.TabPage tabGateway;
		private System.Windows.Forms.TabPage tabDatabase;
		private System.Windows.Forms.TabPage tabSensor;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.RadioButton rdoLive;
		private System.Windows.Forms.RadioButton rdoHistorical;
		private System.Windows.Forms.Label lblDatabase;
		private System.Windows.Forms.Label lblServer;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label lblSensorApp;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.CheckBox chkViewAlternate;
		private System.Windows.Forms.Button btnAdvSettings;
		private System.Windows.Forms.Button button4;
        /// <summary>
        /// Wraps the gateway process that GatewayStart launches and GatewayStop ends.
        /// </summary>
        public XServeProcess _xserve = new XServeProcess();
		private System.Windows.Forms.Button button5;
        /// <summary>
        /// Each queue supplies the host combo's items for one board type. GwListAdd appends hosts
        /// from saved configurations, and the constructor replaces the serial lists with the
        /// system's ports.
        /// </summary>
        Queue _hostsMib510 = new Queue(new object[]{"COM1","COM2"});
        Queue _hostsMib520 = new Queue(new object[]{"COM11","COM13"});
        
        /// <summary>
        /// This placeholder text is also compared literally when leaving the Gateway page and in
        /// DbTreeRemote, so any change must be made in all three places.
        /// </summary>
        Queue _hostsMib600 = new Queue(new object[]{"<type host/IP here>"});
		Queue	_hostsXServe = new Queue(new object[]{"<type host/IP here>"});
		/// <summary>
		/// When a serial board is chosen, cmbGatewayType_SelectedIndexChanged selects index 1 of
		/// this list as the default.
		/// </summary>
		string[] _listBaud = new string[]{"19200","57600","115200"};
        /// <summary>
        /// Paired by position with _listTables, both with 11 entries.
        /// cmbApplication_SelectedIndexChanged turns an application's index into the table index.
        /// </summary>
        string[] _listApps = new string[] { "MEP-SYS", "XMDA100", "XMDA300", "XMDA320", "XMDA500",
                                            "XMTS300", "XMTS310", "XMTS400", "XMTS410", "XMTS420", "XMTS510"};

        string[] _listTables = new string[]{"mep_results", 
                                            "mda100_results","mda300_results","mda320_results","mda500_results",
                                            "mts300_results", "mts310_results", "mts400_results", "mts410_results", "mts420_results",
                                            "mts510_results"};
            
        /// <summary>
        /// Both dialogs are created once and reused, so their fields and checklist survive between
        /// showings.
        /// </summary>
        FormLoggerAdv _formLoggerAdv = new FormLoggerAdv();
        FormConnectDB _formConnectDb = new FormConnectDB();

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ImageList imgButtons;

		private System.Windows.Forms.RadioButton rdoMode;
		private System.Windows.Forms.RadioButton rdoGateway;
		private System.Windows.Forms.RadioButton rdoDatabase;
		private System.Windows.Forms.RadioButton rdoSensorBoard;
		private System.Windows.Forms.TreeView tvwDatabase;
		private System.Windows.Forms.Label lbl2;
		private System.Windows.Forms.Label lbl1;
		private System.Windows.Forms.Label lbl5;
		private System.Windows.Forms.Label lbl3;
		private System.Windows.Forms.RadioButton rdoLocal;
		private System.Windows.Forms.RadioButton rdoRemote;
		private System.Windows.Forms.RadioButton rdoMirror;
		private System.Windows.Forms.ComboBox cmbApplication;
		private System.Windows.Forms.ComboBox cmbDbTable;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDone;
		private System.Windows.Forms.ComboBox cmbGatewayType;
		private System.Windows.Forms.Label lblGatewayType;
		private System.Windows.Forms.Label lblGatewayHost;
		private System.Windows.Forms.ComboBox cmbGatewayHost;
		private System.Windows.Forms.Label lblGatewayPort;
		private System.Windows.Forms.ComboBox cmbGatewayPort;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelDbServer;
		private System.Windows.Forms.Label labelDbDatabase;
		private System.Windows.Forms.Label labelDbUser;
		private System.Windows.Forms.Label labelDbPort;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelDbPassword;
		private System.Windows.Forms.Button btnAddDb;
		private System.Windows.Forms.Button btnRemoveDb;
		private System.Windows.Forms.Button btnEditDb;
		private System.Windows.Forms.Label lblDb;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormConnectWizard));
            this.tabConnection = new System.Windows.Forms.TabControl();
            this.tabMode = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdoRemote = new System.Windows.Forms.RadioButton();
            this.rdoMirror = new System.Windows.Forms.RadioButton();
            this.rdoLocal = new System.Windows.Forms.RadioButton();
            this.lbl2 = new System.Windows.Forms.Label();
            this.rdoLive = new System.Windows.Forms.RadioButton();
            this.lbl1 = new System.Windows.Forms.Label();
            this.rdoHistorical = new System.Windows.Forms.RadioButton();
            this.tabGateway = new System.Windows.Forms.TabPage();
            this.btnAdvSettings = new System.Windows.Forms.Button();
            this.cmbGatewayType = new System.Windows.Forms.ComboBox();
            this.lblGatewayType = new System.Windows.Forms.Label();
            this.lbl3 = new System.Windows.Forms.Label();
            this.lblGatewayHost = new System.Windows.Forms.Label();
            this.cmbGatewayHost = new System.Windows.Forms.ComboBox();
            this.lblGatewayPort = new System.Windows.Forms.Label();
            this.cmbGatewayPort = new System.Windows.Forms.ComboBox();
            this.tabDatabase = new System.Windows.Forms.TabPage();
            this.labelDbPassword = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblServer = new System.Windows.Forms.Label();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.tvwDatabase = new System.Windows.Forms.TreeView();
            this.btnAddDb = new System.Windows.Forms.Button();
            this.btnRemoveDb = new System.Windows.Forms.Button();
            this.btnEditDb = new System.Windows.Forms.Button();
            this.lblDb = new System.Windows.Forms.Label();
            this.labelDbServer = new System.Windows.Forms.Label();
            this.labelDbDatabase = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelDbUser = new System.Windows.Forms.Label();
            this.labelDbPort = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.tabSensor = new System.Windows.Forms.TabPage();
            this.chkViewAlternate = new System.Windows.Forms.CheckBox();
            this.lblSensorApp = new System.Windows.Forms.Label();
            this.cmbApplication = new System.Windows.Forms.ComboBox();
            this.lbl5 = new System.Windows.Forms.Label();
            this.cmbDbTable = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.imgButtons = new System.Windows.Forms.ImageList(this.components);
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdoMode = new System.Windows.Forms.RadioButton();
            this.rdoGateway = new System.Windows.Forms.RadioButton();
            this.rdoDatabase = new System.Windows.Forms.RadioButton();
            this.rdoSensorBoard = new System.Windows.Forms.RadioButton();
            this.tabConnection.SuspendLayout();
            this.tabMode.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabGateway.SuspendLayout();
            this.tabDatabase.SuspendLayout();
            this.tabSensor.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabConnection
            // 
            this.tabConnection.Controls.Add(this.tabMode);
            this.tabConnection.Controls.Add(this.tabGateway);
            this.tabConnection.Controls.Add(this.tabDatabase);
            this.tabConnection.Controls.Add(this.tabSensor);
            this.tabConnection.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.tabConnection.HotTrack = true;
            this.tabConnection.ImageList = this.imgButtons;
            this.tabConnection.ItemSize = new System.Drawing.Size(10, 16);
            this.tabConnection.Location = new System.Drawing.Point(128, 12);
            this.tabConnection.Name = "tabConnection";
            this.tabConnection.Padding = new System.Drawing.Point(10, 4);
            this.tabConnection.SelectedIndex = 0;
            this.tabConnection.Size = new System.Drawing.Size(600, 376);
            this.tabConnection.TabIndex = 0;
            this.tabConnection.SelectedIndexChanged += new System.EventHandler(this.tabConnection_SelectedIndexChanged);
            // 
            // tabMode
            // 
            this.tabMode.BackColor = System.Drawing.SystemColors.Control;
            this.tabMode.Controls.Add(this.panel2);
            this.tabMode.Controls.Add(this.lbl2);
            this.tabMode.Controls.Add(this.rdoLive);
            this.tabMode.Controls.Add(this.lbl1);
            this.tabMode.Controls.Add(this.rdoHistorical);
            this.tabMode.Font = new System.Drawing.Font("Trebuchet MS", 10F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.tabMode.Location = new System.Drawing.Point(4, 20);
            this.tabMode.Name = "tabMode";
            this.tabMode.Size = new System.Drawing.Size(592, 352);
            this.tabMode.TabIndex = 0;
            this.tabMode.Text = "Mode";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rdoRemote);
            this.panel2.Controls.Add(this.rdoMirror);
            this.panel2.Controls.Add(this.rdoLocal);
            this.panel2.Location = new System.Drawing.Point(56, 184);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 124);
            this.panel2.TabIndex = 9;
            // 
            // rdoRemote
            // 
            this.rdoRemote.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoRemote.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rdoRemote.Location = new System.Drawing.Point(16, 48);
            this.rdoRemote.Name = "rdoRemote";
            this.rdoRemote.Size = new System.Drawing.Size(160, 24);
            this.rdoRemote.TabIndex = 7;
            this.rdoRemote.Text = "Remote";
            this.rdoRemote.CheckedChanged += new System.EventHandler(this.rdoRemote_CheckedChanged);
            // 
            // rdoMirror
            // 
            this.rdoMirror.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoMirror.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rdoMirror.Location = new System.Drawing.Point(16, 84);
            this.rdoMirror.Name = "rdoMirror";
            this.rdoMirror.Size = new System.Drawing.Size(160, 24);
            this.rdoMirror.TabIndex = 6;
            this.rdoMirror.Text = "Custom";
            this.rdoMirror.CheckedChanged += new System.EventHandler(this.rdoMirror_CheckedChanged);
            // 
            // rdoLocal
            // 
            this.rdoLocal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoLocal.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rdoLocal.Location = new System.Drawing.Point(16, 12);
            this.rdoLocal.Name = "rdoLocal";
            this.rdoLocal.Size = new System.Drawing.Size(160, 24);
            this.rdoLocal.TabIndex = 8;
            this.rdoLocal.Text = "Local";
            this.rdoLocal.CheckedChanged += new System.EventHandler(this.rdoLocal_CheckedChanged);
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbl2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbl2.Location = new System.Drawing.Point(28, 156);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(168, 19);
            this.lbl2.TabIndex = 5;
            this.lbl2.Text = "2. Select Acquisition Type";
            this.lbl2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rdoLive
            // 
            this.rdoLive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoLive.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rdoLive.Location = new System.Drawing.Point(72, 56);
            this.rdoLive.Name = "rdoLive";
            this.rdoLive.Size = new System.Drawing.Size(160, 24);
            this.rdoLive.TabIndex = 1;
            this.rdoLive.Text = "Acquire Live Data";
            this.rdoLive.CheckedChanged += new System.EventHandler(this.rdoLive_CheckedChanged);
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbl1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbl1.Location = new System.Drawing.Point(28, 24);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(164, 19);
            this.lbl1.TabIndex = 0;
            this.lbl1.Text = "1. Select Operation Mode";
            this.lbl1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rdoHistorical
            // 
            this.rdoHistorical.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoHistorical.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rdoHistorical.Location = new System.Drawing.Point(72, 92);
            this.rdoHistorical.Name = "rdoHistorical";
            this.rdoHistorical.Size = new System.Drawing.Size(160, 24);
            this.rdoHistorical.TabIndex = 1;
            this.rdoHistorical.Text = "View Historical Data";
            this.rdoHistorical.CheckedChanged += new System.EventHandler(this.rdoHistorical_CheckedChanged);
            // 
            // tabGateway
            // 
            this.tabGateway.Controls.Add(this.btnAdvSettings);
            this.tabGateway.Controls.Add(this.cmbGatewayType);
            this.tabGateway.Controls.Add(this.lblGatewayType);
            this.tabGateway.Controls.Add(this.lbl3);
            this.tabGateway.Controls.Add(this.lblGatewayHost);
            this.tabGateway.Controls.Add(this.cmbGatewayHost);
            this.tabGateway.Controls.Add(this.lblGatewayPort);
            this.tabGateway.Controls.Add(this.cmbGatewayPort);
            this.tabGateway.Location = new System.Drawing.Point(4, 20);
            this.tabGateway.Name = "tabGateway";
            this.tabGateway.Size = new System.Drawing.Size(592, 352);
            this.tabGateway.TabIndex = 2;
            this.tabGateway.Text = "Gateway";
            // 
            // btnAdvSettings
            // 
            this.btnAdvSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdvSettings.Location = new System.Drawing.Point(68, 252);
            this.btnAdvSettings.Name = "btnAdvSettings";
            this.btnAdvSettings.Size = new System.Drawing.Size(192, 28);
            this.btnAdvSettings.TabIndex = 6;
            this.btnAdvSettings.Text = "Advanced Server Settings ...";
            this.btnAdvSettings.Click += new System.EventHandler(this.btnAdvSettings_Click);
            // 
            // cmbGatewayType
            // 
            this.cmbGatewayType.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmbGatewayType.Items.AddRange(new object[] {
            "MIB510",
            "MIB520",
            "MIB600",
            "XServe"});
            this.cmbGatewayType.Location = new System.Drawing.Point(204, 67);
            this.cmbGatewayType.Name = "cmbGatewayType";
            this.cmbGatewayType.Size = new System.Drawing.Size(148, 26);
            this.cmbGatewayType.TabIndex = 5;
            this.cmbGatewayType.Text = "MIB510";
            this.cmbGatewayType.SelectedIndexChanged += new System.EventHandler(this.cmbGatewayType_SelectedIndexChanged);
            // 
            // lblGatewayType
            // 
            this.lblGatewayType.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblGatewayType.Location = new System.Drawing.Point(68, 68);
            this.lblGatewayType.Name = "lblGatewayType";
            this.lblGatewayType.Size = new System.Drawing.Size(104, 24);
            this.lblGatewayType.TabIndex = 4;
            this.lblGatewayType.Text = "Interface Board";
            this.lblGatewayType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbl3.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbl3.Location = new System.Drawing.Point(28, 24);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(118, 19);
            this.lbl3.TabIndex = 3;
            this.lbl3.Text = "3. Select Gateway";
            this.lbl3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGatewayHost
            // 
            this.lblGatewayHost.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblGatewayHost.Location = new System.Drawing.Point(68, 108);
            this.lblGatewayHost.Name = "lblGatewayHost";
            this.lblGatewayHost.Size = new System.Drawing.Size(104, 24);
            this.lblGatewayHost.TabIndex = 4;
            this.lblGatewayHost.Text = "Serial Port";
            this.lblGatewayHost.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbGatewayHost
            // 
            this.cmbGatewayHost.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmbGatewayHost.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM12",
            "COM13"});
            this.cmbGatewayHost.Location = new System.Drawing.Point(204, 107);
            this.cmbGatewayHost.Name = "cmbGatewayHost";
            this.cmbGatewayHost.Size = new System.Drawing.Size(148, 26);
            this.cmbGatewayHost.TabIndex = 5;
            this.cmbGatewayHost.Text = "COM 1";
            this.cmbGatewayHost.SelectedIndexChanged += new System.EventHandler(this.cmbGatewayHost_SelectedIndexChanged);
            // 
            // lblGatewayPort
            // 
            this.lblGatewayPort.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblGatewayPort.Location = new System.Drawing.Point(68, 148);
            this.lblGatewayPort.Name = "lblGatewayPort";
            this.lblGatewayPort.Size = new System.Drawing.Size(104, 24);
            this.lblGatewayPort.TabIndex = 4;
            this.lblGatewayPort.Text = "Baud Rate";
            this.lblGatewayPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbGatewayPort
            // 
            this.cmbGatewayPort.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmbGatewayPort.Location = new System.Drawing.Point(204, 147);
            this.cmbGatewayPort.Name = "cmbGatewayPort";
            this.cmbGatewayPort.Size = new System.Drawing.Size(148, 26);
            this.cmbGatewayPort.TabIndex = 5;
            // 
            // tabDatabase
            // 
            this.tabDatabase.Controls.Add(this.labelDbPassword);
            this.tabDatabase.Controls.Add(this.label1);
            this.tabDatabase.Controls.Add(this.lblServer);
            this.tabDatabase.Controls.Add(this.lblDatabase);
            this.tabDatabase.Controls.Add(this.tvwDatabase);
            this.tabDatabase.Controls.Add(this.btnAddDb);
            this.tabDatabase.Controls.Add(this.btnRemoveDb);
            this.tabDatabase.Controls.Add(this.btnEditDb);
            this.tabDatabase.Controls.Add(this.lblDb);
            this.tabDatabase.Controls.Add(this.labelDbServer);
            this.tabDatabase.Controls.Add(this.labelDbDatabase);
            this.tabDatabase.Controls.Add(this.label7);
            this.tabDatabase.Controls.Add(this.labelDbUser);
            this.tabDatabase.Controls.Add(this.labelDbPort);
            this.tabDatabase.Controls.Add(this.label10);
            this.tabDatabase.Controls.Add(this.label11);
            this.tabDatabase.Controls.Add(this.label14);
            this.tabDatabase.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.tabDatabase.Location = new System.Drawing.Point(4, 20);
            this.tabDatabase.Name = "tabDatabase";
            this.tabDatabase.Size = new System.Drawing.Size(592, 352);
            this.tabDatabase.TabIndex = 3;
            this.tabDatabase.Text = "Database";
            // 
            // labelDbPassword
            // 
            this.labelDbPassword.AutoSize = true;
            this.labelDbPassword.Location = new System.Drawing.Point(424, 216);
            this.labelDbPassword.Name = "labelDbPassword";
            this.labelDbPassword.Size = new System.Drawing.Size(26, 17);
            this.labelDbPassword.TabIndex = 18;
            this.labelDbPassword.Text = "tiny";
            this.labelDbPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(332, 215);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 17);
            this.label1.TabIndex = 17;
            this.label1.Text = "Password";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(332, 104);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(40, 17);
            this.lblServer.TabIndex = 16;
            this.lblServer.Text = "Server";
            this.lblServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDatabase.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDatabase.Location = new System.Drawing.Point(332, 68);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(105, 17);
            this.lblDatabase.TabIndex = 15;
            this.lblDatabase.Text = "Current Database";
            this.lblDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tvwDatabase
            // 
            this.tvwDatabase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvwDatabase.HideSelection = false;
            this.tvwDatabase.ImageIndex = -1;
            this.tvwDatabase.Location = new System.Drawing.Point(68, 92);
            this.tvwDatabase.Name = "tvwDatabase";
            this.tvwDatabase.SelectedImageIndex = -1;
            this.tvwDatabase.Size = new System.Drawing.Size(216, 172);
            this.tvwDatabase.TabIndex = 14;
            this.tvwDatabase.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwDatabase_AfterSelect);
            // 
            // btnAddDb
            // 
            this.btnAddDb.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddDb.Location = new System.Drawing.Point(68, 280);
            this.btnAddDb.Name = "btnAddDb";
            this.btnAddDb.Size = new System.Drawing.Size(64, 28);
            this.btnAddDb.TabIndex = 13;
            this.btnAddDb.Text = "Add ...";
            this.btnAddDb.Click += new System.EventHandler(this.btnAddDb_Click);
            // 
            // btnRemoveDb
            // 
            this.btnRemoveDb.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemoveDb.Location = new System.Drawing.Point(220, 280);
            this.btnRemoveDb.Name = "btnRemoveDb";
            this.btnRemoveDb.Size = new System.Drawing.Size(64, 28);
            this.btnRemoveDb.TabIndex = 11;
            this.btnRemoveDb.Text = "Remove";
            this.btnRemoveDb.Click += new System.EventHandler(this.btnRemoveDb_Click);
            // 
            // btnEditDb
            // 
            this.btnEditDb.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEditDb.Location = new System.Drawing.Point(144, 280);
            this.btnEditDb.Name = "btnEditDb";
            this.btnEditDb.Size = new System.Drawing.Size(64, 28);
            this.btnEditDb.TabIndex = 12;
            this.btnEditDb.Text = "Edit ...";
            this.btnEditDb.Click += new System.EventHandler(this.btnEditDb_Click);
            // 
            // lblDb
            // 
            this.lblDb.AutoSize = true;
            this.lblDb.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDb.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDb.Location = new System.Drawing.Point(28, 24);
            this.lblDb.Name = "lblDb";
            this.lblDb.Size = new System.Drawing.Size(121, 19);
            this.lblDb.TabIndex = 4;
            this.lblDb.Text = "4. Select Database";
            this.lblDb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDbServer
            // 
            this.labelDbServer.AutoSize = true;
            this.labelDbServer.Location = new System.Drawing.Point(424, 104);
            this.labelDbServer.Name = "labelDbServer";
            this.labelDbServer.Size = new System.Drawing.Size(54, 17);
            this.labelDbServer.TabIndex = 16;
            this.labelDbServer.Text = "localhost";
            this.labelDbServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDbDatabase
            // 
            this.labelDbDatabase.AutoSize = true;
            this.labelDbDatabase.Location = new System.Drawing.Point(424, 132);
            this.labelDbDatabase.Name = "labelDbDatabase";
            this.labelDbDatabase.Size = new System.Drawing.Size(27, 17);
            this.labelDbDatabase.TabIndex = 16;
            this.labelDbDatabase.Text = "task";
            this.labelDbDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(332, 132);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 17);
            this.label7.TabIndex = 16;
            this.label7.Text = "Database";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDbUser
            // 
            this.labelDbUser.AutoSize = true;
            this.labelDbUser.Location = new System.Drawing.Point(424, 188);
            this.labelDbUser.Name = "labelDbUser";
            this.labelDbUser.Size = new System.Drawing.Size(27, 17);
            this.labelDbUser.TabIndex = 16;
            this.labelDbUser.Text = "tele";
            this.labelDbUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDbPort
            // 
            this.labelDbPort.AutoSize = true;
            this.labelDbPort.Location = new System.Drawing.Point(424, 160);
            this.labelDbPort.Name = "labelDbPort";
            this.labelDbPort.Size = new System.Drawing.Size(30, 17);
            this.labelDbPort.TabIndex = 16;
            this.labelDbPort.Text = "5432";
            this.labelDbPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(332, 188);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 17);
            this.label10.TabIndex = 16;
            this.label10.Text = "User Name";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(332, 160);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(28, 17);
            this.label11.TabIndex = 16;
            this.label11.Text = "Port";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label14.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label14.Location = new System.Drawing.Point(68, 68);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(119, 17);
            this.label14.TabIndex = 15;
            this.label14.Text = "Available Databases";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabSensor
            // 
            this.tabSensor.BackColor = System.Drawing.SystemColors.Control;
            this.tabSensor.Controls.Add(this.chkViewAlternate);
            this.tabSensor.Controls.Add(this.lblSensorApp);
            this.tabSensor.Controls.Add(this.cmbApplication);
            this.tabSensor.Controls.Add(this.lbl5);
            this.tabSensor.Controls.Add(this.cmbDbTable);
            this.tabSensor.Controls.Add(this.label13);
            this.tabSensor.Location = new System.Drawing.Point(4, 20);
            this.tabSensor.Name = "tabSensor";
            this.tabSensor.Size = new System.Drawing.Size(592, 352);
            this.tabSensor.TabIndex = 4;
            this.tabSensor.Text = "Sensor Board";
            // 
            // chkViewAlternate
            // 
            this.chkViewAlternate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkViewAlternate.Location = new System.Drawing.Point(68, 144);
            this.chkViewAlternate.Name = "chkViewAlternate";
            this.chkViewAlternate.Size = new System.Drawing.Size(164, 24);
            this.chkViewAlternate.TabIndex = 8;
            this.chkViewAlternate.Text = "View Alternate Table";
            this.chkViewAlternate.CheckedChanged += new System.EventHandler(this.chkViewAlternate_CheckedChanged);
            // 
            // lblSensorApp
            // 
            this.lblSensorApp.AutoSize = true;
            this.lblSensorApp.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSensorApp.Location = new System.Drawing.Point(68, 69);
            this.lblSensorApp.Name = "lblSensorApp";
            this.lblSensorApp.Size = new System.Drawing.Size(102, 17);
            this.lblSensorApp.TabIndex = 7;
            this.lblSensorApp.Text = "Application Name";
            this.lblSensorApp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbApplication
            // 
            this.cmbApplication.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmbApplication.Location = new System.Drawing.Point(224, 64);
            this.cmbApplication.Name = "cmbApplication";
            this.cmbApplication.Size = new System.Drawing.Size(140, 26);
            this.cmbApplication.TabIndex = 6;
            this.cmbApplication.Text = "XMDA100";
            this.cmbApplication.SelectedIndexChanged += new System.EventHandler(this.cmbApplication_SelectedIndexChanged);
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbl5.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbl5.Location = new System.Drawing.Point(28, 24);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(180, 19);
            this.lbl5.TabIndex = 5;
            this.lbl5.Text = "5. Select Sensor Application";
            this.lbl5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbDbTable
            // 
            this.cmbDbTable.Enabled = false;
            this.cmbDbTable.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmbDbTable.Location = new System.Drawing.Point(224, 104);
            this.cmbDbTable.Name = "cmbDbTable";
            this.cmbDbTable.Size = new System.Drawing.Size(140, 26);
            this.cmbDbTable.TabIndex = 6;
            this.cmbDbTable.Text = "mda100_results";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label13.Location = new System.Drawing.Point(68, 108);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(125, 17);
            this.label13.TabIndex = 7;
            this.label13.Text = "Database Table Name";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imgButtons
            // 
            this.imgButtons.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imgButtons.ImageSize = new System.Drawing.Size(90, 50);
            this.imgButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgButtons.ImageStream")));
            this.imgButtons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnNext
            // 
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNext.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnNext.Location = new System.Drawing.Point(420, 404);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(72, 28);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "Next >>";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBack.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnBack.Location = new System.Drawing.Point(332, 404);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(72, 28);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "<< Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(176, 404);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDone
            // 
            this.btnDone.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDone.Font = new System.Drawing.Font("Trebuchet MS", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnDone.Location = new System.Drawing.Point(584, 404);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(72, 28);
            this.btnDone.TabIndex = 1;
            this.btnDone.Text = "Done";
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // button4
            // 
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.Location = new System.Drawing.Point(232, 108);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(70, 36);
            this.button4.TabIndex = 1;
            // 
            // button5
            // 
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5.Image = ((System.Drawing.Image)(resources.GetObject("button5.Image")));
            this.button5.Location = new System.Drawing.Point(236, 168);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(70, 36);
            this.button5.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Controls.Add(this.rdoMode);
            this.panel1.Controls.Add(this.rdoGateway);
            this.panel1.Controls.Add(this.rdoDatabase);
            this.panel1.Controls.Add(this.rdoSensorBoard);
            this.panel1.Location = new System.Drawing.Point(20, 32);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(94, 346);
            this.panel1.TabIndex = 3;
            // 
            // rdoMode
            // 
            this.rdoMode.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoMode.BackColor = System.Drawing.SystemColors.Control;
            this.rdoMode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdoMode.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rdoMode.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rdoMode.ImageIndex = 0;
            this.rdoMode.ImageList = this.imgButtons;
            this.rdoMode.Location = new System.Drawing.Point(2, 2);
            this.rdoMode.Name = "rdoMode";
            this.rdoMode.Size = new System.Drawing.Size(90, 84);
            this.rdoMode.TabIndex = 3;
            this.rdoMode.Text = "Mode";
            this.rdoMode.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rdoMode.CheckedChanged += new System.EventHandler(this.rdoMode_CheckedChanged);
            // 
            // rdoGateway
            // 
            this.rdoGateway.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoGateway.BackColor = System.Drawing.SystemColors.Control;
            this.rdoGateway.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdoGateway.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rdoGateway.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rdoGateway.ImageIndex = 2;
            this.rdoGateway.ImageList = this.imgButtons;
            this.rdoGateway.Location = new System.Drawing.Point(2, 88);
            this.rdoGateway.Name = "rdoGateway";
            this.rdoGateway.Size = new System.Drawing.Size(90, 84);
            this.rdoGateway.TabIndex = 3;
            this.rdoGateway.Text = "Gateway";
            this.rdoGateway.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rdoGateway.CheckedChanged += new System.EventHandler(this.rdoGateway_CheckedChanged);
            // 
            // rdoDatabase
            // 
            this.rdoDatabase.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoDatabase.BackColor = System.Drawing.SystemColors.Control;
            this.rdoDatabase.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdoDatabase.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rdoDatabase.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rdoDatabase.ImageIndex = 4;
            this.rdoDatabase.ImageList = this.imgButtons;
            this.rdoDatabase.Location = new System.Drawing.Point(2, 174);
            this.rdoDatabase.Name = "rdoDatabase";
            this.rdoDatabase.Size = new System.Drawing.Size(90, 84);
            this.rdoDatabase.TabIndex = 3;
            this.rdoDatabase.Text = "Database";
            this.rdoDatabase.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rdoDatabase.CheckedChanged += new System.EventHandler(this.rdoDatabase_CheckedChanged);
            // 
            // rdoSensorBoard
            // 
            this.rdoSensorBoard.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoSensorBoard.BackColor = System.Drawing.SystemColors.Control;
            this.rdoSensorBoard.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rdoSensorBoard.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rdoSensorBoard.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rdoSensorBoard.ImageIndex = 6;
            this.rdoSensorBoard.ImageList = this.imgButtons;
            this.rdoSensorBoard.Location = new System.Drawing.Point(2, 260);
            this.rdoSensorBoard.Name = "rdoSensorBoard";
            this.rdoSensorBoard.Size = new System.Drawing.Size(90, 84);
            this.rdoSensorBoard.TabIndex = 3;
            this.rdoSensorBoard.Text = "Sensor Board";
            this.rdoSensorBoard.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rdoSensorBoard.CheckedChanged += new System.EventHandler(this.rdoSensorBoard_CheckedChanged);
            // 
            // FormConnectWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(750, 448);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.tabConnection);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDone);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormConnectWizard";
            this.Text = "Connect to WSN";
            this.TopMost = true;
            this.tabConnection.ResumeLayout(false);
            this.tabMode.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabGateway.ResumeLayout(false);
            this.tabDatabase.ResumeLayout(false);
            this.tabSensor.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

		public FormConnectWizard()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The designer's item lists are replaced with the fixed application and table arrays
			// before any handler reads them.
			cmbApplication.Items.Clear();
			cmbApplication.Items.AddRange(_listApps);

			cmbDbTable.Items.Clear();
			cmbDbTable.Items.AddRange(_listTables);

			// Checking rdoMode first sets the tab and _state. rdoLive's handler then reapplies the
			// operation mode.
			rdoMode.Checked			= true;
			rdoLive.Checked			= true;
			// The tree has no nodes yet when the Local handler runs here. OnLoad later selects the
			// node that matches the running configuration's server.
			rdoLocal.Checked		= true;
			chkViewAlternate.Checked= false;


			// Add a local host to the database tree.
			DbConfigTreeNode item = new DbConfigTreeNode();
			// This is the default local server entry, which Local mode selects as the top node.
			DbConfigInfo cfg = new DbConfigInfo();
			// These defaults match the designer's initial label texts on the Database page, so the
			// labels and this node agree before any selection is made.
			cfg.DbServer = "localhost";
			cfg.DbPort = "5432";
			cfg.DbUser = "tele";
			cfg.DbPassword = "tiny";
			cfg.DbDatabase = "task";


			item.Text = cfg.DbServer;
			item.Settings = cfg;
			tvwDatabase.Nodes.AddRange(new TreeNode[] {item});

			// Use the serial ports known to the system
			_hostsMib510.Clear();
            // The system's port list replaces the two default COM entries.
            _hostsMib510 = SerialPortList.ListComPorts();
            // Both board types now share one queue object, so a host enqueued for MIB520 also
            // appears in the MIB510 list and the reverse.
            _hostsMib520 = _hostsMib510;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Implements ISettings. The getter hands out the running configuration object itself.
		/// </summary>
		public object Settings
		{
			get	{return _config;}
            set
            {
                // A value of any other type makes this cast throw.
                DbConfigInfo cfg = (DbConfigInfo)value;
                // Age 0 marks the running configuration. Any other age is a saved database entry,
                // which goes to the tree keyed by server name. Gateway hosts and ports from both
                // kinds are added to the lists.
                if (cfg.Age == 0)
                {
                    _config = cfg;
                }
                else
                {
                    DbTreeAdd(cfg);
                }
                GwListAdd(cfg);
            }
		}


		protected override void OnLoad(EventArgs e)
		{
			// If no node's text matches the running server, DbTreeFind returns null and the tree
			// is left with no selection.
			tvwDatabase.SelectedNode = DbTreeFind(_config.DbServer);

            // Initialises the advanced settings form from the current static checklist before the
            // wizard is first shown.
            _formLoggerAdv.FormLoggerAdv_Load(null, null);

			base.OnLoad (e);
			return;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			ConfigLoadAll(_config); // Just in case the user pressed the [x] without OK, restore config
			// Closing is cancelled and the form is only hidden, so this instance keeps its tree,
			// gateway process and dialogs for the next time it is shown.
			e.Cancel = true;
			this.Visible = false;
			base.OnClosing (e);
			return;
		}


		#region Event Handlers - Cancel, Database Edit, Gateway Edit

		/// <summary>
		/// Unlike Done, this neither connects nor saves. The pages are reset to the running
		/// configuration and the form is hidden.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			
			ConfigLoadAll(_config); // In case the user changed the config without finishing, restore config
			this.Hide();
			return;
		}

		/// <summary>
		/// The setter checks the matching radio button. Its CheckedChanged handler runs only when
		/// that button was not already checked.
		/// </summary>
		private WizardMode Mode
		{
			get{return _mode;}
			set
			{
				_mode = value;
				switch (_mode)
				{
					case WizardMode.HISTORICAL: rdoHistorical.Checked = true; break;
					case WizardMode.LOCAL:		rdoLocal.Checked	  = true; break;
					case WizardMode.REMOTE:		rdoRemote.Checked	  = true; break;
					case WizardMode.MIRROR:		rdoMirror.Checked	  = true; break;
				}
			}
		}

		//
		// Mode Radio Buttons
		//
		private void rdoMode_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each side button swaps between an image pair, with the even index unselected and the
			// odd index selected: Mode 0/1, Gateway 2/3, Database 4/5, Sensor Board 6/7. The
			// colours mark the current and other steps.
			if (rdoMode.Checked)
			{
				rdoMode.ImageIndex = 1;
				rdoMode.BackColor = System.Drawing.Color.FromArgb(153, 204, 255);
				// Tab indexes 0 to 3 follow the order the pages were added: Mode, Gateway,
				// Database, Sensor Board.
				tabConnection.SelectedIndex = 0;
				_state  = WizardState.MODE;
				// Back has nowhere to go from the first page. Leaving Mode enables it again.
				btnBack.Enabled = false;
			}
			else
			{
				rdoMode.ImageIndex = 0;
				rdoMode.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
				btnBack.Enabled = true;
			}
		}

		private void rdoGateway_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdoGateway.Checked)
			{
				rdoGateway.ImageIndex		= 3;
				rdoGateway.BackColor		= System.Drawing.Color.FromArgb(153, 204, 255);
				tabConnection.SelectedIndex	= 1;
				_state	= WizardState.GATEWAY;
			}
			else
			{
				rdoGateway.ImageIndex		= 2;
				rdoGateway.BackColor		= System.Drawing.Color.FromArgb(204, 204, 204);

				// Check if valid server
				string host = cmbGatewayHost.Text;
				// Leaving the Gateway page with the placeholder still in the host box shows an
				// error and switches back to the Gateway page.
				if (host == "<type host/IP here>")
				{
					// GwConnectError checks rdoGateway, whose handler then selects the Gateway tab
					// and sets _state back to GATEWAY.
					GwConnectError(host);
				}
			}
		}

		private void rdoDatabase_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdoDatabase.Checked)
			{
				rdoDatabase.ImageIndex		= 5;
				rdoDatabase.BackColor		= System.Drawing.Color.FromArgb(153, 204, 255);
				tabConnection.SelectedIndex	= 2;
				_state	= WizardState.DATABASE;
			}
			else
			{
				rdoDatabase.ImageIndex		= 4;
				rdoDatabase.BackColor		= System.Drawing.Color.FromArgb(204, 204, 204);
			}
		}

		private void rdoSensorBoard_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdoSensorBoard.Checked)
			{
				rdoSensorBoard.ImageIndex	= 7;
				rdoSensorBoard.BackColor	= System.Drawing.Color.FromArgb(153, 204, 255);
				tabConnection.SelectedIndex = 3;
				_state = WizardState.SENSOR;
				// Sensor Board is the last step, so Next is disabled here and enabled again on
				// leaving it.
				btnNext.Enabled=false;
				// This reapplies the alternate-table choice, which queries the database for table
				// names when it is checked.
				chkViewAlternate_CheckedChanged(null, null);
			}
			else
			{
				rdoSensorBoard.ImageIndex	= 6;
				rdoSensorBoard.BackColor	= System.Drawing.Color.FromArgb(204, 204, 204);
                btnNext.Enabled = true;
			}
		}

		private void rdoLive_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdoLive.Checked)
			{
				// Live acquisition re-enables the operation-mode choices and the Gateway step that
				// historical mode disabled. The Database step is left to the mode handlers called
				// below.
				lbl2.Enabled=true;
				rdoLocal.Enabled=true;
				rdoRemote.Enabled=true;
				rdoMirror.Enabled=true;
				rdoGateway.Enabled=true;
				lblDb.Text = "4. Select Database to log to";
				// Each of these handlers acts only when its own button is checked. Calling all
				// three reapplies the current operation mode. The Remote handler's else branch
				// re-enables the board type and database logging.
				this.rdoLocal_CheckedChanged(null, null);
				this.rdoRemote_CheckedChanged(null, null);
				this.rdoMirror_CheckedChanged(null, null);
			}
		}

		private void rdoHistorical_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdoHistorical.Checked)
			{
				// _mode is set directly because the Mode setter would check this same button
				// again.
				_mode = WizardMode.HISTORICAL;
				lblDb.Text = "4. Select Database to view";
				lbl2.Enabled=false;
				rdoLocal.Enabled=false;
				rdoRemote.Enabled=false;
				rdoMirror.Enabled=false;
				rdoGateway.Enabled=false;
				// With Gateway disabled and Database enabled, Next goes from Mode straight to
				// Database, and Back returns the same way.
				rdoDatabase.Enabled=true;
			}
		}

		private void rdoLocal_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdoLocal.Checked)
			{
				_mode = WizardMode.LOCAL;
				// This selects the first node, normally the localhost entry added by the
				// constructor.
				tvwDatabase.SelectedNode = tvwDatabase.TopNode;
				// Index 0 is MIB510. Changing the index refills the host and port lists.
				cmbGatewayType.SelectedIndex		= 0;
				// Local mode logs to the top tree node, so the Database step is disabled and Next
				// skips it.
				rdoDatabase.Enabled=false;
			}
		}

		private void rdoRemote_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rdoRemote.Checked)
			{
				_mode = WizardMode.REMOTE;
				// Index 3 is XServe.
				cmbGatewayType.SelectedIndex=3;
				cmbGatewayType.Enabled=false;
				rdoDatabase.Enabled=false;
                // Checklist item 3 is "Log to Database" (see GatewayStart). Remote mode turns it
                // off and leaving Remote turns it back on. The list box and the static array are
                // kept in step.
                _formLoggerAdv.checkedListBox1.SetItemChecked(3, false);
                FormLoggerAdv.m_checklist[3] = false;
                // Selects or creates the tree node named after the current gateway host.
                DbTreeRemote();
			}
			else
			{
				cmbGatewayType.Enabled=true;
                _formLoggerAdv.checkedListBox1.SetItemChecked(3, true);
                FormLoggerAdv.m_checklist[3] = true;
			}
		}

		private void rdoMirror_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rdoMirror.Checked)
			{
				_mode = WizardMode.MIRROR;
				// Like Remote, Mirror selects XServe, but it keeps the Database step enabled and
				// leaves the board type and the logging checklist as they are.
				cmbGatewayType.SelectedIndex=3;
				rdoDatabase.Enabled=true;
			}
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// For example, in Local mode from MODE, Gateway is enabled and gets checked. From
			// GATEWAY, Database is disabled, so control falls to the DATABASE case and Sensor
			// Board is checked. SENSOR has no case, so Next does nothing there.
			switch (_state)
			{
				case WizardState.MODE:
					// Disabled steps are skipped through goto case. In historical mode Gateway is
					// disabled, so Next from Mode lands on Database. _state itself is updated by
					// the radio handlers.
					if (rdoGateway.Enabled) rdoGateway.Checked = true;
					else 
						goto case WizardState.GATEWAY;
					break;
				case WizardState.GATEWAY:
					if (rdoDatabase.Enabled) rdoDatabase.Checked = true;
					else
						goto case WizardState.DATABASE;
					break;
				case WizardState.DATABASE:
					if (rdoSensorBoard.Enabled) rdoSensorBoard.Checked = true;
					break;
			}
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			// MODE has no case, so Back does nothing on the first page.
			switch (_state)
			{
				case WizardState.SENSOR:
					// This mirrors btnNext_Click in reverse, skipping disabled steps.
					if (rdoDatabase.Enabled) rdoDatabase.Checked = true;
					else
						goto case WizardState.DATABASE;
					break;
				case WizardState.DATABASE:
					if (rdoGateway.Enabled) rdoGateway.Checked = true;
					else
						goto case WizardState.GATEWAY;
					break;
				case WizardState.GATEWAY:
					if (rdoMode.Enabled) rdoMode.Checked = true;
					break;
			}
		}
	

		private void chkViewAlternate_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkViewAlternate.Checked)
			{
				// While the alternate table is chosen, the table combo is editable and the
				// application combo is locked, so the two cannot disagree.
				cmbDbTable.Enabled			= true;
				cmbApplication.Enabled		= false;
				try
				{
					// Building a fresh configuration from the current tabs lets the table list
					// come from the server chosen now, not from the running configuration. On
					// failure the combo stays enabled with its previous items.
					DbConfigInfo cfg = _configNew = new DbConfigInfo(); // setup next configuration
					ConfigSaveAll(ref cfg);							// Sets _configNew
					if (!DbCheckConnect(cfg))
						return;

					// Lists the tables of the server that has just been checked. A null result
					// leaves the combo as it was.
					DataSet set = _dbManager.CreateSet(_dbManager.GetTablesCommand());
					if (set == null)
						return;

					cmbDbTable.DataSource		= set.Tables[0];
					// The column name must match what GetTablesCommand returns.
					cmbDbTable.DisplayMember	= "table_name";
				}
				catch(Exception ex)
				{
					theErrorLog.Msg(ex);
				}
			}
			else
			{
				cmbDbTable.Enabled			= false;
				cmbApplication.Enabled		= true;
				// DataSource must be cleared before Items can be changed. WinForms throws while a
				// data source is bound.
				cmbDbTable.DataSource		= null;
				cmbDbTable.Items.Clear();
				cmbDbTable.Items.AddRange(_listTables);
				// Selects the table that matches the current application again.
				cmbApplication_SelectedIndexChanged(null, null);
			}
		}

		private void btnAdvSettings_Click(object sender, System.EventArgs e)
		{
            // This is modal. Its checklist is read later by GatewayStart and the Remote mode
            // handler.
            _formLoggerAdv.ShowDialog(this);
		}


		#endregion


		/// <summary>
		/// Update the gateway labels and host/port lists for the selected interface board
		/// </summary>
		private void cmbGatewayType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The first switch sets the labels and, for serial boards, the baud list. The second
			// fills the host list and, for network boards, the single port. Text that matches none
			// of the four types changes nothing.
			switch(cmbGatewayType.Text)
			{
				case "MIB510":
				case "MIB520":
					lblGatewayHost.Text = "Serial Port";
					lblGatewayPort.Text = "Baud Rate";
					cmbGatewayPort.Items.Clear();
					cmbGatewayPort.Items.AddRange(_listBaud);
					// Index 1 of _listBaud is 57600, the default baud rate.
					cmbGatewayPort.SelectedIndex = 1;
					break;

				case "MIB600":
				case "XServe":
					lblGatewayHost.Text = "Hostname/IP";
					lblGatewayPort.Text = "Port";
					break;
			}
			switch(cmbGatewayType.Text)
			{
				case "MIB510":
					cmbGatewayHost.Items.Clear();
					// ToArray takes a snapshot, so later enqueues show only after the board type
					// is selected again.
					cmbGatewayHost.Items.AddRange(_hostsMib510.ToArray());
					// The host queue must hold at least one entry, because index 0 is selected
					// unconditionally.
					cmbGatewayHost.SelectedIndex = 0;
					break;

				case "MIB520":
					cmbGatewayHost.Items.Clear();
					cmbGatewayHost.Items.AddRange(_hostsMib520.ToArray());
					cmbGatewayHost.SelectedIndex = 0;
					break;

				case "MIB600":
					cmbGatewayHost.Items.Clear();
					cmbGatewayHost.Items.AddRange(_hostsMib600.ToArray());
					cmbGatewayHost.SelectedIndex = 0;

					cmbGatewayPort.Items.Clear();
					// MIB600 and XServe get a single fixed port, 10002 and 9001, replacing the
					// baud list.
					cmbGatewayPort.Items.AddRange(new object[]{"10002"});
					cmbGatewayPort.SelectedIndex = 0;
					break;

				case "XServe":
					cmbGatewayHost.Items.Clear();
					cmbGatewayHost.Items.AddRange(_hostsXServe.ToArray());
					cmbGatewayHost.SelectedIndex = 0;

					cmbGatewayPort.Items.Clear();
					cmbGatewayPort.Items.AddRange(new object[]{"9001"});
					cmbGatewayPort.SelectedIndex = 0;
					break;
			}		
		}

		/// <summary>
		/// Add a gateway hostname to this host list.
		/// </summary>
		private void GwListAdd(DbConfigInfo config)
		{
			try
			{
				// A config with no gateway host adds nothing at all, including its port.
				if (config.GatewayHost == null)
					return;

				// Duplicates are checked against the host combo's current items, which hold
				// whichever board type is selected, not against the target queue.
				if (!cmbGatewayHost.Items.Contains(config.GatewayHost))
				{
					switch(config.GatewayType)
					{
						case "MIB510": _hostsMib510.Enqueue(config.GatewayHost); break;
						case "MIB520": _hostsMib520.Enqueue(config.GatewayHost); break;
						case "MIB600": _hostsMib600.Enqueue(config.GatewayHost); break;
						case "XServe": _hostsXServe.Enqueue(config.GatewayHost); break;
					}
				}

				if (config.GatewayPort == null)
					return;

				// Ports are merged into the one port combo whatever the board type, so a saved
				// port can appear beside the baud rates until the type is changed.
				if (!cmbGatewayPort.Items.Contains(config.GatewayPort))
					cmbGatewayPort.Items.Add(config.GatewayPort);

				// Only the running configuration sets the shown host and port. Tree entries only
				// add list choices.
				if (config.Age == 0)
				{
					// SelectedText writes into the combo's edit box rather than choosing a list
					// item.
					cmbGatewayHost.SelectedText = config.GatewayHost;
					cmbGatewayPort.SelectedText = config.GatewayPort;
				}
			}
			catch(Exception e)
			{
				theErrorLog.Msg( e );
			}
		}




		/// <summary>
		/// Database Tree view handlers
		/// </summary>
		private void tvwDatabase_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			TreeNode item = tvwDatabase.SelectedNode;
			if (item == null)
				return;

			// The exact runtime type is compared, so a node of any other type, subclasses
			// included, does not update the labels.
			if (item.GetType() == System.Type.GetType("Pelmetra.MoteView.lib.DbConfigTreeNode"))
			{
				// The labels, not the node, are what ConfigSaveAll later reads, so the last node
				// selected or edited decides the database settings.
				DbConfigInfo cfg = ((DbConfigTreeNode)tvwDatabase.SelectedNode)._config;
				ConfigSetLabels(cfg);
			}
		}


		/// <summary>
		/// Adding a server name that already exists overwrites that node's settings, because
		/// DbTreeAdd reuses nodes by name.
		/// </summary>
		private void btnAddDb_Click(object sender, System.EventArgs e)
		{
			// The dialog is not cleared first, so it opens with whatever its fields last held.
			// A cancelled dialog adds nothing.
			if (_formConnectDb.ShowDialog(this) != DialogResult.OK)
				return;

			DbConfigInfo config = new DbConfigInfo();
			ConfigGetUI(ref config);
			DbConfigTreeNode item = DbTreeAdd(config);
			if (item != null)
				tvwDatabase.SelectedNode = item;
		}

		private void btnEditDb_Click(object sender, System.EventArgs e)
		{
			// A selected node of any other type makes this cast throw.
			DbConfigTreeNode item = (DbConfigTreeNode)tvwDatabase.SelectedNode;
			if (item == null)
				return;
			DbConfigInfo  cfg = (DbConfigInfo)item.Settings;
			ConfigSetUI(cfg);

			if (_formConnectDb.ShowDialog(this) != DialogResult.OK)
				return;

			// This writes into the node's own settings object.
			ConfigGetUI(ref cfg);
			// Editing bypasses DbTreeFind, so renaming the server can leave two nodes with the
			// same text. DbTreeFind then returns the first one.
			item.Text = cfg.DbServer;
			ConfigSetLabels(cfg);
		}

		private void btnRemoveDb_Click(object sender, System.EventArgs e)
		{
			// If the localhost node is removed, Local mode's top-node selection picks whichever
			// node is now first.
			if (tvwDatabase.SelectedNode != null)
				tvwDatabase.Nodes.Remove(tvwDatabase.SelectedNode);
		}

		private DbConfigTreeNode DbTreeAdd(DbConfigInfo cfg)
		{
			// If the server already exists, reuse its node.
			DbConfigTreeNode item = DbTreeFind(cfg.DbServer);
			// Nodes are keyed by server name. An existing server gets its settings replaced
			// instead of getting a second node.
			if (item == null)
			{
				item = new DbConfigTreeNode();
				tvwDatabase.Nodes.Add(item);
			}
			// For a reused node, the new settings object replaces the old one.
			item.Text = cfg.DbServer;
			item.Settings = cfg;
			return item;
		}

		private DbConfigTreeNode DbTreeFind(string name)
		{
			// Each top-level node is cast to DbConfigTreeNode, so any other node type here throws.
			// The first node whose text matches wins.
			foreach (DbConfigTreeNode item in tvwDatabase.Nodes)
			{
				if (item.Text == name)
					return item;
			}
			return null;
		}

		private void DbTreeRemote()
		{
			// In Remote mode the gateway host doubles as the database server. A missing server
			// gets a new node with otherwise default settings.
			string host =  cmbGatewayHost.Text; 
			// The placeholder is never turned into a tree entry.
			if (host == "<type host/IP here>"  )
				return;
			DbConfigTreeNode item = DbTreeFind(host);
			if (item == null)
			{
				DbConfigInfo cfg = new DbConfigInfo();
				cfg.DbServer = host;
				item = DbTreeAdd(cfg);
			}
			if (item == null) // if the TreeAdd fails (usually if host is IP address)
			{
				item = (DbConfigTreeNode)tvwDatabase.TopNode;
			}
			if (item != null)
			{
				tvwDatabase.SelectedNode = item;
			}
		}


		/// <summary>
		/// Copy data to/from Database Edit dialog
		/// </summary>
		/// <param name="cfg"></param>
		private void ConfigSetUI(DbConfigInfo cfg)
		{
			// Fills the edit dialog so that it opens showing the node being edited.
			_formConnectDb.textBoxServer.Text	= cfg.DbServer;
			_formConnectDb.textBoxPort.Text		= cfg.DbPort;
			_formConnectDb.textBoxDb.Text		= cfg.DbDatabase;
			_formConnectDb.textBoxUser.Text		= cfg.DbUser;
			_formConnectDb.textBoxPass.Text		= cfg.DbPassword;
		}

		private void ConfigGetUI(ref DbConfigInfo config)
		{
			config.DbServer		= _formConnectDb.textBoxServer.Text;
			config.DbPort		= _formConnectDb.textBoxPort.Text;
			config.DbDatabase	= _formConnectDb.textBoxDb.Text;
			config.DbUser		= _formConnectDb.textBoxUser.Text;
			config.DbPassword	= _formConnectDb.textBoxPass.Text;
		}

		/// <summary>
		/// Copy connection settings to a database
		/// </summary>
        private void ConfigSetDb(DbConfigInfo cfg, OdbcManager db)
		{
			// The table name is copied as well, so the manager is also told which results table to
			// use.
			db.Server		= cfg.DbServer;			// Server Name
			db.m_Port		= cfg.DbPort;			// Server Port
			db.m_User		= cfg.DbUser;			// Server User Name
			db.m_Password	= cfg.DbPassword;		// Server Password
			db.Database		= cfg.DbDatabase;		// Database  Name
			db.Table		= cfg.DbTable;			// Table Name
		}

		private void ConfigSetLabels(DbConfigInfo cfg)
		{
			// These labels carry the chosen database into ConfigGetLabels, and from there into
			// every configuration built from the pages.
			labelDbServer.Text		= cfg.DbServer;
			labelDbPort.Text		= cfg.DbPort;
			labelDbUser.Text		= cfg.DbUser;
			labelDbPassword.Text	= cfg.DbPassword;
			labelDbDatabase.Text	= cfg.DbDatabase;
		}

		private void ConfigGetLabels(ref DbConfigInfo cfg)
		{
			cfg.DbServer		= labelDbServer.Text;	
			cfg.DbPort			= labelDbPort.Text;	
			cfg.DbUser			= labelDbUser.Text;	
			cfg.DbPassword		= labelDbPassword.Text;
			cfg.DbDatabase		= labelDbDatabase.Text;	
		}

		/// <summary>
		/// Copy/Take all information from the tabs and copy/paste it to a new structure
		/// Note that we only do explicit copies here so that incomplete information in a panel
		/// does not kill the entire connection structure.
		/// </summary>
		private void ConfigSaveAll(ref DbConfigInfo cfg)
		{
			// The database fields come from the labels, and the gateway and sensor fields come
			// from the combo boxes as typed.
			ConfigGetLabels(ref cfg);
			cfg.GatewayType		= cmbGatewayType.Text;
			cfg.GatewayHost		= cmbGatewayHost.Text; 
			cfg.GatewayPort		= cmbGatewayPort.Text;
			cfg.GatewayFlags	= FormLoggerAdv.m_checklist;
			cfg.FirmwareApp		= cmbApplication.Text; 
			cfg.DbTable			= cmbDbTable.Text;	
			cfg.Mode			= (int)_mode;
			// Age 0 marks this as the running configuration when it is saved and loaded again.
			cfg.Age				= 0;
		}

		/// <summary>
		/// Load settings into the tabs
		/// </summary>
		private void ConfigLoadAll(DbConfigInfo cfg)
		{
			// Setting Mode checks a radio button, whose handler applies that mode's UI side
			// effects. A value outside 0 to 3 checks nothing.
			this.Mode = (WizardMode)cfg.Mode;
			ConfigSetLabels(cfg);
			// The board type is set before host and port. A matching type text can change the
			// selected index and refill the host and port lists, which would otherwise overwrite
			// the restored values.
			cmbGatewayType.Text		= cfg.GatewayType;
			cmbGatewayHost.Text		= cfg.GatewayHost; 
			cmbGatewayPort.Text		= cfg.GatewayPort;
			// The application is set before the table, because a matching application can change
			// the table selection. The saved table text then takes precedence.
			cmbApplication.Text		= cfg.FirmwareApp;
			cmbDbTable.Text			= cfg.DbTable;
			FormLoggerAdv.m_checklist = cfg.GatewayFlags;
            // This runs after the flags are replaced so the advanced form is initialised from the
            // restored values.
            _formLoggerAdv.FormLoggerAdv_Load(null, null);
		}

		private bool DbCheckConnect(DbConfigInfo cfg)
		{
			// The socket probe below uses the server and port from cfg, and the manager now holds
			// those same settings for Connect and for the error message.
			ConfigSetDb(cfg, _dbManager);
			_dbManager.b_serverAvai = false;  // start as not avail

			try
			{
				// Ping the server so the Connection.Open is not delayed for 30 second timeout.
				XSocketBase ping = new XSocketBase();
				// An empty or non-numeric port makes int.Parse throw. The catch then shows the
				// error dialog and returns false.
				int port = int.Parse(cfg.DbPort);
				if (!ping.Open(cfg.DbServer, port)) 
				{
					DbConnectError();
					return false;
				}
				ping.Close();
				// The flag is set only after the socket probe has reached the port.
				_dbManager.b_serverAvai = true;
				if (_dbManager.Connect() == null)
				{
					DbConnectError();
					return false;
				}
			}
			catch(Exception ex)
			{
				theErrorLog.Msg(ex);
				DbConnectError();
				return false;
			}
			return true;
		}

		private void GwConnectError(string host)
		{
			// A hidden wizard is shown again so the user can correct the entry on the page
			// switched to below.
			if (!Visible) // bring up if hidden
			{
				Show();
				BringToFront();
			}
            // Reached only for the placeholder host. No network check is made here.
            MessageBox.Show("The gateway host "+ host + " is not valid. Please input a valid gateway host name",
                "Gateway Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
                
			rdoGateway.Checked = true;
		}

		private void DbConnectError()
		{
			if (!Visible) // bring up if hidden
			{
				Show();
				BringToFront();
			}
            // Shows the server last copied into the private manager, which is the one that failed.
            MessageBox.Show("The database server " + _dbManager.m_Server + " is not available. Please input a valid server name",
                "Database Server Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
			// Checking the Database step brings its page forward so the user can pick or edit a
			// server.
			rdoDatabase.Checked = true;
		}

		/// <summary>
		/// Detect if the gateway is running.  At the moment this is just by process name.
		/// </summary>
		public bool GatewayDetect()
		{
			// See if XServe process is running
			Process[] mprocs = XServeProcess.GetProcesses();
			// Any process named xserve counts, including ones not started by this wizard.
			if (mprocs.Length > 0)
				return true;
			return false;
		}

		public void GatewayStop()
		{
			// Also sets the main form's stop button to show that the gateway is stopped.
			_xserve.GatewayStop();
			Pelmetra.MoteView.app.theMainForm.Instance.rdoGwStop.Checked = true;
		}

		public void GatewayStart()
		{
			// Cleared only by checklist item 8. The value is passed on only to the non-shell
			// start.
			bool startProcess = true;
			// LiveMode stays off while the old gateway is stopped and the new one starts, and is
			// switched on only at the end.
			Pelmetra.MoteView.app.theMainForm.Instance.LiveMode = false;

			if (GatewayDetect()) // Kill any old xserves (same process we start)
			{
				theOutputLog.AppendString("Stopping previous xserve.\n");
				GatewayStop();
			}

			string args = null;
			// Status slot 3 holds the gateway and slot 2 holds the database, as set in ConnectDb.
			theStatusBar.add_status(3, cmbGatewayType.Text + ": " + cmbGatewayHost.Text + "@" + cmbGatewayPort.Text);

            // If the type matches no case, args stays null. C# concatenation treats null as empty,
            // so the flags that follow start the string.
            switch (cmbGatewayType.Text)
            {
                case "MIB510":
                case "MIB520":
                    // For example, host COM1 at 57600 gives "-s=COM1 -b=57600". MIB600 on port
                    // 10002 gives "-i=host:10002".
                    args = "-s=" + cmbGatewayHost.Text + " -b=" + cmbGatewayPort.Text;
                    break;
                case "MIB600":
                    args = "-i=" + cmbGatewayHost.Text + ":" + cmbGatewayPort.Text;
                    break;
                case "XServe":
                    args = "-sf=" + cmbGatewayHost.Text + ":" + cmbGatewayPort.Text;
                    break;
            }

			// Checklist indexes map to flags: 0 -r, 1 -p, 2 -c, 3 -l, 4 -v, 6 XML file, 7 -h.
			// Index 5 selects the shell launch and 8 skips process start. These indexes must match
			// the order of the advanced settings list.
			if (_formLoggerAdv.checkedListBox1.GetItemChecked(0))
				args += " -r";
			if (_formLoggerAdv.checkedListBox1.GetItemChecked(1))
				args += " -p";
			if (_formLoggerAdv.checkedListBox1.GetItemChecked(2))
				args += " -c";
			if (_formLoggerAdv.checkedListBox1.GetItemChecked(4))
				args += " -v";
			if (_formLoggerAdv.checkedListBox1.GetItemChecked(7))
				args += " -h";
			if (_formLoggerAdv.checkedListBox1.GetItemChecked(8))
				startProcess = false;  // use default handlers
			if (_formLoggerAdv.checkedListBox1.GetItemChecked(3)) // Log to Database
            {
				args += " -l";
				// This tells the rest of the program whether live data is being logged to the
				// database.
				MVData.LiveModeLogDB = true;
			}
            else
            {
				MVData.LiveModeLogDB = false;
			}

            if (_formLoggerAdv.checkedListBox1.GetItemChecked(6))
            {
                args += " -xmlfile=XmlStream.xml";
            }
            
            // The XML stream port is always added, whatever the checklist holds.
            args += " -xmlp -xmlport=" + Pelmetra.MoteView.app.LiveStreamManager.XmlPort;

            if (_formLoggerAdv.checkedListBox1.GetItemChecked(5))
            {
				_xserve.GatewayStartShell(args);
            }
            else
            {
				// The main form is passed in. The checklist's item 8 choice goes in as
				// startProcess.
				_xserve.GatewayStart(Pelmetra.MoteView.app.theMainForm.Instance, args, startProcess);
            }

            // Earlier XML result sets are cleared so the new session starts empty.
            MVData.XmlconvResults = null;
			MVData.XmlrawResults = null;

			// The main form's start button and live mode are set even when startProcess was false.
			Pelmetra.MoteView.app.theMainForm.Instance.rdoGwStart.Checked = true;
			Pelmetra.MoteView.app.theMainForm.Instance.LiveMode = true;
        }


		/// <summary>
		/// False when the database could not be reached; the error has then been shown.
		/// </summary>
		public bool ConnectDb()
		{
			DbConfigInfo cfg = _configNew = new DbConfigInfo(); // setup next configuration
			ConfigSaveAll(ref cfg);								// Sets _configNew
			if (!DbCheckConnect(cfg))
				return false;
			// The connection was checked on the wizard's private manager first, so a failed check
			// leaves the shared instance's settings untouched.
			OdbcManager db = theOdbcManager.Instance;	
			// The shared manager is marked available only because the private probe just passed.
			// It is then configured with the same settings.
			db.b_serverAvai = true;
			ConfigSetDb(cfg, db);

			if (db.Connect()==null)
			{
				DbConnectError();
				return false;
			}

			// Live mode is turned off before the main form reconnects and refreshes its node list.
			// GatewayStart turns it on again.
			Pelmetra.MoteView.app.theMainForm.Instance.LiveMode = false;
			Pelmetra.MoteView.app.theMainForm.Instance.Reconnect();
			Pelmetra.MoteView.app.theMainForm.Instance.NodeListUpdate();

			theStatusBar.add_status(2, "Database: "+cfg.DbServer + ", " + cfg.DbTable);

			// Listeners learn of the new server and table only after the shared connection and the
			// main form refresh have succeeded.
			if (NotifyDatabaseChange != null)
				NotifyDatabaseChange(cfg.DbServer, cfg.DbTable);
			return true;
		}

		public void ConnectGw()
        {
			// Historical viewing never starts a gateway. Only the database connection is made.
			if (rdoLive.Checked)
				GatewayStart();
		}

		/// <summary>
		/// Handle the OK button by setting configuration
		/// </summary>
		public void btnDone_Click(object sender, System.EventArgs e)
		{
			// The remaining steps run only when ConnectDb succeeded, and ConfigTreeSave
			// builds _configNew again from the current UI before it is promoted to _config.
			if (!ConnectDb())
				return;
			ConfigTreeSave();
			this.Visible = false;

			// The form is already hidden, but GatewayStart still reads the gateway combos and
			// checklist from it.
			ConnectGw();

			_config = _configNew; // actions taken, save current configuration
			// Reloading puts the promoted configuration back into the tabs and the advanced
			// settings form.
			ConfigLoadAll(_config);
		}

#region ConfigTree

		public void ConfigTreeLoad()
		{
			// Registers this form as a receiver before loading, and _configFile reads the
			// "XServeConnect" data.
			_configFile.Add(this);
			_configFile.Load("XServeConnect");
			// Only a running configuration with Age 0 is pushed into the pages. Otherwise the
			// designer and constructor defaults stay.
			if (_config != null && _config.Age == 0)
			{
				ConfigLoadAll(_config); // all non-tree style config elements
			}
            // Shows the gateway in status slot 3 whether or not a configuration was loaded.
            theStatusBar.add_status(3, cmbGatewayType.Text + ": " + cmbGatewayHost.Text + "@" + cmbGatewayPort.Text);
		}

		public void ConfigTreeSave()
		{
			// Clearing first means the saved file holds only the current running configuration and
			// tree.
			_configFile.Clear();

			// Now update the local _config with UI elements that may have changed
			DbConfigInfo cfg = _configNew = new DbConfigInfo(); // setup next configuration
			ConfigSaveAll(ref cfg);								// Sets _configNew

			// The running configuration is added before the tree nodes. ConfigSaveAll stamps it
			// with Age 0.
			_configFile.Add(cfg);
			// Each top-level node is cast, so a node of any other type makes the loop throw.
			foreach(DbConfigTreeNode node in tvwDatabase.Nodes)
			{
				DbConfigInfo saved = (DbConfigInfo)node.Settings; // update age to 1
				// Saved tree entries are stamped with Mode 3 (HISTORICAL in enum order) and Age 1,
				// so they go back into the tree when loaded instead of replacing the running
				// configuration. The node's own settings object is changed in place.
				saved.Mode = (int)WizardMode.HISTORICAL;
				saved.Age = 1;
				// The node is added rather than its settings object. The Settings setter then
				// receives these entries with Age 1, which sends them to the tree.
				_configFile.Add(node);
			}
			_configFile.Save("XServeConnect");
		}

#endregion
		private void cmbGatewayHost_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// In Remote mode the database follows the gateway host, so choosing another host also
			// selects or creates its tree node.
			if(rdoRemote.Checked)
				DbTreeRemote();
		}

		
		private void tabConnection_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (tabConnection.SelectedIndex)
			{
				// This keeps the side buttons in step with the tabs. Setting Checked on a button
				// that is already checked raises no CheckedChanged, so this does not loop with the
				// handlers that set SelectedIndex.
				case 0: rdoMode.Checked		= true;break;
				case 1: rdoGateway.Checked	= true; break;
				case 2: rdoDatabase.Checked = true; break;
				case 3: rdoSensorBoard.Checked = true; break;
			}
		}

		private void cmbApplication_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// i counts positions in _listApps in step with the loop, giving the index used for
				// the table.
				int i = 0;
				foreach(string item in _listApps)
				{
					if (item == cmbApplication.Text)
					{
						// Relies on _listApps and _listTables being parallel arrays of equal
						// length. For example, "XMDA300" sits at index 3, which selects
						// "mda300_results". Text matching no application leaves the table
						// selection unchanged.
						cmbDbTable.SelectedIndex = i;
						break;
					}
					i++;
				}
			}
			catch(Exception ex)
			{
				theErrorLog.Msg(ex);
			}
		}


	}
}
