/*
 * Shows a tabbed dialog in which each input channel of five board types is mapped to a named
 * conversion, reading and writing the mappings held by each board's custom-conversion singleton,
 * such as MDA100CustomConvert.Instance. On Load, UpdateBoardConfigurations fills every combo box
 * with the conversion names from GetBoardSensors and selects the current mapping from
 * GetBoardMapping. A selection fires StoreBoardConfiguration, which writes the mapping through
 * UpdateMapping and then calls ValidateMapping to set or clear the box's error icon. A Modify
 * button points the shared sensorConfigWindow at its board and channel, shows it modally,
 * revalidates the selected tab's board and refills every box. The singletons are shared state, so
 * changes made here stay in them until Done saves every board or Cancel reloads every board.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarveZa.lib;
using GarveZa.lib.Unit;

namespace Pelmetra.MoteView.app
{
	/// <summary>
	/// Provide a GUI to set each MDA board's sensor mappings for each channel.
	/// </summary>
	public class FormMDAConfiguration : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the 32x32 tab icons loaded from the form's resources. The tabs pick them by
		/// ImageIndex: 0 for MDA 100, 1 for the MDA 300, 320 and 325 tabs, and 2 for MDA 500.
		/// </summary>
		private System.Windows.Forms.ImageList MdaImageList;
		/// <summary>
		/// Tab pages are added to tabMDA in the order MDA 100, 300, 320, 325, 500, and
		/// SelectedIndex 0 shows MDA 100 first unless SetSelectedBoard chooses another page.
		/// </summary>
		private System.Windows.Forms.TabPage tabMDA100;
		private System.Windows.Forms.TabPage tabMDA300;
		/// <summary>
		/// Cancel and Done close the form through their DialogResult values, Cancel and OK, once
		/// their Click handlers have run.
		/// </summary>
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnDone;

		/// <summary>
		/// The selected tab's Name, not the clicked button's board, picks the singleton that
		/// ModifyButtonHandler reloads and revalidates. The names "tabMDA100" to "tabMDA500"
		/// therefore act as switch keys and must stay as they are.
		/// </summary>
		private System.Windows.Forms.TabControl tabMDA;
		private System.Windows.Forms.TabPage tabMDA320;
		private System.Windows.Forms.TabPage tabMDA325;

		// MDA 100 sensor configration form
		private System.Windows.Forms.Label lblChan100;
		private System.Windows.Forms.Label lblSens100;
		/// <summary>
		/// Each Modify button is found by its Name in ModifyButtonHandler. Each has
		/// CausesValidation false, so a click raises no Validating on the focused combo box, and
		/// the editor can open while that box holds an invalid conversion.
		/// </summary>
		private System.Windows.Forms.Button btnMDA100adc2;
		private System.Windows.Forms.Label lblADC2;
		private System.Windows.Forms.Label lblADC3;
		private System.Windows.Forms.Label lblADC4;
		private System.Windows.Forms.Label lblADC6;
		private System.Windows.Forms.Label lblADC5;

		// MDA300 sensor configuration form
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnMDA300adc0;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;

		private System.Windows.Forms.Button btnMDA300adc1;
		private System.Windows.Forms.Button btnMDA300adc2;

		// MDA 100 combo boxes
		private System.Windows.Forms.ComboBox cmbMDA100adc2;
		private System.Windows.Forms.ComboBox cmbMDA100adc3;
		private System.Windows.Forms.ComboBox cmbMDA100adc4;
		private System.Windows.Forms.ComboBox cmbMDA100adc6;
		private System.Windows.Forms.ComboBox cmbMDA100adc5;		

		// MDA300 combo boxes.
		private System.Windows.Forms.ComboBox cmbMDA300adc0;
		private System.Windows.Forms.ComboBox cmbMDA300adc1;
		private System.Windows.Forms.ComboBox cmbMDA300adc2;

		//MDA320 Sensor configuration Form.
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button btnMDA320adc0;
		private System.Windows.Forms.Button btnMDA320adc1;
		private System.Windows.Forms.Button btnMDA320adc2;
		private System.Windows.Forms.Button btnMDA320adc3;
		private System.Windows.Forms.Button btnMDA100adc3;
		private System.Windows.Forms.Button btnMDA100adc4;
		private System.Windows.Forms.Button btnMDA100adc5;
		private System.Windows.Forms.Button btnMDA100adc6;

		//MDA320 Combo boxes.
		private System.Windows.Forms.ComboBox cmbMDA320adc0;
		private System.Windows.Forms.ComboBox cmbMDA320adc1;
		private System.Windows.Forms.ComboBox cmbMDA320adc2;
		private System.Windows.Forms.ComboBox cmbMDA320adc3;
		

		//MDA325 Sensor configuration Form.
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox cmbMDA325adc0;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Button btnMDA325adc0;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.ComboBox cmbMDA325adc1;
		private System.Windows.Forms.Button btnMDA325adc1;
		private System.Windows.Forms.Button btnMDA325adc2;
		private System.Windows.Forms.ComboBox cmbMDA325adc2;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Button btnMDA325adc3;
		private System.Windows.Forms.ComboBox cmbMDA325adc3;
		private System.Windows.Forms.Label label17;

		// Mapping ErrorProvider
		private System.Windows.Forms.ErrorProvider mappingErrorProvider;
		private System.Windows.Forms.TabPage tabMDA500;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.ComboBox cmbMDA500adc2;
		private System.Windows.Forms.Button btnMDA500adc2;
		private System.Windows.Forms.ComboBox cmbMDA500adc3;
		private System.Windows.Forms.Button btnMDA500adc3;
		private System.Windows.Forms.Button btnMDA500adc4;
		private System.Windows.Forms.ComboBox cmbMDA500adc4;
		private System.Windows.Forms.Button btnMDA500adc5;
		private System.Windows.Forms.Button btnMDA500adc6;
		private System.Windows.Forms.ComboBox cmbMDA500adc6;
		private System.Windows.Forms.ComboBox cmbMDA500adc5;
		private System.Windows.Forms.Button btnMDA500adc7;
		private System.Windows.Forms.ComboBox cmbMDA500adc7;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		/// <summary>
		/// The P_ controls sit on the MDA 300 tab and map to the lower-case channels "p_adc0" to
		/// "p_adc3", while their labels read "P_ADC 0" to "P_ADC 3".
		/// </summary>
		private System.Windows.Forms.Button btnMDA300P_adc3;
		private System.Windows.Forms.Button btnMDA300P_adc2;
		private System.Windows.Forms.Button btnMDA300P_adc1;
		private System.Windows.Forms.Button btnMDA300P_adc0;
		private System.Windows.Forms.ComboBox cmbMDA300P_adc3;
		private System.Windows.Forms.ComboBox cmbMDA300P_adc2;
		private System.Windows.Forms.ComboBox cmbMDA300P_adc1;
		private System.Windows.Forms.ComboBox cmbMDA300P_adc0;
		
		/// <summary>
		/// Owns the image list, which is created with this container so that Dispose releases it.
		/// </summary>
		private IContainer components = null;
		/// <summary>
		/// One editor instance is reused for every Modify click, so its BoardName and ChannelName
		/// carry over from the previous use.
		/// </summary>
		private FormSensorConfiguration sensorConfigWindow = new FormSensorConfiguration();

		/// <summary>
		/// Construct the window.
		/// </summary>
		public FormMDAConfiguration()
		{
			// Creates every control and attaches the Load, Click, SelectedIndexChanged and
			// Validating handlers. The fields those handlers use are null until it has run.
			InitializeComponent();
			// Mono's font scaling moves the right-anchored Modify buttons of the tab pages past
			// their right edge; the designer sizes fit as they are.
			this.AutoScaleMode = AutoScaleMode.None;
		}

		/// <summary>
		/// .NET-auto-generated "Clean up any resources being used."
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is null only when InitializeComponent has not run. When disposing, the
			// image list it owns is released before the base form disposes its own resources.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// .NET-auto-generated "Required method for Designer support - do not modify" =)
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMDAConfiguration));
			this.MdaImageList = new System.Windows.Forms.ImageList(this.components);
			this.tabMDA = new System.Windows.Forms.TabControl();
			this.tabMDA100 = new System.Windows.Forms.TabPage();
			this.lblADC2 = new System.Windows.Forms.Label();
			this.cmbMDA100adc2 = new System.Windows.Forms.ComboBox();
			this.lblSens100 = new System.Windows.Forms.Label();
			this.lblChan100 = new System.Windows.Forms.Label();
			this.btnMDA100adc2 = new System.Windows.Forms.Button();
			this.lblADC3 = new System.Windows.Forms.Label();
			this.cmbMDA100adc3 = new System.Windows.Forms.ComboBox();
			this.btnMDA100adc3 = new System.Windows.Forms.Button();
			this.btnMDA100adc4 = new System.Windows.Forms.Button();
			this.cmbMDA100adc4 = new System.Windows.Forms.ComboBox();
			this.lblADC4 = new System.Windows.Forms.Label();
			this.btnMDA100adc5 = new System.Windows.Forms.Button();
			this.btnMDA100adc6 = new System.Windows.Forms.Button();
			this.cmbMDA100adc6 = new System.Windows.Forms.ComboBox();
			this.lblADC6 = new System.Windows.Forms.Label();
			this.lblADC5 = new System.Windows.Forms.Label();
			this.cmbMDA100adc5 = new System.Windows.Forms.ComboBox();
			this.tabMDA300 = new System.Windows.Forms.TabPage();
			this.btnMDA300P_adc3 = new System.Windows.Forms.Button();
			this.btnMDA300P_adc2 = new System.Windows.Forms.Button();
			this.btnMDA300P_adc1 = new System.Windows.Forms.Button();
			this.btnMDA300P_adc0 = new System.Windows.Forms.Button();
			this.cmbMDA300P_adc3 = new System.Windows.Forms.ComboBox();
			this.cmbMDA300P_adc2 = new System.Windows.Forms.ComboBox();
			this.cmbMDA300P_adc1 = new System.Windows.Forms.ComboBox();
			this.cmbMDA300P_adc0 = new System.Windows.Forms.ComboBox();
			this.label29 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbMDA300adc0 = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnMDA300adc0 = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbMDA300adc1 = new System.Windows.Forms.ComboBox();
			this.btnMDA300adc1 = new System.Windows.Forms.Button();
			this.btnMDA300adc2 = new System.Windows.Forms.Button();
			this.cmbMDA300adc2 = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.tabMDA320 = new System.Windows.Forms.TabPage();
			this.label6 = new System.Windows.Forms.Label();
			this.cmbMDA320adc0 = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.btnMDA320adc0 = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.cmbMDA320adc1 = new System.Windows.Forms.ComboBox();
			this.btnMDA320adc1 = new System.Windows.Forms.Button();
			this.btnMDA320adc2 = new System.Windows.Forms.Button();
			this.cmbMDA320adc2 = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.btnMDA320adc3 = new System.Windows.Forms.Button();
			this.cmbMDA320adc3 = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.tabMDA325 = new System.Windows.Forms.TabPage();
			this.label12 = new System.Windows.Forms.Label();
			this.cmbMDA325adc0 = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.btnMDA325adc0 = new System.Windows.Forms.Button();
			this.label15 = new System.Windows.Forms.Label();
			this.cmbMDA325adc1 = new System.Windows.Forms.ComboBox();
			this.btnMDA325adc1 = new System.Windows.Forms.Button();
			this.btnMDA325adc2 = new System.Windows.Forms.Button();
			this.cmbMDA325adc2 = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.btnMDA325adc3 = new System.Windows.Forms.Button();
			this.cmbMDA325adc3 = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.tabMDA500 = new System.Windows.Forms.TabPage();
			this.btnMDA500adc7 = new System.Windows.Forms.Button();
			this.cmbMDA500adc7 = new System.Windows.Forms.ComboBox();
			this.label25 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.cmbMDA500adc2 = new System.Windows.Forms.ComboBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.btnMDA500adc2 = new System.Windows.Forms.Button();
			this.label21 = new System.Windows.Forms.Label();
			this.cmbMDA500adc3 = new System.Windows.Forms.ComboBox();
			this.btnMDA500adc3 = new System.Windows.Forms.Button();
			this.btnMDA500adc4 = new System.Windows.Forms.Button();
			this.cmbMDA500adc4 = new System.Windows.Forms.ComboBox();
			this.label22 = new System.Windows.Forms.Label();
			this.btnMDA500adc5 = new System.Windows.Forms.Button();
			this.btnMDA500adc6 = new System.Windows.Forms.Button();
			this.cmbMDA500adc6 = new System.Windows.Forms.ComboBox();
			this.label23 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.cmbMDA500adc5 = new System.Windows.Forms.ComboBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnDone = new System.Windows.Forms.Button();
			this.mappingErrorProvider = new System.Windows.Forms.ErrorProvider();
			this.tabMDA.SuspendLayout();
			this.tabMDA100.SuspendLayout();
			this.tabMDA300.SuspendLayout();
			this.tabMDA320.SuspendLayout();
			this.tabMDA325.SuspendLayout();
			this.tabMDA500.SuspendLayout();
			this.SuspendLayout();
			// 
			// MdaImageList
			// 
			this.MdaImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.MdaImageList.ImageSize = new System.Drawing.Size(32, 32);
			this.MdaImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MdaImageList.ImageStream")));
			this.MdaImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tabMDA
			// 
			this.tabMDA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.tabMDA.Controls.Add(this.tabMDA100);
			this.tabMDA.Controls.Add(this.tabMDA300);
			this.tabMDA.Controls.Add(this.tabMDA320);
			this.tabMDA.Controls.Add(this.tabMDA325);
			this.tabMDA.Controls.Add(this.tabMDA500);
			this.tabMDA.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tabMDA.HotTrack = true;
			this.tabMDA.ImageList = this.MdaImageList;
			this.tabMDA.ItemSize = new System.Drawing.Size(48, 48);
			this.tabMDA.Location = new System.Drawing.Point(36, 32);
			this.tabMDA.Name = "tabMDA";
			this.tabMDA.SelectedIndex = 0;
			this.tabMDA.Size = new System.Drawing.Size(512, 396);
			this.tabMDA.TabIndex = 1;
			// 
			// tabMDA100
			// 
			this.tabMDA100.Controls.Add(this.lblADC2);
			this.tabMDA100.Controls.Add(this.cmbMDA100adc2);
			this.tabMDA100.Controls.Add(this.lblSens100);
			this.tabMDA100.Controls.Add(this.lblChan100);
			this.tabMDA100.Controls.Add(this.btnMDA100adc2);
			this.tabMDA100.Controls.Add(this.lblADC3);
			this.tabMDA100.Controls.Add(this.cmbMDA100adc3);
			this.tabMDA100.Controls.Add(this.btnMDA100adc3);
			this.tabMDA100.Controls.Add(this.btnMDA100adc4);
			this.tabMDA100.Controls.Add(this.cmbMDA100adc4);
			this.tabMDA100.Controls.Add(this.lblADC4);
			this.tabMDA100.Controls.Add(this.btnMDA100adc5);
			this.tabMDA100.Controls.Add(this.btnMDA100adc6);
			this.tabMDA100.Controls.Add(this.cmbMDA100adc6);
			this.tabMDA100.Controls.Add(this.lblADC6);
			this.tabMDA100.Controls.Add(this.lblADC5);
			this.tabMDA100.Controls.Add(this.cmbMDA100adc5);
			this.tabMDA100.ImageIndex = 0;
			this.tabMDA100.Location = new System.Drawing.Point(4, 52);
			this.tabMDA100.Name = "tabMDA100";
			this.tabMDA100.Size = new System.Drawing.Size(504, 340);
			this.tabMDA100.TabIndex = 0;
			this.tabMDA100.Text = " MDA 100";
			// 
			// lblADC2
			// 
			this.lblADC2.AutoSize = true;
			this.lblADC2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblADC2.Location = new System.Drawing.Point(32, 56);
			this.lblADC2.Name = "lblADC2";
			this.lblADC2.Size = new System.Drawing.Size(37, 17);
			this.lblADC2.TabIndex = 7;
			this.lblADC2.Text = "ADC 2";
			this.lblADC2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbMDA100adc2
			// 
			this.cmbMDA100adc2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA100adc2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA100adc2, 4);
			this.cmbMDA100adc2.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA100adc2.Location = new System.Drawing.Point(124, 52);
			this.cmbMDA100adc2.Name = "cmbMDA100adc2";
			this.cmbMDA100adc2.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA100adc2.Sorted = true;
			this.cmbMDA100adc2.TabIndex = 6;
			this.cmbMDA100adc2.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA100adc2.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// lblSens100
			// 
			this.lblSens100.AutoSize = true;
			this.lblSens100.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSens100.Location = new System.Drawing.Point(124, 20);
			this.lblSens100.Name = "lblSens100";
			this.lblSens100.Size = new System.Drawing.Size(44, 19);
			this.lblSens100.TabIndex = 5;
			this.lblSens100.Text = "Sensor";
			// 
			// lblChan100
			// 
			this.lblChan100.AutoSize = true;
			this.lblChan100.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblChan100.Location = new System.Drawing.Point(32, 20);
			this.lblChan100.Name = "lblChan100";
			this.lblChan100.Size = new System.Drawing.Size(53, 19);
			this.lblChan100.TabIndex = 4;
			this.lblChan100.Text = "Channel";
			// 
			// btnMDA100adc2
			// 
			this.btnMDA100adc2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA100adc2.CausesValidation = false;
			this.btnMDA100adc2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA100adc2.Location = new System.Drawing.Point(404, 52);
			this.btnMDA100adc2.Name = "btnMDA100adc2";
			this.btnMDA100adc2.Size = new System.Drawing.Size(72, 26);
			this.btnMDA100adc2.TabIndex = 3;
			this.btnMDA100adc2.Text = "Modify ...";
			this.btnMDA100adc2.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// lblADC3
			// 
			this.lblADC3.AutoSize = true;
			this.lblADC3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblADC3.Location = new System.Drawing.Point(32, 96);
			this.lblADC3.Name = "lblADC3";
			this.lblADC3.Size = new System.Drawing.Size(37, 17);
			this.lblADC3.TabIndex = 7;
			this.lblADC3.Text = "ADC 3";
			this.lblADC3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbMDA100adc3
			// 
			this.cmbMDA100adc3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA100adc3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA100adc3, 4);
			this.cmbMDA100adc3.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA100adc3.Location = new System.Drawing.Point(124, 92);
			this.cmbMDA100adc3.Name = "cmbMDA100adc3";
			this.cmbMDA100adc3.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA100adc3.Sorted = true;
			this.cmbMDA100adc3.TabIndex = 6;
			this.cmbMDA100adc3.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// btnMDA100adc3
			// 
			this.btnMDA100adc3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA100adc3.CausesValidation = false;
			this.btnMDA100adc3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA100adc3.Location = new System.Drawing.Point(404, 92);
			this.btnMDA100adc3.Name = "btnMDA100adc3";
			this.btnMDA100adc3.Size = new System.Drawing.Size(72, 26);
			this.btnMDA100adc3.TabIndex = 3;
			this.btnMDA100adc3.Text = "Modify ...";
			this.btnMDA100adc3.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// btnMDA100adc4
			// 
			this.btnMDA100adc4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA100adc4.CausesValidation = false;
			this.btnMDA100adc4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA100adc4.Location = new System.Drawing.Point(404, 132);
			this.btnMDA100adc4.Name = "btnMDA100adc4";
			this.btnMDA100adc4.Size = new System.Drawing.Size(72, 26);
			this.btnMDA100adc4.TabIndex = 3;
			this.btnMDA100adc4.Text = "Modify ...";
			this.btnMDA100adc4.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// cmbMDA100adc4
			// 
			this.cmbMDA100adc4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA100adc4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA100adc4, 4);
			this.cmbMDA100adc4.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA100adc4.Location = new System.Drawing.Point(124, 132);
			this.cmbMDA100adc4.Name = "cmbMDA100adc4";
			this.cmbMDA100adc4.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA100adc4.Sorted = true;
			this.cmbMDA100adc4.TabIndex = 6;
			this.cmbMDA100adc4.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// lblADC4
			// 
			this.lblADC4.AutoSize = true;
			this.lblADC4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblADC4.Location = new System.Drawing.Point(32, 136);
			this.lblADC4.Name = "lblADC4";
			this.lblADC4.Size = new System.Drawing.Size(37, 17);
			this.lblADC4.TabIndex = 7;
			this.lblADC4.Text = "ADC 4";
			this.lblADC4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnMDA100adc5
			// 
			this.btnMDA100adc5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA100adc5.CausesValidation = false;
			this.btnMDA100adc5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA100adc5.Location = new System.Drawing.Point(404, 172);
			this.btnMDA100adc5.Name = "btnMDA100adc5";
			this.btnMDA100adc5.Size = new System.Drawing.Size(72, 26);
			this.btnMDA100adc5.TabIndex = 3;
			this.btnMDA100adc5.Text = "Modify ...";
			this.btnMDA100adc5.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// btnMDA100adc6
			// 
			this.btnMDA100adc6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA100adc6.CausesValidation = false;
			this.btnMDA100adc6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA100adc6.Location = new System.Drawing.Point(404, 212);
			this.btnMDA100adc6.Name = "btnMDA100adc6";
			this.btnMDA100adc6.Size = new System.Drawing.Size(72, 26);
			this.btnMDA100adc6.TabIndex = 3;
			this.btnMDA100adc6.Text = "Modify ...";
			this.btnMDA100adc6.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// cmbMDA100adc6
			// 
			this.cmbMDA100adc6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA100adc6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA100adc6, 4);
			this.cmbMDA100adc6.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA100adc6.Location = new System.Drawing.Point(124, 212);
			this.cmbMDA100adc6.Name = "cmbMDA100adc6";
			this.cmbMDA100adc6.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA100adc6.Sorted = true;
			this.cmbMDA100adc6.TabIndex = 6;
			this.cmbMDA100adc6.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA100adc6.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// lblADC6
			// 
			this.lblADC6.AutoSize = true;
			this.lblADC6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblADC6.Location = new System.Drawing.Point(32, 216);
			this.lblADC6.Name = "lblADC6";
			this.lblADC6.Size = new System.Drawing.Size(37, 17);
			this.lblADC6.TabIndex = 7;
			this.lblADC6.Text = "ADC 6";
			this.lblADC6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblADC5
			// 
			this.lblADC5.AutoSize = true;
			this.lblADC5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblADC5.Location = new System.Drawing.Point(32, 176);
			this.lblADC5.Name = "lblADC5";
			this.lblADC5.Size = new System.Drawing.Size(37, 17);
			this.lblADC5.TabIndex = 7;
			this.lblADC5.Text = "ADC 5";
			this.lblADC5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbMDA100adc5
			// 
			this.cmbMDA100adc5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA100adc5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA100adc5, 4);
			this.cmbMDA100adc5.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA100adc5.Location = new System.Drawing.Point(124, 172);
			this.cmbMDA100adc5.Name = "cmbMDA100adc5";
			this.cmbMDA100adc5.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA100adc5.Sorted = true;
			this.cmbMDA100adc5.TabIndex = 6;
			this.cmbMDA100adc5.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// tabMDA300
			// 
			this.tabMDA300.Controls.Add(this.btnMDA300P_adc3);
			this.tabMDA300.Controls.Add(this.btnMDA300P_adc2);
			this.tabMDA300.Controls.Add(this.btnMDA300P_adc1);
			this.tabMDA300.Controls.Add(this.btnMDA300P_adc0);
			this.tabMDA300.Controls.Add(this.cmbMDA300P_adc3);
			this.tabMDA300.Controls.Add(this.cmbMDA300P_adc2);
			this.tabMDA300.Controls.Add(this.cmbMDA300P_adc1);
			this.tabMDA300.Controls.Add(this.cmbMDA300P_adc0);
			this.tabMDA300.Controls.Add(this.label29);
			this.tabMDA300.Controls.Add(this.label28);
			this.tabMDA300.Controls.Add(this.label27);
			this.tabMDA300.Controls.Add(this.label26);
			this.tabMDA300.Controls.Add(this.label1);
			this.tabMDA300.Controls.Add(this.cmbMDA300adc0);
			this.tabMDA300.Controls.Add(this.label2);
			this.tabMDA300.Controls.Add(this.label3);
			this.tabMDA300.Controls.Add(this.btnMDA300adc0);
			this.tabMDA300.Controls.Add(this.label4);
			this.tabMDA300.Controls.Add(this.cmbMDA300adc1);
			this.tabMDA300.Controls.Add(this.btnMDA300adc1);
			this.tabMDA300.Controls.Add(this.btnMDA300adc2);
			this.tabMDA300.Controls.Add(this.cmbMDA300adc2);
			this.tabMDA300.Controls.Add(this.label5);
			this.tabMDA300.ImageIndex = 1;
			this.tabMDA300.Location = new System.Drawing.Point(4, 52);
			this.tabMDA300.Name = "tabMDA300";
			this.tabMDA300.Size = new System.Drawing.Size(504, 340);
			this.tabMDA300.TabIndex = 1;
			this.tabMDA300.Text = " MDA 300";
			// 
			// btnMDA300P_adc3
			// 
			this.btnMDA300P_adc3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA300P_adc3.CausesValidation = false;
			this.btnMDA300P_adc3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA300P_adc3.Location = new System.Drawing.Point(404, 292);
			this.btnMDA300P_adc3.Name = "btnMDA300P_adc3";
			this.btnMDA300P_adc3.Size = new System.Drawing.Size(72, 26);
			this.btnMDA300P_adc3.TabIndex = 30;
			this.btnMDA300P_adc3.Text = "Modify ...";
			this.btnMDA300P_adc3.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// btnMDA300P_adc2
			// 
			this.btnMDA300P_adc2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA300P_adc2.CausesValidation = false;
			this.btnMDA300P_adc2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA300P_adc2.Location = new System.Drawing.Point(404, 252);
			this.btnMDA300P_adc2.Name = "btnMDA300P_adc2";
			this.btnMDA300P_adc2.Size = new System.Drawing.Size(72, 26);
			this.btnMDA300P_adc2.TabIndex = 29;
			this.btnMDA300P_adc2.Text = "Modify ...";
			this.btnMDA300P_adc2.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// btnMDA300P_adc1
			// 
			this.btnMDA300P_adc1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA300P_adc1.CausesValidation = false;
			this.btnMDA300P_adc1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA300P_adc1.Location = new System.Drawing.Point(404, 212);
			this.btnMDA300P_adc1.Name = "btnMDA300P_adc1";
			this.btnMDA300P_adc1.Size = new System.Drawing.Size(72, 26);
			this.btnMDA300P_adc1.TabIndex = 28;
			this.btnMDA300P_adc1.Text = "Modify ...";
			this.btnMDA300P_adc1.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// btnMDA300P_adc0
			// 
			this.btnMDA300P_adc0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA300P_adc0.CausesValidation = false;
			this.btnMDA300P_adc0.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA300P_adc0.Location = new System.Drawing.Point(404, 172);
			this.btnMDA300P_adc0.Name = "btnMDA300P_adc0";
			this.btnMDA300P_adc0.Size = new System.Drawing.Size(72, 26);
			this.btnMDA300P_adc0.TabIndex = 27;
			this.btnMDA300P_adc0.Text = "Modify ...";
			this.btnMDA300P_adc0.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// cmbMDA300P_adc3
			// 
			this.cmbMDA300P_adc3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA300P_adc3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA300P_adc3, 4);
			this.cmbMDA300P_adc3.Items.AddRange(new object[] {
																 "Temperature",
																 "Voltage"});
			this.cmbMDA300P_adc3.Location = new System.Drawing.Point(124, 292);
			this.cmbMDA300P_adc3.Name = "cmbMDA300P_adc3";
			this.cmbMDA300P_adc3.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA300P_adc3.Sorted = true;
			this.cmbMDA300P_adc3.TabIndex = 26;
			this.cmbMDA300P_adc3.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA300P_adc3.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// cmbMDA300P_adc2
			// 
			this.cmbMDA300P_adc2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA300P_adc2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA300P_adc2, 4);
			this.cmbMDA300P_adc2.Items.AddRange(new object[] {
																 "Temperature",
																 "Voltage"});
			this.cmbMDA300P_adc2.Location = new System.Drawing.Point(124, 252);
			this.cmbMDA300P_adc2.Name = "cmbMDA300P_adc2";
			this.cmbMDA300P_adc2.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA300P_adc2.Sorted = true;
			this.cmbMDA300P_adc2.TabIndex = 25;
			this.cmbMDA300P_adc2.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA300P_adc2.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// cmbMDA300P_adc1
			// 
			this.cmbMDA300P_adc1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA300P_adc1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA300P_adc1, 4);
			this.cmbMDA300P_adc1.Items.AddRange(new object[] {
																 "Temperature",
																 "Voltage"});
			this.cmbMDA300P_adc1.Location = new System.Drawing.Point(124, 212);
			this.cmbMDA300P_adc1.Name = "cmbMDA300P_adc1";
			this.cmbMDA300P_adc1.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA300P_adc1.Sorted = true;
			this.cmbMDA300P_adc1.TabIndex = 24;
			this.cmbMDA300P_adc1.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA300P_adc1.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// cmbMDA300P_adc0
			// 
			this.cmbMDA300P_adc0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA300P_adc0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA300P_adc0, 4);
			this.cmbMDA300P_adc0.Items.AddRange(new object[] {
																 "Temperature",
																 "Voltage"});
			this.cmbMDA300P_adc0.Location = new System.Drawing.Point(124, 172);
			this.cmbMDA300P_adc0.Name = "cmbMDA300P_adc0";
			this.cmbMDA300P_adc0.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA300P_adc0.Sorted = true;
			this.cmbMDA300P_adc0.TabIndex = 23;
			this.cmbMDA300P_adc0.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA300P_adc0.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label29.Location = new System.Drawing.Point(32, 297);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(50, 17);
			this.label29.TabIndex = 22;
			this.label29.Text = "P_ADC 3";
			this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label28.Location = new System.Drawing.Point(32, 257);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(50, 17);
			this.label28.TabIndex = 21;
			this.label28.Text = "P_ADC 2";
			this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label27.Location = new System.Drawing.Point(32, 217);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(50, 17);
			this.label27.TabIndex = 20;
			this.label27.Text = "P_ADC 1";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label26.Location = new System.Drawing.Point(32, 177);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(50, 17);
			this.label26.TabIndex = 19;
			this.label26.Text = "P_ADC 0";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(32, 57);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(37, 17);
			this.label1.TabIndex = 17;
			this.label1.Text = "ADC 0";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbMDA300adc0
			// 
			this.cmbMDA300adc0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA300adc0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA300adc0, 4);
			this.cmbMDA300adc0.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA300adc0.Location = new System.Drawing.Point(124, 52);
			this.cmbMDA300adc0.Name = "cmbMDA300adc0";
			this.cmbMDA300adc0.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA300adc0.Sorted = true;
			this.cmbMDA300adc0.TabIndex = 13;
			this.cmbMDA300adc0.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA300adc0.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(124, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(44, 19);
			this.label2.TabIndex = 12;
			this.label2.Text = "Sensor";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(32, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 19);
			this.label3.TabIndex = 11;
			this.label3.Text = "Channel";
			// 
			// btnMDA300adc0
			// 
			this.btnMDA300adc0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA300adc0.CausesValidation = false;
			this.btnMDA300adc0.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA300adc0.Location = new System.Drawing.Point(404, 52);
			this.btnMDA300adc0.Name = "btnMDA300adc0";
			this.btnMDA300adc0.Size = new System.Drawing.Size(72, 26);
			this.btnMDA300adc0.TabIndex = 8;
			this.btnMDA300adc0.Text = "Modify ...";
			this.btnMDA300adc0.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(32, 96);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(37, 17);
			this.label4.TabIndex = 18;
			this.label4.Text = "ADC 1";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbMDA300adc1
			// 
			this.cmbMDA300adc1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA300adc1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA300adc1, 4);
			this.cmbMDA300adc1.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA300adc1.Location = new System.Drawing.Point(124, 91);
			this.cmbMDA300adc1.Name = "cmbMDA300adc1";
			this.cmbMDA300adc1.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA300adc1.Sorted = true;
			this.cmbMDA300adc1.TabIndex = 14;
			this.cmbMDA300adc1.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA300adc1.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// btnMDA300adc1
			// 
			this.btnMDA300adc1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA300adc1.CausesValidation = false;
			this.btnMDA300adc1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA300adc1.Location = new System.Drawing.Point(404, 91);
			this.btnMDA300adc1.Name = "btnMDA300adc1";
			this.btnMDA300adc1.Size = new System.Drawing.Size(72, 26);
			this.btnMDA300adc1.TabIndex = 9;
			this.btnMDA300adc1.Text = "Modify ...";
			this.btnMDA300adc1.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// btnMDA300adc2
			// 
			this.btnMDA300adc2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA300adc2.CausesValidation = false;
			this.btnMDA300adc2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA300adc2.Location = new System.Drawing.Point(404, 132);
			this.btnMDA300adc2.Name = "btnMDA300adc2";
			this.btnMDA300adc2.Size = new System.Drawing.Size(72, 26);
			this.btnMDA300adc2.TabIndex = 10;
			this.btnMDA300adc2.Text = "Modify ...";
			this.btnMDA300adc2.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// cmbMDA300adc2
			// 
			this.cmbMDA300adc2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA300adc2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA300adc2, 4);
			this.cmbMDA300adc2.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA300adc2.Location = new System.Drawing.Point(124, 132);
			this.cmbMDA300adc2.Name = "cmbMDA300adc2";
			this.cmbMDA300adc2.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA300adc2.Sorted = true;
			this.cmbMDA300adc2.TabIndex = 15;
			this.cmbMDA300adc2.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA300adc2.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(32, 137);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(37, 17);
			this.label5.TabIndex = 16;
			this.label5.Text = "ADC 2";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabMDA320
			// 
			this.tabMDA320.Controls.Add(this.label6);
			this.tabMDA320.Controls.Add(this.cmbMDA320adc0);
			this.tabMDA320.Controls.Add(this.label7);
			this.tabMDA320.Controls.Add(this.label8);
			this.tabMDA320.Controls.Add(this.btnMDA320adc0);
			this.tabMDA320.Controls.Add(this.label9);
			this.tabMDA320.Controls.Add(this.cmbMDA320adc1);
			this.tabMDA320.Controls.Add(this.btnMDA320adc1);
			this.tabMDA320.Controls.Add(this.btnMDA320adc2);
			this.tabMDA320.Controls.Add(this.cmbMDA320adc2);
			this.tabMDA320.Controls.Add(this.label10);
			this.tabMDA320.Controls.Add(this.btnMDA320adc3);
			this.tabMDA320.Controls.Add(this.cmbMDA320adc3);
			this.tabMDA320.Controls.Add(this.label11);
			this.tabMDA320.ImageIndex = 1;
			this.tabMDA320.Location = new System.Drawing.Point(4, 52);
			this.tabMDA320.Name = "tabMDA320";
			this.tabMDA320.Size = new System.Drawing.Size(504, 340);
			this.tabMDA320.TabIndex = 2;
			this.tabMDA320.Text = " MDA 320";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Location = new System.Drawing.Point(32, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(37, 17);
			this.label6.TabIndex = 28;
			this.label6.Text = "ADC 0";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbMDA320adc0
			// 
			this.cmbMDA320adc0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA320adc0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA320adc0, 4);
			this.cmbMDA320adc0.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA320adc0.Location = new System.Drawing.Point(124, 52);
			this.cmbMDA320adc0.Name = "cmbMDA320adc0";
			this.cmbMDA320adc0.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA320adc0.Sorted = true;
			this.cmbMDA320adc0.TabIndex = 24;
			this.cmbMDA320adc0.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA320adc0.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(124, 20);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(44, 19);
			this.label7.TabIndex = 23;
			this.label7.Text = "Sensor";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(32, 20);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(53, 19);
			this.label8.TabIndex = 22;
			this.label8.Text = "Channel";
			// 
			// btnMDA320adc0
			// 
			this.btnMDA320adc0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA320adc0.CausesValidation = false;
			this.btnMDA320adc0.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA320adc0.Location = new System.Drawing.Point(404, 52);
			this.btnMDA320adc0.Name = "btnMDA320adc0";
			this.btnMDA320adc0.Size = new System.Drawing.Size(72, 26);
			this.btnMDA320adc0.TabIndex = 19;
			this.btnMDA320adc0.Text = "Modify ...";
			this.btnMDA320adc0.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label9.Location = new System.Drawing.Point(32, 96);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(37, 17);
			this.label9.TabIndex = 29;
			this.label9.Text = "ADC 1";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbMDA320adc1
			// 
			this.cmbMDA320adc1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA320adc1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA320adc1, 4);
			this.cmbMDA320adc1.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA320adc1.Location = new System.Drawing.Point(124, 92);
			this.cmbMDA320adc1.Name = "cmbMDA320adc1";
			this.cmbMDA320adc1.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA320adc1.Sorted = true;
			this.cmbMDA320adc1.TabIndex = 25;
			this.cmbMDA320adc1.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA320adc1.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// btnMDA320adc1
			// 
			this.btnMDA320adc1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA320adc1.CausesValidation = false;
			this.btnMDA320adc1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA320adc1.Location = new System.Drawing.Point(404, 92);
			this.btnMDA320adc1.Name = "btnMDA320adc1";
			this.btnMDA320adc1.Size = new System.Drawing.Size(72, 26);
			this.btnMDA320adc1.TabIndex = 20;
			this.btnMDA320adc1.Text = "Modify ...";
			this.btnMDA320adc1.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// btnMDA320adc2
			// 
			this.btnMDA320adc2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA320adc2.CausesValidation = false;
			this.btnMDA320adc2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA320adc2.Location = new System.Drawing.Point(404, 132);
			this.btnMDA320adc2.Name = "btnMDA320adc2";
			this.btnMDA320adc2.Size = new System.Drawing.Size(72, 26);
			this.btnMDA320adc2.TabIndex = 21;
			this.btnMDA320adc2.Text = "Modify ...";
			this.btnMDA320adc2.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// cmbMDA320adc2
			// 
			this.cmbMDA320adc2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA320adc2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA320adc2, 4);
			this.cmbMDA320adc2.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA320adc2.Location = new System.Drawing.Point(124, 132);
			this.cmbMDA320adc2.Name = "cmbMDA320adc2";
			this.cmbMDA320adc2.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA320adc2.Sorted = true;
			this.cmbMDA320adc2.TabIndex = 26;
			this.cmbMDA320adc2.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA320adc2.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label10.Location = new System.Drawing.Point(32, 136);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(37, 17);
			this.label10.TabIndex = 27;
			this.label10.Text = "ADC 2";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnMDA320adc3
			// 
			this.btnMDA320adc3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA320adc3.CausesValidation = false;
			this.btnMDA320adc3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA320adc3.Location = new System.Drawing.Point(404, 172);
			this.btnMDA320adc3.Name = "btnMDA320adc3";
			this.btnMDA320adc3.Size = new System.Drawing.Size(72, 26);
			this.btnMDA320adc3.TabIndex = 21;
			this.btnMDA320adc3.Text = "Modify ...";
			this.btnMDA320adc3.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// cmbMDA320adc3
			// 
			this.cmbMDA320adc3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA320adc3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA320adc3, 4);
			this.cmbMDA320adc3.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA320adc3.Location = new System.Drawing.Point(124, 172);
			this.cmbMDA320adc3.Name = "cmbMDA320adc3";
			this.cmbMDA320adc3.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA320adc3.Sorted = true;
			this.cmbMDA320adc3.TabIndex = 26;
			this.cmbMDA320adc3.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA320adc3.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label11.Location = new System.Drawing.Point(32, 176);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(37, 17);
			this.label11.TabIndex = 27;
			this.label11.Text = "ADC 3";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabMDA325
			// 
			this.tabMDA325.Controls.Add(this.label12);
			this.tabMDA325.Controls.Add(this.cmbMDA325adc0);
			this.tabMDA325.Controls.Add(this.label13);
			this.tabMDA325.Controls.Add(this.label14);
			this.tabMDA325.Controls.Add(this.btnMDA325adc0);
			this.tabMDA325.Controls.Add(this.label15);
			this.tabMDA325.Controls.Add(this.cmbMDA325adc1);
			this.tabMDA325.Controls.Add(this.btnMDA325adc1);
			this.tabMDA325.Controls.Add(this.btnMDA325adc2);
			this.tabMDA325.Controls.Add(this.cmbMDA325adc2);
			this.tabMDA325.Controls.Add(this.label16);
			this.tabMDA325.Controls.Add(this.btnMDA325adc3);
			this.tabMDA325.Controls.Add(this.cmbMDA325adc3);
			this.tabMDA325.Controls.Add(this.label17);
			this.tabMDA325.ImageIndex = 1;
			this.tabMDA325.Location = new System.Drawing.Point(4, 52);
			this.tabMDA325.Name = "tabMDA325";
			this.tabMDA325.Size = new System.Drawing.Size(504, 340);
			this.tabMDA325.TabIndex = 3;
			this.tabMDA325.Text = "MDA 325";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label12.Location = new System.Drawing.Point(32, 56);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(37, 17);
			this.label12.TabIndex = 42;
			this.label12.Text = "ADC 0";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbMDA325adc0
			// 
			this.cmbMDA325adc0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA325adc0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA325adc0, 4);
			this.cmbMDA325adc0.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA325adc0.Location = new System.Drawing.Point(124, 52);
			this.cmbMDA325adc0.Name = "cmbMDA325adc0";
			this.cmbMDA325adc0.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA325adc0.Sorted = true;
			this.cmbMDA325adc0.TabIndex = 36;
			this.cmbMDA325adc0.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA325adc0.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.Location = new System.Drawing.Point(124, 20);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(44, 19);
			this.label13.TabIndex = 35;
			this.label13.Text = "Sensor";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label14.Location = new System.Drawing.Point(32, 20);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(53, 19);
			this.label14.TabIndex = 34;
			this.label14.Text = "Channel";
			// 
			// btnMDA325adc0
			// 
			this.btnMDA325adc0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA325adc0.CausesValidation = false;
			this.btnMDA325adc0.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA325adc0.Location = new System.Drawing.Point(404, 52);
			this.btnMDA325adc0.Name = "btnMDA325adc0";
			this.btnMDA325adc0.Size = new System.Drawing.Size(72, 26);
			this.btnMDA325adc0.TabIndex = 30;
			this.btnMDA325adc0.Text = "Modify ...";
			this.btnMDA325adc0.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label15.Location = new System.Drawing.Point(32, 96);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(37, 17);
			this.label15.TabIndex = 43;
			this.label15.Text = "ADC 1";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbMDA325adc1
			// 
			this.cmbMDA325adc1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA325adc1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA325adc1, 4);
			this.cmbMDA325adc1.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA325adc1.Location = new System.Drawing.Point(124, 92);
			this.cmbMDA325adc1.Name = "cmbMDA325adc1";
			this.cmbMDA325adc1.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA325adc1.Sorted = true;
			this.cmbMDA325adc1.TabIndex = 37;
			this.cmbMDA325adc1.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA325adc1.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// btnMDA325adc1
			// 
			this.btnMDA325adc1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA325adc1.CausesValidation = false;
			this.btnMDA325adc1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA325adc1.Location = new System.Drawing.Point(404, 92);
			this.btnMDA325adc1.Name = "btnMDA325adc1";
			this.btnMDA325adc1.Size = new System.Drawing.Size(72, 26);
			this.btnMDA325adc1.TabIndex = 31;
			this.btnMDA325adc1.Text = "Modify ...";
			this.btnMDA325adc1.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// btnMDA325adc2
			// 
			this.btnMDA325adc2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA325adc2.CausesValidation = false;
			this.btnMDA325adc2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA325adc2.Location = new System.Drawing.Point(404, 132);
			this.btnMDA325adc2.Name = "btnMDA325adc2";
			this.btnMDA325adc2.Size = new System.Drawing.Size(72, 26);
			this.btnMDA325adc2.TabIndex = 33;
			this.btnMDA325adc2.Text = "Modify ...";
			this.btnMDA325adc2.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// cmbMDA325adc2
			// 
			this.cmbMDA325adc2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA325adc2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA325adc2, 4);
			this.cmbMDA325adc2.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA325adc2.Location = new System.Drawing.Point(124, 132);
			this.cmbMDA325adc2.Name = "cmbMDA325adc2";
			this.cmbMDA325adc2.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA325adc2.Sorted = true;
			this.cmbMDA325adc2.TabIndex = 38;
			this.cmbMDA325adc2.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA325adc2.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label16.Location = new System.Drawing.Point(32, 136);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(37, 17);
			this.label16.TabIndex = 41;
			this.label16.Text = "ADC 2";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnMDA325adc3
			// 
			this.btnMDA325adc3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA325adc3.CausesValidation = false;
			this.btnMDA325adc3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA325adc3.Location = new System.Drawing.Point(404, 172);
			this.btnMDA325adc3.Name = "btnMDA325adc3";
			this.btnMDA325adc3.Size = new System.Drawing.Size(72, 26);
			this.btnMDA325adc3.TabIndex = 32;
			this.btnMDA325adc3.Text = "Modify ...";
			this.btnMDA325adc3.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// cmbMDA325adc3
			// 
			this.cmbMDA325adc3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA325adc3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA325adc3, 4);
			this.cmbMDA325adc3.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA325adc3.Location = new System.Drawing.Point(124, 172);
			this.cmbMDA325adc3.Name = "cmbMDA325adc3";
			this.cmbMDA325adc3.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA325adc3.Sorted = true;
			this.cmbMDA325adc3.TabIndex = 39;
			this.cmbMDA325adc3.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA325adc3.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label17.Location = new System.Drawing.Point(32, 176);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(37, 17);
			this.label17.TabIndex = 40;
			this.label17.Text = "ADC 3";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabMDA500
			// 
			this.tabMDA500.Controls.Add(this.btnMDA500adc7);
			this.tabMDA500.Controls.Add(this.cmbMDA500adc7);
			this.tabMDA500.Controls.Add(this.label25);
			this.tabMDA500.Controls.Add(this.label18);
			this.tabMDA500.Controls.Add(this.cmbMDA500adc2);
			this.tabMDA500.Controls.Add(this.label19);
			this.tabMDA500.Controls.Add(this.label20);
			this.tabMDA500.Controls.Add(this.btnMDA500adc2);
			this.tabMDA500.Controls.Add(this.label21);
			this.tabMDA500.Controls.Add(this.cmbMDA500adc3);
			this.tabMDA500.Controls.Add(this.btnMDA500adc3);
			this.tabMDA500.Controls.Add(this.btnMDA500adc4);
			this.tabMDA500.Controls.Add(this.cmbMDA500adc4);
			this.tabMDA500.Controls.Add(this.label22);
			this.tabMDA500.Controls.Add(this.btnMDA500adc5);
			this.tabMDA500.Controls.Add(this.btnMDA500adc6);
			this.tabMDA500.Controls.Add(this.cmbMDA500adc6);
			this.tabMDA500.Controls.Add(this.label23);
			this.tabMDA500.Controls.Add(this.label24);
			this.tabMDA500.Controls.Add(this.cmbMDA500adc5);
			this.tabMDA500.ImageIndex = 2;
			this.tabMDA500.Location = new System.Drawing.Point(4, 52);
			this.tabMDA500.Name = "tabMDA500";
			this.tabMDA500.Size = new System.Drawing.Size(504, 340);
			this.tabMDA500.TabIndex = 4;
			this.tabMDA500.Text = "MDA 500";
			// 
			// btnMDA500adc7
			// 
			this.btnMDA500adc7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA500adc7.CausesValidation = false;
			this.btnMDA500adc7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA500adc7.Location = new System.Drawing.Point(404, 248);
			this.btnMDA500adc7.Name = "btnMDA500adc7";
			this.btnMDA500adc7.Size = new System.Drawing.Size(72, 26);
			this.btnMDA500adc7.TabIndex = 28;
			this.btnMDA500adc7.Text = "Modify ...";
			this.btnMDA500adc7.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// cmbMDA500adc7
			// 
			this.cmbMDA500adc7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA500adc7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA500adc7, 4);
			this.cmbMDA500adc7.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA500adc7.Location = new System.Drawing.Point(124, 248);
			this.cmbMDA500adc7.Name = "cmbMDA500adc7";
			this.cmbMDA500adc7.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA500adc7.Sorted = true;
			this.cmbMDA500adc7.TabIndex = 29;
			this.cmbMDA500adc7.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA500adc7.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label25.Location = new System.Drawing.Point(32, 252);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(37, 17);
			this.label25.TabIndex = 30;
			this.label25.Text = "ADC 7";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label18.Location = new System.Drawing.Point(32, 56);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(37, 17);
			this.label18.TabIndex = 24;
			this.label18.Text = "ADC 2";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbMDA500adc2
			// 
			this.cmbMDA500adc2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA500adc2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA500adc2, 4);
			this.cmbMDA500adc2.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA500adc2.Location = new System.Drawing.Point(124, 52);
			this.cmbMDA500adc2.Name = "cmbMDA500adc2";
			this.cmbMDA500adc2.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA500adc2.Sorted = true;
			this.cmbMDA500adc2.TabIndex = 16;
			this.cmbMDA500adc2.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA500adc2.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label19.Location = new System.Drawing.Point(124, 20);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(44, 19);
			this.label19.TabIndex = 14;
			this.label19.Text = "Sensor";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label20.Location = new System.Drawing.Point(32, 20);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(53, 19);
			this.label20.TabIndex = 13;
			this.label20.Text = "Channel";
			// 
			// btnMDA500adc2
			// 
			this.btnMDA500adc2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA500adc2.CausesValidation = false;
			this.btnMDA500adc2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA500adc2.Location = new System.Drawing.Point(404, 52);
			this.btnMDA500adc2.Name = "btnMDA500adc2";
			this.btnMDA500adc2.Size = new System.Drawing.Size(72, 26);
			this.btnMDA500adc2.TabIndex = 12;
			this.btnMDA500adc2.Text = "Modify ...";
			this.btnMDA500adc2.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label21.Location = new System.Drawing.Point(32, 96);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(37, 17);
			this.label21.TabIndex = 22;
			this.label21.Text = "ADC 3";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbMDA500adc3
			// 
			this.cmbMDA500adc3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA500adc3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA500adc3, 4);
			this.cmbMDA500adc3.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA500adc3.Location = new System.Drawing.Point(124, 92);
			this.cmbMDA500adc3.Name = "cmbMDA500adc3";
			this.cmbMDA500adc3.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA500adc3.Sorted = true;
			this.cmbMDA500adc3.TabIndex = 19;
			this.cmbMDA500adc3.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA500adc3.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// btnMDA500adc3
			// 
			this.btnMDA500adc3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA500adc3.CausesValidation = false;
			this.btnMDA500adc3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA500adc3.Location = new System.Drawing.Point(404, 92);
			this.btnMDA500adc3.Name = "btnMDA500adc3";
			this.btnMDA500adc3.Size = new System.Drawing.Size(72, 26);
			this.btnMDA500adc3.TabIndex = 9;
			this.btnMDA500adc3.Text = "Modify ...";
			this.btnMDA500adc3.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// btnMDA500adc4
			// 
			this.btnMDA500adc4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA500adc4.CausesValidation = false;
			this.btnMDA500adc4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA500adc4.Location = new System.Drawing.Point(404, 132);
			this.btnMDA500adc4.Name = "btnMDA500adc4";
			this.btnMDA500adc4.Size = new System.Drawing.Size(72, 26);
			this.btnMDA500adc4.TabIndex = 8;
			this.btnMDA500adc4.Text = "Modify ...";
			this.btnMDA500adc4.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// cmbMDA500adc4
			// 
			this.cmbMDA500adc4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA500adc4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA500adc4, 4);
			this.cmbMDA500adc4.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA500adc4.Location = new System.Drawing.Point(124, 132);
			this.cmbMDA500adc4.Name = "cmbMDA500adc4";
			this.cmbMDA500adc4.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA500adc4.Sorted = true;
			this.cmbMDA500adc4.TabIndex = 17;
			this.cmbMDA500adc4.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA500adc4.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label22.Location = new System.Drawing.Point(32, 136);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(37, 17);
			this.label22.TabIndex = 23;
			this.label22.Text = "ADC 4";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnMDA500adc5
			// 
			this.btnMDA500adc5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA500adc5.CausesValidation = false;
			this.btnMDA500adc5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA500adc5.Location = new System.Drawing.Point(404, 172);
			this.btnMDA500adc5.Name = "btnMDA500adc5";
			this.btnMDA500adc5.Size = new System.Drawing.Size(72, 26);
			this.btnMDA500adc5.TabIndex = 11;
			this.btnMDA500adc5.Text = "Modify ...";
			this.btnMDA500adc5.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// btnMDA500adc6
			// 
			this.btnMDA500adc6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMDA500adc6.CausesValidation = false;
			this.btnMDA500adc6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMDA500adc6.Location = new System.Drawing.Point(404, 212);
			this.btnMDA500adc6.Name = "btnMDA500adc6";
			this.btnMDA500adc6.Size = new System.Drawing.Size(72, 26);
			this.btnMDA500adc6.TabIndex = 10;
			this.btnMDA500adc6.Text = "Modify ...";
			this.btnMDA500adc6.Click += new System.EventHandler(this.ModifyButtonHandler);
			// 
			// cmbMDA500adc6
			// 
			this.cmbMDA500adc6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA500adc6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA500adc6, 4);
			this.cmbMDA500adc6.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA500adc6.Location = new System.Drawing.Point(124, 212);
			this.cmbMDA500adc6.Name = "cmbMDA500adc6";
			this.cmbMDA500adc6.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA500adc6.Sorted = true;
			this.cmbMDA500adc6.TabIndex = 15;
			this.cmbMDA500adc6.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA500adc6.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label23.Location = new System.Drawing.Point(32, 216);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(37, 17);
			this.label23.TabIndex = 21;
			this.label23.Text = "ADC 6";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label24.Location = new System.Drawing.Point(32, 176);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(37, 17);
			this.label24.TabIndex = 20;
			this.label24.Text = "ADC 5";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbMDA500adc5
			// 
			this.cmbMDA500adc5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbMDA500adc5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mappingErrorProvider.SetIconPadding(this.cmbMDA500adc5, 4);
			this.cmbMDA500adc5.Items.AddRange(new object[] {
															   "Temperature",
															   "Voltage"});
			this.cmbMDA500adc5.Location = new System.Drawing.Point(124, 172);
			this.cmbMDA500adc5.Name = "cmbMDA500adc5";
			this.cmbMDA500adc5.Size = new System.Drawing.Size(240, 26);
			this.cmbMDA500adc5.Sorted = true;
			this.cmbMDA500adc5.TabIndex = 18;
			this.cmbMDA500adc5.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateMapping);
			this.cmbMDA500adc5.SelectedIndexChanged += new System.EventHandler(this.StoreBoardConfiguration);
			// 
			// btnCancel
			// 
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.Location = new System.Drawing.Point(452, 452);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(81, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnDone.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDone.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDone.Location = new System.Drawing.Point(352, 452);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(81, 32);
			this.btnDone.TabIndex = 2;
			this.btnDone.Text = "Done";
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			// 
			// mappingErrorProvider
			// 
			this.mappingErrorProvider.ContainerControl = this;
			// 
			// FormMDAConfiguration
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(588, 510);
			this.Controls.Add(this.tabMDA);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnDone);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(596, 468);
			this.Name = "FormMDAConfiguration";
			this.Text = "MDA Configuration";
			this.Load += new System.EventHandler(this.FormMDAConfiguration_Load);
			this.tabMDA.ResumeLayout(false);
			this.tabMDA100.ResumeLayout(false);
			this.tabMDA300.ResumeLayout(false);
			this.tabMDA320.ResumeLayout(false);
			this.tabMDA325.ResumeLayout(false);
			this.tabMDA500.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Jump the user to see the configuration for a particular board.
		/// </summary>
		/// <param name="boardName">Board name, such as "MDA 100".</param>
		public void SetSelectedBoard(string boardName)
		{
			// Board names include the space, as in "MDA 100", matching the strings used throughout
			// this form. An unknown name leaves the current tab selected.
			switch(boardName)
			{
				case "MDA 100":				
					// Changing the tab here also changes which board a later Modify click reloads
					// and revalidates, since those steps read tabMDA.SelectedTab.
					tabMDA.SelectedTab = tabMDA100;
					break;
				case "MDA 300":				
					tabMDA.SelectedTab = tabMDA300;
					break;
				case "MDA 320":
					tabMDA.SelectedTab = tabMDA320;
					break;
				case "MDA 325":
					tabMDA.SelectedTab = tabMDA325;
					break;
				case "MDA 500":
					tabMDA.SelectedTab = tabMDA500;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Until this runs, each box holds only the two designer items, "Temperature" and
		/// "Voltage", which UpdateComboBox clears and replaces with the board's real conversions.
		/// </summary>
		private void FormMDAConfiguration_Load(object sender, System.EventArgs e)
		{
			// Fills the boxes from the in-memory conversions, so the dialog opens showing the
			// current mappings.
			UpdateBoardConfigurations();
		}

		// Point the sensor configuration window at the modify button's board and channel, then show it.
		private void ModifyButtonHandler(object sender, System.EventArgs e)
		{
			// The board and channel strings must match those in UpdateBoardConfigurations. An
			// unlisted button falls to default and reopens the editor on whatever board and
			// channel were set last.
			switch( ((Button)sender).Name )
			{
				// Each case pairs a Modify button with the same board and channel as the combo box
				// on its row. For example, btnMDA100adc2 opens the editor on "MDA 100" and "adc2",
				// which are the strings UpdateBoardConfigurations uses for cmbMDA100adc2.
				case "btnMDA100adc2": 
					sensorConfigWindow.BoardName="MDA 100";
					sensorConfigWindow.ChannelName="adc2";
					break;
				case "btnMDA100adc3":
					sensorConfigWindow.BoardName="MDA 100";
					sensorConfigWindow.ChannelName="adc3";
					break;
				case "btnMDA100adc4":
					sensorConfigWindow.BoardName="MDA 100";
					sensorConfigWindow.ChannelName="adc4";
					break;
				case "btnMDA100adc5":
					sensorConfigWindow.BoardName="MDA 100";
					sensorConfigWindow.ChannelName="adc5";
					break;
				case "btnMDA100adc6":
					sensorConfigWindow.BoardName="MDA 100";
					sensorConfigWindow.ChannelName="adc6";
					break;
				case "btnMDA300adc0":
					sensorConfigWindow.BoardName="MDA 300";
					sensorConfigWindow.ChannelName="adc0";
					break;
				case "btnMDA300adc1":
					sensorConfigWindow.BoardName="MDA 300";
					sensorConfigWindow.ChannelName="adc1";
					break;
				case "btnMDA300adc2":
					sensorConfigWindow.BoardName="MDA 300";
					sensorConfigWindow.ChannelName="adc2";
					break;
				// The four P_ buttons keep the board "MDA 300" and differ only in the channel,
				// "p_adc0" to "p_adc3".
				case "btnMDA300P_adc0":
					sensorConfigWindow.BoardName="MDA 300";
					sensorConfigWindow.ChannelName="p_adc0";
					break;
				case "btnMDA300P_adc1":
					sensorConfigWindow.BoardName="MDA 300";
					sensorConfigWindow.ChannelName="p_adc1";
					break;
				case "btnMDA300P_adc2":
					sensorConfigWindow.BoardName="MDA 300";
					sensorConfigWindow.ChannelName="p_adc2";
					break;
				case "btnMDA300P_adc3":
					sensorConfigWindow.BoardName="MDA 300";
					sensorConfigWindow.ChannelName="p_adc3";
					break;
				case "btnMDA320adc0":
					sensorConfigWindow.BoardName="MDA 320";
					sensorConfigWindow.ChannelName="adc0";
					break;
				case "btnMDA320adc1":
					sensorConfigWindow.BoardName="MDA 320";
					sensorConfigWindow.ChannelName="adc1";
					break;
				case "btnMDA320adc2":
					sensorConfigWindow.BoardName="MDA 320";
					sensorConfigWindow.ChannelName="adc2";
					break;
				case "btnMDA320adc3":
					sensorConfigWindow.BoardName="MDA 320";
					sensorConfigWindow.ChannelName="adc3";
					break;
				case "btnMDA325adc0":
					sensorConfigWindow.BoardName="MDA 325";
					sensorConfigWindow.ChannelName="adc0";
					break;
				case "btnMDA325adc1":
					sensorConfigWindow.BoardName="MDA 325";
					sensorConfigWindow.ChannelName="adc1";
					break;
				case "btnMDA325adc2":
					sensorConfigWindow.BoardName="MDA 325";
					sensorConfigWindow.ChannelName="adc2";
					break;
				case "btnMDA325adc3":
					sensorConfigWindow.BoardName="MDA 325";
					sensorConfigWindow.ChannelName="adc3";
					break;
				case "btnMDA500adc2":
					sensorConfigWindow.BoardName="MDA 500";
					sensorConfigWindow.ChannelName="adc2";
					break;
				case "btnMDA500adc3":
					sensorConfigWindow.BoardName="MDA 500";
					sensorConfigWindow.ChannelName="adc3";
					break;
				case "btnMDA500adc4":
					sensorConfigWindow.BoardName="MDA 500";
					sensorConfigWindow.ChannelName="adc4";
					break;
				case "btnMDA500adc5":
					sensorConfigWindow.BoardName="MDA 500";
					sensorConfigWindow.ChannelName="adc5";
					break;
				case "btnMDA500adc6":
					sensorConfigWindow.BoardName="MDA 500";
					sensorConfigWindow.ChannelName="adc6";
					break;
				case "btnMDA500adc7":
					sensorConfigWindow.BoardName="MDA 500";
					sensorConfigWindow.ChannelName="adc7";
					break;
				default:
					break;
		}

			// ShowDialog runs inside the try so that a failure in the editor does not escape the
			// click handler. The catch reloads the board's conversions, and the code after the try
			// still runs in both cases.
			try
			{
				// The DialogResult is discarded. The steps after the try therefore run the same
				// way whether the editor was accepted or closed any other way.
				sensorConfigWindow.ShowDialog();
			}
			catch(Exception ex)
			{
				// The board to reload is taken from the selected tab, not from BoardName. These
				// agree because each Modify button sits on its own board's tab.
				switch( tabMDA.SelectedTab.Name )
				{
					// The argument is the board name with "~" appended, which is unlike the
					// no-argument LoadCustomConvert used by Cancel. Keep the suffix as it stands.
					case "tabMDA100": MDA100CustomConvert.Instance.LoadCustomConvert(sensorConfigWindow.BoardName + "~"); break;
					case "tabMDA300": MDA300CustomConvert.Instance.LoadCustomConvert(sensorConfigWindow.BoardName + "~"); break;
					case "tabMDA320": MDA320CustomConvert.Instance.LoadCustomConvert(sensorConfigWindow.BoardName + "~"); break;
					case "tabMDA325": MDA325CustomConvert.Instance.LoadCustomConvert(sensorConfigWindow.BoardName + "~"); break;
					case "tabMDA500": MDA500CustomConvert.Instance.LoadCustomConvert(sensorConfigWindow.BoardName + "~"); break;
				}

				// The error is logged only after the reload, so a failure while logging cannot
				// skip the reload.
				theErrorLog.Msg(ex);
			}

			// Only the selected tab's board is revalidated after the editor closes, whether it
			// closed normally or through the catch.
			switch( tabMDA.SelectedTab.Name )
			{
				// This switch also runs after the catch, so a board reloaded there is validated
				// before the boxes are refilled.
				case "tabMDA100": MDA100CustomConvert.Instance.ValidateCustomConversion(); break;
				case "tabMDA300": MDA300CustomConvert.Instance.ValidateCustomConversion(); break;
				case "tabMDA320": MDA320CustomConvert.Instance.ValidateCustomConversion(); break;
				case "tabMDA325": MDA325CustomConvert.Instance.ValidateCustomConversion(); break;
				case "tabMDA500": MDA500CustomConvert.Instance.ValidateCustomConversion(); break;
			}

			// The editor closes by hiding itself, which under Mono ends its ShowDialog but leaves
			// this form disabled.
			this.Enabled = true;
			// Refills every combo box on every tab, so conversions added or renamed in the editor
			// appear everywhere. This also clears all error icons.
			UpdateBoardConfigurations();
		}

		// Update all the board configs, for each input box currently physically available.
		private void UpdateBoardConfigurations()
		{
			// There is one call per combo box. Adding a channel needs a line here and matching
			// cases in StoreBoardConfiguration, ValidateMapping and ModifyButtonHandler.
			UpdateComboBox(cmbMDA100adc2, "MDA 100", "adc2");
			// There are 26 boxes in all (5 + 7 + 4 + 4 + 6), so one refresh makes 26 calls each to
			// GetBoardSensors and GetBoardMapping. Every box is refilled, not only those on the
			// selected tab.
			UpdateComboBox(cmbMDA100adc3, "MDA 100", "adc3");
			UpdateComboBox(cmbMDA100adc4, "MDA 100", "adc4");
			UpdateComboBox(cmbMDA100adc5, "MDA 100", "adc5");
			UpdateComboBox(cmbMDA100adc6, "MDA 100", "adc6");
		
			UpdateComboBox(cmbMDA300adc0, "MDA 300", "adc0");
			UpdateComboBox(cmbMDA300adc1, "MDA 300", "adc1");
			UpdateComboBox(cmbMDA300adc2, "MDA 300", "adc2");
			UpdateComboBox(cmbMDA300P_adc0, "MDA 300", "p_adc0");
			UpdateComboBox(cmbMDA300P_adc1, "MDA 300", "p_adc1");
			UpdateComboBox(cmbMDA300P_adc2, "MDA 300", "p_adc2");
			UpdateComboBox(cmbMDA300P_adc3, "MDA 300", "p_adc3");

			UpdateComboBox(cmbMDA320adc0, "MDA 320", "adc0");
			UpdateComboBox(cmbMDA320adc1, "MDA 320", "adc1");
			UpdateComboBox(cmbMDA320adc2, "MDA 320", "adc2");
			UpdateComboBox(cmbMDA320adc3, "MDA 320", "adc3");

			UpdateComboBox(cmbMDA325adc0, "MDA 325", "adc0");
			UpdateComboBox(cmbMDA325adc1, "MDA 325", "adc1");
			UpdateComboBox(cmbMDA325adc2, "MDA 325", "adc2");
			UpdateComboBox(cmbMDA325adc3, "MDA 325", "adc3");

			UpdateComboBox(cmbMDA500adc2, "MDA 500", "adc2");
			UpdateComboBox(cmbMDA500adc3, "MDA 500", "adc3");
			UpdateComboBox(cmbMDA500adc4, "MDA 500", "adc4");
			UpdateComboBox(cmbMDA500adc5, "MDA 500", "adc5");
			UpdateComboBox(cmbMDA500adc6, "MDA 500", "adc6");
			UpdateComboBox(cmbMDA500adc7, "MDA 500", "adc7");
		}

		// Dispatch to the specific custom conversion for the MDA board type.
		private string[] GetBoardSensors(string boardName)
		{
			// Called once per combo box during a refresh, and the returned names become that box's
			// items. The case strings must match the board names passed by
			// UpdateBoardConfigurations, space included.
			switch(boardName)
			{
				// Each board type has its own singleton. Adding a board type needs a case here and
				// in GetBoardMapping, the tab switches of ModifyButtonHandler, SetSelectedBoard,
				// StoreBoardConfiguration, ValidateMapping, and the save and load calls of Done
				// and Cancel.
				case "MDA 100": return MDA100CustomConvert.Instance.GetAllConversion();
				case "MDA 300": return MDA300CustomConvert.Instance.GetAllConversion();
				case "MDA 320": return MDA320CustomConvert.Instance.GetAllConversion();
				case "MDA 325": return MDA325CustomConvert.Instance.GetAllConversion();
				case "MDA 500": return MDA500CustomConvert.Instance.GetAllConversion();
			}

			MessageBox.Show("Unknown MDA board type");
			// An unknown board leaves its combo box empty. The message appears once for each box
			// that asks.
			return new string[0];
		}

		//Dispatch to specific custom conversion for the MDA board type.
		private string GetBoardMapping(string boardName, string channel)
		{
			switch(boardName)
			{
				// The channel strings, such as "p_adc0", are the keys StoreBoardConfiguration
				// passes to UpdateMapping. A mapping written there is what this returns on the
				// next refresh.
				case "MDA 100": return MDA100CustomConvert.Instance.GetChannelMapping(channel);
				case "MDA 300": return MDA300CustomConvert.Instance.GetChannelMapping(channel);
				case "MDA 320": return MDA320CustomConvert.Instance.GetChannelMapping(channel);
				case "MDA 325": return MDA325CustomConvert.Instance.GetChannelMapping(channel);
				case "MDA 500": return MDA500CustomConvert.Instance.GetChannelMapping(channel);
			}

			// This is reached only for an unknown board. For such a box the user would see this
			// message in addition to the one from GetBoardSensors.
			MessageBox.Show("Unknown MDA board type");
			// The empty string leaves the box with no selection.
			return "";
		}

		//Dispatch to each board's custom conversion save method.
		private void btnDone_Click(object sender, System.EventArgs e)
		{
			// Done, unlike Cancel and the Modify buttons, causes validation. A focused box whose
			// Validating cancels can therefore hold the form open. All five boards are saved
			// before the sensor table's conversions are reset.
			MDA100CustomConvert.Instance.SaveCustomConvert();
			MDA300CustomConvert.Instance.SaveCustomConvert();
			MDA320CustomConvert.Instance.SaveCustomConvert();
			MDA325CustomConvert.Instance.SaveCustomConvert();
			MDA500CustomConvert.Instance.SaveCustomConvert();
			theSensorTable.Instance.ResetConversions();
		}

		//Store the combo box's selection as its board's channel mapping, then validate it.
		private void StoreBoardConfiguration (object sender, System.EventArgs e)
		{
			// Each case writes only its own board's mapping. The channel strings must match those
			// used in UpdateBoardConfigurations and ModifyButtonHandler, for example "p_adc0" in
			// lower case.
			switch( ((System.Windows.Forms.ComboBox)sender).Name )
			{
				// MDA 100
				case "cmbMDA100adc2" :
					// Example: picking "Voltage" in the MDA 100 ADC 2 box calls
					// UpdateMapping("adc2", "Voltage") on the MDA 100 singleton. ValidateMapping
					// then tests ConversionValid("Voltage") and sets or clears that box's icon.
					MDA100CustomConvert.Instance.UpdateMapping( "adc2", cmbMDA100adc2.SelectedItem.ToString());
					break;
				case "cmbMDA100adc3" :
					MDA100CustomConvert.Instance.UpdateMapping( "adc3", cmbMDA100adc3.SelectedItem.ToString());
					break;
				case "cmbMDA100adc4" :
					MDA100CustomConvert.Instance.UpdateMapping( "adc4", cmbMDA100adc4.SelectedItem.ToString());
					break;
				case "cmbMDA100adc5" :
					MDA100CustomConvert.Instance.UpdateMapping( "adc5", cmbMDA100adc5.SelectedItem.ToString());
					break;
				case "cmbMDA100adc6" :
					MDA100CustomConvert.Instance.UpdateMapping( "adc6", cmbMDA100adc6.SelectedItem.ToString());
					break;
				// MDA 300
				case "cmbMDA300adc0" :
					MDA300CustomConvert.Instance.UpdateMapping( "adc0", cmbMDA300adc0.SelectedItem.ToString());
					break;
				case "cmbMDA300adc1" : 
					MDA300CustomConvert.Instance.UpdateMapping( "adc1", cmbMDA300adc1.SelectedItem.ToString());
					break;
				case "cmbMDA300adc2" :
					MDA300CustomConvert.Instance.UpdateMapping( "adc2", cmbMDA300adc2.SelectedItem.ToString());
					break;
				case "cmbMDA300P_adc0" :
					MDA300CustomConvert.Instance.UpdateMapping( "p_adc0", cmbMDA300P_adc0.SelectedItem.ToString());
					break;
				case "cmbMDA300P_adc1" :
					MDA300CustomConvert.Instance.UpdateMapping( "p_adc1", cmbMDA300P_adc1.SelectedItem.ToString());
					break;
				case "cmbMDA300P_adc2" : 
					MDA300CustomConvert.Instance.UpdateMapping( "p_adc2", cmbMDA300P_adc2.SelectedItem.ToString());
					break;
				case "cmbMDA300P_adc3" :
					MDA300CustomConvert.Instance.UpdateMapping( "p_adc3", cmbMDA300P_adc3.SelectedItem.ToString());
					break;
				// MDA 320
				case "cmbMDA320adc0" :
					MDA320CustomConvert.Instance.UpdateMapping( "adc0", cmbMDA320adc0.SelectedItem.ToString());
					break;
				case "cmbMDA320adc1" :
					MDA320CustomConvert.Instance.UpdateMapping( "adc1", cmbMDA320adc1.SelectedItem.ToString());
					break;
				case "cmbMDA320adc2" :
					MDA320CustomConvert.Instance.UpdateMapping( "adc2", cmbMDA320adc2.SelectedItem.ToString());
					break;
				case "cmbMDA320adc3" :
					MDA320CustomConvert.Instance.UpdateMapping( "adc3", cmbMDA320adc3.SelectedItem.ToString());
					break;
				// MDA 325
				case "cmbMDA325adc0" :
					MDA325CustomConvert.Instance.UpdateMapping( "adc0", cmbMDA325adc0.SelectedItem.ToString());
					break;
				case "cmbMDA325adc1" :
					MDA325CustomConvert.Instance.UpdateMapping( "adc1", cmbMDA325adc1.SelectedItem.ToString());
					break;
				case "cmbMDA325adc2" :
					MDA325CustomConvert.Instance.UpdateMapping( "adc2", cmbMDA325adc2.SelectedItem.ToString());
					break;
				case "cmbMDA325adc3" :
					MDA325CustomConvert.Instance.UpdateMapping( "adc3", cmbMDA325adc3.SelectedItem.ToString());
					break;
				// MDA 500
				case "cmbMDA500adc2" :
					MDA500CustomConvert.Instance.UpdateMapping( "adc2", cmbMDA500adc2.SelectedItem.ToString());
					break;
				case "cmbMDA500adc3" :
					MDA500CustomConvert.Instance.UpdateMapping( "adc3", cmbMDA500adc3.SelectedItem.ToString());
					break;
				case "cmbMDA500adc4" :
					MDA500CustomConvert.Instance.UpdateMapping( "adc4", cmbMDA500adc4.SelectedItem.ToString());
					break;
				case "cmbMDA500adc5" :
					MDA500CustomConvert.Instance.UpdateMapping( "adc5", cmbMDA500adc5.SelectedItem.ToString());
					break;
				case "cmbMDA500adc6" :
					MDA500CustomConvert.Instance.UpdateMapping( "adc6", cmbMDA500adc6.SelectedItem.ToString());
					break;
				case "cmbMDA500adc7" :
					MDA500CustomConvert.Instance.UpdateMapping( "adc7", cmbMDA500adc7.SelectedItem.ToString());
					break;
				default:
					// Reached only for a combo box wired to this handler but missing from the
					// cases above.
					MessageBox.Show("Unsupported board type");
					break;
			}

			// Passing null for the event args sets or clears the error icon only. Nothing can be
			// cancelled here, and the e != null checks below rely on this.
			ValidateMapping(sender, null);
		}

		//Dispatch to each board's default custom conversion load method. Intended resolution to user clicking "Cancel" in MDA board configuration.
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Reloading each board's stored conversions discards every mapping written through
			// UpdateMapping since the dialog opened.
			MDA100CustomConvert.Instance.LoadCustomConvert();
			// Cancel has CausesValidation false, so this runs even while the focused box holds a
			// conversion that Validating would reject. Its DialogResult of Cancel then closes the
			// form.
			MDA300CustomConvert.Instance.LoadCustomConvert();
			MDA320CustomConvert.Instance.LoadCustomConvert();
			MDA325CustomConvert.Instance.LoadCustomConvert();
			MDA500CustomConvert.Instance.LoadCustomConvert();
		}

		// Refill the combo box with the board's conversions and show the channel's current mapping.
		private void UpdateComboBox(System.Windows.Forms.ComboBox cmbBox, string boardName, string channel)
		{
			// Clearing first keeps repeated refreshes from piling up duplicate items. It also
			// replaces the designer's two placeholder items on first load.
			cmbBox.Items.Clear();
			// Assigning Text below can change the selection and raise SelectedIndexChanged. That
			// runs StoreBoardConfiguration, which writes the same mapping back through
			// UpdateMapping before the icon is cleared.
			string[] boardSensors = GetBoardSensors(boardName);
			// The boxes are Sorted, so the list order is alphabetical rather than the order
			// returned by GetAllConversion.
			cmbBox.Items.AddRange(boardSensors);
			// With DropDownList style, setting Text selects the item whose text matches. A mapping
			// not among the conversions, or the empty string from an unknown board, leaves no
			// selection.
			cmbBox.Text = GetBoardMapping(boardName, channel);
			// The error is cleared after Text is assigned. Any icon raised while the selection
			// changes is therefore removed, and the box shows no error until it is validated
			// again.
			mappingErrorProvider.SetError(cmbBox, "");
		}

		/// <summary>
		/// Serves two callers. One is the Validating event of the boxes wired to it, where e is a
		/// real event argument and a failed check blocks the focus change. The other is
		/// StoreBoardConfiguration, which passes null so that only the icon is updated. A box with
		/// no selection fails, as does a conversion rejected by its board's ConversionValid.
		/// </summary>
		private void ValidateMapping( object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The sender must be one of the combo boxes; any other control fails this cast.
			System.Windows.Forms.ComboBox sBox = (System.Windows.Forms.ComboBox) sender;
			string errorString = null;
			switch( sBox.Name )
			{
				// MDA 100
				case "cmbMDA100adc2":
				case "cmbMDA100adc3":
				case "cmbMDA100adc4":
				case "cmbMDA100adc5":
				case "cmbMDA100adc6":
					// The same check applies to every MDA 100 channel. Validity depends on the
					// conversion chosen, not on the channel it is mapped to.
					if (sBox.SelectedItem == null || !MDA100CustomConvert.Instance.ConversionValid(sBox.SelectedItem.ToString()))
					{
						// SetError shows this text as the icon's tooltip, and the \r\n splits it
						// into two lines.
						errorString = "The selected conversion is not valid.\r\nModify the conversion parameters or select a new conversion ";
						// e is non-null only when the box's own Validating event fires. Cancelling
						// there keeps focus in the box until a valid conversion is chosen.
						if ( e != null )
							e.Cancel=true;
					}
					break;
				// MDA 300
				case "cmbMDA300adc0":
				case "cmbMDA300adc1":
				case "cmbMDA300adc2":
				case "cmbMDA300P_adc0":
				case "cmbMDA300P_adc1": 
				case "cmbMDA300P_adc2":
				case "cmbMDA300P_adc3":
					// A single MDA 300 check covers both the ADC and the P_ADC boxes, since they
					// share one singleton and validity depends only on the conversion name.
					if (sBox.SelectedItem == null || !MDA300CustomConvert.Instance.ConversionValid(sBox.SelectedItem.ToString()))
					{
						errorString = "The selected conversion is not valid.\r\nModify the conversion parameters or select a new conversion ";
						if ( e != null )
							e.Cancel=true;
					}
					break;
				// MDA 320
				case "cmbMDA320adc0":
				case "cmbMDA320adc1":
				case "cmbMDA320adc2":
				case "cmbMDA320adc3":
					if (sBox.SelectedItem == null || !MDA320CustomConvert.Instance.ConversionValid(sBox.SelectedItem.ToString()))
					{
						errorString = "The selected conversion is not valid.\r\nModify the conversion parameters or select a new conversion ";
						if ( e != null )
							e.Cancel=true;
					}
					break;
				// MDA 325
				case "cmbMDA325adc0":
				case "cmbMDA325adc1":
				case "cmbMDA325adc2":
				case "cmbMDA325adc3":
					if (sBox.SelectedItem == null || !MDA325CustomConvert.Instance.ConversionValid(sBox.SelectedItem.ToString()))
					{
						errorString = "The selected conversion is not valid.\r\nModify the conversion parameters or select a new conversion ";
						if ( e != null )
							e.Cancel=true;
					}
					break;
				// MDA 500
				case "cmbMDA500adc2":
				case "cmbMDA500adc3":
				case "cmbMDA500adc4":
				case "cmbMDA500adc5":
				case "cmbMDA500adc6":
				case "cmbMDA500adc7":
					if (sBox.SelectedItem == null || !MDA500CustomConvert.Instance.ConversionValid(sBox.SelectedItem.ToString()))
					{
						errorString = "The selected conversion is not valid.\r\nModify the conversion parameters or select a new conversion ";
						if ( e != null )
							e.Cancel=true;
					}
					break;
			}

			// errorString stays null for a valid conversion or for a box not listed above.
			mappingErrorProvider.SetError(sBox, errorString);
		}
	}
}
