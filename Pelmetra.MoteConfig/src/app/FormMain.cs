/*
 * Builds the MoteConfig main window: a menu, two tabs hosting the local-programming control and
 * the over-the-air control, and a four-panel status bar. The constructor creates the settings
 * dialogs and the Process Messages window, routes both the error log and the output log into that
 * window through AdvBoxMsg, and loads the local control's settings. OnClosing saves those settings
 * again. Main runs the form held by theMainForm.Instance, and other classes reach the public
 * dialogs and status panels through that same instance. The View menu's check mark follows whether
 * the message window is shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarveZa.lib;
using Pelmetra.MoteConfig.lib;

namespace Pelmetra.MoteConfig.app
{
    /// <summary>
    /// MoteConfig's main window: local programming through an interface board on one tab,
    /// over-the-air programming on the other, the settings dialogs in the menu and the status bar
    /// that the controls write to. Settings are read from MoteConfig.xml at start and saved there
    /// on exit.
    /// </summary>
    public class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Public so other classes can reach them through theMainForm.Instance. For example,
        /// CtrlOTAP's SetStatus writes statusBarPanel4 and reads its time limits from frmTimeout.
        /// </summary>
        public CtrlMoteConfig ctrlMoteConfig1;
        public CtrlOTAP ctrlOTAP1;
        public AdvancedMsgBox advBox;
        public FormTimeout frmTimeout;
        public ParaForm paraForm;
        public BinaryScanSettings scanSettings;
        public System.Windows.Forms.StatusBarPanel statusBarPanel1;
        public System.Windows.Forms.StatusBarPanel statusBarPanel2;
        public System.Windows.Forms.StatusBarPanel statusBarPanel3;
        public System.Windows.Forms.StatusBarPanel statusBarPanel4;
        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabLocal;
        private System.Windows.Forms.TabPage tabOTAP;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuFile;
        private System.Windows.Forms.MenuItem menuExit;
        private System.Windows.Forms.MenuItem menuSettings;
        private System.Windows.Forms.MenuItem menuBoard;
        private System.Windows.Forms.MenuItem menuScan;
        private System.Windows.Forms.MenuItem menuTimeout;
        private System.Windows.Forms.MenuItem menuView;
        private System.Windows.Forms.MenuItem menuAdvBox;

        public FormMain()
        {
            InitializeComponent();
            // The dialogs are created once, after InitializeComponent, and every menu click reuses
            // the same instance.
            advBox = new AdvancedMsgBox();
            frmTimeout = new FormTimeout();
            paraForm = new ParaForm();
            scanSettings = new BinaryScanSettings();
            // Both logs feed the same text box, so errors and ordinary output appear interleaved
            // in the order they are written.
            theErrorLog.AddListener(new MSG_ERROR_STRING(AdvBoxMsg));
            theOutputLog.AddListener(new MSG_ERROR_STRING(AdvBoxMsg));
            // Must follow InitializeComponent, which creates ctrlMoteConfig1. Called any earlier,
            // the field would still be null.
            ctrlMoteConfig1.SettingsLoad();
        }

        private void InitializeComponent()
        {
            this.ctrlMoteConfig1 = new CtrlMoteConfig();
            this.ctrlOTAP1 = new CtrlOTAP();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel4 = new System.Windows.Forms.StatusBarPanel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabLocal = new System.Windows.Forms.TabPage();
            this.tabOTAP = new System.Windows.Forms.TabPage();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuFile = new System.Windows.Forms.MenuItem();
            this.menuExit = new System.Windows.Forms.MenuItem();
            this.menuSettings = new System.Windows.Forms.MenuItem();
            this.menuBoard = new System.Windows.Forms.MenuItem();
            this.menuScan = new System.Windows.Forms.MenuItem();
            this.menuTimeout = new System.Windows.Forms.MenuItem();
            this.menuView = new System.Windows.Forms.MenuItem();
            this.menuAdvBox = new System.Windows.Forms.MenuItem();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuFile, this.menuSettings, this.menuView });
            this.menuFile.Text = "&File";
            this.menuFile.MenuItems.Add(this.menuExit);
            this.menuExit.Text = "E&xit";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            this.menuSettings.Text = "&Settings";
            this.menuSettings.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuBoard, this.menuScan, this.menuTimeout });
            this.menuBoard.Text = "&Interface Board...";
            this.menuBoard.Click += new System.EventHandler(this.menuBoard_Click);
            this.menuScan.Text = "&Address and Radio Defaults...";
            this.menuScan.Click += new System.EventHandler(this.menuScan_Click);
            this.menuTimeout.Text = "&Timeouts...";
            this.menuTimeout.Click += new System.EventHandler(this.menuTimeout_Click);
            this.menuView.Text = "&View";
            this.menuView.MenuItems.Add(this.menuAdvBox);
            this.menuAdvBox.Text = "&Process Messages";
            this.menuAdvBox.Click += new System.EventHandler(this.menuAdvBox_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabLocal);
            this.tabControl1.Controls.Add(this.tabOTAP);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabLocal.Text = "Local Program";
            this.tabLocal.Controls.Add(this.ctrlMoteConfig1);
            this.tabOTAP.Text = "OTAP";
            this.tabOTAP.Controls.Add(this.ctrlOTAP1);
            this.ctrlMoteConfig1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlOTAP1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // statusBar1
            // 
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] { this.statusBarPanel1, this.statusBarPanel2, this.statusBarPanel3, this.statusBarPanel4 });
            this.statusBar1.ShowPanels = true;
            this.statusBarPanel1.Text = "Ready";
            this.statusBarPanel1.Width = 80;
            this.statusBarPanel2.Text = "Platform: ";
            this.statusBarPanel2.Width = 130;
            this.statusBarPanel3.Width = 220;
            this.statusBarPanel4.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            // 
            // FormMain
            // 
            this.ClientSize = new System.Drawing.Size(692, 700);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusBar1);
            this.Menu = this.mainMenu1;
            this.Name = "FormMain";
            this.Text = "MoteConfig";
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        [STAThread]
        static void Main()
        {
            Application.Run(theMainForm.Instance);
        }

        /// <summary>
        /// Only "AdvBox", the Process Messages window, has a status: whether it is shown.
        /// </summary>
        public bool GetMenuStatus(string name)
        {
            return name == "AdvBox" && menuAdvBox.Checked;
        }

        public void setMenuAdvBox(bool show)
        {
            menuAdvBox.Checked = show;
        }

        /// <summary>
        /// The error and output logs are written from worker threads too.
        /// </summary>
        private void AdvBoxMsg(string msg)
        {
            // Once the message window has a handle, the append is posted to its UI thread and runs
            // later. Before that, the text is appended on the calling thread.
            if (advBox.IsHandleCreated)
                advBox.BeginInvoke(new ThreadedCallString(advBox.richTextBox1.AppendText), new object[] { msg });
            else
                advBox.richTextBox1.AppendText(msg);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The settings are saved before base.OnClosing raises Closing, so they are written
            // even if a Closing handler then cancels the close.
            ctrlMoteConfig1.SettingsSave();
            base.OnClosing(e);
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void menuBoard_Click(object sender, EventArgs e)
        {
            paraForm.Show();
        }

        private void menuScan_Click(object sender, EventArgs e)
        {
            scanSettings.Show();
        }

        private void menuTimeout_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the timeout dialog closes. The board and scan settings forms
            // open modelessly with Show instead.
            frmTimeout.ShowDialog();
        }

        private void menuAdvBox_Click(object sender, EventArgs e)
        {
            if (menuAdvBox.Checked)
                advBox.Hide();
            else
                advBox.Show();
            // The check is flipped after the window has been shown or hidden, so afterwards it
            // again states whether the window is visible.
            menuAdvBox.Checked = !menuAdvBox.Checked;
        }
    }
}
