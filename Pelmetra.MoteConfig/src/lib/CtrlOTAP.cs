/*
 * Runs over-the-air programming of mesh nodes from a WinForms control. Search starts a server
 * process through Utilities.StartXServe, connects to its XML port four seconds later and builds
 * the topology tree from the packets it receives. Prepare, Query, Program and Reboot each run
 * xotap.exe over the selected nodes, and the tree colours track each node's state: LightBlue while
 * preparing, Gold when ready, LightSalmon while programming, Yellow while rebooting and
 * GreenYellow otherwise. Picking an .exe runs three tools in turn (avr-objdump -h, avr-objdump -t,
 * avr-objcopy), and scanCompleted advances the chain through currentOperation. The tree must hold
 * searched nodes before any operation passes validation, and Query and Program also need every
 * checked node to be Gold. Output from processes and the socket reaches the control's thread
 * through BeginInvoke.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using GarveZa.lib;

namespace Pelmetra.MoteConfig.lib
{
	/// <summary>
	/// Summary description for CtrlOTAP.
	/// </summary>
	public partial class CtrlOTAP : System.Windows.Forms.UserControl
	{
		/* Define the delegate objects */

		private delegate void ScrollOutputDelegate(string text);
		/// <summary>
		/// Lets background handlers run setAllColor on the control's thread through BeginInvoke.
		/// </summary>
		private delegate void ChangeColorDelegate(string nodesel, Color clr);
		/// <summary>
		/// Queues UpdateTopology through BeginInvoke from XMLPacketReceived.
		/// </summary>
		private delegate void UpdateTopologyDelegate(string nodeid, string parentid);
		/// <summary>
		/// Queues VoltageUpdate through BeginInvoke from XMLPacketReceived.
		/// </summary>
		private delegate void UpdateVoltageHandler(string nodeid, string voltage);

		private TextBox txtUploadFile;
		private Button btnOpenFile;
		private Button btnProg;
		private Button ButtonStop;
		private Button btnListen;
		private Button btnQuery;
		private Button btnReboot;
		private TreeView TreeViewTopology;
		private RichTextBox OTAPMsgBox;
		private ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer tmrWaiting;
		private ProcessCaller xs,xo; //used to run search,query,program
		private OpenFileDialog openFileDialog1;
		private ComboBox cmbSlotSelection;
		/// <summary>
		/// Created and connected in tmrWaiting_Tick, and closed by ButtonStop_Click and Dispose.
		/// </summary>
		private XSocketOld XmlSock;
		/// <summary>
		/// Passed by ref to Utilities.StartXServe, and later used as the local port that
		/// tmrWaiting_Tick connects to.
		/// </summary>
		private int XmlPort;
		/// <summary>
		/// Maps a symbol name to a SymbolInfo that holds its hex address and size strings, filled
		/// by buidDataHashTbl. When a name repeats, the later line replaces the earlier entry.
		/// </summary>
		private Hashtable exe_symbols;
		/// <summary>
		/// Maps a node id to its last nonzero voltage in volts. Each Search clears it, and
		/// ValidateSelectedNodes passes it to Validity.ValidateNodesVoltage.
		/// </summary>
		private Hashtable NodeVolt;
		/// <summary>
		/// True from the start of a Prepare or Reboot run until an xotap "Rebooting mote" line,
		/// completion or cancel. While it or programming is set, golden-image packets do not mark
		/// nodes Gold.
		/// </summary>
		private bool rebooting;
		private bool programming;
		/// <summary>
		/// Cleared by readAllSymbols when the firmware's TOS_BASE_STATION byte is 0x01. Step 3 of
		/// scanCompleted reads it, then sets it back to true.
		/// </summary>
		private bool AllowProgram=true;
		/// <summary>
		/// Each heartbeat packet sets it and each tmrHeartbeat tick clears it, so the alarm fires
		/// only after a full interval with no heartbeat. It is static, so all instances share it.
		/// </summary>
		private static bool HeartBeat=false;
		/// <summary>
		/// True while a Prepare, Query, Program or Reboot run is active. tmrTimeOut_Tick only acts
		/// when this is set or Status is Search.
		/// </summary>
		private bool TimeOut;
		/// <summary>
		/// Hex strings read from avr-objdump -h. The .data offset and VMA turn a symbol address
		/// into a file offset in readAllSymbols.
		/// </summary>
		private string segment_vma;
		private string segment_lma;
		private string segment_off;
		private string text_segment_vma;
		private string text_segment_lma;
		private string text_segment_off;
		/// <summary>
		/// The ProcessCaller for the most recent objdump or objcopy step.
		/// </summary>
		private ProcessCaller curProcessCaller;
		/// <summary>
		/// Step of the file-scan chain: 1 while the section headers are scanned, 2 while symbols
		/// are scanned, 3 while converting to ihex, 0 when nothing is running.
		/// </summary>
		private int currentOperation=0;
		private System.Windows.Forms.Timer tmrTimeOut;
		private Button btnPrepare;
		/// <summary>
		/// The converted firmware that xotap receives with -f, made from the selected path plus
		/// ".ihex".
		/// </summary>
		private string ihexFilename;
		public OperationType Status=OperationType.Idle;

		#region " Op Constants "

		/// <summary>
		/// Status values. GetOperationString turns them into the words used in the timeout message.
		/// </summary>
		public enum OperationType
		{
			Search=1,
			Prepare=2,
			Programe=3,
			Reboot=4, 
			WakeUp=5, 
			Query=6, 
			Idle=9
		}

		#endregion 
		private TextBox txtSelectedNodes;
		/// <summary>
		/// Page count taken from the first "Downloading Page" line. Zero means it is not yet known,
		/// and it is reset to zero after each program run.
		/// </summary>
		private int TotalPage=0;
		private System.Windows.Forms.Timer tmrQuery;
		/// <summary>
		/// The designer sets a 30 s interval, but tmrWaiting_Tick replaces it with the "Heartbeat"
		/// time from frmTimeout before starting the timer.
		/// </summary>
		private System.Windows.Forms.Timer tmrHeartbeat;
		private CheckBox chkHeartbeat;
		private CheckBox chkTimeout;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label7;
		private Label label6;
		private ToolTip tipOtap;
		/// <summary>
		/// Elapsed-time clock that tmrQuery_Tick advances by one second per tick. Only its
		/// time-of-day part is displayed.
		/// </summary>
		public DateTime dt;
		private ProgressBar prgOperation;
		private GroupBox grpOperation;
		private GroupBox grpOption;
		public bool EnableSF=false;
		public string strHost;
		public string strPort;
		private Label label10;
		private Label label11;
		private Label label15;
		private Label label16;
		private Label label1;
		private Label label2;


		#region // MAIN
		/// <summary>
		/// Shuts things down in a fixed order: it cancels the xotap run, kills the search process,
		/// closes the socket and then disposes components. Each step has its own try block, so a
		/// failure is logged to the message box and the remaining steps still run.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// When no xotap run was ever started this call throws, and the catch writes the
				// not-found line.
				xo.CancelAndWait();
			}
			catch(Exception)
			{
				OTAPMsgBox.AppendText(Environment.NewLine + "XOTAP process not found.\n");
			}

			if(true)
			{
				try
				{
					closeXServe2();
				}
				catch(Exception)
				{
					OTAPMsgBox.AppendText(Environment.NewLine + "XServe2 process not found.\n");
				}
			}
			try
			{
				if(XmlSock!=null)
					XmlSock.closeSocket();
			}
			catch(Exception)
			{
				OTAPMsgBox.AppendText(Environment.NewLine + "Error closing socket.\n");
			}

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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CtrlOTAP));
			this.grpOperation = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnOpenFile = new System.Windows.Forms.Button();
			this.txtUploadFile = new System.Windows.Forms.TextBox();
			this.txtSelectedNodes = new System.Windows.Forms.TextBox();
			this.cmbSlotSelection = new System.Windows.Forms.ComboBox();
			this.btnProg = new System.Windows.Forms.Button();
			this.ButtonStop = new System.Windows.Forms.Button();
			this.OTAPMsgBox = new System.Windows.Forms.RichTextBox();
			this.btnListen = new System.Windows.Forms.Button();
			this.TreeViewTopology = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnQuery = new System.Windows.Forms.Button();
			this.btnReboot = new System.Windows.Forms.Button();
			this.tmrWaiting = new System.Windows.Forms.Timer(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.tmrTimeOut = new System.Windows.Forms.Timer(this.components);
			this.btnPrepare = new System.Windows.Forms.Button();
			this.tmrQuery = new System.Windows.Forms.Timer(this.components);
			this.tmrHeartbeat = new System.Windows.Forms.Timer(this.components);
			this.chkHeartbeat = new System.Windows.Forms.CheckBox();
			this.chkTimeout = new System.Windows.Forms.CheckBox();
			this.grpOption = new System.Windows.Forms.GroupBox();
			this.tipOtap = new System.Windows.Forms.ToolTip(this.components);
			this.prgOperation = new System.Windows.Forms.ProgressBar();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.grpOperation.SuspendLayout();
			this.grpOption.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpOperation
			// 
			this.grpOperation.Controls.Add(this.label5);
			this.grpOperation.Controls.Add(this.label4);
			this.grpOperation.Controls.Add(this.label3);
			this.grpOperation.Controls.Add(this.btnOpenFile);
			this.grpOperation.Controls.Add(this.txtUploadFile);
			this.grpOperation.Controls.Add(this.txtSelectedNodes);
			this.grpOperation.Controls.Add(this.cmbSlotSelection);
			this.grpOperation.Location = new System.Drawing.Point(8, 8);
			this.grpOperation.Name = "grpOperation";
			this.grpOperation.Size = new System.Drawing.Size(432, 120);
			this.grpOperation.TabIndex = 12;
			this.grpOperation.TabStop = false;
			this.grpOperation.Text = "Operation:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(168, 16);
			this.label5.TabIndex = 6;
			this.label5.Text = "Select File to be Programmed:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(336, 72);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 16);
			this.label4.TabIndex = 5;
			this.label4.Text = "Select Slot:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(190, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Select Nodes (e.g.: 1,4-7,11,12-17):";
			// 
			// btnOpenFile
			// 
			this.btnOpenFile.Location = new System.Drawing.Point(336, 32);
			this.btnOpenFile.Name = "btnOpenFile";
			this.btnOpenFile.Size = new System.Drawing.Size(88, 30);
			this.btnOpenFile.TabIndex = 3;
			this.btnOpenFile.Text = "&Select..";
			this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
			// 
			// txtUploadFile
			// 
			this.txtUploadFile.Location = new System.Drawing.Point(8, 40);
			this.txtUploadFile.Name = "txtUploadFile";
			this.txtUploadFile.Size = new System.Drawing.Size(320, 20);
			this.txtUploadFile.TabIndex = 2;
			this.txtUploadFile.Text = "";
			// 
			// txtSelectedNodes
			// 
			this.txtSelectedNodes.Location = new System.Drawing.Point(8, 88);
			this.txtSelectedNodes.Name = "txtSelectedNodes";
			this.txtSelectedNodes.Size = new System.Drawing.Size(320, 20);
			this.txtSelectedNodes.TabIndex = 2;
			this.txtSelectedNodes.Text = "";
			// 
			// cmbSlotSelection
			// 
			this.cmbSlotSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSlotSelection.Items.AddRange(new object[] {
																  "1",
																  "2",
																  "3"});
			this.cmbSlotSelection.Location = new System.Drawing.Point(336, 88);
			this.cmbSlotSelection.Name = "cmbSlotSelection";
			this.cmbSlotSelection.Size = new System.Drawing.Size(88, 21);
			this.cmbSlotSelection.TabIndex = 0;
			// 
			// btnProg
			// 
			this.btnProg.Enabled = false;
			this.btnProg.Location = new System.Drawing.Point(352, 135);
			this.btnProg.Name = "btnProg";
			this.btnProg.Size = new System.Drawing.Size(88, 32);
			this.btnProg.TabIndex = 14;
			this.btnProg.Text = "&Program";
			this.btnProg.Click += new System.EventHandler(this.btnProg_Click);
			// 
			// ButtonStop
			// 
			this.ButtonStop.Location = new System.Drawing.Point(560, 135);
			this.ButtonStop.Name = "ButtonStop";
			this.ButtonStop.Size = new System.Drawing.Size(88, 32);
			this.ButtonStop.TabIndex = 15;
			this.ButtonStop.Text = "&Stop";
			this.ButtonStop.Click += new System.EventHandler(this.ButtonStop_Click);
			// 
			// OTAPMsgBox
			// 
			this.OTAPMsgBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.OTAPMsgBox.Location = new System.Drawing.Point(224, 192);
			this.OTAPMsgBox.Name = "OTAPMsgBox";
			this.OTAPMsgBox.Size = new System.Drawing.Size(448, 248);
			this.OTAPMsgBox.TabIndex = 16;
			this.OTAPMsgBox.Text = "";
			// 
			// btnListen
			// 
			this.btnListen.Location = new System.Drawing.Point(40, 135);
			this.btnListen.Name = "btnListen";
			this.btnListen.Size = new System.Drawing.Size(88, 32);
			this.btnListen.TabIndex = 17;
			this.btnListen.Text = "&Search";
			this.btnListen.Click += new System.EventHandler(this.btnListen_Click);
			// 
			// TreeViewTopology
			// 
			this.TreeViewTopology.CheckBoxes = true;
			this.TreeViewTopology.ImageList = this.imageList1;
			this.TreeViewTopology.Location = new System.Drawing.Point(8, 192);
			this.TreeViewTopology.Name = "TreeViewTopology";
			this.TreeViewTopology.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																						  new System.Windows.Forms.TreeNode("0")});
			this.TreeViewTopology.Size = new System.Drawing.Size(216, 248);
			this.TreeViewTopology.TabIndex = 18;
			this.TreeViewTopology.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewTopology_AfterCheck);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnQuery
			// 
			this.btnQuery.Enabled = false;
			this.btnQuery.Location = new System.Drawing.Point(248, 135);
			this.btnQuery.Name = "btnQuery";
			this.btnQuery.Size = new System.Drawing.Size(88, 32);
			this.btnQuery.TabIndex = 19;
			this.btnQuery.Text = "&Query";
			this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
			// 
			// btnReboot
			// 
			this.btnReboot.Enabled = false;
			this.btnReboot.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnReboot.Location = new System.Drawing.Point(456, 135);
			this.btnReboot.Name = "btnReboot";
			this.btnReboot.Size = new System.Drawing.Size(88, 32);
			this.btnReboot.TabIndex = 20;
			this.btnReboot.Text = "&Reboot";
			this.btnReboot.Click += new System.EventHandler(this.btnReboot_Click);
			// 
			// tmrWaiting
			// 
			this.tmrWaiting.Tick += new System.EventHandler(this.tmrWaiting_Tick);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = ".exe file(*.exe)|*.exe";
			// 
			// tmrTimeOut
			// 
			this.tmrTimeOut.Tick += new System.EventHandler(this.tmrTimeOut_Tick);
			// 
			// btnPrepare
			// 
			this.btnPrepare.Location = new System.Drawing.Point(144, 135);
			this.btnPrepare.Name = "btnPrepare";
			this.btnPrepare.Size = new System.Drawing.Size(88, 32);
			this.btnPrepare.TabIndex = 29;
			this.btnPrepare.Text = "&Prepare";
			this.btnPrepare.Click += new System.EventHandler(this.btnPrepare_Click);
			// 
			// tmrQuery
			// 
			this.tmrQuery.Interval = 1000;
			this.tmrQuery.Tick += new System.EventHandler(this.tmrQuery_Tick);
			// 
			// tmrHeartbeat
			// 
			this.tmrHeartbeat.Interval = 30000;
			this.tmrHeartbeat.Tick += new System.EventHandler(this.HeartbeatTimeout_Tick);
			// 
			// chkHeartbeat
			// 
			this.chkHeartbeat.Checked = true;
			this.chkHeartbeat.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkHeartbeat.Location = new System.Drawing.Point(8, 16);
			this.chkHeartbeat.Name = "chkHeartbeat";
			this.chkHeartbeat.Size = new System.Drawing.Size(160, 24);
			this.chkHeartbeat.TabIndex = 30;
			this.chkHeartbeat.Text = "Check Base Heartbeat";
			// 
			// chkTimeout
			// 
			this.chkTimeout.Location = new System.Drawing.Point(8, 40);
			this.chkTimeout.Name = "chkTimeout";
			this.chkTimeout.Size = new System.Drawing.Size(160, 16);
			this.chkTimeout.TabIndex = 30;
			this.chkTimeout.Text = "Check Operation Timeout";
			// 
			// grpOption
			// 
			this.grpOption.Controls.Add(this.chkHeartbeat);
			this.grpOption.Controls.Add(this.chkTimeout);
			this.grpOption.Location = new System.Drawing.Point(448, 8);
			this.grpOption.Name = "grpOption";
			this.grpOption.Size = new System.Drawing.Size(224, 64);
			this.grpOption.TabIndex = 31;
			this.grpOption.TabStop = false;
			this.grpOption.Text = "Option:";
			// 
			// prgOperation
			// 
			this.prgOperation.Location = new System.Drawing.Point(8, 171);
			this.prgOperation.Maximum = 5;
			this.prgOperation.Name = "prgOperation";
			this.prgOperation.Size = new System.Drawing.Size(664, 18);
			this.prgOperation.Step = 1;
			this.prgOperation.TabIndex = 32;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(472, 80);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(88, 17);
			this.label7.TabIndex = 51;
			this.label7.Text = "Ready";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Gold;
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label6.Location = new System.Drawing.Point(456, 80);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(12, 12);
			this.label6.TabIndex = 50;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(588, 104);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(75, 17);
			this.label10.TabIndex = 53;
			this.label10.Text = "Rebooting";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Yellow;
			this.label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label11.Location = new System.Drawing.Point(572, 104);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(12, 12);
			this.label11.TabIndex = 52;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(472, 104);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(75, 17);
			this.label15.TabIndex = 57;
			this.label15.Text = "Programming";
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.LightSalmon;
			this.label16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label16.Location = new System.Drawing.Point(456, 104);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(12, 12);
			this.label16.TabIndex = 56;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(588, 80);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(75, 17);
			this.label1.TabIndex = 59;
			this.label1.Text = "Preparing";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.LightBlue;
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.Location = new System.Drawing.Point(572, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(12, 12);
			this.label2.TabIndex = 58;
			// 
			// CtrlOTAP
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.prgOperation);
			this.Controls.Add(this.btnPrepare);
			this.Controls.Add(this.btnReboot);
			this.Controls.Add(this.btnQuery);
			this.Controls.Add(this.TreeViewTopology);
			this.Controls.Add(this.btnListen);
			this.Controls.Add(this.OTAPMsgBox);
			this.Controls.Add(this.btnProg);
			this.Controls.Add(this.ButtonStop);
			this.Controls.Add(this.grpOperation);
			this.Controls.Add(this.grpOption);
			this.Name = "CtrlOTAP";
			this.Size = new System.Drawing.Size(680, 440);
			this.grpOperation.ResumeLayout(false);
			this.grpOption.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region // events
		private void receiveXServeInfo(object sender, GarveZa.lib.DataReceivedEventArgs e)
		{
		}

		private void XServeError(object sender, GarveZa.lib.DataReceivedEventArgs e)
		{
		}

		private void XServeFinished(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Uses safeOutput because this event can arrive off the control's thread.
		/// </summary>
		private void XServeFailed(object sender, ThreadExceptionEventArgs e)
		{
			safeOutput("XServe2 Error:" + e.Exception.Message + "\n");
		}

		/// <summary>
		/// Does nothing before the first Search. Otherwise it kills the search process outright
		/// instead of asking it to exit.
		/// </summary>
		private void closeXServe2()
		{
			if(xs!=null)
				xs.GetProcess().Kill();
		}

		/// <summary>
		/// Starts a search. The tree below root "0" and the voltage table are emptied first. The
		/// button stays disabled until ButtonStop_Click calls SetForSearch(false), and the timeout
		/// path also goes through that handler, so a new search needs a stop first.
		/// </summary>
		private void btnListen_Click(object sender, System.EventArgs e) //search the base station
		{					
			MoteConfigSetting ConfigSetting=Pelmetra.MoteConfig.app.theMainForm.Instance.ctrlMoteConfig1.MCConfig;

			if(ConfigSetting.SFEnable)
			{
				if( MessageBox.Show("MoteConfig is trying to connect to " + ConfigSetting.SFHost + ".\nContinue?",
					"Notes",MessageBoxButtons.YesNo )==DialogResult.No )
					return;
			}
			this.Cursor=Cursors.WaitCursor;
			// Clear topology information
			TreeViewTopology.Nodes[0].Nodes.Clear();
			NodeVolt.Clear();
			xs = new ProcessCaller(this);

			Utilities.StartXServe(xs,ConfigSetting,ref XmlPort);
			
			// The socket is not opened here. tmrWaiting_Tick opens it 4 s later and also restores
			// the cursor.
			tmrWaiting.Interval=4000;
			tmrWaiting.Start();
			
			Status=OperationType.Search;
			btnListen.Enabled=false;
			SetStatus(OperationType.Search);
		}

		/// <summary>
		/// Runs "xotap.exe -sf localhost:9001 -q" over the selection, so nodes " 1 4" give the
		/// arguments "-sf localhost:9001 -q  1 4". Every checked tree node must already be Gold.
		/// </summary>
		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			if(checkGoldImg()==false)
			{
				Utilities.PrintColorMessage(this.OTAPMsgBox,"Unable to execute Query. Please make sure all selected nodes are ready for querying or programming.",Color.Red);
				return;
			}

			string nodes=getNodeSelection();
			
			if(ValidateSelectedNodes(nodes,txtSelectedNodes,TreeViewTopology)==false) 
			{
				return;
			}

			xo = new ProcessCaller(this);
			xo.FileName = "xotap.exe";
			xo.WorkingDirectory = Pelmetra.MoteConfig.app.theMainForm.Instance.ctrlMoteConfig1.WorkingDir;
			xo.Arguments=OTAPDevice() + " -q ";
		
			xo.Arguments+=nodes;

			OTAPMsgBox.AppendText(Environment.NewLine + xo.FileName + " " + xo.Arguments);
			xo.StdErrReceived+=new DataReceivedHandler(XOTAPErrReceived);
			xo.StdOutReceived+=new DataReceivedHandler(XOTAPMsgReceived);
			// Two Completed handlers are attached. PrintCompletedInfo has an empty body, so
			// processCompleted does all the work.
			xo.Completed+=new EventHandler(processCompleted);
			xo.Completed+=new EventHandler(PrintCompletedInfo);
			xo.Cancelled+=new EventHandler(processCancled);
			SetForOpenFile(false);

			xo.Start();
			Status=OperationType.Query;
			this.Cursor=Cursors.WaitCursor;
			SetStatus(OperationType.Query);
			// Arms tmrTimeOut_Tick for this run. processCompleted clears it.
			TimeOut=true;
		}

		/// <summary>
		/// Runs xotap with "-i &lt;slot&gt; -p &lt;nodes&gt;". Unlike Query and Program it does not
		/// require Gold nodes.
		/// </summary>
		private void btnReboot_Click(object sender, System.EventArgs e)
		{
			string nodes=getNodeSelection();

			if(ValidateSelectedNodes(nodes,txtSelectedNodes,TreeViewTopology)==false) 
			{
				return;
			}

			xo = new ProcessCaller(this);
			xo.FileName = "xotap.exe";
			xo.WorkingDirectory = Pelmetra.MoteConfig.app.theMainForm.Instance.ctrlMoteConfig1.WorkingDir;
			xo.Arguments=OTAPDevice() + " -i " + cmbSlotSelection.Text;
			xo.Arguments+=" -p ";
			xo.Arguments+=nodes;

			OTAPMsgBox.AppendText(Environment.NewLine + xo.FileName + " " + xo.Arguments);
			xo.StdErrReceived+=new DataReceivedHandler(XOTAPErrReceived);
			xo.StdOutReceived+=new DataReceivedHandler(XOTAPMsgReceived);
			xo.Completed+=new EventHandler(processCompleted);
			xo.Cancelled+=new EventHandler(processCancled);
			SetForOpenFile(false);

			xo.Start();
			Status=OperationType.Reboot;
			this.Cursor=Cursors.WaitCursor;
			// Stops golden-image packets from turning nodes Gold until xotap reports the reboot or
			// the run ends.
			rebooting=true;
			SetStatus(OperationType.Reboot);
			TimeOut=true;
		}

		/// <summary>
		/// Programs the selected nodes. The check looks at txtUploadFile, but the path given to
		/// xotap is ihexFilename, which exists only after the file-select chain reached its objcopy
		/// step.
		/// </summary>
		private void btnProg_Click(object sender, System.EventArgs e)
		{
			prgOperation.Value=0;
			if(checkGoldImg()==false)
			{
				Utilities.PrintColorMessage(this.OTAPMsgBox,"Unable to Program. Please make sure all selected nodes are ready for OTAP.",Color.Red);
				return;
			}
			if(cmbSlotSelection.Text=="0")
				return;
			if(!File.Exists(txtUploadFile.Text))
			{
				Utilities.PrintColorMessage(this.OTAPMsgBox,"Unable to Program. Please select your firmware first.",Color.Red);
				return;
			}

			string nodes=getNodeSelection();

			if(ValidateSelectedNodes(nodes,txtSelectedNodes,TreeViewTopology)==false) 
			{
				return;
			}

			xo = new ProcessCaller(this);
			xo.FileName="xotap.exe";
			xo.WorkingDirectory = Pelmetra.MoteConfig.app.theMainForm.Instance.ctrlMoteConfig1.WorkingDir;
			xo.Arguments= OTAPDevice() + " -i "+cmbSlotSelection.Text+" -f \"" + ihexFilename + "\" ";
		
			// LightSalmon marks nodes as programming. A later "Registering image" line turns each
			// one Gold.
			setAllColor(nodes,Color.LightSalmon);
			
			xo.Arguments+=nodes;
			this.Cursor=Cursors.WaitCursor;
			OTAPMsgBox.AppendText(Environment.NewLine + xo.FileName + " " + xo.Arguments);
			xo.StdErrReceived+=new DataReceivedHandler(XOTAPErrReceived);
			xo.StdOutReceived+=new DataReceivedHandler(XOTAPMsgReceived);
			xo.Completed+=new EventHandler(processCompleted);
			xo.Cancelled+=new EventHandler(processCancled);
			SetForOpenFile(false);

			xo.Start();
			Status=OperationType.Programe;
			programming=true;
			SetStatus(OperationType.Programe);
			TimeOut=true;
		}

		/// <summary>
		/// Also reached from tmrTimeOut_Tick. It cancels xotap, closes the socket and kills the
		/// search process, each guarded separately. It then stops both timers, and
		/// SetForSearch(false) re-enables Search and Prepare while disabling Query, Program and
		/// Reboot.
		/// </summary>
		private void ButtonStop_Click(object sender, System.EventArgs e)
		{
			try 
			{
				if(xo!=null)
					xo.CancelAndWait();
			}
			catch(Exception)
			{
				OTAPMsgBox.AppendText(Environment.NewLine + "XOTAP process not found.\n");
			}

			try
			{
				if(XmlSock!=null)
					XmlSock.closeSocket();
				closeXServe2();
			}
			catch(Exception)
			{
				OTAPMsgBox.AppendText(Environment.NewLine + "XServe2 process not found.\n");
			}

			OTAPMsgBox.AppendText(Environment.NewLine + "Process is stopped.\n");
			tmrHeartbeat.Enabled=false;
			tmrTimeOut.Enabled=false;
			SetForSearch(false);
			Status=OperationType.Idle;
			SetStatus(OperationType.Idle);
		}

		#endregion 

		/// <summary>
		/// The EndsWith check is case-sensitive, so a name ending in ".EXE" is shown in the box but
		/// not scanned.
		/// </summary>
		private void btnOpenFile_Click(object sender, System.EventArgs e)
		{
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				txtUploadFile.Text=openFileDialog1.FileName;
				if(txtUploadFile.Text.EndsWith(".exe"))
				{
					// Tells scanCompleted that the first step, the header scan, is running.
					currentOperation=1;
					prgOperation.Value=0;
					scanSegment(txtUploadFile.Text);
				}

			}
		}

		/// <summary>
		/// Runs xotap with "-i 0 -p &lt;nodes&gt;". No output handlers are attached, so nothing
		/// xotap prints appears.
		/// </summary>
		private void btnPrepare_Click(object sender, System.EventArgs e)
		{
			string nodes=getNodeSelection();

			if(ValidateSelectedNodes(nodes,txtSelectedNodes,TreeViewTopology)==false)
			{
				return;
			}

			xo = new ProcessCaller(this);
			xo.FileName = "xotap.exe";
			xo.WorkingDirectory= Pelmetra.MoteConfig.app.theMainForm.Instance.ctrlMoteConfig1.WorkingDir;
			xo.Arguments=OTAPDevice() + " -i 0";
			xo.Arguments+=" -p ";
			xo.Arguments+=nodes;

			OTAPMsgBox.AppendText(Environment.NewLine + xo.FileName + " " + xo.Arguments);
			xo.Completed+=new EventHandler(processCompleted);
			xo.Cancelled+=new EventHandler(processCancled);
			// Disables Program, Query and Reboot. processCompleted leaves them off for Prepare,
			// and XMLPacketReceived turns them back on when a prepared node reports a golden
			// image.
			SetForPrepared(false);
			Status=OperationType.Prepare;
			xo.Start();
			this.Cursor=Cursors.WaitCursor;
			setAllColor(nodes,Color.LightBlue);
			// Keeps golden-image packets from marking nodes Gold until the xotap run completes.
			rebooting=true;
			SetStatus(OperationType.Prepare);

			TimeOut=true;
		}

		/// <summary>
		/// Resets the symbol table and all section strings so values from a previously selected
		/// file don't survive. It then runs avr-objdump -h and sends both output streams to
		/// findDataSection.
		/// </summary>
		private void scanSegment(string targetExeFile)
		{
			
			this.exe_symbols.Clear();

			segment_vma="";
			segment_lma="";
			segment_off="";
			text_segment_vma="";
			text_segment_lma="";
			text_segment_off="";
			safeOutput(Environment.NewLine);
			safeOutput(Environment.NewLine + "Begin scan " + targetExeFile + "...");
			ProcessCaller pc = new ProcessCaller(this);
			pc.FileName="avr-objdump";
			pc.Arguments="-h \"" + targetExeFile + "\"";
			pc.StdErrReceived+=new DataReceivedHandler(findDataSection);
			pc.StdOutReceived+=new DataReceivedHandler(findDataSection);
			pc.Completed+=new EventHandler(scanCompleted);
			pc.Cancelled+=new EventHandler(scanCancled);
			curProcessCaller=pc;
			pc.Start();			
		}

		/// <summary>
		/// Second step of the chain: avr-objdump -t feeds every symbol line to buidDataHashTbl.
		/// </summary>
		private void scanOffset(string targetExeFile)
		{			
			ProcessCaller pc = new ProcessCaller(this);
			pc.FileName="avr-objdump";
			pc.Arguments="-t \"" + targetExeFile + "\"";
			pc.StdErrReceived+=new DataReceivedHandler(buidDataHashTbl);
			pc.StdOutReceived+=new DataReceivedHandler(buidDataHashTbl);
			pc.Completed+=new EventHandler(scanCompleted);
			pc.Cancelled+=new EventHandler(scanCancled);
			curProcessCaller=pc;
			pc.Start();			
		}

		/// <summary>
		/// Each line needs the form address, two flag tokens, section, size, name. For example,
		/// "00800104 l O .data 00000002 counter" stores "counter" with address "00800104" and size
		/// "00000002". Lines whose flags don't form exactly two tokens don't match.
		/// </summary>
		private void buidDataHashTbl(object sender, GarveZa.lib.DataReceivedEventArgs e)
		{
			string text=e.Text;
			string pattern;

			pattern= @"^(?<addr>\S+)\s+\S+\s+\S+\s+\.data\s+(?<size>\S+)\s+(?<var>\S+)\s*$";
			Match match=Regex.Match(text, pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
			if (match.Success)
			{
				// Hashtable.Add throws on a key that is already present. Removing the key first
				// lets a repeated symbol keep its last entry.
				if(this.exe_symbols.ContainsKey(match.Result("${var}")))
					this.exe_symbols.Remove(match.Result("${var}"));
				exe_symbols.Add(match.Result("${var}"), new SymbolInfo (match.Result("${addr}"), match.Result("${size}")));
			} 
			pattern= @"^(?<addr>\S+)\s+\S+\s+\S+\s+\.text\s+(?<size>\S+)\s+(?<var>\S+)\s*$";
			match=Regex.Match(text, pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
			if (match.Success)
			{
				if(this.exe_symbols.ContainsKey(match.Result("${var}")))
					this.exe_symbols.Remove(match.Result("${var}"));
				exe_symbols.Add(match.Result("${var}"), new SymbolInfo (match.Result("${addr}"), match.Result("${size}")));
			} 
		}

		/// <summary>
		/// Completed handler shared by all three tools, and each call advances the progress bar by
		/// one. Picking a file sets step 1. After the -h scan, case 1 starts the -t scan. Case 2
		/// reads the symbols and starts objcopy. Case 3 fills the bar to 5 and reports the result.
		/// </summary>
		private void scanCompleted(object sender, EventArgs e)
		{
			prgOperation.PerformStep();
			switch(currentOperation)
			{
				case 3:
					currentOperation=0;
					prgOperation.Value=5;
					if(AllowProgram==true)
					{
						Utilities.PrintColorMessage(OTAPMsgBox,"Process completed.",Color.Blue);
					}
					else
					{
						Utilities.PrintColorMessage(OTAPMsgBox,"Base application can not be allowed programming.",Color.Red);
						this.txtUploadFile.Text="";
					}
					AllowProgram=true;
					break;
					
				case 2:
					
					currentOperation=3;
					readAllSymbols();
					// readAllSymbols empties the file box when it rejects the firmware, and that
					// ends the chain here at step 0.
					if(txtUploadFile.Text!="")
					{
						// For example, "C:\fw\main.exe" becomes "C:\fw\main.exe.ihex".
						ihexFilename=txtUploadFile.Text+".ihex";
						processObjcopy(txtUploadFile.Text,ihexFilename,"ihex");
					}
					else
						currentOperation=0;
					break;
				case 1:
					currentOperation=2;
					scanOffset(txtUploadFile.Text);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Converts the file with avr-objcopy --output-target=format. Its Completed event brings
		/// scanCompleted to case 3.
		/// </summary>
		private void processObjcopy(string source, string target, string format)
		{
			safeOutput(Environment.NewLine);
			safeOutput(Environment.NewLine + "Converting " + source +" to " + target);
			ProcessCaller pc = new ProcessCaller(this);
			pc.FileName="avr-objcopy";
			pc.Arguments="--output-target="+format+" \"" + source +"\" \"" + target+"\"";
			pc.Completed+=new EventHandler(scanCompleted);
			pc.Cancelled+=new EventHandler(scanCancled);
			curProcessCaller=pc;
			pc.Start();
		}

		/// <summary>
		/// Matches section-header lines of the form index, name, size, VMA, LMA, offset. For
		/// example, "  1 .data 00000010 00800100 000012a4 000012f8" gives VMA 00800100, LMA
		/// 000012a4 and offset 000012f8.
		/// </summary>
		private void findDataSection(object sender, GarveZa.lib.DataReceivedEventArgs e)
		{
			string text=e.Text;
			string pattern;
			pattern= @"^\s*\d+\s+\.data\s+\S+\s+(?<vma>\S+)\s+(?<lma>\S+)\s+(?<off>\S+)";
			Match match=Regex.Match(text, pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
			if (match.Success)
			{
				segment_vma=match.Result("${vma}");
				segment_lma=match.Result("${lma}");
				segment_off=match.Result("${off}");

			} 

			pattern= @"^\s*\d+\s+\.text\s+\S+\s+(?<vma>\S+)\s+(?<lma>\S+)\s+(?<off>\S+)";
			match=Regex.Match(text, pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
			if (match.Success)
			{
				text_segment_vma=match.Result("${vma}");
				text_segment_lma=match.Result("${lma}");
				text_segment_off=match.Result("${off}");
			} 
		}

		/// <summary>
		/// Reads symbol bytes straight from the selected file, with file offset = section offset +
		/// symbol address − section VMA, all in hex. With offset 0x12f8, VMA 0x800100 and address
		/// 0x800104, the offset is 0x12fc. It relies on findDataSection having set segment_off and
		/// segment_vma.
		/// </summary>
		private void readAllSymbols()
		{
			FileStream fs = new FileStream(txtUploadFile.Text, FileMode.Open,FileAccess.Read);

			if(exe_symbols.ContainsKey("TOS_ROUTE_PROTOCOL"))
			{
				SymbolInfo si=(SymbolInfo) this.exe_symbols["TOS_ROUTE_PROTOCOL"];
				int i_address= Int32.Parse(si.Addr, System.Globalization.NumberStyles.HexNumber);
				int i_size=Int32.Parse(si.Size, System.Globalization.NumberStyles.HexNumber);
				int foff= Int32.Parse(segment_off, System.Globalization.NumberStyles.HexNumber) + i_address - Int32.Parse(segment_vma, System.Globalization.NumberStyles.HexNumber);
				fs.Seek(foff, SeekOrigin.Begin);
				byte[] routeData = new byte[i_size];
				fs.Read(routeData, 0,i_size);
				// Only a first byte from the listed set is accepted. Any other value clears the
				// file box.
				switch(routeData[0])
				{
					case 0x80:case 0x81:case 0x82:case 0x83:
					case 0x90:case 0x91:case 0x92:case 0x93:
						safeOutput(Environment.NewLine + "XMesh protocol found.");
						break;
					default:
						safeOutput(Environment.NewLine + "The selected firmware is not supported by MoteConfig.");
						txtUploadFile.Text="";
						break;
				}
			} 
			else
			{
				safeOutput(Environment.NewLine + "The selected firmware is not supported by MoteConfig.");
				txtUploadFile.Text="";
			}

			if(exe_symbols.ContainsKey("TOS_BASE_STATION"))
			{
				SymbolInfo si=(SymbolInfo) this.exe_symbols["TOS_BASE_STATION"];
				int i_address= Int32.Parse(si.Addr, System.Globalization.NumberStyles.HexNumber);
				int i_size=Int32.Parse(si.Size, System.Globalization.NumberStyles.HexNumber);
				int foff= Int32.Parse(segment_off, System.Globalization.NumberStyles.HexNumber) + i_address - Int32.Parse(segment_vma, System.Globalization.NumberStyles.HexNumber);
				fs.Seek(foff, SeekOrigin.Begin);
				byte[] routeData = new byte[i_size];
				fs.Read(routeData, 0,i_size);
				// A first byte of 0x01 clears AllowProgram, so step 3 of scanCompleted rejects the
				// file and empties the box.
				if(routeData[0]==0x01)
				{
					AllowProgram=false;
				}
			} 
			fs.Close();

		}

		/// <summary>
		/// Clears the chosen file and re-enables the operation buttons.
		/// </summary>
		private void scanCancled(object sender, EventArgs e)
		{
			SetForOpenFile(true);
			safeOutput(Environment.NewLine + "Process cancelled by user. \n");
			this.txtUploadFile.Text="";
		}

		//--- update network topology ---

		private void SearchRecursive(TreeNode root, string nodeid, string parentid, ref TreeNode child, ref TreeNode parent)
		{
			//check if root is nodeid or parentid node
			if (root.Text==nodeid)
				child=root;
			else if(root.Text==parentid)
				parent=root;

			// Stops descending once both ids are found. A node matching nodeid is never also
			// tested against parentid.
			if(child!=null && parent!=null)
				return;

			//enumerate the children
			foreach(TreeNode subnode in root.Nodes)
				SearchRecursive(subnode, nodeid, parentid, ref child, ref parent);
			
		}

		/// <summary>
		/// Places nodeid under parentid. It ignores self-parenting, the root id "0" as a child and
		/// empty ids. A parent not yet in the tree is created under root "0", so a packet "5 with
		/// parent 3" on an empty tree gives 0→3→5. A node that reports parent 0 goes straight under
		/// the root.
		/// </summary>
		private void UpdateTopology(string nodeid, string parentid)
		{
			if (nodeid==parentid || nodeid=="0" || nodeid=="" || parentid=="")
				return;

			TreeNode parentNode=null;
			TreeNode childNode=null;
			foreach (TreeNode t in this.TreeViewTopology.Nodes)
			{
				SearchRecursive(t, nodeid, parentid, ref childNode, ref parentNode);
			}
				
			//if parent doesn't exist then create it
			if(parentNode!=null)
			{
				// The node is already a direct child of this parent, so the tree is left as it is.
				foreach(TreeNode subnode in parentNode.Nodes)
				{
					if(subnode.Text==nodeid)
						return;
				}
			}
			else
			{
				parentNode=new TreeNode(parentid);
				// A newly created parent hangs under the root until a packet from that parent
				// names its own parent and moves it.
				TreeViewTopology.Nodes[0].Nodes.Add(parentNode);
				if(!TreeViewTopology.Nodes[0].IsExpanded) TreeViewTopology.Nodes[0].ExpandAll();
			}
			//if node is connected to another tree (without being in that tree)
			if (childNode != null)
			{
				// Moving the existing node carries its whole subtree and its colour to the new
				// parent. A parent inside that subtree is first lifted under root "0".
				for(TreeNode p=parentNode; p!=null; p=p.Parent)
				{
					// Example: the tree is 0→5→3 and 5 now reports parent 3. Walking up from 3
					// reaches 5, so 3 is lifted under the root and 5 is moved below it, giving
					// 0→3→5.
					if(p==childNode)
					{
						parentNode.Remove();
						TreeViewTopology.Nodes[0].Nodes.Add(parentNode);
						break;
					}
				}
				childNode.Remove();
				parentNode.Nodes.Add(childNode);
				if(parentNode.IsExpanded) parentNode.ExpandAll();

			}
			else
			{
				//if node doesn't exist then create it
				parentNode.Nodes.Add(nodeid);
				if(parentNode.IsExpanded) parentNode.ExpandAll();
			}
			// Expands the whole tree after every update, whatever the earlier per-node expansion
			// did.
			this.TreeViewTopology.ExpandAll();
		}

		/* Recursive function that returns a str containing all the nodes selected */
		private string GetSelectedNodes(TreeNode root)
		{
			string retVal="";
			
			// Root "0" is never listed, even when checked. Each checked id is added with a leading
			// space in depth-first order, so a checked root with children 3 and 5 gives " 3 5".
			if(root.Checked==true && root.Text!="0")
				retVal+=" " + root.Text;
			
			foreach (TreeNode subnode in root.Nodes)
				retVal+=GetSelectedNodes(subnode);

			return(retVal);
		}


		/// <summary>
		/// True only if every checked node other than "0" is Gold. It stops at the first one that
		/// isn't and names that node in red. It reads only the tree's check marks, not
		/// txtSelectedNodes.
		/// </summary>
		private bool checkGoldImg() //To check if all selected nodes are ready for querying or programming.
		{
			bool retVal=true;
			foreach (TreeNode t in this.TreeViewTopology.Nodes)
			{
				if(retVal==true)
					retVal=checkGoldImgSub(t);
				else
					return(retVal);
			}
			return(retVal);
		}

		private bool checkGoldImgSub(TreeNode root)
		{
			if( root.Text!="0" && root.Checked==true )
			{
				if(root.BackColor!=Color.Gold)
				{
					Utilities.PrintColorMessage(this.OTAPMsgBox,"Node " + root.Text + " is not prepared. Please press the \"Prepare\" button to get the node ready for querying or programming.",Color.Red);
					return(false);
				}
			}

			bool retVal=true;
			foreach (TreeNode t in root.Nodes)
			{
				if(retVal==true)
					retVal=checkGoldImgSub(t);
				else
					return(retVal);
			}
			return(retVal);
		}

		/// <summary>
		/// Reverts temporary LightPink and LightBlue marks to GreenYellow after a cancel. Gold,
		/// Yellow and LightSalmon stay.
		/// </summary>
		private void restoreTempColor()
		{
			foreach (TreeNode t in this.TreeViewTopology.Nodes)
			{
				restoreTempColorSub(t);
			}
		}

		private void restoreTempColorSub(TreeNode root)
		{
			if(root.BackColor==Color.LightPink || root.BackColor==Color.LightBlue)
				root.BackColor=Color.GreenYellow;

			foreach (TreeNode t in root.Nodes)
			{
				restoreTempColorSub(t);
			}
		}

		/// <summary>
		/// A non-blank text box takes priority over the tree's check marks. The result is a
		/// space-separated id list, possibly with extra spaces, and single entries are copied
		/// unparsed, so "1, 2" yields " 1  2".
		/// </summary>
		private string getNodeSelection()
		{
			string retVal="";
			if(txtSelectedNodes.Text.Trim()=="")
			{
				foreach (TreeNode t in this.TreeViewTopology.Nodes)
				{
					retVal+=" " + GetSelectedNodes(t);
				}
			}
			else
			{
				string[] nodes=txtSelectedNodes.Text.Split(new Char[] {','});
				if(nodes.Length>0)
				{
					foreach (string s in nodes)
					{
						if(s.IndexOf('-')==-1)
						{
							retVal+=" " + s;				
						}
						else
						{
							string[] nodeselrange=s.Split(new Char[] {'-'});
							if(nodeselrange.Length==2)
							{
								// A range expands inclusively, so "4-7" gives " 4 5 6 7". A
								// reversed range such as "7-4" adds nothing. A part with more than
								// one '-' is skipped, and so is a part with a non-numeric end.
								int index1, index2;
								if(Int32.TryParse(nodeselrange[0], out index1) && Int32.TryParse(nodeselrange[1], out index2))
								for(int i=index1;i<=index2;i++)
								{
									retVal+=" " + i.ToString();
								}
							}
						}
					}
				}
			}
			return(retVal);
		}

		/// <summary>
		/// Depth-first search that colours only the first node whose text equals nodeid, and
		/// returns true to stop the search.
		/// </summary>
		private bool setColor(string nodeid, Color clr, TreeNode node)
		{
			if(node.Text==nodeid)
			{
				node.BackColor=clr;
				return(true);
			}
			else
			{
				foreach(TreeNode subnode in node.Nodes)
				{
					if(setColor(nodeid,clr,subnode))
						return(true);
				}
			}
			return(false);
		}

		/// <summary>
		/// Accepts either a list from getNodeSelection or one id taken from xotap output. Every
		/// space-separated token is searched from each top-level node.
		/// </summary>
		private void setAllColor(string nodesel, Color clr)
		{
			string[] nodes=nodesel.Split(new Char[] {' '});
			foreach(string node in nodes)
			{
				foreach (TreeNode t in this.TreeViewTopology.Nodes)
				{
					setColor(node,clr,t);
				}
			}
		}

		private void checkAllNodes(TreeNode node, bool checkStatus)
		{
			// Setting Checked raises AfterCheck for each node, but TreeViewTopology_AfterCheck
			// returns at once for every node except "0", so this does not recurse further.
			node.Checked=checkStatus;
			foreach(TreeNode subnode in node.Nodes)
			{
				checkAllNodes(subnode,checkStatus);
			}
		}

		/// <summary>
		/// Clears both run flags, reverts temporary colours and re-enables the operation buttons.
		/// </summary>
		private void processCancled(object sender, EventArgs e) 
		{
			SetForOpenFile(true);
			rebooting=false;
			programming=false;
			restoreTempColor();
			safeOutput(Environment.NewLine + "Process cancelled by user. \n");
		}

		private void processCompleted(object sender, EventArgs e)
		{
			// After Prepare the buttons stay disabled until a golden-image packet re-enables them.
			if(OperationType.Prepare!=Status)
				SetForOpenFile(true);
			rebooting=false;
			programming=false;
			TimeOut=false;
			this.Cursor=Cursors.Default;
			if(OperationType.Programe==Status)
			{
				// The bar is filled before Maximum drops back to 5. A ProgressBar lowers Value
				// with Maximum, so it stays full. Clearing TotalPage makes the next run read its
				// page count again.
				prgOperation.Value=prgOperation.Maximum;
				prgOperation.Maximum=5;
				TotalPage=0;
				Utilities.PrintColorMessage(OTAPMsgBox,"Programming has completed." ,Color.Blue);
			}
			if(OperationType.Prepare==Status)
			{
				Utilities.PrintColorMessage(OTAPMsgBox,"Node preparation may take up to 1 minute." ,Color.Blue);
			}
			SetStatus(OperationType.Idle);
		}

		//--- general function ---

		private void XOTAPMsgReceived(object sender, GarveZa.lib.DataReceivedEventArgs e)
		{
			string text=e.Text;

			// During Reboot the final summary lines are dropped.
			if(text.StartsWith("Finished")||text.EndsWith("motes done"))
			{
				if(OperationType.Reboot==Status)
					text="";
			}
			
			// The line is split on single spaces, with the node as token 2 and the slot as token
			// 5. The line "Rebooting mote 7 from slot 2" turns node 7 Yellow. Slot 0, as used by
			// Prepare, leaves the colour as it is.
			if(text.StartsWith("Rebooting mote"))
			{
				rebooting=false;
				string[] refs=text.Split(new Char[] {' '});
				string nodesel=refs[2];
				string slotsel=refs[5];
				if(slotsel!="0")
				{
					try
					{
					ChangeColorDelegate dlgt;
					dlgt= new ChangeColorDelegate(setAllColor);
					this.BeginInvoke(dlgt, new object[] {nodesel,Color.Yellow});
					}
					catch(ThreadInterruptedException) {}
					catch(Exception) {}
				}
				Utilities.PrintColorMessage(this.OTAPMsgBox,"Rebooting mote " + nodesel + " from slot " + slotsel + ". Please wait for the mote to turn green.",Color.Blue);
				text="";
			}
			
			// The sixth space-separated token is the node that turns Gold. The text is not
			// cleared, so the line is still printed.
			if(text.StartsWith("Registering image"))
			{
				programming=false;
				string[] refs=text.Split(new Char[] {' '});
				string nodesel=refs[5];
				try
				{
					ChangeColorDelegate dlgt;
					dlgt=new ChangeColorDelegate(setAllColor);
					this.BeginInvoke(dlgt, new object[] {nodesel,Color.Gold});
				}
				catch(ThreadInterruptedException) {}
				catch(Exception) {}
			}

			if(text.StartsWith("Downloading Page"))
			{
				// The page count is taken only from the first such line, from its last token. A
				// count of 120 sets Maximum to 124, and each page line adds 1.
				if(TotalPage==0)
				{
					string[] refs=text.Split(new Char[] {' '});
					TotalPage=System.Convert.ToInt32(refs[refs.Length-1]);
					prgOperation.Maximum=TotalPage+4;
				}
				
				safeOutput(Environment.NewLine + text);
				prgOperation.PerformStep();
				
				text="";
			}
			
			if(text!="")
			{
				// While programming, other lines go unfiltered to the advanced message box instead
				// of this control's box.
				if(OperationType.Programe==Status)
					Utilities.PrintColorMessage(Pelmetra.MoteConfig.app.theMainForm.Instance.advBox.richTextBox1,e.Text,Color.Black);
				else
					safeOutput(Environment.NewLine + text);
			}
		}

		/// <summary>
		/// Drops lines with known warning or error prefixes and prints the rest. It then applies
		/// the same reboot and registration colouring as XOTAPMsgReceived, but prints no extra
		/// message and does not blank the line.
		/// </summary>
		private void XOTAPErrReceived(object sender, GarveZa.lib.DataReceivedEventArgs e)
		{
			string text=e.Text;
			if(text.StartsWith("WARNING: Minimum throttle "))
				return;
			if(text.StartsWith("*ERR*:Serial-Port"))
				return;
			if(text.StartsWith("Err")||text.StartsWith("ERR"))
				return ;
			if(text!="")
				safeOutput(Environment.NewLine + text);
			
				
			if(text.StartsWith("Rebooting mote"))
			{
				rebooting=false;
				string[] refs=text.Split(new Char[] {' '});
				string nodesel=refs[2];
				string slotsel=refs[5];
				if(slotsel!="0")
				{
					try
					{
					ChangeColorDelegate dlgt;
					dlgt= new ChangeColorDelegate(setAllColor);
					this.BeginInvoke(dlgt, new object[] {nodesel,Color.Yellow});
					}
					catch(ThreadInterruptedException) {}
					catch(Exception) {}
				}
			}
			if(text.StartsWith("Registering image"))
			{
				programming=false;
				string[] refs=text.Split(new Char[] {' '});
				string nodesel=refs[5];
				try
				{
					ChangeColorDelegate dlgt;
					dlgt=new ChangeColorDelegate(setAllColor);
					this.BeginInvoke(dlgt, new object[] {nodesel,Color.Gold});
				}
				catch(ThreadInterruptedException) {}
				catch(Exception) {}
			}
		}

		/// <summary>
		/// Every xotap command uses this fixed forwarder address, regardless of XmlPort or the
		/// saved settings.
		/// </summary>
		private string OTAPDevice()
		{
			return("-sf localhost:9001");
		}

		/// <summary>
		/// Queues ScrollOutput on the control's thread. Any exception from BeginInvoke, for example
		/// when the control has no handle yet, is swallowed, so the text is lost instead of thrown.
		/// </summary>
		private void safeOutput(string text)
		{
			try
			{
				ScrollOutputDelegate dlgt;
				dlgt=new ScrollOutputDelegate(ScrollOutput);
				this.BeginInvoke(dlgt, new object[] {text});
			}
			catch(ThreadInterruptedException) {}
			catch(Exception) {}
		}


		//--- Tree Events ---
		private void TreeViewTopology_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Only checking root "0" cascades to every node. Checking any other node affects that
			// node alone.
			if(e.Node.Text!="0")
				return;
			// check the paths
			foreach (TreeNode subnode in e.Node.Nodes)
			{
				checkAllNodes(subnode,e.Node.Checked);
			}
		}

		
		//--- Event handler for timer ---
		//--- record the time spend on particular operation

		private void tmrQuery_Tick(object sender, System.EventArgs e)
		{
			// Shows status and elapsed time, such as "Search:00:00:05", in the main form's status
			// bar.
			dt=dt.AddSeconds(1);
			Pelmetra.MoteConfig.app.theMainForm.Instance.statusBarPanel4.Text="" + Status.ToString() + ":" + dt.TimeOfDay;
		}

		private void tmrTimeOut_Tick(object sender, System.EventArgs e)
		{
			// Disables itself before the modal message box, so ticks during the dialog don't raise
			// it again, then stops everything through ButtonStop_Click.
			if(Status==OperationType.Search || TimeOut==true)
			{
				tmrTimeOut.Enabled=false;
				MessageBox.Show(GetOperationString(Status) + " Operation timeout. Please try again.");

				ButtonStop_Click(this,new EventArgs());
			}
		}

		private void tmrWaiting_Tick(object sender, System.EventArgs e)
		{
			tmrWaiting.Stop();
			tmrWaiting.Enabled=false;
			
			// connect to xserve2
			try
			{
				XmlSock=new XSocketOld();
				if(XmlSock.Connect2Xserv("127.0.0.1",XmlPort) == true)
				{
					
					// The socket reports packets on a pool thread; they are handled on the control's
					// thread, which the tree and the message box belong to.
					XmlSock.XPacketReceived+=delegate(byte[] buffer, int size)
					{
						this.BeginInvoke(new DataReceived(this.XMLPacketReceived), new object[] {buffer,size});
					};
					XmlSock.BeginReceiveXPacket();
					Utilities.PrintColorMessage(this.OTAPMsgBox,"Searching network ...\n",Color.Blue);
				}
			}
			catch(Exception err)
			{				 
				safeOutput(err.Message + "\n");
				safeOutput("Cannot connect to the Xserve XML port.\n");
			}
			if(chkHeartbeat.Checked)
			{
				tmrHeartbeat.Enabled=true;
				// The heartbeat check runs only when the option box is ticked.
				tmrHeartbeat.Interval= Pelmetra.MoteConfig.app.theMainForm.Instance.frmTimeout.GetTime("Heartbeat");
				tmrHeartbeat.Start();
			}
			this.Cursor=Cursors.Default;
		}

		// Base heartbeat missing. Check the connection between the base station and PC
		private void HeartbeatTimeout_Tick(object sender, System.EventArgs e)
		{
			string message="";
			// If no heartbeat packet arrived since the last tick, it turns the root Red, stops the
			// timer and shows a message. The timer stays stopped until the next Search. Otherwise
			// it clears the flag for the next interval.
			if(HeartBeat==false)
			{
				tmrHeartbeat.Stop();
				TreeViewTopology.Nodes[0].BackColor=Color.Red;

				// The message text depends on the interface-board setting IB.
				if(Pelmetra.MoteConfig.app.theMainForm.Instance.ctrlMoteConfig1.MCConfig.IB.ToUpper()=="MIB510") // For MIB510
					message="There is no response from the base station. Please check your connections, verify that switch SW2 is set to the OFF position and click Search again.\n";
				else // for MIB600
					message="There is no response from the base station. Please check your connections and click Search again.";

				MessageBox.Show(message);
			}
			else
				HeartBeat=false;
		}


		//---Helper function for XML parsing---

		private void ResetTimeoutTimer()
		{
				// Turning the timer off and on restarts its countdown, so a Search times out only
				// after a full interval with no non-heartbeat packet.
				tmrTimeOut.Enabled=false;
				tmrTimeOut.Enabled=true;
				tmrTimeOut.Start();
		}

		/// <summary>
		/// Runs on the control's thread. The bytes are decoded as ASCII, and anything not framed by
		/// '&lt;' and '&gt;' is dropped. Each ParsedDataElement gives a Name and ConvertedValue
		/// pair. When a field repeats, the later element overwrites the earlier one.
		/// </summary>
		private void XMLPacketReceived(byte[] buffer, int size)
		{
			string paraOut="";

			paraOut=System.Text.Encoding.ASCII.GetString(buffer,0,size);
			if(paraOut.StartsWith("<")==false || paraOut.EndsWith(">")==false)
				return;
	
			XmlDocument xmldoc=new XmlDocument();
			// With no resolver, loading never fetches external DTDs or entities.
			xmldoc.XmlResolver=null;
			try
			{
				xmldoc.LoadXml(paraOut);
			}
			catch(XmlException err)
			{
				Utilities.PrintColorMessage(Pelmetra.MoteConfig.app.theMainForm.Instance.advBox.richTextBox1,err.Message,Color.Red);
				return;
			}

			// from and to must both be set before the tree changes. volt stays "0" when no voltage
			// field appears, and VoltageUpdate ignores that.
			string from="0",to="";
			string volt="0";
			from="";
			to="";
			bool goldenImage=false;
			bool bHeartbeat=false;
			XmlNodeList nodes=xmldoc.SelectNodes("/MotePacket/ParsedDataElement");
			foreach (XmlNode node in nodes)
			{
				string tmpname=node.SelectSingleNode("Name").InnerText;
				string tmpval=node.SelectSingleNode("ConvertedValue").InnerText;
				if(tmpname=="nodeid" || tmpname=="originaddr")
				{
					from=tmpval;

				}						
				if(tmpname=="parent" || tmpname=="parent_id" || tmpname=="parentid")
				{
					to=tmpval;
				}
				// if it is a rsvp or Config_msg packet, ignore this packet
				if(tmpname=="rsvp_app_type" || tmpname=="board_id" || tmpname=="quality" || tmpname=="quality_tx" || tmpname=="quality_rx" )
				{
					if(tmpval==PacketFormat.GoldenImage)
					{
						goldenImage=true;
					}
				}

				// detect if it is a heart beat
				if(tmpname.ToUpper()=="AMTYPE")
				{
					if(tmpval==PacketFormat.Heartbeat) // heart beat
					{
						bHeartbeat=true;
						HeartBeatReceived();
					}
				}
				if((tmpname.ToLower()=="voltage"|| tmpname.ToLower()=="battery"))
				{
					volt=tmpval;
				}
			}

			// Any non-heartbeat packet during Search restarts the timeout countdown.
			if(bHeartbeat==false && Status==OperationType.Search) // reset timeout timer
				ResetTimeoutTimer();

			if(from!="" && to!="")
			{
				try
				{
					UpdateTopologyDelegate dlgt2;
					dlgt2=new UpdateTopologyDelegate(this.UpdateTopology);
					// These calls are queued behind the current handler, so the tree and voltage
					// change after this method returns.
					this.BeginInvoke(dlgt2, new object[] {from,to});

					UpdateVoltageHandler dlgt;
					dlgt=new UpdateVoltageHandler(this.VoltageUpdate);
					this.BeginInvoke(dlgt, new object[] {from,volt});

					// During Prepare, nodes keep their LightBlue mark, and golden-image packets
					// never turn a node GreenYellow.
					if(Status!=OperationType.Prepare && goldenImage==false)
					{
						SetNodeColor(from,Color.GreenYellow);
					}
				}
				catch(ThreadInterruptedException) {}
				catch(Exception) {}
			}

			// After a prepare run completes, processCompleted clears rebooting, so the next
			// golden-image packet from a node turns it Gold and re-enables Program, Query and
			// Reboot.
			if(from!="" && goldenImage==true && rebooting==false && programming==false)
			{
				// This packet could be a ParamResp, Revp. 
				SetForPrepared(true);
				SetNodeColor(from,Color.Gold);
				Utilities.PrintColorMessage(OTAPMsgBox,"Node " + from + " is ready to Query,Program or Reboot.",Color.Blue );
			}
		}

		/// <summary>
		/// Flips the root between Violet and Transparent on each heartbeat, so the root blinks.
		/// This also replaces a Red mark left by a missed heartbeat.
		/// </summary>
		private void HeartBeatReceived()
		{
			HeartBeat=true;
			Color c=TreeViewTopology.Nodes[0].BackColor;
			if(c==Color.Violet)
				TreeViewTopology.Nodes[0].BackColor=Color.Transparent;
			else
				TreeViewTopology.Nodes[0].BackColor=Color.Violet;
		}


		private string Byte2String(byte[] buffer, int offset,int size)
		{
			string retVal="";
			for(int i=offset;i<offset+size;i++)
			{
				if(buffer[i]==0x10 || buffer[i]==0x13)
				{
					retVal+=(char)buffer[i];
					continue;
				}
				if(buffer[i]>31 && buffer[i]<128)
					retVal+=(char)buffer[i];
			}
			return(retVal);
		}

		private void ScrollOutput(string text)
		{
			// Resets the colour so text appended after a coloured message is black.
			this.OTAPMsgBox.SelectionColor=Color.Black;
			OTAPMsgBox.AppendText(text);
			OTAPMsgBox.SelectionStart = OTAPMsgBox.TextLength;
			OTAPMsgBox.Focus();
			OTAPMsgBox.ScrollToCaret();

		}

		private void PrintCompletedInfo(object sender, EventArgs e)
		{

		}


		// Get operation string
		private string GetOperationString(OperationType status)
		{
			// Idle and any unlisted value give "Idle".
			string retVal="";
			switch(status)
			{
				case OperationType.Search:
					retVal="Search";
					break;
				case OperationType.Prepare:
					retVal="Prepare";
					break;
				case OperationType.Query:
					retVal="Query";
					break;
				case OperationType.Programe:
					retVal="Program";
					break;
				case OperationType.Reboot:
					retVal="Reboot";
					break;
				case OperationType.WakeUp:
					retVal="WakeUp";
					break;
				default:
					retVal="Idle";
					break;
			}

			return(retVal);
		}

		private void SetToolTips()
		{
			// Replaces the designer's tooltip with a new one that uses 500 ms delays.
			this.tipOtap=new ToolTip();
			tipOtap.InitialDelay=500;
			tipOtap.ReshowDelay=500;
			tipOtap.ShowAlways=true;
			tipOtap.SetToolTip(this.btnListen,"Start searching for nodes");
			tipOtap.SetToolTip(this.btnPrepare,"Prepare nodes for OTAP");
			tipOtap.SetToolTip(this.btnQuery,"Retreive nodes information");
			tipOtap.SetToolTip(this.btnProg,"Load firmware into nodes");
			tipOtap.SetToolTip(this.btnReboot,"Reboot nodes");

		}

		private void SetForSearch(bool enable)
		{
			// The flag is inverted for Search and Prepare. Passing false enables them and disables
			// the three node operations.
			btnListen.Enabled=!enable;
			btnPrepare.Enabled=!enable;
			btnQuery.Enabled=enable;
			btnProg.Enabled=enable;
			btnReboot.Enabled=enable;
			if(enable==false)
				this.Cursor=Cursors.Default;
		}

		/// <summary>
		/// Switches Program, Query, Reboot and Prepare together. Search is not affected.
		/// </summary>
		private void SetForOpenFile(bool enable)
		{
			btnProg.Enabled=enable;
			btnQuery.Enabled=enable;
			btnReboot.Enabled=enable;
			btnPrepare.Enabled=enable;
		}

		private void SetForPrepared(bool enable)
		{
			// Leaves Prepare untouched, so nodes can be prepared again while the other three
			// buttons are disabled.
			btnProg.Enabled=enable;
			btnQuery.Enabled=enable;
			btnReboot.Enabled=enable;
		}

		private void SetNodeColor(string nodeid, Color color)
		{
			ChangeColorDelegate dlgt;
			dlgt= new ChangeColorDelegate(setAllColor);
			// Always goes through BeginInvoke, even from the control's thread, so the colour is
			// applied after the current handler.
			this.BeginInvoke(dlgt, new object[] {nodeid,color});
		}

		/// <summary>
		/// Checks in order: some nodes are selected, the text box syntax, that the nodes are in the
		/// tree, that a search has filled the tree beyond root "0", and the voltages. Only the
		/// voltage failure prints nothing here.
		/// </summary>
		private bool ValidateSelectedNodes(string nodes,TextBox nodesel, TreeView tv)
		{
			if( nodes.Trim()=="" )
			{
				Utilities.PrintColorMessage(OTAPMsgBox,"No nodes have been selected." ,Color.Red);
				return(false);
			}
			if( Validity.ValidateSelectedNodesString(nodesel.Text)==false ) // text box
			{
				Utilities.PrintColorMessage(OTAPMsgBox,"Just number letters and \',-\' can be inputted in text box." ,Color.Red);
				return(false);
			}
			if(Validity.ValidateSelectedNodes(nodes,tv)==false) //treeview
			{
				Utilities.PrintColorMessage(OTAPMsgBox,"Some selected nodes are not in tree list.Please verify it." ,Color.Red);
				return(false);
			}
			// A count of one, including subnodes, means the tree holds only root "0".
			if(tv.GetNodeCount(true) == 1)
			{
				Utilities.PrintColorMessage(OTAPMsgBox,"Please search network first." ,Color.Red);
				return(false);
			}
			if(Validity.ValidateNodesVoltage(nodes,NodeVolt)==false)
			{
				return(false);
			}
			return(true);
		}

		private void VoltageUpdate(string nodeid, string voltage)
		{
			double dVolt = System.Convert.ToDouble(voltage);
			if(dVolt == 0)
			{
				return;
			}
			if(dVolt>10)
			{ //If mv
				dVolt/=1000;
			}
			if(NodeVolt.Contains(nodeid) == true)
			{
				NodeVolt[nodeid]=dVolt;
			}
			else
			{
				NodeVolt.Add(nodeid,dVolt);
			}
		}


		#endregion 

	}


}
