/*
 * Edits the interface-board settings held on the shared configuration object reached through
 * theMainForm.Instance.ctrlMoteConfig1.MCConfig. OnLoad copies that object into the controls once.
 * The radio handlers write the board choice back at every change. Apply writes the remaining
 * fields and asks ctrlMoteConfig1 to refresh its device panel. A window close is cancelled and
 * turned into a hide, so the controls and any unapplied edits persist between shows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pelmetra.MoteConfig.app
{
    /// <summary>
    /// Edits the board fields of theMainForm.Instance.ctrlMoteConfig1.MCConfig. It is hidden rather
    /// than closed, so the same instance can be shown again.
    /// </summary>
    public class ParaForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// Bounded to 1 through 999 with no decimal places, so the int cast in Apply never drops a
        /// fraction.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numSerialPort;
        private System.Windows.Forms.TextBox sHostName;
        private System.Windows.Forms.RadioButton radioHost;
        private System.Windows.Forms.RadioButton radioSerial;
        private System.Windows.Forms.RadioButton radioSerial1;
        private System.Windows.Forms.ComboBox comboBaud;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// textBoxPort1 sits under the "Prog" label and feeds Port1; textBoxPort2 sits under "Comm"
        /// and feeds Port2.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxPort2;
        private System.Windows.Forms.TextBox textBoxPort1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent sets radioSerial1.Checked before it attaches the CheckedChanged
        /// handlers, so building the form writes nothing to IB.
        /// </summary>
        public ParaForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The combo is a DropDownList holding "57600" and "19200", so this selects the first
            // item; OnLoad replaces it with mibBaud on the first show.
            comboBaud.Text = "57600";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ParaForm));
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxPort2 = new System.Windows.Forms.TextBox();
            this.textBoxPort1 = new System.Windows.Forms.TextBox();
            this.comboBaud = new System.Windows.Forms.ComboBox();
            this.radioSerial1 = new System.Windows.Forms.RadioButton();
            this.sHostName = new System.Windows.Forms.TextBox();
            this.numSerialPort = new System.Windows.Forms.NumericUpDown();
            this.radioHost = new System.Windows.Forms.RadioButton();
            this.radioSerial = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSerialPort)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label2);
            this.groupBox7.Controls.Add(this.textBoxPort2);
            this.groupBox7.Controls.Add(this.textBoxPort1);
            this.groupBox7.Controls.Add(this.comboBaud);
            this.groupBox7.Controls.Add(this.radioSerial1);
            this.groupBox7.Controls.Add(this.sHostName);
            this.groupBox7.Controls.Add(this.numSerialPort);
            this.groupBox7.Controls.Add(this.radioHost);
            this.groupBox7.Controls.Add(this.radioSerial);
            this.groupBox7.Controls.Add(this.label1);
            this.groupBox7.Controls.Add(this.label3);
            this.groupBox7.Location = new System.Drawing.Point(10, 6);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(366, 130);
            this.groupBox7.TabIndex = 13;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Parameters";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(230, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 17);
            this.label2.TabIndex = 46;
            this.label2.Text = "Prog";
            // 
            // textBoxPort2
            // 
            this.textBoxPort2.Location = new System.Drawing.Point(288, 96);
            this.textBoxPort2.Name = "textBoxPort2";
            this.textBoxPort2.Size = new System.Drawing.Size(48, 20);
            this.textBoxPort2.TabIndex = 45;
            this.textBoxPort2.Text = "10002";
            // 
            // textBoxPort1
            // 
            this.textBoxPort1.Location = new System.Drawing.Point(224, 96);
            this.textBoxPort1.Name = "textBoxPort1";
            this.textBoxPort1.Size = new System.Drawing.Size(48, 20);
            this.textBoxPort1.TabIndex = 44;
            this.textBoxPort1.Text = "10001";
            // 
            // comboBaud
            // 
            this.comboBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBaud.Items.AddRange(new object[] {
            "57600",
            "19200"});
            this.comboBaud.Location = new System.Drawing.Point(240, 38);
            this.comboBaud.Name = "comboBaud";
            this.comboBaud.Size = new System.Drawing.Size(80, 21);
            this.comboBaud.TabIndex = 43;
            this.comboBaud.TabStop = false;
            // 
            // radioSerial1
            // 
            this.radioSerial1.Checked = true;
            this.radioSerial1.Location = new System.Drawing.Point(10, 55);
            this.radioSerial1.Name = "radioSerial1";
            this.radioSerial1.Size = new System.Drawing.Size(150, 18);
            this.radioSerial1.TabIndex = 7;
            this.radioSerial1.TabStop = true;
            this.radioSerial1.Text = "MIB520\'s First Serial Port:";
            this.radioSerial1.CheckedChanged += new System.EventHandler(this.radioSerial1_CheckedChanged);
            // 
            // sHostName
            // 
            this.sHostName.Location = new System.Drawing.Point(106, 96);
            this.sHostName.Name = "sHostName";
            this.sHostName.Size = new System.Drawing.Size(102, 20);
            this.sHostName.TabIndex = 4;
            this.sHostName.Text = "localhost";
            // 
            // numSerialPort
            // 
            this.numSerialPort.Location = new System.Drawing.Point(184, 38);
            this.numSerialPort.Maximum = new System.Decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numSerialPort.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSerialPort.Name = "numSerialPort";
            this.numSerialPort.Size = new System.Drawing.Size(45, 20);
            this.numSerialPort.TabIndex = 3;
            this.numSerialPort.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // radioHost
            // 
            this.radioHost.Location = new System.Drawing.Point(10, 96);
            this.radioHost.Name = "radioHost";
            this.radioHost.Size = new System.Drawing.Size(90, 18);
            this.radioHost.TabIndex = 1;
            this.radioHost.Text = "MIB600 Host:";
            this.radioHost.CheckedChanged += new System.EventHandler(this.radioHost_CheckedChanged);
            // 
            // radioSerial
            // 
            this.radioSerial.Location = new System.Drawing.Point(10, 24);
            this.radioSerial.Name = "radioSerial";
            this.radioSerial.Size = new System.Drawing.Size(134, 18);
            this.radioSerial.TabIndex = 0;
            this.radioSerial.Text = "MIB510 Serial Port:";
            this.radioSerial.CheckedChanged += new System.EventHandler(this.radioSerial_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(152, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 17);
            this.label1.TabIndex = 6;
            this.label1.Text = "COM:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(293, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 17);
            this.label3.TabIndex = 47;
            this.label3.Text = "Comm";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(56, 144);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(65, 23);
            this.button1.TabIndex = 14;
            this.button1.Text = "Apply";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(264, 144);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(65, 23);
            this.button2.TabIndex = 15;
            this.button2.Text = "Close";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ParaForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(384, 174);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox7);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParaForm";
            this.Text = "Interface Board Settings";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ParaForm_Closing);
            this.groupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numSerialPort)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Hides without copying the controls back. Unapplied edits stay visible, because OnLoad
        /// does not run again on later shows.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// IB is not written here: the radio buttons write it as soon as they change, so the board
        /// choice holds even after Close. updateDevicePanel runs after every field is set, so it
        /// sees the new values.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            // The part name is fixed, whichever board is selected.
            theMainForm.Instance.ctrlMoteConfig1.MCConfig.PartName = "ATmega128";
            theMainForm.Instance.ctrlMoteConfig1.MCConfig.mibBaud = comboBaud.Text;
            theMainForm.Instance.ctrlMoteConfig1.MCConfig.HOST = this.sHostName.Text;
            // Port texts are copied as typed; nothing here checks that they are numbers.
            theMainForm.Instance.ctrlMoteConfig1.MCConfig.Port1 = this.textBoxPort1.Text;
            theMainForm.Instance.ctrlMoteConfig1.MCConfig.Port2 = this.textBoxPort2.Text;
            theMainForm.Instance.ctrlMoteConfig1.MCConfig.COMPort = (int)this.numSerialPort.Value;
            theMainForm.Instance.ctrlMoteConfig1.updateDevicePanel();
            this.Hide();
        }

        /// <summary>
        /// The handler does not test Checked, so IB takes the value of whichever button raised
        /// CheckedChanged last.
        /// </summary>
        private void radioHost_CheckedChanged(object sender, System.EventArgs e)
        {
            theMainForm.Instance.ctrlMoteConfig1.MCConfig.IB = "mib600";
        }

        private void radioSerial_CheckedChanged(object sender, System.EventArgs e)
        {
            theMainForm.Instance.ctrlMoteConfig1.MCConfig.IB = "mib510";
        }

        private void radioSerial1_CheckedChanged(object sender, System.EventArgs e)
        {
            theMainForm.Instance.ctrlMoteConfig1.MCConfig.IB = "mib520";
        }

        /// <summary>
        /// Reached through base.OnClosing after the override has already cancelled the close and
        /// hidden the form, so this Hide repeats that step.
        /// </summary>
        private void ParaForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Hide();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancelling keeps the form alive when it is closed from the window. base.OnClosing
            // then raises Closing, where ParaForm_Closing hides it again.
            e.Cancel = true;
            // Setting Visible to false hides the form just as Hide does, so it is out of sight
            // before the Closing event runs.
            this.Visible = false;
            base.OnClosing (e);
        }

        /// <summary>
        /// Runs on first show only. Any IB other than "mib600" or "mib510" shows the MIB520 button;
        /// that button starts checked, so no CheckedChanged fires and IB keeps its value.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The match is exact and case-sensitive, so a value such as "MIB600" falls through to
            // the MIB520 branch.
            if (theMainForm.Instance.ctrlMoteConfig1.MCConfig.IB == "mib600")
            {
                this.radioHost.Checked = true;
            }
            else if (theMainForm.Instance.ctrlMoteConfig1.MCConfig.IB == "mib510")
            {
                this.radioSerial.Checked = true;
            }
            else
            {
                this.radioSerial1.Checked = true;
            }
            comboBaud.Text = theMainForm.Instance.ctrlMoteConfig1.MCConfig.mibBaud;
            this.sHostName.Text = theMainForm.Instance.ctrlMoteConfig1.MCConfig.HOST;
            // Throws if COMPort lies outside the control's range of 1 to 999.
            this.numSerialPort.Value = theMainForm.Instance.ctrlMoteConfig1.MCConfig.COMPort;
            this.textBoxPort1.Text = theMainForm.Instance.ctrlMoteConfig1.MCConfig.Port1;
            this.textBoxPort2.Text = theMainForm.Instance.ctrlMoteConfig1.MCConfig.Port2;

            // Called after the fields are filled, so any Load event handlers see the configuration
            // values.
            base.OnLoad(e);
        }
    }
}
