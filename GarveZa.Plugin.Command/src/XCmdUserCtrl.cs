/*
 * Sends LED and configuration commands to one node or to all nodes from a WinForms panel, and
 * reads back a node's unique ID. Every click handler first calls CheckXserve and then CheckNodeid,
 * builds a log line, and reconnects the shared clsCmd when needed. It then pauses through
 * CommandSleep and calls a clsCommand method. Replies come back through ShowMsg callbacks into
 * getResponse, CheckStr and cs_ShowMsg, which parse an XML-RPC style reply. AppendMsg posts log
 * text to the UI thread with BeginInvoke, and setall ties the Set All button to the three colour
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Net.Sockets;

using System.Xml;

using GarveZa.lib;


namespace GarveZa.Plugin.Command
{
	/// <summary>
	/// A plugin panel that sends configuration and LED commands to one node or to all nodes. The
	/// IPluginViz members here are empty, and work happens only in the click handlers.
	/// </summary>
	public class XCmdUserCtrl : System.Windows.Forms.UserControl, GarveZa.lib.IPluginViz
	{
        private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.RichTextBox xcmdUtilMsg;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Each colour's ON, OFF and TOGGLE buttons share one group box, so checking one unchecks
        /// the others. ON starts checked in all three.
        /// </summary>
        private System.Windows.Forms.RadioButton redon;
		private System.Windows.Forms.RadioButton redoff;
		private System.Windows.Forms.RadioButton yellowoff;
		private System.Windows.Forms.RadioButton yellowon;
		private System.Windows.Forms.RadioButton greenon;
		private System.Windows.Forms.RadioButton greenoff;
		private System.Windows.Forms.Button RedSetBtn;
		private System.Windows.Forms.Button YellowSetBtn;
		private System.Windows.Forms.Button GreenSetBtn;
        private System.Windows.Forms.RadioButton redtoggle;
		private System.Windows.Forms.RadioButton yellowtoggle;
		private System.Windows.Forms.RadioButton greentoggle;
		private System.Windows.Forms.Button setleds;
		private System.Windows.Forms.GroupBox groupBox5;
		/// <summary>
		/// motecfgcomb, label1, Config_title, label3 and SetGroup are created hidden, and nothing
		/// in this class shows them. The parameter index therefore stays where InitCommBox puts it
		/// unless it is set from code.
		/// </summary>
		private System.Windows.Forms.ComboBox motecfgcomb;
		private System.Windows.Forms.TextBox motecfgedit;
		private System.Windows.Forms.Button SetCfgBtn;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label Config_unit;
		private System.Windows.Forms.Label Config_title;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// CheckAllNodes starts checked, which selects all-nodes commands and keeps SetMote,
		/// button1 and txtUID disabled.
		/// </summary>
		private System.Windows.Forms.CheckBox CheckAllNodes;
        /// <summary>
        /// SetMote ranges from 0 to 65535 and starts at 1. Its text is the target node in
        /// single-node mode.
        /// </summary>
        private System.Windows.Forms.NumericUpDown SetMote;
		/// <summary>
		/// SetGroup's Value becomes the group in SetLed calls. It starts at 125 and runs from 0 to
		/// 65535.
		/// </summary>
		private System.Windows.Forms.NumericUpDown SetGroup;
		private System.Windows.Forms.Label label3;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button button1;
        private TextBox txtUID;

        /// <summary>
        /// m_progflag, m_CommNum and m_ipaddr are the fields that GetDeviceStr reads.
        /// </summary>
        public int m_progflag = 0;
        public int m_CommNum = 1;
        public int m_PortNum = 9001;
        public int m_nodeid = 65535;
        public int m_groupid = 0xFF;
        public int m_seqno = 100;
        public string m_BoudRate = "mica2";
        public string m_ipaddr = "";
        public string m_devstr = "  -i=localhost:9001 ";
        /// <summary>
        /// output holds the reply text that getResponse is flattening and is reset to null at the
        /// start of every reply. AppendMsg and append take a parameter of the same name, which
        /// hides this field inside them.
        /// </summary>
        public string output = null;

        public static int m_xcmd_seq = 5000;
		public static string strresult="";

        /// <summary>
        /// This is the shared connection for LED commands and single-node configuration. Handlers
        /// call InitSocket on it whenever it reports not Connected.
        /// </summary>
        clsCommand clsCmd = new clsCommand();
        double m_cmd = 0;
        /// <summary>
        /// m_previous keeps the last flattened reply that parsed. It is null when that reply had no
        /// members.
        /// </summary>
        string m_previous = "";
        /// <summary>
        /// setall is true only while setleds_Click runs the three colour handlers. While it is set,
        /// both CommandSleep overloads leave the button disabled.
        /// </summary>
        bool setall = false;
        /// <summary>
        /// b_focus is static and shared by every instance. It is true while motecfgedit,
        /// motecfgcomb or SetMote has focus.
        /// </summary>
        public static bool b_focus = false;

        public delegate void sendstr(int n, string str);
        public delegate void showstr(string str);

		public XCmdUserCtrl()
		{
			// The controls must exist before InitCommBox fills motecfgcomb. Setting SelectedIndex
			// there raises SelectedValueChanged, so motecfgcomb_SelectedValueChanged runs once
			// during construction with index 0.
			InitializeComponent();
			InitCommBox();
			// Replies to commands sent on the shared clsCmd arrive in clsCmd_ShowMsg. The
			// all-nodes configuration commands and UID requests use other clsCommand objects with
			// their own handlers.
			clsCmd.ShowMsg += new clsCommand.ShowMsgToClient(clsCmd_ShowMsg);
		}


		protected override void Dispose(bool disposing)
		{
			// Only the designer container, which holds imageList1, is disposed here. The base
			// class then disposes the child controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(XCmdUserCtrl));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.motecfgedit = new System.Windows.Forms.TextBox();
			this.SetCfgBtn = new System.Windows.Forms.Button();
			this.Config_unit = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.button1 = new System.Windows.Forms.Button();
			this.txtUID = new System.Windows.Forms.TextBox();
			this.motecfgcomb = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.Config_title = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.SetGroup = new System.Windows.Forms.NumericUpDown();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.setleds = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.RedSetBtn = new System.Windows.Forms.Button();
			this.redon = new System.Windows.Forms.RadioButton();
			this.redoff = new System.Windows.Forms.RadioButton();
			this.redtoggle = new System.Windows.Forms.RadioButton();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.yellowoff = new System.Windows.Forms.RadioButton();
			this.yellowon = new System.Windows.Forms.RadioButton();
			this.YellowSetBtn = new System.Windows.Forms.Button();
			this.yellowtoggle = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.greenon = new System.Windows.Forms.RadioButton();
			this.greenoff = new System.Windows.Forms.RadioButton();
			this.GreenSetBtn = new System.Windows.Forms.Button();
			this.greentoggle = new System.Windows.Forms.RadioButton();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label2 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.SetMote = new System.Windows.Forms.NumericUpDown();
			this.CheckAllNodes = new System.Windows.Forms.CheckBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel2 = new System.Windows.Forms.Panel();
			this.xcmdUtilMsg = new System.Windows.Forms.RichTextBox();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SetGroup)).BeginInit();
			this.tabPage2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SetMote)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tabControl1.HotTrack = true;
			this.tabControl1.ItemSize = new System.Drawing.Size(60, 24);
			this.tabControl1.Location = new System.Drawing.Point(0, 48);
			this.tabControl1.Multiline = true;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(623, 290);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.tabPage1.Controls.Add(this.groupBox5);
			this.tabPage1.Controls.Add(this.groupBox6);
			this.tabPage1.Controls.Add(this.motecfgcomb);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.Config_title);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.SetGroup);
			this.tabPage1.Location = new System.Drawing.Point(4, 28);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(615, 258);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "System";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.motecfgedit);
			this.groupBox5.Controls.Add(this.SetCfgBtn);
			this.groupBox5.Controls.Add(this.Config_unit);
			this.groupBox5.Location = new System.Drawing.Point(24, 16);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(392, 64);
			this.groupBox5.TabIndex = 0;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Set Data Rate";
			// 
			// motecfgedit
			// 
			this.motecfgedit.Location = new System.Drawing.Point(80, 26);
			this.motecfgedit.Name = "motecfgedit";
			this.motecfgedit.Size = new System.Drawing.Size(168, 20);
			this.motecfgedit.TabIndex = 2;
			this.motecfgedit.Text = "";
			this.motecfgedit.Leave += new System.EventHandler(Lost_Focus);
			this.motecfgedit.Enter += new System.EventHandler(Get_Focus);

			// 
			// SetCfgBtn
			// 
			this.SetCfgBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.SetCfgBtn.Location = new System.Drawing.Point(288, 20);
			this.SetCfgBtn.Name = "SetCfgBtn";
			this.SetCfgBtn.Size = new System.Drawing.Size(72, 28);
			this.SetCfgBtn.TabIndex = 0;
			this.SetCfgBtn.Text = "Set";
			this.SetCfgBtn.Click += new System.EventHandler(this.SetCfgBtn_Click);
			// 
			// Config_unit
			// 
			this.Config_unit.AutoSize = true;
			this.Config_unit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Config_unit.Location = new System.Drawing.Point(248, 28);
			this.Config_unit.Name = "Config_unit";
			this.Config_unit.Size = new System.Drawing.Size(24, 17);
			this.Config_unit.TabIndex = 1;
			this.Config_unit.Text = "sec";
			this.Config_unit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Config_unit.TextChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.button1);
			this.groupBox6.Controls.Add(this.txtUID);
			this.groupBox6.Location = new System.Drawing.Point(24, 88);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(392, 64);
			this.groupBox6.TabIndex = 0;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Get Unique ID";
			// 
			// button1
			// 
			this.button1.Enabled = false;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(288, 20);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(72, 30);
			this.button1.TabIndex = 2;
			this.button1.Text = "Get";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// txtUID
			// 
			this.txtUID.Enabled = false;
			this.txtUID.Location = new System.Drawing.Point(80, 26);
			this.txtUID.Name = "txtUID";
			this.txtUID.Size = new System.Drawing.Size(168, 20);
			this.txtUID.TabIndex = 1;
			this.txtUID.Text = "";
			// 
			// motecfgcomb
			// 
			this.motecfgcomb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.motecfgcomb.Location = new System.Drawing.Point(96, 208);
			this.motecfgcomb.Name = "motecfgcomb";
			this.motecfgcomb.Size = new System.Drawing.Size(96, 24);
			this.motecfgcomb.TabIndex = 0;
			this.motecfgcomb.Visible = false;
			this.motecfgcomb.SelectedValueChanged += new System.EventHandler(this.motecfgcomb_SelectedValueChanged);
			this.motecfgcomb.Leave += new System.EventHandler(Lost_Focus);
			this.motecfgcomb.Enter += new System.EventHandler(Get_Focus);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(64, 216);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(24, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Set:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label1.Visible = false;
			// 
			// Config_title
			// 
			this.Config_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Config_title.Location = new System.Drawing.Point(144, 208);
			this.Config_title.Name = "Config_title";
			this.Config_title.TabIndex = 5;
			this.Config_title.Text = "label4";
			this.Config_title.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.Config_title.Visible = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(248, 216);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "Group ID:";
			this.label3.Visible = false;
			this.label3.Click += new System.EventHandler(this.label3_Click);
			// 
			// SetGroup
			// 
			this.SetGroup.Location = new System.Drawing.Point(304, 208);
			this.SetGroup.Maximum = new System.Decimal(new int[] {
                                                           65535,
                                                           0,
                                                           0,
                                                           0});
			this.SetGroup.Name = "SetGroup";
			this.SetGroup.Size = new System.Drawing.Size(72, 20);
			this.SetGroup.TabIndex = 9;
			this.SetGroup.Value = new System.Decimal(new int[] {
                                                       125,
                                                       0,
                                                       0,
                                                       0});
			this.SetGroup.Visible = false;
			this.SetGroup.ValueChanged += new System.EventHandler(this.SetGroup_ValueChanged);
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.SystemColors.ControlLight;
			this.tabPage2.Controls.Add(this.setleds);
			this.tabPage2.Controls.Add(this.groupBox1);
			this.tabPage2.Controls.Add(this.groupBox2);
			this.tabPage2.Controls.Add(this.groupBox3);
			this.tabPage2.Location = new System.Drawing.Point(4, 28);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(615, 258);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "LED";
			this.tabPage2.Click += new System.EventHandler(this.tabPage2_Click);
			// 
			// setleds
			// 
			this.setleds.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.setleds.Location = new System.Drawing.Point(432, 224);
			this.setleds.Name = "setleds";
			this.setleds.Size = new System.Drawing.Size(68, 28);
			this.setleds.TabIndex = 1;
			this.setleds.Text = "Set All";
			this.setleds.Click += new System.EventHandler(this.setleds_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.RedSetBtn);
			this.groupBox1.Controls.Add(this.redon);
			this.groupBox1.Controls.Add(this.redoff);
			this.groupBox1.Controls.Add(this.redtoggle);
			this.groupBox1.Controls.Add(this.pictureBox2);
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(520, 56);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Red";
			// 
			// RedSetBtn
			// 
			this.RedSetBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.RedSetBtn.Location = new System.Drawing.Point(416, 22);
			this.RedSetBtn.Name = "RedSetBtn";
			this.RedSetBtn.Size = new System.Drawing.Size(68, 28);
			this.RedSetBtn.TabIndex = 1;
			this.RedSetBtn.Text = "Set";
			this.RedSetBtn.Click += new System.EventHandler(this.RedSetBtn_Click);
			// 
			// redon
			// 
			this.redon.Checked = true;
			this.redon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.redon.Location = new System.Drawing.Point(88, 24);
			this.redon.Name = "redon";
			this.redon.Size = new System.Drawing.Size(64, 24);
			this.redon.TabIndex = 0;
			this.redon.TabStop = true;
			this.redon.Text = "ON";
			// 
			// redoff
			// 
			this.redoff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.redoff.Location = new System.Drawing.Point(188, 24);
			this.redoff.Name = "redoff";
			this.redoff.Size = new System.Drawing.Size(64, 24);
			this.redoff.TabIndex = 0;
			this.redoff.Text = "OFF";
			// 
			// redtoggle
			// 
			this.redtoggle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.redtoggle.Location = new System.Drawing.Point(288, 24);
			this.redtoggle.Name = "redtoggle";
			this.redtoggle.Size = new System.Drawing.Size(72, 24);
			this.redtoggle.TabIndex = 0;
			this.redtoggle.Text = "TOGGLE";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(16, 24);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(24, 24);
			this.pictureBox2.TabIndex = 2;
			this.pictureBox2.TabStop = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.pictureBox1);
			this.groupBox2.Controls.Add(this.yellowoff);
			this.groupBox2.Controls.Add(this.yellowon);
			this.groupBox2.Controls.Add(this.YellowSetBtn);
			this.groupBox2.Controls.Add(this.yellowtoggle);
			this.groupBox2.Location = new System.Drawing.Point(16, 88);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(520, 56);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Yellow";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 24);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(24, 24);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// yellowoff
			// 
			this.yellowoff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.yellowoff.Location = new System.Drawing.Point(188, 24);
			this.yellowoff.Name = "yellowoff";
			this.yellowoff.Size = new System.Drawing.Size(64, 24);
			this.yellowoff.TabIndex = 0;
			this.yellowoff.Text = "OFF";
			// 
			// yellowon
			// 
			this.yellowon.Checked = true;
			this.yellowon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.yellowon.Location = new System.Drawing.Point(88, 24);
			this.yellowon.Name = "yellowon";
			this.yellowon.Size = new System.Drawing.Size(64, 24);
			this.yellowon.TabIndex = 0;
			this.yellowon.TabStop = true;
			this.yellowon.Text = "ON";
			// 
			// YellowSetBtn
			// 
			this.YellowSetBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.YellowSetBtn.Location = new System.Drawing.Point(416, 22);
			this.YellowSetBtn.Name = "YellowSetBtn";
			this.YellowSetBtn.Size = new System.Drawing.Size(68, 28);
			this.YellowSetBtn.TabIndex = 1;
			this.YellowSetBtn.Text = "Set";
			this.YellowSetBtn.Click += new System.EventHandler(this.YellowSetBtn_Click);
			// 
			// yellowtoggle
			// 
			this.yellowtoggle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.yellowtoggle.Location = new System.Drawing.Point(288, 24);
			this.yellowtoggle.Name = "yellowtoggle";
			this.yellowtoggle.Size = new System.Drawing.Size(72, 24);
			this.yellowtoggle.TabIndex = 0;
			this.yellowtoggle.Text = "TOGGLE";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.greenon);
			this.groupBox3.Controls.Add(this.greenoff);
			this.groupBox3.Controls.Add(this.GreenSetBtn);
			this.groupBox3.Controls.Add(this.greentoggle);
			this.groupBox3.Controls.Add(this.pictureBox3);
			this.groupBox3.Location = new System.Drawing.Point(16, 152);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(520, 56);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Green";
			// 
			// greenon
			// 
			this.greenon.Checked = true;
			this.greenon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.greenon.Location = new System.Drawing.Point(88, 24);
			this.greenon.Name = "greenon";
			this.greenon.Size = new System.Drawing.Size(64, 24);
			this.greenon.TabIndex = 0;
			this.greenon.TabStop = true;
			this.greenon.Text = "ON";
			// 
			// greenoff
			// 
			this.greenoff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.greenoff.Location = new System.Drawing.Point(188, 24);
			this.greenoff.Name = "greenoff";
			this.greenoff.Size = new System.Drawing.Size(64, 24);
			this.greenoff.TabIndex = 0;
			this.greenoff.Text = "OFF";
			this.greenoff.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
			// 
			// GreenSetBtn
			// 
			this.GreenSetBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.GreenSetBtn.Location = new System.Drawing.Point(416, 22);
			this.GreenSetBtn.Name = "GreenSetBtn";
			this.GreenSetBtn.Size = new System.Drawing.Size(68, 28);
			this.GreenSetBtn.TabIndex = 1;
			this.GreenSetBtn.Text = "Set";
			this.GreenSetBtn.Click += new System.EventHandler(this.GreenSetBtn_Click);
			// 
			// greentoggle
			// 
			this.greentoggle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.greentoggle.Location = new System.Drawing.Point(288, 24);
			this.greentoggle.Name = "greentoggle";
			this.greentoggle.Size = new System.Drawing.Size(72, 24);
			this.greentoggle.TabIndex = 0;
			this.greentoggle.Text = "TOGGLE";
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(16, 24);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(24, 24);
			this.pictureBox3.TabIndex = 2;
			this.pictureBox3.TabStop = false;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(152, 14);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(49, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Node ID:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.SetMote);
			this.panel1.Controls.Add(this.CheckAllNodes);
			this.panel1.Controls.Add(this.tabControl1);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(624, 336);
			this.panel1.TabIndex = 0;
			// 
			// SetMote
			// 
			this.SetMote.Enabled = false;
			this.SetMote.Location = new System.Drawing.Point(208, 12);
			this.SetMote.Maximum = new System.Decimal(new int[] {
                                                        65535,
                                                        0,
                                                        0,
                                                        0});
			this.SetMote.Name = "SetMote";
			this.SetMote.Size = new System.Drawing.Size(72, 20);
			this.SetMote.TabIndex = 7;
			this.SetMote.Value = new System.Decimal(new int[] {
                                                      1,
                                                      0,
                                                      0,
                                                      0});
			this.SetMote.Enter += new System.EventHandler(Get_Focus);
			this.SetMote.Leave += new System.EventHandler(Lost_Focus);
			// 
			// CheckAllNodes
			// 
			this.CheckAllNodes.Checked = true;
			this.CheckAllNodes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CheckAllNodes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CheckAllNodes.Location = new System.Drawing.Point(24, 10);
			this.CheckAllNodes.Name = "CheckAllNodes";
			this.CheckAllNodes.TabIndex = 6;
			this.CheckAllNodes.Text = "All Nodes";
			this.CheckAllNodes.CheckStateChanged += new System.EventHandler(this.CheckAllNodes_CheckStateChanged);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 336);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(624, 8);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.xcmdUtilMsg);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 344);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(624, 36);
			this.panel2.TabIndex = 2;
			// 
			// xcmdUtilMsg
			// 
			this.xcmdUtilMsg.BackColor = System.Drawing.SystemColors.ControlLight;
			this.xcmdUtilMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.xcmdUtilMsg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xcmdUtilMsg.Location = new System.Drawing.Point(0, 0);
			this.xcmdUtilMsg.Name = "xcmdUtilMsg";
			this.xcmdUtilMsg.Size = new System.Drawing.Size(622, 34);
			this.xcmdUtilMsg.TabIndex = 0;
			this.xcmdUtilMsg.Text = "";
			// 
			// XCmdUserCtrl
			// 
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel1);
			this.Name = "XCmdUserCtrl";
			this.Size = new System.Drawing.Size(624, 380);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SetGroup)).EndInit();
			this.tabPage2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SetMote)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        #region User Controls
        /// <summary>
        /// Wired to greenoff.CheckedChanged and does nothing, so changing a green radio button
        /// sends nothing until GreenSetBtn is clicked.
        /// </summary>
        private void radioButton4_CheckedChanged(object sender, System.EventArgs e)
        {
        }


		/// <summary>
		/// Wired to Config_unit.TextChanged, so it runs on each unit change made by
		/// motecfgcomb_SelectedValueChanged. It does nothing.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		private void tabPage2_Click(object sender, System.EventArgs e)
		{

		}
        
		/// <summary>
		/// Each chunk replaces the whole box content rather than adding to it.
		/// </summary>
		private void writeStreamInfo(object sender, GarveZa.lib.DataReceivedEventArgs e) {
			// Stdout and stderr both come here, so whichever chunk arrives last is the one left on
			// screen.
			xcmdUtilMsg.Clear();
			xcmdUtilMsg.AppendText(e.Text);
		}

		private void processCompletedOrCanceled(object sender, EventArgs e) {
			// Completed and Cancelled share this handler, so both end with the caret scrolled into
			// view and a line break appended.
			xcmdUtilMsg.ScrollToCaret();
			xcmdUtilMsg.AppendText("\r\n");
		}

		private void RedSetBtn_Click(object sender, System.EventArgs e)
		{
            // XServe is checked before the node ID. With no XServe running, an invalid node ID in
            // the box is therefore left as typed.
            if (!this.CheckXserve())
            {
                return;
            }

            if (!this.CheckNodeid())
            {
                return;
            }

            // In single-node mode CheckNodeid has already found this text in theMoteTable. In
            // all-nodes mode the text is not used.
            string nodeid = this.SetMote.Text;
            // ON is only a starting value: each radio branch overwrites it, and the else returns
            // before it is used.
            LedStatus curstate = LedStatus.ON;
            // The final else is reached only when none of the three radio buttons is checked.
            if (this.redon.Checked == true) 
			{
				curstate = LedStatus.ON;
			} 
			else if (this.redoff.Checked == true) 
			{
				curstate = LedStatus.OFF;
			} 
			else if( this.redtoggle.Checked == true)
			{
				curstate = LedStatus.TOGGLE;
			} 
			else
			{
				this.AppendMsg( "Please select an LED state.");
				return;
			}

            string str1 = "Command sent to ";
            string str2 = "";
            string str3 = "";

            if (curstate == LedStatus.TOGGLE)
            {
                str3 = " Toggle Red LED";
            }
            else
            {
                // Enum ToString gives the member name. Sending OFF to node 5 logs "Command sent to
                // node 5: Set Red LED OFF", and TOGGLE to all nodes logs "Command sent to all
                // nodes: Toggle Red LED".
                str3 = " Set Red LED " + curstate.ToString();
            }

            if (this.CheckAllNodes.Checked)
            {
                // Reconnection happens before the pause. SetAllLed and SetLed are then called on
                // the same shared clsCmd.
                if (clsCmd == null || !clsCmd.Connected)
                {
                    clsCmd.InitSocket();
                }

                // Red logs after sending, while yellow and green log before. This makes no visible
                // difference, because AppendMsg only queues the text.
                this.CommandSleep(sender);

                clsCmd.SetAllLed(LedType.RED, curstate);
                str2 = "all nodes:";
                this.AppendMsg("\n" + str1 + str2 + str3);

            }
            else
            {
                if (clsCmd == null || !clsCmd.Connected)
                {
                    clsCmd.InitSocket();
                }

                str2 = "node " + nodeid.ToString() + ":";
                this.AppendMsg("\n" + str1 + str2 + str3);

                this.CommandSleep(sender);

                // The node ID is validated by CheckNodeid only in single-node mode. The group
                // comes from the hidden SetGroup.
                clsCmd.SetLed(LedType.RED, curstate, Convert.ToUInt16(nodeid), Convert.ToUInt16(this.SetGroup.Value));

            }
        }

		/// <summary>
		/// Follows the same flow as RedSetBtn_Click with LedType.YELLOW. Only the position of the
		/// log call relative to the reconnect differs.
		/// </summary>
		private void YellowSetBtn_Click(object sender, System.EventArgs e)
		{
            if (!this.CheckXserve())
            {
                return;
            }

            if (!this.CheckNodeid())
            {
                return;
            }

            string nodeid = this.SetMote.Text;
            LedStatus curstate = LedStatus.ON;
            if (this.yellowon.Checked == true) 
			{
				curstate = LedStatus.ON;
			} 
			else if (this.yellowoff.Checked == true) 
			{
				curstate = LedStatus.OFF;
			} 
			else if( this.yellowtoggle.Checked == true)
			{
				curstate = LedStatus.TOGGLE;
			} 
			else
			{
				this.AppendMsg( "Please select an LED state.");
				return;
			}

            string str1 = "Command sent to ";
            string str2 = "";
            string str3 = "";

            if (curstate == LedStatus.TOGGLE)
            {
                str3 = " Toggle Yellow LED";
            }
            else
            {
                str3 = " Set Yellow LED " + curstate.ToString();
            }

            if (this.CheckAllNodes.Checked)
            {
                str2 = "all nodes:";
                this.AppendMsg("\n" + str1 + str2 + str3);

                if (clsCmd == null || !clsCmd.Connected)
                {
                    clsCmd.InitSocket();
                }

                this.CommandSleep(sender);

                clsCmd.SetAllLed(LedType.YELLOW, curstate);


            }
            else
            {

                str2 = "node " + nodeid.ToString() + ":";
                this.AppendMsg("\n" + str1 + str2 + str3);

                if (clsCmd == null || !clsCmd.Connected)
                {
                    clsCmd.InitSocket();
                }

                this.CommandSleep(sender);

                // SetGroup.Value is 125 by default. It cannot pass 65535 because the box's Maximum
                // is 65535, so the UInt16 conversion holds.
                clsCmd.SetLed(LedType.YELLOW, curstate, Convert.ToUInt16(nodeid), Convert.ToUInt16(this.SetGroup.Value));
            }
        }


		/// <summary>
		/// Follows the same flow as the other colour handlers and sends LedType.GREEN. The state is
		/// read from the radio buttons only here.
		/// </summary>
		private void GreenSetBtn_Click(object sender, System.EventArgs e)
		{
            if (!this.CheckXserve())
            {
                return;
            }

            if (!this.CheckNodeid())
            {
                return;
            }

            string nodeid = this.SetMote.Text;
            LedStatus curstate = LedStatus.ON;
            if (this.greenon.Checked == true) 
			{
				curstate = LedStatus.ON;
			} 
			else if (this.greenoff.Checked == true) 
			{
				curstate = LedStatus.OFF;
			} 
			else if( this.greentoggle.Checked == true)
			{
				curstate = LedStatus.TOGGLE;
			} 
			else
			{
				this.AppendMsg( "Please select an LED state.");
				return;
			}

            string str1 = "Command sent to ";
            string str2 = "";
            string str3 = "";

            if (curstate == LedStatus.TOGGLE)
            {
                str3 = " Toggle Green LED";
            }
            else
            {
                str3 = " Set Green LED " + curstate.ToString();
            }

            if (this.CheckAllNodes.Checked)
            {
                str2 = "all nodes:";
                this.AppendMsg("\n" + str1 + str2 + str3);
                if (clsCmd == null || !clsCmd.Connected)
                {
                    clsCmd.InitSocket();
                }

                this.CommandSleep(sender);

                clsCmd.SetAllLed(LedType.GREEN, curstate);
            }
            else
            {

                str2 = "node " + nodeid.ToString() + ":";
                this.AppendMsg("\n" + str1 + str2 + str3);

                if (clsCmd == null || !clsCmd.Connected)
                {
                    clsCmd.InitSocket();
                }

                this.CommandSleep(sender);

                clsCmd.SetLed(LedType.GREEN, curstate, Convert.ToUInt16(nodeid), Convert.ToUInt16(this.SetGroup.Value));
            }
		}

		private void setleds_Click(object sender, System.EventArgs e)
		{

            if (!this.CheckXserve())
            {
                return;
            }
            
             // Each colour handler repeats both checks, so a failure there skips only that colour.
             if (!this.CheckNodeid())
            {
                return;
            }
        	
            // setall keeps the Set All button disabled across the three calls, since each handler
            // receives this button as sender. Each handler repeats the XServe and node checks. The
            // order is red, green, yellow, with 200 ms between calls on top of each handler's 400
            // ms.
            setall=true;
            // Passing this handler's sender makes each colour handler disable the Set All button,
            // not its own Set button. The colour handlers do not read e, so passing null is
            // harmless.
            RedSetBtn_Click(sender, null);
            Thread.Sleep(200);
            GreenSetBtn_Click(sender, null);
            Thread.Sleep(200);
            YellowSetBtn_Click(sender, null);
            setall = false;

            // When all three colours send, the UI thread is blocked for about 1600 ms: three 400
            // ms pauses plus two 200 ms sleeps. setall is cleared before this line. Enabled is set
            // here directly because every CommandSleep skipped setting it.
            this.setleds.Enabled = true;
		}

        /// <summary>
        /// Each call runs a new XCmdSender. Its output and completion land in xcmdUtilMsg through
        /// the handlers above.
        /// </summary>
        public void XcmdSender(string args) 
		{
			// ProcessCaller receives this control as its argument. The handlers are attached
			// before SendCmd, so output produced during SendCmd reaches xcmdUtilMsg.
			XCmdSender xcmd = new XCmdSender();
			xcmd.processCaller = new ProcessCaller(this);
			xcmd.processCaller.StdErrReceived += new DataReceivedHandler(writeStreamInfo);
			xcmd.processCaller.StdOutReceived += new DataReceivedHandler(writeStreamInfo);
			xcmd.processCaller.Completed += new EventHandler(processCompletedOrCanceled);
			xcmd.processCaller.Cancelled += new EventHandler(processCompletedOrCanceled);
			xcmd.SendCmd(args);
        }


		private void wakebtn_Click(object sender, System.EventArgs e)
		{
		}

		private void sleepbtn_Click(object sender, System.EventArgs e)
		{
		}

		private void resetbtn_Click(object sender, System.EventArgs e)
		{
		}


		#endregion

        /// <summary>
        /// The item order fixes the indices 0 Data Rate, 1 Node Id, 2 Radio Power, which
        /// SetCfgBtn_Click and motecfgcomb_SelectedValueChanged switch on.
        /// </summary>
        public void InitCommBox()
        {
            // Clearing first keeps repeated calls from duplicating the three items.
            motecfgcomb.Items.Clear();
            motecfgcomb.Items.Add("Data Rate");
            motecfgcomb.Items.Add("Node Id");
            motecfgcomb.Items.Add("Radio Power");
            // Selecting index 0 raises SelectedValueChanged, which sets the Data Rate unit and
            // title and checks All Nodes.
            motecfgcomb.SelectedIndex = 0;
        }

        // Return true if xcmd.exe exists
        public bool IsHaveXcmd()
        {
            // The relative path resolves against the current working directory.
            if (System.IO.File.Exists("xcmd.exe") == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

     /// <summary>
     /// For example, m_CommNum 3 gives " s=com3". A nonzero m_progflag gives " i=" followed by
     /// m_ipaddr. The leading space is part of the result.
     /// </summary>
     public string GetDeviceStr()
        {
	        string deviceStr ="";
	        if(m_progflag==0)
	        {
		        deviceStr = " s=com"+ m_CommNum.ToString() ;
	        }
	        else
	        {
		        deviceStr = " i=" + m_ipaddr ;
	        }
	        return deviceStr;
        }

         /// <summary>
         /// Returns the text between the first "=" in the line and the next ";", so "BOARDID=12;"
         /// gives "12". Returns "" when BOARDID, "=" or ";" is missing.
         /// </summary>
         public string GetBoardFromStr(string line)
         {
	        if(line.IndexOf("BOARDID",0) <0)
	        {
		        return "";
	        }
	        // The "=" is searched from the start of the line, not after BOARDID, so
	        // "X=1;BOARDID=2;" returns "1".
	        int startpos=line.IndexOf("=",0);
	        if(startpos<0)
	        {
		        return "";
	        }
	        int stoppos = line.IndexOf(";",startpos);
	        if(stoppos<0)
	        {
		        return "";
	        }
	        return line.Substring(startpos+1,stoppos-startpos-1);
         }
        
        // Main command creator and sender.
        // Parses all inputs for user errors and sends the configuration command.
        private void SetCfgBtn_Click(object sender, System.EventArgs e)
        {

            // Validation runs in this order: XServe, node ID, target text, parameter value. The
            // first failure logs one message and returns without sending.
            if (!this.CheckXserve())
            {
                return;
            }

            if (!this.CheckNodeid())
            {
                return;
            }

            string destid;
            string paramValue;
            int paramIndex;
            string groupid;
            bool causesShortCmd = false;

            paramValue = this.motecfgedit.Text;
            paramIndex = this.motecfgcomb.SelectedIndex;
            // The target is read and validated even in all-nodes mode. There SetMote is disabled
            // but still holds its last value, such as the initial 1, and only the single-node send
            // uses it.
            destid = this.SetMote.Text.Trim();
            groupid = this.SetGroup.Text;
            ParameterType paraType = ParameterType.NODE_ID;

            if (destid != "")
            {
                // Convert.ToUInt16 throws for non-digits and for values above 65535, so "abc" and
                // "70000" end in the catch.
                try
                {
                    Convert.ToUInt16(destid, 10);
                }
                catch (Exception)
                {
                    this.AppendMsg("Please input a node	ID from	1 to 65534." + '\n');
                    return;
                }
                // For Node ID and Radio Power the target may not be node 0. For Data Rate node 0
                // is accepted. 65535 parses but is refused as a target in both branches.
                if (paramIndex != 0)
                {
                    // Convert.ToUInt16 has already limited the value to 0 through 65535, so this
                    // test refuses just 65535.
                    if (Convert.ToUInt16(destid, 10) <= 65534)
                    {
                        if (Convert.ToUInt16(destid, 10) == 0)
                        {
                            causesShortCmd = false;
                            this.AppendMsg("Node 0 can't be changed." + '\n');
                            return;
                        }
                        // Both arms leave causesShortCmd false. It becomes true only in the switch
                        // below.
                        if (causesShortCmd)
                        {
                            causesShortCmd = true;
                        }
                        else
                        {
                            causesShortCmd = false;
                        }
                        // Re-formatting drops leading zeros, so "007" becomes "7".
                        destid = Convert.ToString(Convert.ToUInt16(destid, 10), 10);
                    }
                    else
                    {
                        causesShortCmd = false;
                        this.AppendMsg("Node ID must be from 1 to 65534." + '\n');
                        return;
                    }

                }
                else if (paramIndex == 0)
                {
                    if (Convert.ToUInt16(destid) > 65534 || Convert.ToUInt16(destid) < 0)
                    {
                        this.AppendMsg("Node ID must be from 1 to 65534." + '\n');
                        causesShortCmd = false;
                        return;
                    }
                    else
                    {
                        if (causesShortCmd)
                        {
                            causesShortCmd = true;
                        }
                        else
                        {
                            causesShortCmd = false;
                        }
                        // This branch normalises the target in the same way, so a Data Rate target
                        // of "0010" becomes "10".
                        destid = Convert.ToString(Convert.ToUInt16(destid, 10), 10);
                    }
                }
            }
            else
            {
                this.AppendMsg("Please input correct values for the command." + '\n');
                causesShortCmd = false;
                return;
            }

            // Each case validates motecfgedit.Text for its parameter and rewrites paramValue into
            // the decimal text that is sent.
            switch (paramIndex)
            {
                case 1:
                    if (paramValue != "")
                    {
                        try
                        {
                            Convert.ToUInt16(paramValue, 10);
                        }
                        catch (Exception)
                        {
                            this.AppendMsg("Please input a Node ID from 1 to 65534." + '\n');
                            return;
                        }

                        // "00" parses to 0 but differs from "0", so it gets the generic message.
                        // Exactly "0" reaches the "can't be changed" message below.
                        if (Convert.ToUInt16(paramValue, 10) == 0 && paramValue != "0")
                        {
                            this.AppendMsg("Please input correct values for the command." + '\n');
                            return;
                        }

                        // Only two values can fail here: 65535, which gets the range message, and
                        // 0.
                        if ((Convert.ToUInt16(paramValue, 10) > 65534) || (Convert.ToUInt16(paramValue, 10) <= 0))
                        {
                            if (Convert.ToUInt16(paramValue, 10) == 0)
                            {
                                this.AppendMsg("Node 0 can't be changed." + '\n');
                                return;
                            }
                            this.AppendMsg("Node ID must be from 1 to 65534." + '\n');
                            return;
                        }
                    }
                    else
                    {
                        this.AppendMsg("Please input correct values for the command." + '\n');
                        return;
                    }
                    causesShortCmd = true;
                    // The new ID is normalised, so "0042" is sent as "42".
                    paramValue = Convert.ToString(System.Convert.ToUInt16(paramValue, 10), 10);
                    paraType = ParameterType.NODE_ID;
                    break;

                case 2:
                    if (paramValue != "")
                    {
                        try
                        {
                            Convert.ToUInt16(paramValue, 10);
                        }
                        catch (Exception)
                        {
                            this.AppendMsg("Please input an RF Power between 0 and 255." + '\n');
                            return;
                        }

                        // Values from 256 to 65535 get this message. Larger ones already failed in
                        // the catch above.
                        if (Convert.ToUInt16(paramValue, 10) > 255 || Convert.ToUInt16(paramValue, 10) < 0)
                        {
                            this.AppendMsg("RF_POWER must be from 0 to 255." + '\n');
                            return;
                        }
                    }
                    else
                    {
                        this.AppendMsg("Please input correct values for the command." + '\n');
                        return;
                    }
                    causesShortCmd = true;
                    paramValue = Convert.ToString(System.Convert.ToUInt16(paramValue, 10), 10);
                    paraType = ParameterType.RADIO_POWER;
                    break;

                case 0:
                    if (paramValue != "")
                    {
                        
                        try
                        {
                            Convert.ToInt32(Convert.ToDouble(paramValue) * 1000);
                        }
                        catch (Exception)
                        {
                            this.AppendMsg("Please input a valid update rate." + '\n');
                            return;
                        }
                        // The accepted range is 300 to 86400000 ms inclusive.
                        if (Convert.ToInt32(Convert.ToDouble(paramValue) * 1000) < 300)
                        {
                            // For example, 0.25 gives 250 and is refused, 0.3 gives 300 and
                            // passes, and 86401 gives 86401000 and is refused.
                            this.AppendMsg("Update Rate must be greater than 300ms." + '\n');
                            return;
                        }
                        else if (Convert.ToInt32(Convert.ToDouble(paramValue) * 1000) > 86400000)
                        {
                            this.AppendMsg("Update Rate must be less than 1 day (86400s)." + '\n');
                            return;
                        }
                        else
                        {
                            // From here paramValue holds milliseconds, while the messages below print
                            // motecfgedit.Text in seconds.
                            paramValue = Convert.ToString(Convert.ToInt32(Convert.ToDouble(paramValue) * 1000), 10);
                        }
                    }
                    else
                    {
                        this.AppendMsg("Please input correct values for the command." + '\n');
                        return;
                    }
                    causesShortCmd = true;
                    paraType = ParameterType.DATA_RATE;
                    break;

                default:
                    break;
            }

            // Only the three parameter cases set causesShortCmd to true, so an unselected index
            // (-1) or any other index returns here without sending.
            if (!causesShortCmd)
            {
                return;
            }

            if (clsCmd == null || !clsCmd.Connected)
            {
                // Reconnection happens in both modes. The single-node send goes through clsCmd,
                // and the all-nodes branch asks clsCmd for the command list.
                clsCmd.InitSocket();
            }

            string str1 = "Command sent to ";
            string str2 = "";
            string str3 = "";

            if (paraType == ParameterType.DATA_RATE)
            {
                str3 = " Set Update Rate to ";
            }
            else if (paraType == ParameterType.NODE_ID)
            {
                str3 = " Set Node ID to ";
            }
            else if (paraType == ParameterType.RADIO_POWER)
            {
                str3 = " Set Radio Power to ";
            }

            if (this.CheckAllNodes.Checked)
            {
                try
                {
                    // Disables the button without sleeping, so it stays disabled while the list is
                    // built and sent.
                    this.CommandSleep(sender, 0, false, false);
                    str2 = "all nodes: ";
                    // str2 ends in a space and str3 starts with one, so the log reads "Command
                    // sent to all nodes:  Set Update Rate to 1.5" with two spaces. The value is
                    // the text as typed, and " seconds" follows as a separate post.
                    this.AppendMsg("\n" + str1 + str2 + str3 + this.motecfgedit.Text);
                    if (paraType == ParameterType.DATA_RATE)
                    {
                        this.AppendMsg(" seconds");
                    }
                    ArrayList txlist;
                    // getAllCmd receives the value as an int, for example 1500 when 1.5 is typed.
                    // It returns the command strings that the loop sends one by one.
                    txlist = clsCmd.getAllCmd(paraType, Convert.ToInt32(paramValue));

                    clsCommand[] csarray = null;
                    if (txlist.Count > 0)
                    {
                        // csarray gets one slot per command, indexed by n in step with the loop.
                        csarray = new clsCommand[txlist.Count];
                    }

                    uint n = 0;
                    // Each command string goes out on a new clsCommand whose reply handler parses
                    // the answer and then closes it. Sends are 600 ms apart with the button kept
                    // disabled. DoEvents lets queued UI work, such as AppendMsg posts, run between
                    // sends. csarray is null only when txlist is empty, and then this loop body
                    // never runs.
                    foreach (string strCmd in txlist)
                    {
                        csarray[n] = new clsCommand();
                        csarray[n].ShowMsg += (new clsCommand.ShowMsgToClient(this.XCmdUserCtrl_ShowMsg));

                        this.CommandSleep(sender, 600, false, false);
                        csarray[n].SendCmd(strCmd);

                        System.Windows.Forms.Application.DoEvents();
                        n++;
                    }// end of foreach;
                    // The button is re-enabled only after the whole list is sent, unless setall is
                    // set.
                    this.CommandSleep(sender, 0, false, true);


                }
                catch (Exception ex)
                {
                    // A failure anywhere in the loop is logged and ends the loop. Commands already
                    // sent stay sent, and the button is re-enabled unless setall is set.
                    theErrorLog.Msg(ex);
                    this.CommandSleep(sender, 0, false, true);
                }

            }
            else
            {

                // Disables the button, waits 400 ms and re-enables it before the single-node
                // command is sent.
                this.CommandSleep(sender);



                // A single node uses the shared clsCmd. For Data Rate the value is in
                // milliseconds. groupid is the text of the hidden SetGroup, 125 by default.
                clsCmd.SetPara(paraType, Convert.ToUInt64(paramValue), Convert.ToInt32(destid), Convert.ToInt32(groupid));

                // Here the log line is posted after SetPara and uses the normalised destid, so
                // "007" shows as node 7.
                str2 = "node " + destid.ToString() + ":";
                this.AppendMsg("\n" + str1 + str2 + str3 + this.motecfgedit.Text);
                if (paraType == ParameterType.DATA_RATE)
                {
                    this.AppendMsg(" seconds");
                }

            }

            // Counts configuration commands sent from this panel.
            m_cmd++;
        }

        /// <summary>
        /// Called from the ShowMsg handlers with the raw reply bytes. It writes output and
        /// m_previous, and may post an acknowledgement through CheckStr.
        /// </summary>
        public void getResponse(byte[] buffer)
        {
            output = null;
            XmlDocument xd = null;
            // output is cleared before this check, so a 4-byte reply is ignored but still leaves
            // output null.
            if (buffer.Length == 4)
                return;

            // ASCII decoding turns any byte above 127 into '?'.
            string str = System.Text.Encoding.ASCII.GetString(buffer);

            if (str == "")
                return;
            xd = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities named in the
            // reply.
            xd.XmlResolver = null;
            try
            {
                xd.LoadXml(str);

                // The path follows an XML-RPC methodResponse whose single value is a struct. Each
                // member element holds a name and a value.
                XmlNodeList xnl = xd.SelectNodes("/methodResponse/params/param/value/struct/member");

                foreach (XmlNode sx in xnl)
                {

                    // Each member appends "name value " to output; for example, name nodeid with
                    // value <i4>3</i4> adds "nodeid 3 ". An empty <value/> has no FirstChild, and
                    // the exception goes to the catch below with output only partly built.
                    for (XmlNode x = sx.FirstChild; x != null; x = x.NextSibling)
                    {

                        switch (x.LocalName)
                        {
                            case "name":
                                output += x.InnerText + " ";
                                break;
                            case "value":
                                // The value's first child is its type element, and that element's
                                // InnerText is the bare value.
                                output += x.FirstChild.InnerText + " ";
                                break;
                        }
                    }
                }

                if (output != null && output != "")
                {
                    CheckStr(output);
                }
                // m_previous is updated only when the whole parse succeeds. A failed parse leaves
                // the older reply there.
                m_previous = output;
            }catch (Exception e)
            {
                theErrorLog.Msg(e);
            }
        }

        /// <summary>
        /// Reads a Data Rate acknowledgement out of the flattened text that getResponse built, and
        /// logs it.
        /// </summary>
        private void CheckStr(string str)
        {
            char[] seperate = " ".ToCharArray();
            // The text ends with a space, so splitting yields a final empty token, and five
            // members give eleven tokens.
            string[] sresult = str.Split(seperate);
            string nodeid1 = "";
            string rate1 = "";

            // The reply is flattened as "name value " pairs, so after splitting on spaces token 7
            // is the fourth member's value, token 8 the fifth member's name and token 9 its value.
            // A value containing a space shifts every later index. The rate arrives in
            // milliseconds and integer division drops the fraction, so 1500 shows as 1 s. If token
            // 9 is empty or not a number, Convert throws and the catch in getResponse logs it.
            if (sresult.Length > 8 && sresult[8].Equals("rate"))
            {
                // For example, "a 1 b 2 c 3 nodeid 7 rate 3000 " gives token 7 "7" and token 9
                // "3000", so the log reads Node 7 with Data Rate set to 3 s.
                nodeid1 = sresult[7];
                int rate = Convert.ToInt32(sresult[9]) / 1000;
                rate1 = rate.ToString();
            }

            if (nodeid1 == "" || rate1 == "")
            {
                // Both strings start empty, so reaching this return means the rate branch did not
                // run, and the reply adds no text.
                return;
            }
            string msg = "\nAcknowledgement received from Node " + nodeid1 + ": Data Rate set to " + rate1 + " s";
            this.AppendMsg(msg);
        }

         /// <summary>
         /// Returns the text between the first "{" and the next ",", so "{a,b[4]}" gives "a".
         /// Returns "" when either is missing.
         /// </summary>
         public string GetParamFromStr(string line)
        {
	        int startpos=line.IndexOf("{",0);
	        if(startpos<0)
	        {
		        return "";
	        }
	        // The "," is searched after the "{", so "x,{a,b" gives "a".
	        int stoppos = line.IndexOf(",",startpos);
	        if(stoppos<0)
	        {
		        return "";
	        }
	        string str="";
	        str = line.Substring(startpos+1,stoppos-startpos-1);
	        str.Trim();
	        return str;
        }

         /// <summary>
         /// Returns the text between the first "," and the next "[", so "{a,b[4]}" gives "b".
         /// </summary>
         public string GetTypeFromStr(string line)
         {
             // Unlike GetParamFromStr, this takes the first "," in the whole line, so "p,{a,b[4]}"
             // gives "{a,b".
             int startpos = line.IndexOf(",", 0);
             if (startpos < 0)
             {
                 return "";
             }
             int stoppos = line.IndexOf("[", startpos);
             if (stoppos < 0)
             {
                 return "";
             }
             string str = "";
             str = line.Substring(startpos + 1, stoppos - startpos - 1);
             str.Trim();
             return str;
         }


        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        public void Initialize()
        {

        }

        public void ConfigTreeLoad()
        {

        }

        public void ConfigTreeSave()
        {

        }

        public void ForceRefresh()
        {

        }

        public void LiveUpdate()
        {

        }

        public void TimeBarUpdate()
        {

        }

        public void NodeListUpdate()
        {

        }

        /// <summary>
        /// Draws nothing on the page and always returns true.
        /// </summary>
        public bool PrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
            return true;
        }

        public void ResetState()
        {
        }

        public void SaveAsJpeg(string path)
        {
        }


        /// <summary>
        /// A Node ID change targets one node, so All Nodes is switched off and disabled there. The
        /// other modes force All Nodes on. Setting CheckAllNodes.Checked also runs
        /// CheckAllNodes_CheckStateChanged, which updates SetMote and the UID controls.
        /// </summary>
        private void motecfgcomb_SelectedValueChanged(object sender, System.EventArgs e)
        {
            int tcfg = motecfgcomb.SelectedIndex;
            switch (tcfg)
            {
                // An index of -1, as when no item is selected, leaves the labels and check box as
                // they are.
                default:
                    return;
                    
                case 0:
                    this.Config_unit.Text = "sec";
                    this.Config_title.Text = "Update Rate:";
                    CheckAllNodes.Enabled = true;
                    // Checked is set after Enabled. Setting Checked to its current value raises no
                    // CheckStateChanged.
                    CheckAllNodes.Checked = true;
                    SetMote.Enabled = false;
                    break;
                case 1:
                    this.Config_unit.Text = "";
                    this.Config_title.Text = "New Node ID:";
                    CheckAllNodes.Enabled = false;
                    // If All Nodes was checked, unchecking it raises CheckStateChanged. That
                    // handler enables SetMote, button1 and txtUID, so the line below repeats part
                    // of its work.
                    CheckAllNodes.Checked = false;
                    SetMote.Enabled = true;
                    break;
                case 2:
                    this.Config_unit.Text = "(0 - 255)";
                    this.Config_title.Text = "Power:";
                    CheckAllNodes.Enabled = true;
                    CheckAllNodes.Checked = true;
                    SetMote.Enabled = false;
                    break;
            }
        }


        /// <summary>
        /// The UID controls are usable only for a single node, matching the rule in button1_Click.
        /// </summary>
        private void CheckAllNodes_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (this.CheckAllNodes.Checked == true)
            {
                this.SetMote.Enabled = false;
                this.button1.Enabled = false;
                this.txtUID.Enabled = false;
            }
            else
            {
                this.SetMote.Enabled = true;
                this.button1.Enabled = true;
                this.txtUID.Enabled = true;
            }
        }
        private void Get_Focus(object sender, System.EventArgs e)
        {
           b_focus = true;
        }

        private void Lost_Focus(object sender, System.EventArgs e)
        {
            b_focus = false;
        }

        /// <summary>
        /// Any process named "xserve" counts. Every command handler refuses to send when none is
        /// running.
        /// </summary>
        public bool CheckXserve()
        {
            Process p = new Process();
            Process[] ProcessList;
            // The process list is taken on every call, so an XServe started after the panel opened
            // is found on the next click.
            ProcessList = GarveZa.lib.XServe.XServeProcess.GetProcesses();

            if (ProcessList.Length > 0)
            {
                return true;
            }
            else
            {
                this.AppendMsg("\nXServe isn't running. Please start an XServe instance.");
                return false;
            }
        }

        /// <summary>
        /// Reply handler for the shared clsCmd, attached in the constructor.
        /// </summary>
        private void clsCmd_ShowMsg(byte[] buffer, clsCommand cc)
        {
            try
            {
                // getResponse runs before Close in the same try. An exception that escapes
                // getResponse, for example from a null buffer, skips Close and is logged.
                getResponse(buffer);
                if (cc != null)
                    cc.Close();
            }
            catch (Exception e)
            {
                theErrorLog.Msg(e);
            }
        }

        /// <summary>
        /// Handles replies on the per-command clsCommand objects of the all-nodes configuration
        /// loop. It parses each reply and then closes the object that delivered it.
        /// </summary>
        private void XCmdUserCtrl_ShowMsg(byte[] packet, clsCommand cc)
        {
            try
            {
                getResponse(packet);

                if (cc != null)
                    cc.Close();
            }
            catch (Exception e)
            {
                theErrorLog.Msg(e);
            }
        }
        
        private void AppendMsg(string output)
        {
                // The parameter named output hides the field output, so the field is untouched
                // here.
                showstr showdel = new showstr(this.append);
                // BeginInvoke queues append on the UI thread and returns at once, so this can be
                // called from reply callbacks. Text posted from a click handler appears only after
                // the handler returns. The control's handle must already exist.
                this.BeginInvoke(showdel, new object[] { output });
        }

        /// <summary>
        /// Runs on the UI thread through AppendMsg's BeginInvoke. Any error is logged rather than
        /// thrown back to the message loop.
        /// </summary>
        private void append(string output) 
        {
            try
            {
                // The box is cleared once it holds over 3000 characters, so it never grows much
                // past that plus one message.
                if (this.xcmdUtilMsg.TextLength > 3000)
                {
                    // For example, with 3001 characters shown, the box is emptied and then holds
                    // only the new message.
                    xcmdUtilMsg.Clear();
                }
                this.xcmdUtilMsg.AppendText("" + output);
                // Focus moves keyboard focus to the message box on every message. If motecfgedit
                // or SetMote had focus, this raises Leave on it and so clears b_focus.
                this.xcmdUtilMsg.Focus();
                this.xcmdUtilMsg.ScrollToCaret();
         	}catch(Exception e)
		    {
			    theErrorLog.Msg(e);
		    }
        }

        /// <summary>
        /// Disables the clicked button and blocks the UI thread for 400 ms, so commands from this
        /// panel are at least that far apart. While setall is set the button stays disabled,
        /// leaving setleds_Click to re-enable it once after all three colours. The cast requires
        /// sender to be a Button.
        /// </summary>
        private void CommandSleep(object bt)
        {
            ((Button)bt).Enabled = false;
            Thread.Sleep(400);
            if(!setall)
                ((Button)bt).Enabled = true;
        }

        /// <summary>
        /// The button is enabled = first during the pause and = end afterwards, unless setall is
        /// set. ms = 0 skips the sleep. (sender, 600, false, false) keeps it disabled throughout.
        /// </summary>
        private void CommandSleep(object bt, int ms, bool first, bool end)
        {
            ((Button)bt).Enabled = first;
            // With ms 0 the two assignments happen back to back. So (sender, 0, false, true)
            // simply re-enables the button, and (sender, 0, false, false) simply disables it.
            if (ms != 0)
                Thread.Sleep(ms);
            if(!setall)
                ((Button)bt).Enabled = end;

        }

        /// <summary>
        /// Runs the same XServe and node checks as the other handlers, then sends GetMoteUID to the
        /// node in SetMote.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            if (!this.CheckXserve())
            {
                return;
            }

            if (!this.CheckNodeid())
            {
                return;
            }

            string nodeid = "";

            // The box is unchecked and nothing is sent, so the user has to click Get again.
            if (this.CheckAllNodes.Checked)
            {
                this.AppendMsg("\nThe Mote UID can only be obtained for a single valid node.");
                this.CheckAllNodes.Checked = false;
                return;
            }

            this.txtUID.Text = "";
            // The node ID comes from SetMote.Value, so it is a plain decimal without leading
            // zeros.
            nodeid = this.SetMote.Value.ToString();
            
            // Each request gets a fresh clsCommand, and cs_ShowMsg closes it when the reply
            // arrives.
            clsCommand cs = new clsCommand();
            cs.ShowMsg += new clsCommand.ShowMsgToClient(cs_ShowMsg);
            
            // The button is disabled for 150 ms before the request and 300 ms after it, about 450
            // ms in all. It is re-enabled at the end unless setall is set.
            this.CommandSleep(sender, 150, false, false);
            cs.GetMoteUID(nodeid);
            this.CommandSleep(sender, 300, false, true);
        }

        /// <summary>
        /// Reply handler for the GetMoteUID request. It reads the uidString member of the reply
        /// into txtUID.
        /// </summary>
        private void cs_ShowMsg(byte[] packet, clsCommand cc)
        {
            try
            {
                string uid = "";
                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                // The packet is decoded and parsed as in getResponse, but without its 4-byte and
                // empty checks. An empty packet makes LoadXml throw, and the exception is logged.
                string str = System.Text.Encoding.ASCII.GetString(packet);

                xd.LoadXml(str);

                XmlNodeList xnl = xd.SelectNodes("/methodResponse/params/param/value/struct/member");

                foreach (XmlNode sx in xnl)
                {
                    for (XmlNode x = sx.FirstChild; x != null; x = x.NextSibling)
                    {
                        switch (x.LocalName)
                        {
                            case "name":
                                // The UID is the text of the element right after the name
                                // "uidString". If no member carries that name, txtUID stays empty.
                                if (x.InnerText == "uidString")
                                {
                                    // If several members are named uidString, the last one wins. A
                                    // name element with no following sibling throws, and the catch
                                    // logs it with txtUID left as button1_Click cleared it.
                                    uid = x.NextSibling.InnerText;
                                }
                                break;
                        }
                    }
                }

                this.txtUID.Text = uid;

                // cc is closed only after txtUID is set, and not at all when parsing fails.
                if (cc != null)
                    cc.Close();
            }
            catch (Exception e)
            {
                theErrorLog.Msg(e);
            }
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void SetGroup_ValueChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// In all-nodes mode nothing is checked. Otherwise the SetMote text must parse as UInt16
        /// and be a key of theMoteTable.Instance. An unknown ID resets the box to "0" and blocks
        /// the command.
        /// </summary>
        private bool CheckNodeid()
        {
            // In all-nodes mode SetMote is disabled and its text is not looked up.
            if (CheckAllNodes.Checked)
            {
                return true;
            }
            string str1=this.SetMote.Text.Trim();
            int nodeid = 0;
            try
            {
                // For example, "12" parses. If key 12 is missing, the message reads "Mote 12 does
                // not exist!" and SetMote is reset to 0, which the next check then looks up.
                nodeid = Convert.ToUInt16(str1, 10);
                if (!theMoteTable.Instance.ContainsKey((ushort)nodeid))
                {
                    AppendMsg("Mote " + nodeid.ToString() + " does not exist!\n");
                    this.SetMote.Text = "0";
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                // Text that is not digits, or a value above 65535, lands here and leaves SetMote
                // as typed.
                this.AppendMsg("Please input a node	ID from	1 to 65534." + '\n');
                return false;
            }
        }
    
	
	}
}
