/*
 * Presents a dialog for editing the sensor conversion configurations of one board, and for
 * choosing which configuration a channel maps to. On load it takes a shared board configuration
 * object by board name and saves a backup copy under the board name plus "~". It then fills a
 * sorted list of configuration names and shows the channel's mapped configuration in the editors.
 * Edits in the name, units, type and grid controls are written back through UpdateSensorConfig,
 * which rebuilds a conversion object, stores it and remaps the channel. Cancel reloads the backup,
 * and closing only hides the form.
 */
namespace Pelmetra.MoteView.app
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using GarveZa.lib;
	using GarveZa.lib.Alert;
	using GarveZa.lib.Unit;

	/// <summary>
	/// A dialog whose state lives in the board configuration object and in the m_cur fields, so
	/// BoardName and ChannelName must be set before the form is first shown.
	/// </summary>
	public class FormSensorConfiguration : System.Windows.Forms.Form
	{
		// Constants
		private const int NUM_MIN_COEFF = 6;
		/// <summary>
		/// Number of grid rows shown for a polynomial (a to d); stored polynomial data holds
		/// NUM_MIN_COEFF entries.
		/// </summary>
		private const int NUM_POLY_COEFF = 4;
		/// <summary>
		/// Number of grid rows shown for a thermistor (V exc, R fixed, a, b, c).
		/// </summary>
		private const int NUM_THERM_COEFF = 5;

		/// <summary>
		/// Chooses the board configuration object, the backup name (board name plus "~") and the
		/// voltage limits used when a look-up table is checked.
		/// </summary>
		public string BoardName
		{
			get { return m_boardName; }
			set { m_boardName = value; }
		}
		/// <summary>
		/// Used in the window title, as the key for channel mapping and to pick the editor
		/// precision for raw values.
		/// </summary>
		public string ChannelName
		{
			set { m_channelName = value; }
		}
		// Member variables
		private string m_boardName;
		private string m_channelName;
		/// <summary>
		/// A cache of every conversion name on the board, refreshed only by
		/// PopulateAvailableConfigurations; name generation and duplicate checks read it.
		/// </summary>
		private string[] m_allSensorConfigNames;
		/// <summary>
		/// The name of the configuration shown in the editors; it is kept in step with
		/// m_curSensorConfig by UpdateDisplay and UpdateSensorConfig.
		/// </summary>
		private string m_curSensorConfigName;
		/// <summary>
		/// Shared board configuration object that every add, update, delete and mapping call goes
		/// through.
		/// </summary>
		private customConvert m_boardConfig;
		private IXmlConvertable m_curSensorConfig;
		private System.Windows.Forms.ListBox lstAvailableConfig;
		private System.Windows.Forms.ErrorProvider configErrorProvider;
		private System.Windows.Forms.PictureBox imgThermEquation;

		// Form thingees...
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnDone;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtUnits;
		private System.Windows.Forms.ComboBox cmbConversionType;
		private ListViewEx XBListView;
		private System.Windows.Forms.ColumnHeader RawValue;
		private System.Windows.Forms.ColumnHeader ScaledValue;
		private NumericTextBox numScaledValue;
		private NumericTextBox numRawValue;
		/// <summary>
		/// In-place editors indexed by grid column: 0 is the raw value editor and 1 is the scaled
		/// value editor.
		/// </summary>
		private Control[] editorControls;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblUnits;
		private System.Windows.Forms.GroupBox grpConversion;
		private System.Windows.Forms.PictureBox imgPolyEquation;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnAddSensor;
		private System.Windows.Forms.Button btnRemoveSensor;
		private System.Windows.Forms.Label lblAvailableConfigurations;
		private System.Windows.Forms.Label lblCurrentConfiguration;
		private System.Windows.Forms.Label lblType;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormSensorConfiguration()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Cancel, Delete and the type combo have CausesValidation off, so they can be used without
		/// first passing the name and units Validating handlers, which hold focus on bad input.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSensorConfiguration));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnDone = new System.Windows.Forms.Button();
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtUnits = new System.Windows.Forms.TextBox();
			this.cmbConversionType = new System.Windows.Forms.ComboBox();
			this.XBListView = new GarveZa.lib.Alert.ListViewEx();
			this.RawValue = new System.Windows.Forms.ColumnHeader();
			this.ScaledValue = new System.Windows.Forms.ColumnHeader();
			this.numScaledValue = new GarveZa.lib.Alert.NumericTextBox();
			this.numRawValue = new GarveZa.lib.Alert.NumericTextBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.imgPolyEquation = new System.Windows.Forms.PictureBox();
			this.lblName = new System.Windows.Forms.Label();
			this.lblUnits = new System.Windows.Forms.Label();
			this.grpConversion = new System.Windows.Forms.GroupBox();
			this.lblType = new System.Windows.Forms.Label();
			this.imgThermEquation = new System.Windows.Forms.PictureBox();
			this.btnAddSensor = new System.Windows.Forms.Button();
			this.btnRemoveSensor = new System.Windows.Forms.Button();
			this.lstAvailableConfig = new System.Windows.Forms.ListBox();
			this.lblAvailableConfigurations = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblCurrentConfiguration = new System.Windows.Forms.Label();
			this.configErrorProvider = new System.Windows.Forms.ErrorProvider();
			this.grpConversion.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnCancel.CausesValidation = false;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.Location = new System.Drawing.Point(520, 448);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(81, 32);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnDone
			// 
			this.btnDone.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnDone.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDone.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDone.Location = new System.Drawing.Point(420, 448);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(81, 32);
			this.btnDone.TabIndex = 3;
			this.btnDone.Text = "Done";
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			// 
			// txtName
			// 
			this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtName.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.configErrorProvider.SetIconPadding(this.txtName, 4);
			this.txtName.Location = new System.Drawing.Point(284, 56);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(144, 21);
			this.txtName.TabIndex = 5;
			this.txtName.Text = "";
			this.txtName.Validating += new System.ComponentModel.CancelEventHandler(this.txtName_Validating);
			// 
			// txtUnits
			// 
			this.txtUnits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtUnits.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.configErrorProvider.SetIconPadding(this.txtUnits, 4);
			this.txtUnits.Location = new System.Drawing.Point(284, 88);
			this.txtUnits.Name = "txtUnits";
			this.txtUnits.Size = new System.Drawing.Size(144, 21);
			this.txtUnits.TabIndex = 5;
			this.txtUnits.Text = "";
			this.txtUnits.Validating += new System.ComponentModel.CancelEventHandler(this.txtUnits_Validating);
			// 
			// cmbConversionType
			// 
			this.cmbConversionType.CausesValidation = false;
			this.cmbConversionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbConversionType.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmbConversionType.Items.AddRange(new object[] {
                                                                   "Look Up Table",
                                                                   "Polynomial",
                                                                   "Thermistor"});
			this.cmbConversionType.Location = new System.Drawing.Point(68, 36);
			this.cmbConversionType.Name = "cmbConversionType";
			this.cmbConversionType.Size = new System.Drawing.Size(148, 26);
			this.cmbConversionType.TabIndex = 6;
			this.cmbConversionType.SelectedIndexChanged += new System.EventHandler(this.cmbConversionType_SelectedIndexChanged);
			// 
			// XBListView
			// 
			this.XBListView.AllowColumnReorder = true;
			this.XBListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.XBListView.AutoArrange = false;
			this.XBListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.XBListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                         this.RawValue,
                                                                                         this.ScaledValue});
			this.XBListView.DoubleClickActivation = false;
			this.XBListView.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.XBListView.FullRowSelect = true;
			this.XBListView.GridLines = true;
			this.XBListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.configErrorProvider.SetIconAlignment(this.XBListView, System.Windows.Forms.ErrorIconAlignment.BottomRight);
			this.XBListView.Location = new System.Drawing.Point(16, 76);
			this.XBListView.MultiSelect = false;
			this.XBListView.Name = "XBListView";
			this.XBListView.Size = new System.Drawing.Size(200, 212);
			this.XBListView.TabIndex = 7;
			this.XBListView.View = System.Windows.Forms.View.Details;
			this.XBListView.SubItemBeginEditing += new GarveZa.lib.Alert.SubItemEventHandler(this.XBListView_SubItemBeginEditing);
			this.XBListView.SubItemEndEditing += new GarveZa.lib.Alert.SubItemEndEditingEventHandler(this.XBListView_SubItemEndEditing);
			this.XBListView.SubItemClicked += new GarveZa.lib.Alert.SubItemEventHandler(this.XBListView_SubItemClicked);
			// 
			// RawValue
			// 
			this.RawValue.Text = "Voltage";
			this.RawValue.Width = 100;
			// 
			// ScaledValue
			// 
			this.ScaledValue.Text = "Scaled Value";
			this.ScaledValue.Width = 100;
			// 
			// numScaledValue
			// 
			this.numScaledValue.AllowNegative = true;
			this.numScaledValue.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numScaledValue.Location = new System.Drawing.Point(120, 100);
			this.numScaledValue.Name = "numScaledValue";
			this.numScaledValue.NumericPrecision = ((System.UInt32)(12));
			this.numScaledValue.NumericScaleOnFocus = ((System.UInt32)(6));
			this.numScaledValue.NumericScaleOnLostFocus = ((System.UInt32)(6));
			this.numScaledValue.NumericValue = new System.Decimal(new int[] {
                                                                                0,
                                                                                0,
                                                                                0,
                                                                                0});
			this.numScaledValue.Size = new System.Drawing.Size(95, 21);
			this.numScaledValue.TabIndex = 9;
			this.numScaledValue.Text = "0.00";
			this.numScaledValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numScaledValue.Visible = false;
			this.numScaledValue.ZeroIsValid = true;
			this.numScaledValue.Leave += new System.EventHandler(this.numScaledValue_Leave);
			// 
			// numRawValue
			// 
			this.numRawValue.AllowNegative = true;
			this.numRawValue.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numRawValue.Location = new System.Drawing.Point(20, 100);
			this.numRawValue.Name = "numRawValue";
			this.numRawValue.NumericPrecision = ((System.UInt32)(8));
			this.numRawValue.NumericScaleOnFocus = ((System.UInt32)(3));
			this.numRawValue.NumericScaleOnLostFocus = ((System.UInt32)(3));
			this.numRawValue.NumericValue = new System.Decimal(new int[] {
                                                                             0,
                                                                             0,
                                                                             0,
                                                                             0});
			this.numRawValue.Size = new System.Drawing.Size(95, 21);
			this.numRawValue.TabIndex = 8;
			this.numRawValue.Text = "0.000";
			this.numRawValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numRawValue.Visible = false;
			this.numRawValue.ZeroIsValid = true;
			this.numRawValue.Leave += new System.EventHandler(this.numRawValue_Leave);
			// 
			// btnAdd
			// 
			this.btnAdd.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnAdd.Location = new System.Drawing.Point(228, 112);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(88, 28);
			this.btnAdd.TabIndex = 10;
			this.btnAdd.Text = "Add Row";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.CausesValidation = false;
			this.btnDelete.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDelete.Location = new System.Drawing.Point(228, 148);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(88, 28);
			this.btnDelete.TabIndex = 10;
			this.btnDelete.Text = "Delete Row";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// imgPolyEquation
			// 
			this.imgPolyEquation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.imgPolyEquation.Image = ((System.Drawing.Image)(resources.GetObject("imgPolyEquation.Image")));
			this.imgPolyEquation.Location = new System.Drawing.Point(228, 76);
			this.imgPolyEquation.Name = "imgPolyEquation";
			this.imgPolyEquation.Size = new System.Drawing.Size(145, 26);
			this.imgPolyEquation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.imgPolyEquation.TabIndex = 11;
			this.imgPolyEquation.TabStop = false;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblName.Location = new System.Drawing.Point(236, 58);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(36, 17);
			this.lblName.TabIndex = 12;
			this.lblName.Text = "Name";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblUnits
			// 
			this.lblUnits.AutoSize = true;
			this.lblUnits.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUnits.Location = new System.Drawing.Point(236, 90);
			this.lblUnits.Name = "lblUnits";
			this.lblUnits.Size = new System.Drawing.Size(33, 17);
			this.lblUnits.TabIndex = 12;
			this.lblUnits.Text = "Units";
			this.lblUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// grpConversion
			// 
			this.grpConversion.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.numScaledValue,
                                                                                        this.numRawValue,
                                                                                        this.cmbConversionType,
                                                                                        this.imgPolyEquation,
                                                                                        this.XBListView,
                                                                                        this.btnAdd,
                                                                                        this.btnDelete,
                                                                                        this.lblType,
                                                                                        this.imgThermEquation});
			this.grpConversion.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpConversion.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpConversion.Location = new System.Drawing.Point(216, 124);
			this.grpConversion.Name = "grpConversion";
			this.grpConversion.Size = new System.Drawing.Size(420, 308);
			this.grpConversion.TabIndex = 13;
			this.grpConversion.TabStop = false;
			this.grpConversion.Text = " Conversion ";
			// 
			// lblType
			// 
			this.lblType.AutoSize = true;
			this.lblType.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblType.Location = new System.Drawing.Point(20, 40);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(31, 17);
			this.lblType.TabIndex = 12;
			this.lblType.Text = "Type";
			this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// imgThermEquation
			// 
			this.imgThermEquation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.imgThermEquation.Image = ((System.Drawing.Image)(resources.GetObject("imgThermEquation.Image")));
			this.imgThermEquation.Location = new System.Drawing.Point(228, 76);
			this.imgThermEquation.Name = "imgThermEquation";
			this.imgThermEquation.Size = new System.Drawing.Size(171, 103);
			this.imgThermEquation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.imgThermEquation.TabIndex = 11;
			this.imgThermEquation.TabStop = false;
			// 
			// btnAddSensor
			// 
			this.btnAddSensor.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnAddSensor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddSensor.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnAddSensor.Location = new System.Drawing.Point(20, 356);
			this.btnAddSensor.Name = "btnAddSensor";
			this.btnAddSensor.Size = new System.Drawing.Size(152, 32);
			this.btnAddSensor.TabIndex = 3;
			this.btnAddSensor.Text = "Add New Sensor";
			this.btnAddSensor.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnRemoveSensor
			// 
			this.btnRemoveSensor.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnRemoveSensor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRemoveSensor.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRemoveSensor.Location = new System.Drawing.Point(20, 400);
			this.btnRemoveSensor.Name = "btnRemoveSensor";
			this.btnRemoveSensor.Size = new System.Drawing.Size(152, 32);
			this.btnRemoveSensor.TabIndex = 3;
			this.btnRemoveSensor.Text = "Remove Sensor";
			this.btnRemoveSensor.Click += new System.EventHandler(this.btnRemoveSensor_Click);
			// 
			// lstAvailableConfig
			// 
			this.lstAvailableConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstAvailableConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstAvailableConfig.ItemHeight = 15;
			this.lstAvailableConfig.Items.AddRange(new object[] {
                                                                    "Humidity",
                                                                    "Pressure",
                                                                    "Temperature"});
			this.lstAvailableConfig.Location = new System.Drawing.Point(20, 60);
			this.lstAvailableConfig.Name = "lstAvailableConfig";
			this.lstAvailableConfig.Size = new System.Drawing.Size(152, 274);
			this.lstAvailableConfig.Sorted = true;
			this.lstAvailableConfig.TabIndex = 15;
			this.lstAvailableConfig.SelectedIndexChanged += new System.EventHandler(this.lstAvailableConfig_SelectedIndexChanged);
			// 
			// lblAvailableConfigurations
			// 
			this.lblAvailableConfigurations.AutoSize = true;
			this.lblAvailableConfigurations.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAvailableConfigurations.Location = new System.Drawing.Point(24, 24);
			this.lblAvailableConfigurations.Name = "lblAvailableConfigurations";
			this.lblAvailableConfigurations.Size = new System.Drawing.Size(153, 19);
			this.lblAvailableConfigurations.TabIndex = 16;
			this.lblAvailableConfigurations.Text = "Available Configurations";
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(192, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(4, 420);
			this.groupBox1.TabIndex = 17;
			this.groupBox1.TabStop = false;
			// 
			// lblCurrentConfiguration
			// 
			this.lblCurrentConfiguration.AutoSize = true;
			this.lblCurrentConfiguration.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCurrentConfiguration.Location = new System.Drawing.Point(216, 24);
			this.lblCurrentConfiguration.Name = "lblCurrentConfiguration";
			this.lblCurrentConfiguration.Size = new System.Drawing.Size(139, 19);
			this.lblCurrentConfiguration.TabIndex = 16;
			this.lblCurrentConfiguration.Text = "Current Configuration";
			// 
			// configErrorProvider
			// 
			this.configErrorProvider.ContainerControl = this;
			// 
			// FormSensorConfiguration
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(660, 502);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.groupBox1,
                                                                          this.lblAvailableConfigurations,
                                                                          this.lstAvailableConfig,
                                                                          this.grpConversion,
                                                                          this.lblName,
                                                                          this.txtName,
                                                                          this.txtUnits,
                                                                          this.btnCancel,
                                                                          this.btnDone,
                                                                          this.lblUnits,
                                                                          this.btnAddSensor,
                                                                          this.btnRemoveSensor,
                                                                          this.lblCurrentConfiguration});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(632, 536);
			this.Name = "FormSensorConfiguration";
			this.Text = "MDA 320 - ADC 1 - Sensor Configuration";
			this.Load += new System.EventHandler(this.FormSensorConfiguration_Load);
			this.grpConversion.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void FormSensorConfiguration_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Built here rather than in the constructor; XBListView_SubItemClicked indexes it
				// by column number.
				editorControls = new Control[] {numRawValue, numScaledValue};
				numRawValue.TextAlign = HorizontalAlignment.Left;
				numScaledValue.TextAlign = HorizontalAlignment.Left;

				// Update the title with the board and channel name.
				this.Text = m_boardName + " - " + m_channelName + " - Sensor Configuration";
				// Passing an empty string to SetError removes any error icon left from the last
				// time the form was shown.
				configErrorProvider.SetError(txtName, "");
				configErrorProvider.SetError(txtUnits, "");
				configErrorProvider.SetError(cmbConversionType, "");
				configErrorProvider.SetError(XBListView, "");

				// Load the relevant configuration file.
				m_boardConfig = GetBoardConfiguration(m_boardName);
				// Back up the unsaved configurations.
				m_boardConfig.SaveCustomConvert(m_boardName + "~");

				// Look at available configurations.
				PopulateAvailableConfigurations();

				// Load the current configuration in to the UI.
				m_curSensorConfigName = m_boardConfig.GetChannelMapping(m_channelName);
				// This value is replaced by UpdateDisplay from the list selection; when the mapped
				// name is not in the list, FindString gives -1 and UpdateDisplay leaves the
				// editors as they are.
				m_curSensorConfig = (IXmlConvertable)m_boardConfig.GetConversionByName(m_curSensorConfigName);

				// The handler is detached so that setting the selection does not refresh the
				// display; UpdateDisplay is called once explicitly, and the handler is reattached
				// afterwards.
				lstAvailableConfig.SelectedIndexChanged -= new System.EventHandler(this.lstAvailableConfig_SelectedIndexChanged);
				lstAvailableConfig.SelectedIndex = lstAvailableConfig.FindString(m_curSensorConfigName);

				UpdateDisplay();
				lstAvailableConfig.SelectedIndexChanged += new System.EventHandler(this.lstAvailableConfig_SelectedIndexChanged);
			}
			catch (Exception ex)
			{
				// Close only hides the form, because OnClosing cancels it.
				Close();
				theErrorLog.Msg(ex);
			}
		}

		// Cancel Close
		protected override void OnClosing (System.ComponentModel.CancelEventArgs e)
		{
			// Every close is cancelled and the form is hidden instead, so the same instance and
			// its board state can be shown again.
			e.Cancel = true;
			this.Visible = false;
			base.OnClosing (e);
		}

		// Overwrite changes by user with original configurations
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Reloads the copy saved in FormSensorConfiguration_Load, which throws away every
			// change stored since the form was opened.
			m_boardConfig.LoadCustomConvert(m_boardName + "~");
			this.Visible = false;
		}

		private void btnDone_Click(object sender, System.EventArgs e)
		{
			String ErrorMsg = null;

			// Writes the editors' current state to the board configuration before anything is
			// checked, so the stored data matches the screen even if the check fails.
			m_curSensorConfig = UpdateSensorConfig(true);		// update the changes
			// The "Voltage" configuration is not editable, so there is nothing to check.
			if (m_curSensorConfigName == "Voltage")
			{
				this.Visible = false;
				return;
			}
			try
			{
				// validate
				bool Success = true;
				// look-up table, validate the lut (ordered pair)
				if (m_curSensorConfig is MDATableConversion)
				{
					if (LUTContainsInvalidEntries(m_curSensorConfig.getData()))
					{
						Success = false;
						ErrorMsg = "Look-up table contains values outside the board's input voltage limits";
					}
					// This check runs second, so when both checks fail the duplicate message is
					// the one shown.
					if (LUTContainsDuplicateEntries(m_curSensorConfig.getData()))
					{
						Success = false;
						ErrorMsg = "Look-up table contains duplicate voltage values";
					}
				}

				// A null message clears the error icon; the form hides only when the checks pass,
				// and otherwise stays open with the icon showing.
				configErrorProvider.SetError(XBListView, ErrorMsg);
				this.Visible = !Success;
			}
			catch (Exception ex)
			{
				Close();
				theErrorLog.Msg(ex);
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A new row of zeros goes right after the selected row, or at the end when nothing
				// is selected.
				if ((XBListView.SelectedIndices.Count > 0) && (XBListView.SelectedIndices[0] != -1))
				{
					XBListView.Items.Insert(XBListView.SelectedIndices[0]+1, new ListViewItem(new string[2] { "0", "0" } ));
				}
				else
				{
					XBListView.Items.Add(new ListViewItem(new string[2] { "0", "0" } ));
				}
			}
			catch(Exception ex)
			{
				XBListView.Items.Add(new ListViewItem(new string[2] { "0", "0" } ));
				theErrorLog.Msg(ex);
			}
		}

		private void cmbConversionType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Each case refills the grid with UpdateTable from the stored configuration's
				// data, read with the layout of the newly chosen type, and then shows or hides the
				// equation images and row buttons to match.
				switch (cmbConversionType.Text)
				{
					case "Look Up Table":
						UpdateTable();
						imgPolyEquation.Hide();
						imgThermEquation.Hide();
						btnAdd.Show();
						btnDelete.Show();
						btnDone.Enabled = true;
						
						txtUnits.Enabled = true;
						break;
					case "Polynomial":
						UpdateTable();
						imgPolyEquation.Show();
						imgThermEquation.Hide();
						btnAdd.Hide();
						btnDelete.Hide();
						btnDone.Enabled = true;

						txtUnits.Enabled = true;
						break;
					case "Thermistor":
						UpdateTable();
						imgPolyEquation.Hide();
						imgThermEquation.Show();
						btnAdd.Hide();
						btnDelete.Hide();
						btnDone.Enabled = true;

						// For thermistor the Units can only be in Centigrade
						txtUnits.Text = "C";
						txtUnits.Enabled = false;
						break;
					default:
						System.Windows.Forms.MessageBox.Show("Unknown conversion type");
						// Done stays disabled until a known type is chosen.
						btnDone.Enabled = false;
						break;
				}
			}
			catch(Exception ex)
			{
				// On failure the backup is restored and the form hidden, which drops all unsaved
				// edits.
				m_boardConfig.LoadCustomConvert(m_boardName + "~");
				this.Visible = false;
				theErrorLog.Msg(ex);
			}

			// Runs even after the catch path, and stores a conversion of the selected type under
			// the current name.
			UpdateSensorConfig(true);
		}

		private void lstAvailableConfig_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Error icons belong to the configuration just left, so they are cleared before the
			// new one is shown.
			configErrorProvider.SetError(txtName, "");
			configErrorProvider.SetError(txtUnits, "");
			configErrorProvider.SetError(cmbConversionType, "");
			configErrorProvider.SetError(XBListView, "");

			try
			{
				UpdateDisplay();
			}
			catch(Exception ex)	{theErrorLog.Msg(ex);}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A selected row is removed only while more than two rows exist; otherwise the
				// last row is removed if there is more than one. With two rows and one selected,
				// the last row goes; with one row, nothing changes.
				if ((XBListView.SelectedIndices.Count > 0) && (XBListView.Items.Count > 2))
				{
					XBListView.Items.RemoveAt(XBListView.SelectedIndices[0]);
				}
				else if (XBListView.Items.Count > 1)
				{
					XBListView.Items.Remove(XBListView.Items[XBListView.Items.Count - 1]);
				}
			}
			catch(Exception ex) {theErrorLog.Msg(ex);}
		}

		private void btnAddSensor_Click(object sender, System.EventArgs e)
		{
			try
			{
				// When a real configuration is filled in, it is copied under a new name: overWrite
				// false keeps the old entry, and the channel is remapped to the copy.
				if (m_curSensorConfigName != "Voltage" && txtName.Text != "" && txtUnits.Text != "" && cmbConversionType.Text != "")
				{
					txtName.Text = GetNewSensorConfigName();
					m_curSensorConfig = UpdateSensorConfig(false);
				}
				else
				{	// Create a dummy coefficient table for the new configuration
					// Otherwise a fresh polynomial is made with every entry 0 except entry 4,
					// which ReadPolynomialCoeff shows as coefficient b = 1.
					valuePair[] newPoly = new valuePair[6];
					newPoly[0] = new valuePair(); newPoly[0].realValue = 0;			
					newPoly[1] = new valuePair(); newPoly[1].realValue = 0;			
					newPoly[2] = new valuePair(); newPoly[2].realValue = 0;			
					newPoly[3] = new valuePair(); newPoly[3].realValue = 0;			
					newPoly[4] = new valuePair(); newPoly[4].realValue = 1;			
					newPoly[5] = new valuePair(); newPoly[5].realValue = 0;

					m_curSensorConfig = new MDAPolyConversion("units", newPoly, GetNewSensorConfigName());
					m_boardConfig.UpdateCustomConversion(m_curSensorConfig);
					m_curSensorConfigName = m_curSensorConfig.ConversionName;
					EnableDisplay();
				}

				// The list is refilled with the handler detached, then reattached before the
				// selection is set, so that setting the selection runs UpdateDisplay for the new
				// name.
				lstAvailableConfig.SelectedIndexChanged -= new System.EventHandler(this.lstAvailableConfig_SelectedIndexChanged);
				PopulateAvailableConfigurations();
				lstAvailableConfig.SelectedIndexChanged += new System.EventHandler(this.lstAvailableConfig_SelectedIndexChanged);
				lstAvailableConfig.SelectedIndex = lstAvailableConfig.FindString(m_curSensorConfigName);
			}
			catch(Exception ex) {theErrorLog.Msg(ex);}
		}

		private void btnRemoveSensor_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (lstAvailableConfig.SelectedItems.Count > 0)
				{
					// Deletes the conversion by the text of the selected item, then selects
					// "Voltage"; when "Voltage" is not in the list, FindString gives -1 and the
					// selection is cleared.
					m_boardConfig.DelCustomConvert(lstAvailableConfig.SelectedItem.ToString());
					PopulateAvailableConfigurations();
					lstAvailableConfig.SelectedIndex = lstAvailableConfig.FindString("Voltage");
				}
			}
			catch(Exception ex) {theErrorLog.Msg(ex);}
		}

		private void XBListView_SubItemClicked(object sender, GarveZa.lib.Alert.SubItemEventArgs e)
		{
			try
			{
				// For coefficient types, column 0 holds fixed labels such as "a" or "V exc", so it
				// cannot be edited.
				if (e.SubItem == 0 && (cmbConversionType.Text == "Polynomial" || cmbConversionType.Text == "Thermistor"))
				{
					return;
				}

				switch (cmbConversionType.Text)
				{
					case "Polynomial":
					case "Look Up Table":
						this.numScaledValue.NumericPrecision = 12;
						this.numScaledValue.NumericScaleOnFocus = 6;
						this.numScaledValue.NumericScaleOnLostFocus = 6;
						// Channel names p_adc0 to p_adc3 get six decimal places for the raw value;
						// every other channel gets three.
						switch (m_channelName)
						{
							case "p_adc0":
							case "p_adc1":
							case "p_adc2":
							case "p_adc3":
								this.numRawValue.NumericPrecision = 7;
								this.numRawValue.NumericScaleOnFocus = 6;
								this.numRawValue.NumericScaleOnLostFocus = 6;
								break;
							default:
								this.numRawValue.NumericPrecision = 4;
								this.numRawValue.NumericScaleOnFocus = 3;
								this.numRawValue.NumericScaleOnLostFocus = 3;
								break;
						}
						break;
					case "Thermistor":
						// Rows 0 and 1 (V exc, R fixed) are edited with 3 decimal places and rows
						// 2 to 4 (a, b, c) with 13, to match the formats in ReadThermistorCoeff.
						if ((e.Item.Index == 0) || (e.Item.Index == 1))
						{
							this.numScaledValue.NumericPrecision = 12;
							this.numScaledValue.NumericScaleOnFocus = 3;
							this.numScaledValue.NumericScaleOnLostFocus = 3;
						}
						if ((e.Item.Index == 2) || (e.Item.Index == 3) || (e.Item.Index == 4))
						{
							this.numScaledValue.NumericPrecision = 16;
							this.numScaledValue.NumericScaleOnFocus = 13;
							this.numScaledValue.NumericScaleOnLostFocus = 13;
						}
						break;
					default:
						break;
				}
				
				// The editor is picked by column: 0 gives numRawValue and 1 gives numScaledValue.
				XBListView.StartEditing(this.editorControls[e.SubItem], e.Item, e.SubItem);
			}
			catch(Exception exception)
			{
				theErrorLog.Msg(exception);
			}
		}

		private void FillTable(ListViewItem[] contents)
		{
            XBListView.Items.Clear();
			
			if (contents.Length > 0)
			{
				XBListView.Items.AddRange(contents);
			}
			// A look-up table always ends with one blank row, where the user types a new point.
			if (cmbConversionType.Text == "Look Up Table")
			{
				XBListView.Items.Add(new ListViewItem(new string[2] { "", "" } ));
			}
		}

		/// <summary>
		/// The grid lists coefficients in reverse storage order: a comes from entry 5, b from 4, c
		/// from 3 and d from 2.
		/// </summary>
		private ListViewItem[] ReadPolynomialCoeff()
		{
			ListViewItem[] items = new ListViewItem[NUM_POLY_COEFF];
			valuePair[] points;

			// For older definitions of polynomial conversions (4 params a,b,c,d),
			// copy to 'points' and pad the remaining entries with 0's
			if (m_curSensorConfig.getData().Length < NUM_MIN_COEFF)
			{
				points = new valuePair[NUM_MIN_COEFF];
				for (int i = 0; i < points.Length; i++)
					points[i] = new valuePair();

				// Older data is copied into the low entries and the high ones stay at their
				// defaults. For example, 4 stored values land in entries 0 to 3, so a and b come
				// from entries 5 and 4, c shows old entry 3 and d shows old entry 2.
				Array.Copy(m_curSensorConfig.getData(), 0, points, 0, m_curSensorConfig.getData().Length);
			}
			else
				points = m_curSensorConfig.getData();

			items[0] = new ListViewItem(new string[2] { "a", points[5].realValue.ToString("F6")} );
			items[1] = new ListViewItem(new string[2] { "b", points[4].realValue.ToString("F6")} );
			items[2] = new ListViewItem(new string[2] { "c", points[3].realValue.ToString("F6")} );
			items[3] = new ListViewItem(new string[2] { "d", points[2].realValue.ToString("F6")} );

			return items;
		}


		private ListViewItem[] ReadThermistorCoeff()
		{
			ListViewItem[] items = new ListViewItem[NUM_THERM_COEFF];
			valuePair[] points;
			
			// For older definitions of thermistor conversions (5 params:
			// a,b,c,r_fixed, v_exc), copy to 'points' and pad the remaining
			// entries with 0's
			if (m_curSensorConfig.getData().Length < NUM_MIN_COEFF)
			{
				points = new valuePair[NUM_MIN_COEFF];
				for (int i = 0; i < points.Length; i++)
					points[i] = new valuePair();

				// Five older values fill entries 0 to 4, so V exc, which is read from entry 5,
				// shows the default value.
				Array.Copy(m_curSensorConfig.getData(), 0, points, 0, m_curSensorConfig.getData().Length);
			}
			else
				points = m_curSensorConfig.getData();
			
			items[0] = new ListViewItem(new string[2] { "V exc", points[5].realValue.ToString("F3")} );
			items[1] = new ListViewItem(new string[2] { "R fixed", points[4].realValue.ToString("F3")} );
			items[2] = new ListViewItem(new string[2] { "a", points[3].realValue.ToString("F13")} );
			items[3] = new ListViewItem(new string[2] { "b", points[2].realValue.ToString("F13")} );
			items[4] = new ListViewItem(new string[2] { "c", points[1].realValue.ToString("F13")} );

			return items;
		}

		private ListViewItem[] ReadLookUpTable()
		{
			valuePair[] lut = m_curSensorConfig.getData();
			ListViewItem[] items = new ListViewItem[lut.Length];

			for (int i = 0; i < lut.Length; i++)
			{
				// Column 0 shows each pair's index (the voltage) and column 1 its realValue, both
				// to six decimal places.
				items[i] = new ListViewItem(new string[2] { lut[i].index.ToString("F6"), lut[i].realValue.ToString("F6") } );
			}

			return items;
		}

		private customConvert GetBoardConfiguration(string boardName)
		{
			// Each known board name returns that board's shared Instance, so all forms for one
			// board edit the same object; an unknown name gets a new empty configuration after a
			// message.
			switch (boardName)
			{
				case "MDA 100":
					return MDA100CustomConvert.Instance;
				case "MDA 300":
					return MDA300CustomConvert.Instance;
				case "MDA 320":
					return MDA320CustomConvert.Instance;
				case "MDA 325":
					return MDA325CustomConvert.Instance;
				case "MDA 500":
				  return MDA500CustomConvert.Instance;

				default:
					MessageBox.Show("Unknown MDA board type");
					return new customConvert("");
			}
		}

		private string GetNewSensorConfigName()
		{
			// Relies on m_allSensorConfigNames having been filled by
			// PopulateAvailableConfigurations.
			int index, max=0, suffix=1;
	
			foreach (string name in m_allSensorConfigNames)
			{
				index = name.IndexOf("New Config");
	
				// The 10 skips the text "New Config" itself, so a name that is exactly "New
				// Config" has no suffix and is passed over.
				if ((index != -1) && (name.Length > (index + 10)))
				{
					try
					{
						// A suffix that does not parse as an integer is logged and skipped.
						suffix = Int32.Parse(name.Substring(index + 10));
						max = Math.Max(max, suffix);
					}
					catch(Exception e)
					{
						theErrorLog.Msg(e);
					}
				}
			}
			// One more than the largest suffix: "New Config2" and "New Config5" give "New
			// Config6", and no matches give "New Config1".
			max++;
	
			return "New Config" + max.ToString();
		}

		// Store the current settings of the UI into a sensor configuration object
		private IXmlConvertable UpdateSensorConfig(bool overWrite)
		{
			// All grid values are parsed before anything is deleted, so a parse error reaches the
			// catch with the stored configuration untouched, and a new empty polynomial is
			// returned without being stored.
			try
			{
				switch (cmbConversionType.Text)
				{
					case "Polynomial":
						valuePair[] polyPair = new valuePair[6] {
										 new valuePair(), new valuePair(), new valuePair(), new valuePair(),
										 new valuePair(), new valuePair() };
						polyPair[0].realValue = 0;
						polyPair[1].realValue = 0;
						// Grid rows 0 to 3 (a to d) go to entries 5 to 2, the inverse of
						// ReadPolynomialCoeff, and entries 0 and 1 are set to zero.
						polyPair[2].realValue = Double.Parse(XBListView.Items[3].SubItems[1].Text);
						polyPair[3].realValue = Double.Parse(XBListView.Items[2].SubItems[1].Text);
						polyPair[4].realValue = Double.Parse(XBListView.Items[1].SubItems[1].Text);
						polyPair[5].realValue = Double.Parse(XBListView.Items[0].SubItems[1].Text);

						// safe to update
						IXmlConvertable MDAPoly = new MDAPolyConversion(txtUnits.Text, polyPair, txtName.Text);
				
						// When the name was changed and overWrite is true, the old entry is
						// deleted so the rename does not leave a copy behind.
						if (m_curSensorConfig.ConversionName != txtName.Text && overWrite)
							m_boardConfig.DelCustomConvert(m_curSensorConfig.ConversionName);

						m_boardConfig.UpdateCustomConversion(MDAPoly);
						m_boardConfig.UpdateMapping(m_channelName, MDAPoly.ConversionName);

						m_curSensorConfigName = MDAPoly.ConversionName;
						return MDAPoly;

					case "Thermistor":
						valuePair[] thermPair = new valuePair[6] { new valuePair(), new valuePair(),
																	   new valuePair(), new valuePair(),
						                                               new valuePair(), new valuePair() };

						thermPair[0].realValue = 0;
						// Grid rows 0 to 4 go to entries 5 to 1, the inverse of
						// ReadThermistorCoeff, and entry 0 is set to zero.
						thermPair[1].realValue = Double.Parse(XBListView.Items[4].SubItems[1].Text);
						thermPair[2].realValue = Double.Parse(XBListView.Items[3].SubItems[1].Text);
						thermPair[3].realValue = Double.Parse(XBListView.Items[2].SubItems[1].Text);
						thermPair[4].realValue = Double.Parse(XBListView.Items[1].SubItems[1].Text);
						thermPair[5].realValue = Double.Parse(XBListView.Items[0].SubItems[1].Text);

						IXmlConvertable MDATherm = new MDAThermistorConversion(txtUnits.Text, thermPair, txtName.Text);
				
						if (m_curSensorConfig.ConversionName != txtName.Text && overWrite)
							m_boardConfig.DelCustomConvert(m_curSensorConfig.ConversionName);

						m_boardConfig.UpdateCustomConversion(MDATherm);
						m_boardConfig.UpdateMapping(m_channelName, MDATherm.ConversionName);

						m_curSensorConfigName = MDATherm.ConversionName;
						return MDATherm;

					case "Look Up Table":
						// Remove empty LUT rows
						RemoveEmptyLUTEntries();
						// Build LUT object
						int numRows = XBListView.Items.Count;
						// RemoveEmptyLUTEntries has already dropped the trailing blank row, so
						// numRows counts only rows that have data.
						valuePair[] vpPair = new valuePair[numRows];

						// Copy the scaled and raw values from the table into temp arrays
						string raw = "";
						string scaled = "";
						double[] rawArray = new double[numRows];
						double[] scaledArray = new double[numRows];

						for (int row = 0; row < numRows; ++row)
						{
							raw = XBListView.Items[row].SubItems[0].Text;
							// A cell left blank while the other cell in its row has a value is
							// stored as 0.
							rawArray[row] = (raw == "") ? 0 : Double.Parse(XBListView.Items[row].SubItems[0].Text);

							scaled = XBListView.Items[row].SubItems[1].Text;
							scaledArray[row] = (scaled == "") ? 0 : Double.Parse(XBListView.Items[row].SubItems[1].Text);
						}
						// Sort the LUT according to the voltage (index) so it is uniformly ordered
						// when saved
						Array.Sort(rawArray, scaledArray, 0, numRows,(IComparer)null);

						// Transfer sorted values into the LUT
						for (int row = 0; row < numRows; ++row)
						{
                            // The pairs are sorted by voltage, so rows (1.2, 30) and (0.5, 10) are
                            // stored as (0.5, 10) then (1.2, 30); LUTContainsDuplicateEntries
                            // depends on this order.
                            vpPair[row] = new valuePair();
							vpPair[row].index = rawArray[row];
							vpPair[row].realValue = scaledArray[row];
						}

						// Default to overWrite (usually only false for a new configuration file)
						if (overWrite)
						{
							// Unlike the coefficient types, a table deletes the old entry even
							// when the name has not changed, and then adds it back below.
							m_boardConfig.DelCustomConvert(m_curSensorConfig.ConversionName);
						}

						IXmlConvertable MDATable = new MDATableConversion(txtUnits.Text, vpPair, txtName.Text);
						m_boardConfig.UpdateCustomConversion(MDATable);			// add/update config
						m_boardConfig.UpdateMapping(m_channelName, MDATable.ConversionName);		// channel mapping
				
						m_curSensorConfigName = MDATable.ConversionName;
						return MDATable;

					default:
						System.Windows.Forms.MessageBox.Show("Unsupported Conversion Type");
						// No conversion is stored or mapped on this path.
						return new MDAPolyConversion();
				}
			}
			catch(Exception ex)
			{
				theErrorLog.Msg(ex);
				return new MDAPolyConversion();
			}
		}

		private void UpdateDisplay()
		{
			// Nothing is selected after FindString misses, so the editors keep what they showed
			// before.
			if (lstAvailableConfig.SelectedItem == null)
				return;

			// Update all the components with the current configuration
			m_curSensorConfigName = lstAvailableConfig.SelectedItem.ToString();

			// the window was designed for all configurations except voltage
			if (m_curSensorConfigName == "Voltage")
				DisableDisplay();
			else
				EnableDisplay();

			// Loads the configuration by the selected name, not by the channel's mapping.
			m_curSensorConfig = (IXmlConvertable)m_boardConfig.GetConversionByName(m_curSensorConfigName);

			txtName.Text = m_curSensorConfig.ConversionName;
			if (txtName.Text == null || txtName.Text == "")
				configErrorProvider.SetError(txtName, "Invalid name");
			else
				configErrorProvider.SetError(txtName, "");

			txtUnits.Text = m_curSensorConfig.UnitName();
			if (txtUnits.Text == null || txtUnits.Text == "")
				configErrorProvider.SetError(txtUnits, "Invalid unit type");
			else
				configErrorProvider.SetError(txtUnits, "");

			// When setting Text changes the combo's selected item,
			// cmbConversionType_SelectedIndexChanged also runs, refills the grid and stores the
			// configuration again.
			if (m_curSensorConfig is MDAPolyConversion)
			{
				cmbConversionType.Text = "Polynomial";
				configErrorProvider.SetError(cmbConversionType, "");
			}
			else if (m_curSensorConfig is MDATableConversion)
			{
				cmbConversionType.Text = "Look Up Table";
				configErrorProvider.SetError(cmbConversionType, "");
			}
			else if (m_curSensorConfig is MDAThermistorConversion)
			{
				cmbConversionType.Text = "Thermistor";
				configErrorProvider.SetError(cmbConversionType, "");
			}
			else
			{
				configErrorProvider.SetError(cmbConversionType, "Unknown sensor conversion scheme");
				// An unknown type leaves the grid as it was.
				return;
			}

			// Needed when the type is unchanged, because then the combo's handler does not run and
			// the grid would still show the previous configuration.
			UpdateTable();
		}

		private void EnableDisplay()
		{
			txtName.Enabled = true;
			txtUnits.Enabled = true;
			cmbConversionType.Enabled = true;
			XBListView.Enabled = true;
			btnAdd.Enabled = true;
			btnDelete.Enabled = true;
		}

		private void DisableDisplay()
		{
			txtName.Enabled = false;
			txtUnits.Enabled = false;
			cmbConversionType.Enabled = false;
			// Clears the grid so no rows from the last configuration stay visible while editing is
			// off.
			XBListView.Items.Clear();
			XBListView.Enabled = false;
			btnAdd.Enabled = false;
			btnDelete.Enabled = false;
		}

		private void UpdateTableColHeaders()
		{
			switch (cmbConversionType.Text)
			{
				case "Look Up Table":
					RawValue.Text = "Voltage";
					// For a look-up table the second column is headed with the current units text,
					// which is why txtUnits_Validating calls this method.
					ScaledValue.Text = txtUnits.Text;
					break;
				case "Polynomial":
				case "Thermistor":
					RawValue.Text = "Coefficient";
					ScaledValue.Text = "Value";
					break;
				default:
					break;
			}
		}

		private void UpdateTable()
		{
			// An unrecognised type leaves this empty, so the grid is just cleared.
			ListViewItem[] contents = new ListViewItem[0];

			// Set the column titles and units appropriate for the conversion type
			UpdateTableColHeaders();

			switch (cmbConversionType.Text)
			{
				case "Look Up Table":
					contents = ReadLookUpTable();
					break;
				case "Polynomial":
					contents = ReadPolynomialCoeff();
					break;
				case "Thermistor":
					contents = ReadThermistorCoeff();
					break;
			}

			FillTable(contents);
		}

		// Tests if the supplied sensor conversion name already exists (other than the one currently selected)
		private bool ConfigNameExists(string name)
		{
			// The current name is not counted, so keeping the same name does not count as a
			// duplicate; matching is exact and case-sensitive.
			if (name == m_curSensorConfigName)
				return false;

			foreach (string s in m_allSensorConfigNames)
			{
				if (s == name)
					return true;
			}
			return false;
		}

		// Removes LUT rows whose voltage and value are both empty
		private void RemoveEmptyLUTEntries()
		{
			// Only rows with both cells blank are removed; after a removal, row-- checks the row
			// that has moved into the same index.
			for (int row = 0; row < XBListView.Items.Count; row++)
			{
				if (XBListView.Items[row].SubItems[0].Text == "" &&
				    XBListView.Items[row].SubItems[1].Text == "")
				{	// Remove the empty row
					XBListView.Items.RemoveAt(row);
					row--;
				}
			}
		}

		// Tests if an LUT contains values outside the range of the selected board
		// Assumes the LUT is index sorted.
		private bool LUTContainsInvalidEntries(valuePair[] LUT)
		{
			// These bounds are left at 0 for channel names not listed under the nested switch, so
			// only a voltage of exactly 0 passes there.
			double min = 0;
			double max = 0;

			switch (m_boardName)
			{
				case "MDA 100":
				case "MDA 320":
				case "MDA 500":
					min = 0;
					max = 2.5;
					break;
				case "MDA 325":
					min = 0;
					max = 5;
					break;
				case "MDA 300":
				  switch (m_channelName)
				  {
					case "adc0":
					case "adc1":
					case "adc2":
					  min = 0;
					  max = 2.5;
					  break;
					case "p_adc0":
					case "p_adc1":
					case "p_adc2":
					case "p_adc3":
						min = -0.0125;
						max = 0.0125;
						break;
					default:
						break;
				  }
				  break;
				default:
					min = 0;
					max = 2.5;
					break;
			}

			for (int i = 0; i < LUT.Length; i++)
			{
				// Both limits are inclusive: with 0 and 2.5, a voltage of 2.5 passes and 2.6 is
				// flagged.
				if (LUT[i].index > max || LUT[i].index < min)
					return true;
			}
			return false;
		}

		private bool LUTContainsDuplicateEntries(valuePair[] sortedLUT)
		{
			// Comparing neighbours finds duplicates only because UpdateSensorConfig sorts by
			// voltage first; with no entries, or one, the loop does not run and the result is
			// false.
			for (int i = 0; i < (sortedLUT.Length-1); i++)
			{
				// assumes LUT is index-sorted
				if (sortedLUT[i].index == sortedLUT[i+1].index)
					return true;
			}
			return false;
		}

		private void PopulateAvailableConfigurations()
		{
			// The list box sorts its items, so list positions need not match this array's order.
			m_allSensorConfigNames = m_boardConfig.GetAllConversion();
			lstAvailableConfig.Items.Clear();
			if (m_allSensorConfigNames.Length > 0)
				lstAvailableConfig.Items.AddRange(m_allSensorConfigNames);
		}

		private void txtName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			String ErrorMsg = null;
			String sensorName = txtName.Text.Trim();

			// The reserved name is rejected whatever its case, so "voltage" fails as well.
			if (sensorName == null || sensorName == "" || sensorName.ToUpper() == "VOLTAGE")
			{
				ErrorMsg = "Invalid name";
				// Cancelling keeps focus in the box until the name is valid.
				e.Cancel = true;	// keep focus
			}
			else if (ConfigNameExists(sensorName))
			{
				ErrorMsg = "Duplicate name";
				e.Cancel = true;	// keep focus
			}
			else
			{		// update
				// Stores the configuration under the new name, deleting the old name when it
				// differs, and then reselects it in the refilled list with the handler detached.
				IXmlConvertable sensorConfig = UpdateSensorConfig(true);
				lstAvailableConfig.SelectedIndexChanged -= new System.EventHandler(this.lstAvailableConfig_SelectedIndexChanged);
				PopulateAvailableConfigurations();
				lstAvailableConfig.SelectedIndex = lstAvailableConfig.FindString(sensorConfig.ConversionName);
				lstAvailableConfig.SelectedIndexChanged += new System.EventHandler(this.lstAvailableConfig_SelectedIndexChanged);
				UpdateDisplay();
			}
			configErrorProvider.SetError((Control)sender, ErrorMsg);
		}

		private void txtUnits_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			String ErrorMsg = null;
			String UnitsName = txtUnits.Text.Trim();

			if (UnitsName == "" || UnitsName == null)
			{
				ErrorMsg = "Invalid unit type";
				e.Cancel = true;	// keep focus
			}
			else
			{
				// Header title changes based on units
				UpdateTableColHeaders();
				// update
				UpdateSensorConfig(true);
			}
			configErrorProvider.SetError((Control)sender, ErrorMsg);
		}

		private void XBListView_SubItemEndEditing(object sender, SubItemEndEditingEventArgs e)
		{
			try
			{
				// Editing the trailing blank row turns it into a data point, so a new blank row is
				// placed after it to keep one free row at the end.
				if (cmbConversionType.Text == "Look Up Table" && e.Item.Index == XBListView.Items.Count-1)
				{	// new point added
					XBListView.Items.Insert(XBListView.SelectedIndices[0]+1, new ListViewItem(new string[2] { "", "" } ));
				}
			}
			catch(Exception ex)
			{
				theErrorLog.Msg(ex);
			}
		}

		// Update is required because validating is not fired if focus is transferred to a control
		// other than the controls having EventReceiver set to this control.
		private void numScaledValue_Leave(object sender, System.EventArgs e)
		{
			// These checks match btnDone_Click, but an empty string is used to clear the icon and
			// the form stays visible.
			string ErrorMsg = "";
			// validate
			IXmlConvertable sensorConfig = UpdateSensorConfig(true);
			// look-up table, validate the lut (ordered pair)
			if (sensorConfig is MDATableConversion)
			{
				if (LUTContainsInvalidEntries(sensorConfig.getData()))
					ErrorMsg = "Look-up table contains values outside the board's input voltage limits";

				if (LUTContainsDuplicateEntries(sensorConfig.getData()))
					ErrorMsg = "Look-up table contains duplicate voltage values";
			}

			configErrorProvider.SetError(XBListView, ErrorMsg);
		}

		private void numRawValue_Leave(object sender, System.EventArgs e)
		{
			// The same store and check as numScaledValue_Leave, for the raw value editor.
			string ErrorMsg = "";
			// validate
			IXmlConvertable sensorConfig = UpdateSensorConfig(true);
			// look-up table, validate the lut (ordered pair)
			if (sensorConfig is MDATableConversion)
			{
				if (LUTContainsInvalidEntries(sensorConfig.getData()))
					ErrorMsg = "Look-up table contains values outside the board's input voltage limits";

				if (LUTContainsDuplicateEntries(sensorConfig.getData()))
					ErrorMsg = "Look-up table contains duplicate voltage values";
			}

			configErrorProvider.SetError(XBListView, ErrorMsg);
		}

		private void XBListView_SubItemBeginEditing(object sender, GarveZa.lib.Alert.SubItemEventArgs e)
		{
			// When either cell is blank both are set to "0", even one that already held a value,
			// so the editors start from a number.
			if (XBListView.SelectedItems[0].SubItems[0].Text == "" || XBListView.SelectedItems[0].SubItems[1].Text == "")
			{	// Start an empty row with zeros before editing it
				XBListView.SelectedItems[0].SubItems[0].Text = "0";
				XBListView.SelectedItems[0].SubItems[1].Text = "0";
			}
		}
	}
}
