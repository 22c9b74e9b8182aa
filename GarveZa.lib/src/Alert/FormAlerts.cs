/*
 * Edits alert rules for one database table in an editable list, and keeps each rule in
 * theAlertManager under the text of its ID, which is also column 0 of its row.
 * DataBaseSelectChanged picks the table: it writes the previous table's rules to AlertConf.xml,
 * clears the list and manager, reloads the new table's rules from that file and fills the sensor
 * choices, while NodeListRefresh fills the node choices. Clicking a cell places one of the hidden
 * editor controls over it. Ending the edit rebuilds that row's rule from its cell text and
 * replaces it in the manager. Thresholds are shown in engineering units but held and saved in
 * standard units. OK, the form's close and a table switch save the manager back to the file, while
 * Cancel reloads from it instead.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarveZa.lib.Alert
{
	/// <summary>
	/// Rows and manager entries must stay paired by ID text, because the edit handler, deletion and
	/// UnitPreferChanged all find an alert through column 0 of its row.
	/// </summary>
	public class FormAlerts : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button AddButton;
		private System.Windows.Forms.Button DeleteButton;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.ColumnHeader AlertID;
		private System.Windows.Forms.ColumnHeader NodeName;
		private System.Windows.Forms.ColumnHeader SensorName;
		private System.Windows.Forms.ColumnHeader AlertCondition;
		private System.Windows.Forms.ColumnHeader AlertThreshold;
		private System.Windows.Forms.ColumnHeader AlertAction;
		private System.Windows.Forms.ComboBox NodeBox;
		private System.Windows.Forms.ComboBox SensorBox;
		private System.Windows.Forms.ComboBox ConditionBox;
		private System.Windows.Forms.ComboBox ActionBox;
		private System.Windows.Forms.ComboBox IntervalBox;
		private  NumericTextBox ThresholdBox;
		/// <summary>
		/// Column layout used throughout: 0 ID, 1 node, 2 sensor, 3 condition, 4 threshold, 5 unit,
		/// 6 action, 7 interval, 8 duration. Only the unit column has no counterpart in the alert
		/// itself.
		/// </summary>
		public ListViewEx AlertListView;
		private System.Windows.Forms.ColumnHeader AlertInterval;
		private System.Windows.Forms.Button ButtonMotePropCancel;
		private System.Windows.Forms.ColumnHeader Unit;
		private System.Windows.Forms.ColumnHeader Duration;
		private System.Windows.Forms.ComboBox DurationBox;
		private System.Windows.Forms.Control[] ViewControls = null;
		/// <summary>
		/// Both stay null until DataBaseSelectChanged runs, and saving is skipped while either is
		/// null.
		/// </summary>
		public string pre_database=null;
		public string pre_table=null;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		public FormAlerts()
		{
				
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// Editor order matters: a list column maps to an index here. Columns 1 to 4 use index
			// column-1 (NodeBox to ThresholdBox), and columns 6 to 8 use column-2 because the Unit
			// column (5) has no editor.
			ViewControls = new Control[] { NodeBox, SensorBox, ConditionBox, ThresholdBox,
											 ActionBox, IntervalBox,DurationBox};
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are disposed only when disposing is true, not on the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormAlerts));
			this.AddButton = new System.Windows.Forms.Button();
			this.DeleteButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.AlertListView = new ListViewEx();
			this.AlertID = new System.Windows.Forms.ColumnHeader();
			this.NodeName = new System.Windows.Forms.ColumnHeader();
			this.SensorName = new System.Windows.Forms.ColumnHeader();
			this.AlertCondition = new System.Windows.Forms.ColumnHeader();
			this.AlertThreshold = new System.Windows.Forms.ColumnHeader();
			this.Unit = new System.Windows.Forms.ColumnHeader();
			this.AlertAction = new System.Windows.Forms.ColumnHeader();
			this.AlertInterval = new System.Windows.Forms.ColumnHeader();
			this.Duration = new System.Windows.Forms.ColumnHeader();
			this.NodeBox = new System.Windows.Forms.ComboBox();
			this.SensorBox = new System.Windows.Forms.ComboBox();
			this.ConditionBox = new System.Windows.Forms.ComboBox();
			this.ActionBox = new System.Windows.Forms.ComboBox();
			this.IntervalBox = new System.Windows.Forms.ComboBox();
			this.ThresholdBox = new NumericTextBox();
			this.ButtonMotePropCancel = new System.Windows.Forms.Button();
			this.DurationBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// AddButton
			// 
			this.AddButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.AddButton.Location = new System.Drawing.Point(120, 312);
			this.AddButton.Name = "AddButton";
			this.AddButton.Size = new System.Drawing.Size(120, 30);
			this.AddButton.TabIndex = 1;
			this.AddButton.Text = "Add Alert Item";
			this.AddButton.Click += new System.EventHandler(this.AddButtonClicked);
			// 
			// DeleteButton
			// 
			this.DeleteButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.DeleteButton.Location = new System.Drawing.Point(298, 312);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Size = new System.Drawing.Size(120, 30);
			this.DeleteButton.TabIndex = 2;
			this.DeleteButton.Text = "Delete Alert Item";
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButtonClicked);
			// 
			// CloseButton
			// 
			this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.CloseButton.Location = new System.Drawing.Point(476, 312);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(120, 30);
			this.CloseButton.TabIndex = 3;
			this.CloseButton.Text = "OK";
			this.CloseButton.Click += new System.EventHandler(FormAlerts_Closing);
			// 
			// AlertListView
			// 
			this.AlertListView.AllowColumnReorder = true;
			this.AlertListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.AlertListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																																										 this.AlertID,
																																										 this.NodeName,
																																										 this.SensorName,
																																										 this.AlertCondition,
																																										 this.AlertThreshold,
																																										 this.Unit,
																																										 this.AlertAction,
																																										 this.AlertInterval,
																																										 this.Duration});
			this.AlertListView.DoubleClickActivation = false;
			this.AlertListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.AlertListView.FullRowSelect = true;
			this.AlertListView.GridLines = true;
			this.AlertListView.Location = new System.Drawing.Point(0, 0);
			this.AlertListView.Name = "AlertListView";
			this.AlertListView.Size = new System.Drawing.Size(872, 304);
			this.AlertListView.TabIndex = 4;
			this.AlertListView.View = System.Windows.Forms.View.Details;
			this.AlertListView.SubItemEndEditing += new SubItemEndEditingEventHandler(this.AlertListView_SubItemEndEditing);
			this.AlertListView.SubItemClicked += new SubItemEventHandler(this.AlertListView_SubItemClicked);
			// 
			// AlertID
			// 
			this.AlertID.Text = "Alert ID";
			this.AlertID.Width = 100;
			// 
			// NodeName
			// 
			this.NodeName.Text = "Node Name";
			this.NodeName.Width = 100;
			// 
			// SensorName
			// 
			this.SensorName.Text = "Sensor Name";
			this.SensorName.Width = 100;
			// 
			// AlertCondition
			// 
			this.AlertCondition.Text = "Alert Condition";
			this.AlertCondition.Width = 100;
			// 
			// AlertThreshold
			// 
			this.AlertThreshold.Text = "Alert Threshold";
			this.AlertThreshold.Width = 100;
			// 
			// Unit
			// 
			this.Unit.Text = "Unit";
			// 
			// AlertAction
			// 
			this.AlertAction.Text = "Alert Action";
			this.AlertAction.Width = 100;
			// 
			// AlertInterval
			// 
			this.AlertInterval.Text = "Alert Interval";
			this.AlertInterval.Width = 100;
			// 
			// Duration
			// 
			this.Duration.Text = "Duration";
			this.Duration.Width = 106;
			// 
			// NodeBox
			// 
			this.NodeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.NodeBox.Location = new System.Drawing.Point(104, 24);
			this.NodeBox.Name = "NodeBox";
			this.NodeBox.Size = new System.Drawing.Size(96, 21);
			this.NodeBox.TabIndex = 5;
			this.NodeBox.Visible = false;
			this.NodeBox.SelectedIndexChanged += new System.EventHandler(this.FieldChanged);
			// 
			// SensorBox
			// 
			this.SensorBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SensorBox.Location = new System.Drawing.Point(205, 24);
			this.SensorBox.Name = "SensorBox";
			this.SensorBox.Size = new System.Drawing.Size(96, 21);
			this.SensorBox.TabIndex = 6;
			this.SensorBox.Visible = false;
			this.SensorBox.SelectedIndexChanged += new System.EventHandler(this.FieldChanged);
			// 
			// ConditionBox
			// 
			this.ConditionBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ConditionBox.Items.AddRange(new object[] {
																											"=",
																											"<",
																											"<=",
																											">",
																											">="});
			this.ConditionBox.Location = new System.Drawing.Point(305, 24);
			this.ConditionBox.Name = "ConditionBox";
			this.ConditionBox.Size = new System.Drawing.Size(96, 21);
			this.ConditionBox.TabIndex = 7;
			this.ConditionBox.Visible = false;
			this.ConditionBox.SelectedIndexChanged += new System.EventHandler(this.FieldChanged);
			// 
			// ActionBox
			// 
			this.ActionBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ActionBox.Items.AddRange(new object[] {
																										 "Send Alert Email",
																										 "Pop-up Alert Form"});
			this.ActionBox.Location = new System.Drawing.Point(563, 24);
			this.ActionBox.Name = "ActionBox";
			this.ActionBox.Size = new System.Drawing.Size(96, 21);
			this.ActionBox.TabIndex = 8;
			this.ActionBox.Visible = false;
			this.ActionBox.SelectedIndexChanged += new System.EventHandler(this.FieldChanged);
			// 
			// IntervalBox
			// 
			this.IntervalBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.IntervalBox.Items.AddRange(new object[] {
																										 "Every Minute",
																										 "Every 10 Minutes",
																										 "Every Hour",
																										 "Every Day",
																										 "Every Week",
																										 "Every Month"});
			this.IntervalBox.Location = new System.Drawing.Point(664, 24);
			this.IntervalBox.Name = "IntervalBox";
			this.IntervalBox.Size = new System.Drawing.Size(96, 21);
			this.IntervalBox.TabIndex = 9;
			this.IntervalBox.Visible = false;
			this.IntervalBox.SelectedIndexChanged += new System.EventHandler(this.FieldChanged);
			// 
			// ThresholdBox
			// 
			this.ThresholdBox.AllowNegative = true;
			this.ThresholdBox.Location = new System.Drawing.Point(403, 24);
			this.ThresholdBox.Name = "ThresholdBox";
			this.ThresholdBox.NumericPrecision = ((System.Byte)(8));
			this.ThresholdBox.NumericScaleOnFocus = ((System.Byte)(2));
			this.ThresholdBox.NumericScaleOnLostFocus = ((System.Byte)(2));
			this.ThresholdBox.NumericValue = new System.Decimal(new int[] {
																																		0,
																																		0,
																																		0,
																																		0});
			this.ThresholdBox.Size = new System.Drawing.Size(96, 20);
			this.ThresholdBox.TabIndex = 10;
			this.ThresholdBox.Text = "0";
			this.ThresholdBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ThresholdBox.Visible = false;
			this.ThresholdBox.LostFocus += new System.EventHandler(this.FieldChanged);
			this.ThresholdBox.ZeroIsValid = true;
			// 
			// ButtonMotePropCancel
			// 
			this.ButtonMotePropCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.ButtonMotePropCancel.Location = new System.Drawing.Point(654, 312);
			this.ButtonMotePropCancel.Name = "ButtonMotePropCancel";
			this.ButtonMotePropCancel.Size = new System.Drawing.Size(120, 30);
			this.ButtonMotePropCancel.TabIndex = 11;
			this.ButtonMotePropCancel.Text = "Cancel";
			this.ButtonMotePropCancel.Click += new System.EventHandler(this.FormAlerts_click_Closing);
			// 
			// DurationBox
			// 
			this.DurationBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DurationBox.Items.AddRange(new object[] {
																											 "Instantaneous",
																											 "1 Minute",
																											 "10 Minutes",
																											 "30 Minutes",
																											 "1 Hour",
																											 "1 Day",
																											 "1 Week",
																											 "1 Month"});
			this.DurationBox.Location = new System.Drawing.Point(769, 23);
			this.DurationBox.Name = "DurationBox";
			this.DurationBox.Size = new System.Drawing.Size(96, 21);
			this.DurationBox.TabIndex = 12;
			this.DurationBox.Visible = false;
			// 
			// FormAlerts
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(872, 350);
			this.Controls.Add(this.DurationBox);
			this.Controls.Add(this.ButtonMotePropCancel);
			this.Controls.Add(this.ThresholdBox);
			this.Controls.Add(this.IntervalBox);
			this.Controls.Add(this.ActionBox);
			this.Controls.Add(this.ConditionBox);
			this.Controls.Add(this.SensorBox);
			this.Controls.Add(this.NodeBox);
			this.Controls.Add(this.AlertListView);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.DeleteButton);
			this.Controls.Add(this.AddButton);
			this.DockPadding.Bottom = 60;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAlerts";
			this.Text = "Alerts Manager";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormAlerts_Closing);
			this.Load += new System.EventHandler(this.FormLoad);
			this.Activated += new System.EventHandler(this.FormAlerts_Activated);
			this.ResumeLayout(false);

		}
		#endregion

		private void FormLoad(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// The form is only hidden, so the same instance and its list survive to be shown again: a
		/// modal dialog's close hides it, any other close is cancelled. Alerts are written to the
		/// XML file first, but only once a database and table have been selected.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if(pre_database != null && pre_table != null)
			{
				StoreAlert2XML(pre_database,pre_table);
			}
			e.Cancel = !Modal;
			Visible = false;
			base.OnClosing(e);
		}

		/// <summary>
		/// Handles the Closing event, which base.OnClosing raises after the override has saved and
		/// set Cancel, so here the form is only hidden.
		/// </summary>
		private void FormAlerts_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Visible = false;
		}
		/// <summary>
		/// Cancel discards unsaved edits by reloading the current table's alerts from the XML file.
		/// </summary>
		public void FormAlerts_click_Closing(System.Object sender, System.EventArgs e)
		{
			// Both are cleared first because GetAlertFromXML skips any ID the manager already
			// holds, so edited alerts would otherwise survive the reload.
			this.AlertListView.Items.Clear();
			theAlertManager.GetInstance().Clear();
			GetAlertFromXML(pre_database,pre_table);
			// Ended after the reload, as its close saves the list.
			DialogResult = DialogResult.Cancel;
		}
		/// <summary>
		/// OK saves the current table's alerts before hiding.
		/// </summary>
		private void FormAlerts_Closing(System.Object sender, System.EventArgs e)
		{
			if(pre_database != null && pre_table != null)
			{
				StoreAlert2XML(pre_database,pre_table);
			}
			// Setting DialogResult ends a modal dialog, and that close passes through OnClosing,
			// which stores the table again.
			DialogResult = DialogResult.OK;
		}
		private void AddButtonClicked(object sender, System.EventArgs e)
		{

			UInt32 pID = 0, id=0;


			// The new ID is one more than the largest ID in the list, so an empty list starts at
			// 1. A non-numeric ID cell throws.
			foreach (ListViewItem item in AlertListView.Items) 
			{
				id = UInt32.Parse(item.SubItems[0].Text);
				if (id > pID)
				{
					pID = id;
				}
			}
			// Example: with rows 3 and 7, pID ends at 7 and the new alert gets ID 8.
			pID ++;
			// Eight slots in the StringArray2Alert layout. All but the ID are blank, so the new
			// row starts with empty cells and a threshold left at the alert's default.
			string[] sPropArray = {pID.ToString(),"","","","","","",""};
			for (int i = 1; i < 8; i++) 
			{
				sPropArray[i] = "";
			}
			IAlert alert = StringArray2Alert(sPropArray);
			// Stored under the same text as column 0, so later lookups by row ID find it.
			theAlertManager.GetInstance().Add(sPropArray[0],alert);
			ListViewItem item2 = Alert2Item(alert);
			AlertListView.Items.Add(item2);
		}

		private void DeleteButtonClicked(object sender, System.EventArgs e)
		{
			// Each selected row leaves both the list and the manager, so the next save drops it
			// from the file.
			foreach (ListViewItem item in AlertListView.SelectedItems) 
			{
				AlertListView.Items.Remove(item);
				theAlertManager.GetInstance().Remove(item.SubItems[0].Text);
			}
		}

		private void AlertListView_SubItemClicked(object sender, SubItemEventArgs e) 
		{
			// Node and sensor cells can be edited at any time. Column 0, the ID, never gets an
			// editor, because every branch here needs a column above 0.
			if (e.SubItem == 1 || e.SubItem == 2)
			{
				// Column 1 maps to NodeBox and column 2 to SensorBox.
				AlertListView.StartEditing(ViewControls[e.SubItem - 1], e.Item, e.SubItem);
				return;
			}

			// Condition, threshold, action, interval and duration can be edited only after both
			// node and sensor are set, because the threshold and unit depend on the sensor.
			if (e.Item.SubItems[1].Text != null && !e.Item.SubItems[1].Text.Equals("")
				&& e.Item.SubItems[2].Text != null && !e.Item.SubItems[2].Text.Equals(""))
			{
				if(e.SubItem > 0 && e.SubItem < 5)
				    AlertListView.StartEditing(ViewControls[e.SubItem - 1], e.Item, e.SubItem);
				// Skips column 5, so the Unit cell is never edited directly; it is derived from
				// the sensor. Column 8 maps to index 6, the DurationBox.
				if(e.SubItem > 5 && e.SubItem < 9)
				    AlertListView.StartEditing(ViewControls[e.SubItem - 2], e.Item, e.SubItem);
			}
		}

		private void AlertListView_SubItemEndEditing(object sender, SubItemEndEditingEventArgs e)
		{
			// For edits of other columns, the threshold comes from the stored alert instead of the
			// cell, because the cell shows engineering units. "R" formatting lets double.Parse in
			// StringArray2Alert recover the exact stored double. A NaN threshold becomes empty
			// text, and a row with no stored alert falls back to its cell text.
			IAlert stored = (IAlert)theAlertManager.GetInstance()[e.Item.SubItems[0].Text];
			string value = (stored == null) ? e.Item.SubItems[4].Text
				: (stored.Threshold.Equals(Double.NaN) ? "" : stored.Threshold.ToString("R"));
			string unit;

			SensorInfo sensor;
			UnitType voltType, tempType, speedType, pressType, photocType, magnetometerType, humidityType, echo20Type, echo10Type, accelType, lightType;
			// Only a sensor edit with a non-empty choice refreshes the Unit cell, using the sensor
			// named in column 2.
			if (e.SubItem == 2 && e.Item.SubItems[2].Text != null && !e.Item.SubItems[2].Text.Equals("")) {
				unit = null;
				sensor = (SensorInfo)GarveZa.lib.theSensorTable.Instance[e.Item.SubItems[e.SubItem].Text];
				// For sensors shown as raw values, every unit preference is switched to ALL_STD
				// just for the GetName call and then restored, so the unit reads as standard
				// without changing the user's global choice.
				if (sensor.m_convert.ConvertTo() == Constants.ConvertType.ConvertToRaw) {
					 voltType = Units.VoltageType; tempType = Units.TempType; speedType = Units.SpeedType; pressType = Units.PressType; photocType = Units.PhotoCType;
					magnetometerType = Units.MagnetometerType; humidityType = Units.HumidityType; echo20Type = Units.Echo20Type; echo10Type = Units.Echo10Type;
						accelType = Units.AccelType; lightType = Units.LightType;
					
					Units.VoltageType = UnitType.ALL_STD; Units.TempType = UnitType.ALL_STD;
					Units.SpeedType = UnitType.ALL_STD; Units.PressType = UnitType.ALL_STD;
					Units.PhotoCType = UnitType.ALL_STD; Units.MagnetometerType = UnitType.ALL_STD;
					Units.HumidityType = UnitType.ALL_STD; Units.Echo20Type = UnitType.ALL_STD;
					Units.Echo10Type = UnitType.ALL_STD;	Units.AccelType = UnitType.ALL_STD;
					Units.LightType = UnitType.ALL_STD;
	
					unit = Units.GetName(e.Item.SubItems[2].Text);
					Units.VoltageType = voltType; Units.TempType = tempType; Units.SpeedType = speedType; Units.PressType = pressType;
					Units.PhotoCType = photocType; Units.MagnetometerType = magnetometerType; Units.HumidityType = humidityType; Units.Echo20Type = echo20Type;
					Units.Echo10Type = echo10Type; Units.AccelType = accelType; Units.LightType = lightType;
				} else {
					unit = Units.GetName(e.Item.SubItems[2].Text);
				}
				
				e.Item.SubItems[5].Text = unit;
			}

			if (e.SubItem == 4) {
				// The sensor comes from column 2, which the click handler requires to be non-empty
				// before column 4 can be edited.
				SensorInfo sensorInfo = (SensorInfo)GarveZa.lib.theSensorTable.Instance[e.Item.SubItems[2].Text];
				if (sensorInfo.m_convert.ConvertTo() == Constants.ConvertType.ConvertToRaw) {
					value = e.Item.SubItems[4].Text;	
				} else {
					// The list shows the threshold in engineering units, but the alert stores it
					// in standard units. Raw sensors have no conversion, so their text is kept as
					// typed.
					value = sensorInfo.m_convert.ConvertEng2Std(Convert.ToDouble(e.Item.SubItems[4].Text)).ToString();
				}
			}

			// Column 5 (Unit) is left out because the alert has no unit field. The array layout
			// must match StringArray2Alert: ID, node, sensor, condition, threshold, action,
			// interval, duration.
			string[] pArray = {e.Item.SubItems[0].Text, e.Item.SubItems[1].Text, e.Item.SubItems[2].Text, e.Item.SubItems[3].Text,
								   value, e.Item.SubItems[6].Text, e.Item.SubItems[7].Text, e.Item.SubItems[8].Text};
			// The edited alert replaces the stored one under the same ID, rather than being
			// patched in place.
			theAlertManager.GetInstance().Remove(e.Item.SubItems[0].Text);
			IAlert alert = StringArray2Alert(pArray);
			// Added back under the row's ID text, so the row and its manager entry stay paired.
			theAlertManager.GetInstance().Add(e.Item.SubItems[0].Text,alert);
		}

		/// <summary>
		/// Commits the open cell edit as soon as a choice changes or the threshold box loses focus.
		/// </summary>
		private void FieldChanged(object sender, System.EventArgs e)
		{
			AlertListView.EndEditing(true);
		}


		private IAlert StringArray2Alert(string[] str) 
		{
			// Shared by the add, edit and XML-load paths. The threshold text must already be in
			// standard units.
			IAlert alert = new AlertBasic();
			// Throws if the ID text is not an unsigned integer.
			alert.AlertID = UInt32.Parse(str[0]);
			alert.Node = str[1];
			alert.Sensor = str[2];
			alert.Condi = new AlertCondition(str[3]);
			// An empty threshold leaves the alert's default value, which is shown as an empty
			// cell.
			if (!str[4].Equals("")) 
				alert.Threshold = double.Parse(str[4]);
			alert.Action = AlertActionFactory.GetAction(str[5]);
			alert.Interval = new AlertInterval(str[6]);
			alert.Duration = new AlertDuration(str[7]);
			return alert;
		}

		/// <summary>
		/// Builds the nine cells of a row from an alert. It inserts the unit name at column 5,
		/// which the alert lacks, and converts the threshold from standard to engineering units for
		/// converted sensors. A null action, interval or duration gives an empty cell.
		/// </summary>
		private ListViewItem Alert2Item(IAlert alert)
		{
			string[] sItems = new string[9];
			sItems[0] = alert.AlertID.ToString();
			sItems[1] = alert.Node;
			sItems[2] = alert.Sensor;
			sItems[3] = alert.Condi.ToString();
			SensorInfo sensor;
			double y ;
			UnitType voltType, tempType, speedType, pressType, photocType, magnetometerType, humidityType, echo20Type, echo10Type, accelType, lightType;
			if (!(sItems[2].Equals("") || sItems[2] == null)) 
			{
				
				sensor = (SensorInfo)GarveZa.lib.theSensorTable.Instance[sItems[2]];
				if (!(sensor.m_convert.ConvertTo() == Constants.ConvertType.ConvertToRaw)) 
				{
					// ConvertEng runs before the NaN test, and its result is used only when a
					// threshold is set.
					y = sensor.m_convert.ConvertEng(alert.Threshold);
					// Double.Equals treats NaN as equal to NaN, unlike ==, so this test does
					// detect a threshold that was never set. That case is shown as an empty cell.
					if (!alert.Threshold.Equals(Double.NaN))
						sItems[4] = (y).ToString();
					else
						sItems[4] = "";
					sItems[5] =  Units.GetName(sItems[2]);
				}
				else 
				{
					if (!alert.Threshold.Equals(Double.NaN))
						sItems[4] = alert.Threshold.ToString();
					else
						sItems[4] = "";
					sItems[5] = Units.GetName(sItems[2]);

					voltType = Units.VoltageType; tempType = Units.TempType; speedType = Units.SpeedType; pressType = Units.PressType;
					photocType = Units.PhotoCType; magnetometerType = Units.MagnetometerType; humidityType = Units.HumidityType; echo20Type = Units.Echo20Type;
					echo10Type = Units.Echo10Type; accelType = Units.AccelType; lightType = Units.LightType;
					Units.VoltageType = UnitType.ALL_STD; Units.TempType = UnitType.ALL_STD; Units.SpeedType = UnitType.ALL_STD;
					Units.PressType = UnitType.ALL_STD; Units.PhotoCType = UnitType.ALL_STD; Units.MagnetometerType = UnitType.ALL_STD;
					Units.HumidityType = UnitType.ALL_STD; Units.Echo20Type = UnitType.ALL_STD; Units.Echo10Type = UnitType.ALL_STD;
					Units.AccelType = UnitType.ALL_STD; Units.LightType  = UnitType.ALL_STD;
					// For raw sensors, this replaces the name set just above with the one read
					// while every unit preference is ALL_STD, as in the edit handler.
					sItems[5] = Units.GetName(alert.Sensor);
					Units.VoltageType = voltType; Units.TempType = tempType; Units.SpeedType = speedType; Units.PressType = pressType;
					Units.PhotoCType = photocType; Units.MagnetometerType = magnetometerType; Units.HumidityType = humidityType; Units.Echo20Type = echo20Type;
					Units.Echo10Type = echo10Type; Units.AccelType = accelType; Units.LightType = lightType;
				}
			}
			else 
			{
				// Without a sensor there is no conversion or unit, so threshold and unit stay
				// blank even if a threshold is set.
				sItems[4] = "";
				sItems[5] = "";
			}
			if (alert.Action != null)
				sItems[6] = alert.Action.ToString();
			else
				sItems[6] = "";
			if (alert.Interval != null)
				sItems[7] = alert.Interval.ToString();
			else
				sItems[7] = "";
			if(alert.Duration!= null)
				sItems[8] = alert.Duration.ToString();
			else
				sItems[8]="";
			// The first string becomes the item text, which ListViewItem exposes as SubItems[0],
			// so the ID lands in column 0.
			ListViewItem item = new ListViewItem(sItems);
			return item;
		}

		/// <summary>
		/// Appends the given table's alerts to the list and manager without clearing either, so
		/// callers clear them first. The file is opened by relative name, so it resolves against
		/// the process's current directory.
		/// </summary>
		private void GetAlertFromXML(string databasename, string tablename)
		{

			try 
			{
				// FileShare.ReadWrite lets the file be opened here while another stream has it
				// open for reading or writing.
				FileStream fs = new FileStream("AlertConf.xml", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				
				XmlDocument doc = new XmlDocument();
				// With no resolver, no external DTDs or entities are fetched while the file is
				// loaded.
				doc.XmlResolver = null;
				doc.Load(new StreamReader(fs));
				// Finds the Table element whose name attribute matches, under a Database element
				// with the matching name. A table not yet saved gives null, and nothing is loaded.
				XmlNode root = doc.SelectSingleNode("/MoteViewConfig/AlertConfig/Database[@name='" + databasename + "']/Table[@name='" + tablename + "']");
				if (root == null)
				{
					return;
				}

				
				// Every child of the Table element is read as one alert, whatever its element
				// name. StoreAlert2XML writes them as AlertItem.
				for (XmlNode node = root.FirstChild; node != null; node = node.NextSibling) {

					XmlNode item = node.FirstChild;
					string[] pArray = new string[8];
					int index = 0;
					// Child elements are matched by name, not position. Any element missing from
					// the file leaves its slot null.
					for (; item != null; item = item.NextSibling) 
					{
						switch (item.LocalName)
						{
							case "AlertID":
								index = 0;
								pArray[index] = item.InnerText;

								break;
							case "NodeName":
								index = 1;
								pArray[index] = item.InnerText;

								break;
							case "SensorName":
								index = 2;
								pArray[index] = item.InnerText;

								break;
							case "Condition":
								index = 3;
								pArray[index] = item.InnerText;

								break;
							case "Threshold":
								index = 4;
								pArray[index] = item.InnerText;

								break;
							case "AlertAction":
								index = 5;
								pArray[index] = item.InnerText;

								break;
							case "Interval":
								index = 6;
								pArray[index] = item.InnerText;

								break;
							case "Duration":
								index =7 ;
								pArray[index] = item.InnerText;

								break;
						}

					}

					// A duplicate AlertID in the file is ignored; the first occurrence wins.
					if (!theAlertManager.GetInstance().ContainsKey(pArray[0])) 
					{
						IAlert alert = StringArray2Alert(pArray);
						theAlertManager.GetInstance().Add(pArray[0], alert);
						AlertListView.Items.Add(Alert2Item(alert));
					}
				}

				fs.Close();
			} 

			catch (Exception e) 
			{
				// Any failure, such as a missing file or malformed XML, is swallowed, and alerts
				// added before the failure stay loaded.
				e.ToString();
			}
		}

		/// <summary>
		/// Replaces the given table's saved alerts with the manager's full contents, and leaves
		/// other databases and tables in the file as they were.
		/// </summary>
		private void StoreAlert2XML(string databasename, string tablename)
		{
			try 
			{

				XmlDocument root = new XmlDocument();
				if (!File.Exists("AlertConf.xml")) 
				{
					// Creates the skeleton file the first time, so the XPath lookup below has an
					// AlertConfig node to append to.
					root.LoadXml("<MoteViewConfig><AlertConfig></AlertConfig><AlertMailConfig></AlertMailConfig></MoteViewConfig>");
					root.Save("AlertConf.xml");
				}
				// Opened for both reading and writing, so the same stream can be loaded, truncated
				// and saved over.
				FileStream fs = new FileStream("AlertConf.xml", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
				


				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(new StreamReader(fs));
				XmlNode node = doc.SelectSingleNode("/MoteViewConfig/AlertConfig/Database[@name='" + databasename + "']/Table[@name='" + tablename + "']");
				if (node == null) 
				{
					// A missing table gets a new Database element even if one with that name
					// exists. The XPath above still finds the table later, because it searches
					// every Database element with that name.
					node = doc.SelectSingleNode("/MoteViewConfig/AlertConfig");
					XmlElement db = doc.CreateElement("Database");
					db.SetAttribute("name", databasename);
					node.AppendChild(db);
					node = db;

					XmlElement table = doc.CreateElement("Table");
					table.SetAttribute("name", tablename);
					node.AppendChild(table);
					node = table;
				} 
				else 
				{
					// The next sibling is read before each removal, because removing a node ends
					// its sibling chain. The table is then rebuilt from scratch from the alert
					// manager.
					XmlNode child = node.FirstChild;
					XmlNode next = null;
					for (; child != null; child = next) 
					{
						next = child.NextSibling;
						node.RemoveChild(child);
					}
				}
				// Example: keys "2" and "5" give max_id 5, and the loop below writes alert 2 and
				// then alert 5.
				UInt32 max_id = 0;

				foreach (string key in theAlertManager.GetInstance().Keys) 
				{
					// A key that is not a UInt32 throws here, and the catch below is reached
					// before the file is truncated.
					UInt32 id = UInt32.Parse(key);
					if (id > max_id) 
					{
						max_id = id;
					}
				}
				// Walking IDs from 0 to the maximum writes alerts in ascending numeric order.
				// Unused IDs are skipped.
				for (int i = 0; i <= max_id; i++) 
				{
					// Keys are matched as i.ToString(), the plain decimal text that
					// AddButtonClicked and AlertID.ToString produce.
					if (theAlertManager.GetInstance().ContainsKey(i.ToString())) 
					{
						IAlert alert = (IAlert)theAlertManager.GetInstance()[i.ToString()];
						XmlElement pItem = doc.CreateElement("AlertItem");
						XmlElement p = doc.CreateElement("AlertID");
						p.InnerText = alert.AlertID.ToString();
						pItem.AppendChild(p);
						p = doc.CreateElement("NodeName");
						p.InnerText = alert.Node;
						pItem.AppendChild(p);

						p = doc.CreateElement("SensorName");
						p.InnerText = alert.Sensor;
						pItem.AppendChild(p);

						p = doc.CreateElement("Condition");
						p.InnerText = alert.Condi.ToString();
						pItem.AppendChild(p);

						p = doc.CreateElement("Threshold");
						if (alert.Threshold.Equals(Double.NaN))
							p.InnerText = "";
						else
							p.InnerText = alert.Threshold.ToString();
						pItem.AppendChild(p);

						p = doc.CreateElement("AlertAction");
						if (alert.Action == null)
							p.InnerText = "";
						else
							p.InnerText = alert.Action.ToString();
						pItem.AppendChild(p);

						p = doc.CreateElement("Interval");
						// UInt32.MaxValue marks an interval that was never chosen, and it is
						// stored as an empty element.
						if (alert.Interval.Interval == UInt32.MaxValue)
							p.InnerText = "";
						else
							p.InnerText = alert.Interval.ToString();
						pItem.AppendChild(p);

						p = doc.CreateElement("Duration");
						if(alert.Duration == null)
							p.InnerText = "";
						else
							p.InnerText = alert.Duration.ToString();
						pItem.AppendChild(p);
						node.AppendChild(pItem);
					}
				}

				// Truncates before saving so that a shorter document leaves no stale bytes from
				// the old file after the new root.
				fs.SetLength(0);
				doc.Save(fs);
				fs.Close();
			} 
			catch (Exception e) 
			{
				// Failures are swallowed. One raised before SetLength leaves the file's previous
				// contents in place.
				e.ToString();
			}
		}

		/// <summary>
		/// Switches the form to another database table. pre_database and pre_table then hold that
		/// table for later saves and Cancel reloads.
		/// </summary>
		public void DataBaseSelectChanged(string database, string table) 
		{
			// The previous table must be saved before the list and manager are cleared, or its
			// edits are lost.
			if(pre_database != null && pre_table != null)
			{
				StoreAlert2XML(pre_database,pre_table);
			}
			AlertListView.Items.Clear();
			theAlertManager.GetInstance().Clear();
			pre_database = database;
			pre_table = table;
			GetAlertFromXML(database,table);
			// Sensor choices are rebuilt from the new table's query columns. Node choices come
			// from NodeListRefresh instead.
			this.SensorBox.Items.Clear();
			SensorTable sensors = theSensorTable.Instance;
			// With no query column list, the sensor box stays empty.
			if(null != sensors.m_querySensors)
			{
				foreach(string sensor in sensors.m_querySensors)
				{
					// Columns that are not sensor readings are left out of the sensor choices.
					// taosch0 is offered as "lightc".
					switch(sensor)
					{
						case "Time":
						case "result_time":
						case "parent":
						case "Sample #":
						case "Id":
						case "epoch":
						case "hours":
						case "minutes":
						case "nodeid":
						case "latitudeminutes":
						case "longitudeminute":
						case "taosch1":
						case "seconds":
						case "latitudedegree":
						case "longitudedegree":
						case "fixed":
						case "board_id":
							continue;
						case "taosch0":
							this.SensorBox.Items.Add("lightc");
							continue;
						default:
							this.SensorBox.Items.Add(sensor);
							break;
					}
				}
			}

		}
		
		/// <summary>
		/// Rebuilds the node choices from theMoteTable, listing mote names in the order the table
		/// enumerates them.
		/// </summary>
		public void NodeListRefresh() 
		{
			this.NodeBox.Items.Clear();
			// "All" is always the first choice, ahead of the named motes.
			this.NodeBox.Items.Add("All");
			MoteTable motes = GarveZa.lib.theMoteTable.Instance;
			foreach(MoteInfo mi in motes.Values)
			{
				this.NodeBox.Items.Add(mi.m_name);
			}
		}

		/// <summary>
		/// Redraws the threshold and unit cells after a unit preference change, from the
		/// standard-unit thresholds held in the manager. Rows with no sensor or a NaN threshold are
		/// left as they are.
		/// </summary>
		public void UnitPreferChanged() 
		{
			IAlert alert;
			double y;
			foreach (ListViewItem item in this.AlertListView.Items) {
				if (!item.SubItems[2].Text.Equals("")) {
					// Found through the row's ID text, which relies on every row having a manager
					// entry.
					alert = (IAlert)theAlertManager.GetInstance()[item.SubItems[0].Text];
					if (!alert.Threshold.Equals(Double.NaN)) {
						SensorInfo sensor = (SensorInfo)GarveZa.lib.theSensorTable.Instance[item.SubItems[2].Text];
						
						// Converted sensors are shown in the user's engineering units, with their
						// preferred unit name.
						if (!(sensor.m_convert.ConvertTo() == Constants.ConvertType.ConvertToRaw)) {
					
							y = sensor.m_convert.ConvertEng(alert.Threshold);
							// The all-'#' format prints nothing for zero, so zero is written out
							// explicitly. Example: 1234567.891 is shown as "1,234,567.89".
							if( y == 0)
								item.SubItems[4].Text = "0.00";
							else
								item.SubItems[4].Text = (y).ToString("###,###,###.##");
							string unit = Units.GetName(item.SubItems[2].Text);
							item.SubItems[5].Text = unit;
						} else {
							UnitType voltType, tempType, speedType, pressType, photocType, magnetometerType, humidityType, echo20Type, echo10Type, accelType, lightType;
							voltType = Units.VoltageType; tempType = Units.TempType; speedType = Units.SpeedType; pressType = Units.PressType;
							photocType = Units.PhotoCType; magnetometerType = Units.MagnetometerType; humidityType = Units.HumidityType; echo20Type = Units.Echo20Type;
							echo10Type = Units.Echo10Type; accelType = Units.AccelType; lightType = Units.LightType;
							Units.VoltageType = UnitType.ALL_STD; Units.TempType = UnitType.ALL_STD; Units.SpeedType = UnitType.ALL_STD;
							Units.PressType = UnitType.ALL_STD; Units.PhotoCType = UnitType.ALL_STD; Units.MagnetometerType = UnitType.ALL_STD;
							Units.HumidityType = UnitType.ALL_STD; Units.Echo20Type = UnitType.ALL_STD; Units.Echo10Type = UnitType.ALL_STD;
							Units.AccelType = UnitType.ALL_STD; Units.LightType  = UnitType.ALL_STD;
							// Raw sensors get the unit name read under ALL_STD, and the
							// preferences are restored right after, as in Alert2Item.
							string unit = Units.GetName(item.SubItems[2].Text);
							Units.VoltageType = voltType; Units.TempType = tempType; Units.SpeedType = speedType; Units.PressType = pressType;
							Units.PhotoCType = photocType; Units.MagnetometerType = magnetometerType; Units.HumidityType = humidityType; Units.Echo20Type = echo20Type;
							Units.Echo10Type = echo10Type; Units.AccelType = accelType; Units.LightType = lightType;
							
							item.SubItems[5].Text = unit;
							y = alert.Threshold;
							// The stored value is printed unconverted: 12.5 shows as "12.5" and
							// 0.5 as ".5", since the format forces no leading digit.
							if( y == 0)
								item.SubItems[4].Text = "0.00";
							else
								item.SubItems[4].Text = (y).ToString("###,###,###.##");
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the first row whose Alert ID matches, or null if none does.
		/// </summary>
		public ListViewItem GetItem(string key) 
		{
			ListViewItem item = null;
			foreach (ListViewItem aitem in AlertListView.Items) 
			{
				if (aitem.SubItems[0].Text.Equals(key))
				{
					item = aitem;
					break;
				}
			}
			return item;
		}

		private void FormAlerts_Activated(object sender, System.EventArgs e)
		{
		
		}
	}
}
