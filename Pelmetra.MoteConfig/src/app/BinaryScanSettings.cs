/*
 * Lets the user choose whether address and radio defaults load from a firmware scan or from
 * previous settings. The choice is stored in the shared loadScanSettings flag on the main form's
 * MCConfig. Each time the dialog becomes visible, the radio buttons are reloaded from that flag.
 * Apply writes the scan button's state back and hides the dialog, so edits made before a Cancel
 * are dropped on the next show. The form is hidden and never closed, so one instance can be shown
 * again and again.
 */
#region using System

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace Pelmetra.MoteConfig.app
{
	/// <summary>
	/// Summary description for BinaryScanSettings.
	/// </summary>
	public class BinaryScanSettings : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonPrevious;
        private System.Windows.Forms.RadioButton radioButtonScan;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public BinaryScanSettings()
        {
            InitializeComponent();

            // Firmware scan is selected at construction; each show selects the choice in force.
            radioButtonPrevious.Checked = false;
            radioButtonScan.Checked = true;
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BinaryScanSettings));
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonScan = new System.Windows.Forms.RadioButton();
            this.radioButtonPrevious = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(256, 80);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(65, 23);
            this.button2.TabIndex = 17;
            this.button2.Text = "&Cancel";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(256, 40);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(65, 23);
            this.button1.TabIndex = 16;
            this.button1.Text = "&Apply";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonScan);
            this.groupBox1.Controls.Add(this.radioButtonPrevious);
            this.groupBox1.Location = new System.Drawing.Point(24, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(208, 96);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Load from:";
            // 
            // radioButtonScan
            // 
            this.radioButtonScan.Location = new System.Drawing.Point(24, 56);
            this.radioButtonScan.Name = "radioButtonScan";
            this.radioButtonScan.Size = new System.Drawing.Size(160, 24);
            this.radioButtonScan.TabIndex = 1;
            this.radioButtonScan.Text = "Firmware scan";
            // 
            // radioButtonPrevious
            // 
            this.radioButtonPrevious.Location = new System.Drawing.Point(24, 24);
            this.radioButtonPrevious.Name = "radioButtonPrevious";
            this.radioButtonPrevious.Size = new System.Drawing.Size(160, 24);
            this.radioButtonPrevious.TabIndex = 0;
            this.radioButtonPrevious.Text = "Previous settings";
            // 
            // BinaryScanSettings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(346, 144);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BinaryScanSettings";
            this.ShowInTaskbar = false;
            this.Text = "Address and Radio Defaults";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void button1_Click(object sender, System.EventArgs e)
        {
            // True selects firmware scan and false means previous settings, since the two buttons
            // share one group.
            theMainForm.Instance.ctrlMoteConfig1.MCConfig.loadScanSettings = radioButtonScan.Checked;
            this.Hide();
        }

        /// <summary>
        /// Cancel hides the dialog without writing the choice back.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            this.Hide();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                // Reloading here, not only in the constructor, throws away edits left by a Cancel;
                // Visible is already true just before the form appears.
                radioButtonScan.Checked = theMainForm.Instance.ctrlMoteConfig1.MCConfig.loadScanSettings;
                radioButtonPrevious.Checked = !radioButtonScan.Checked;
            }
            base.OnVisibleChanged(e);
        }

    }
}
