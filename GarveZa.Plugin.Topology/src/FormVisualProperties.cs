/*
 * Builds a fixed-size dialog of eighteen rows, one control per row, and moves the map's drawing
 * settings between the public m_ fields and those controls. The constructor lays out the rows and
 * wires the handlers. Load runs when the form is shown; it fills the sensor list and then copies
 * the fields into the controls. Choosing a sensor looks up that sensor's colour range in the
 * configuration by reflection. OK checks that range, writes it into the configuration and the
 * sensor's table entry, then copies every control back into the fields. The font button writes its
 * fields at once, so Cancel keeps only the other fields unchanged.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GarveZa.lib;

namespace GarveZa.Plugin.Topology
{
	/// <summary>
	/// How the map is drawn: the sensor, the mote and iso-bar styles, links, scale bar, logo,
	/// the iso-bar's radius around the motes, the sensor text's font and bar colours, the link
	/// decay, and the colour range of the chosen sensor. The caller fills the m_ fields before
	/// ShowDialog; OK writes the controls back into them and the range into the configuration.
	/// </summary>
	public class FormVisualProperties : System.Windows.Forms.Form
	{
		public int m_motemapSensorIndex;
		public string m_motemapSensorName;
		/// <summary>
		/// Style numbers run from 1 to 3 after OK. Load clamps any stored value into that range.
		/// </summary>
		public int m_drawMotestyle;
		public int m_drawIsobarstyle;
		public bool m_drawLink;
		public bool m_drawScalebar;
		public bool m_drawLogo;
		public int m_moteRadius;
		public bool m_gatewayHasSensor;
		public bool m_drawSensorInfo;
		public int m_lastPacket;
		/// <summary>
		/// Colours are kept as ARGB integers: Load turns them back with Color.FromArgb, and OK
		/// stores Color.ToArgb of each button's BackColor.
		/// </summary>
		public int m_colorOfFont;
		/// <summary>
		/// This must be positive before the font button is pressed, because the Font constructor
		/// rejects a size of zero or less.
		/// </summary>
		public float m_sizeOfFont;
		public string m_nameOfFont;
		public int m_maxOfColor;
		public int m_minOfColor;
		public string m_textLogo1;
		public string m_textLogo2;

		public ChartComboBox ComboBoxSensorSelect = new ChartComboBox();
		public TextBox textDecay = new TextBox();
		public CheckBox CheckBoxDrawLinks = new CheckBox();
		public CheckBox CheckBoxGWHasSensor = new CheckBox();
		public CheckBox CheckSensorInfo = new CheckBox();
		public TextBox textBoxLogo1 = new TextBox();
		public TextBox textBoxLogo2 = new TextBox();
		private ComboBox comboMoteStyle = new ComboBox();
		private ComboBox comboIsobarStyle = new ComboBox();
		private CheckBox checkScalebar = new CheckBox();
		private CheckBox checkLogo = new CheckBox();
		private NumericUpDown numRadius = new NumericUpDown();
		private TextBox textMax = new TextBox();
		private TextBox textMin = new TextBox();
		private Button buttonFont = new Button();
		private Button buttonFontColor = new Button();
		private Button buttonMaxColor = new Button();
		private Button buttonMinColor = new Button();
		private ConfigInfoPluginGuiMoteMap m_config;

		public FormVisualProperties(ref ConfigInfoPluginGuiMoteMap config)
		{
			m_config = config;
			comboMoteStyle.DropDownStyle = comboIsobarStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBoxSensorSelect.DropDownStyle = ComboBoxStyle.DropDownList;
			// Item i stands for style i + 1: 2 and 3 are the styles the map draws.
			comboMoteStyle.Items.AddRange(new object[] { "None", "Dot", "Glow with id" });
			comboIsobarStyle.Items.AddRange(new object[] { "None", "Plane", "3D" });
			// Minimum stays at its default of 0, so the radius runs from 0 to 10.
			numRadius.Maximum = 10;
			// Row r sits at y = 10 + 26 * r, so rows 0 to 17 fill the form from the top; the row
			// numbers must stay unique.
			Add("Sensor:", ComboBoxSensorSelect, 0);
			Add("Colour range max:", textMax, 1);
			Add("Colour range min:", textMin, 2);
			Add("Node style:", comboMoteStyle, 3);
			Add("Iso-bar style:", comboIsobarStyle, 4);
			Add("Iso-bar radius (10 = all):", numRadius, 5);
			Add("Link decay (minutes):", textDecay, 6);
			Add("Logo text 1:", textBoxLogo1, 7);
			Add("Logo text 2:", textBoxLogo2, 8);
			Add("Draw links", CheckBoxDrawLinks, 9);
			Add("Gateway has sensor", CheckBoxGWHasSensor, 10);
			Add("Show sensor info", CheckSensorInfo, 11);
			Add("Draw scale bar", checkScalebar, 12);
			Add("Draw logo", checkLogo, 13);
			Add("Font...", buttonFont, 14);
			Add("Font colour...", buttonFontColor, 15);
			Add("Bar max colour...", buttonMaxColor, 16);
			Add("Bar min colour...", buttonMinColor, 17);
			buttonFont.Click += new EventHandler(this.buttonFont_Click);
			buttonFontColor.Click += new EventHandler(this.buttonColor_Click);
			buttonMaxColor.Click += new EventHandler(this.buttonColor_Click);
			buttonMinColor.Click += new EventHandler(this.buttonColor_Click);
			ComboBoxSensorSelect.SelectedIndexChanged += new EventHandler(this.ComboBoxSensorSelect_SelectedIndexChanged);

			Button btnOK = new Button();
			Button btnCancel = new Button();
			// The buttons sit below the last row, at 18 * 26 + 16 = 484 px. The client height of
			// 18 * 26 + 50 = 518 px leaves room for them.
			btnOK.Location = new Point(150, 18 * 26 + 16);
			btnOK.Text = "OK";
			btnOK.Click += new EventHandler(this.btnOK_Click);
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(232, 18 * 26 + 16);
			btnCancel.Text = "Cancel";
			this.Controls.Add(btnOK);
			this.Controls.Add(btnCancel);
			// Enter runs btnOK_Click, which sets DialogResult only when the range is valid. Cancel
			// closes through its fixed DialogResult.
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
			this.ClientSize = new Size(330, 18 * 26 + 50);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Visualization Properties";
			// The fields are copied in Load, not here, so the caller can fill them between
			// construction and ShowDialog.
			this.Load += new EventHandler(this.FormVisualProperties_Load);
		}

		/// <summary>
		/// A check box or button carries the caption itself; other controls get a label.
		/// </summary>
		private void Add(string caption, Control control, int row)
		{
			if (control is CheckBox || control is Button)
			{
				control.Text = caption;
				control.Location = new Point(8, 10 + row * 26);
				control.Size = new Size(200, 22);
			}
			else
			{
				Label label = new Label();
				label.Text = caption;
				// The label sits 2 px lower than its control so their texts line up. It ends
				// before x 160, where the control starts.
				label.Location = new Point(8, 14 + row * 26);
				label.Size = new Size(150, 20);
				this.Controls.Add(label);
				control.Location = new Point(160, 12 + row * 26);
				control.Size = new Size(160, 20);
			}
			this.Controls.Add(control);
		}

		private void FormVisualProperties_Load(object sender, EventArgs e)
		{
			// The list is filled before the saved index is checked against its item count.
			ComboBoxSensorSelect.Initialize();
			// Setting the index raises SelectedIndexChanged, which fills the range boxes. An
			// out-of-range index leaves no selection, and the range boxes stay empty.
			if (m_motemapSensorIndex >= 0 && m_motemapSensorIndex < ComboBoxSensorSelect.Items.Count)
				ComboBoxSensorSelect.SelectedIndex = m_motemapSensorIndex;
			// For example, a stored 3 selects item 2, and a stored 0 or less selects item 0.
			comboMoteStyle.SelectedIndex = Math.Max(0, Math.Min(2, m_drawMotestyle - 1));
			comboIsobarStyle.SelectedIndex = Math.Max(0, Math.Min(2, m_drawIsobarstyle - 1));
			// The value is clamped because NumericUpDown.Value throws when set outside Minimum to
			// Maximum.
			numRadius.Value = Math.Max(0, Math.Min(10, m_moteRadius));
			textDecay.Text = m_lastPacket.ToString();
			textBoxLogo1.Text = m_textLogo1;
			textBoxLogo2.Text = m_textLogo2;
			CheckBoxDrawLinks.Checked = m_drawLink;
			CheckBoxGWHasSensor.Checked = m_gatewayHasSensor;
			CheckSensorInfo.Checked = m_drawSensorInfo;
			checkScalebar.Checked = m_drawScalebar;
			checkLogo.Checked = m_drawLogo;
			SetColor(buttonFontColor, Color.FromArgb(m_colorOfFont));
			SetColor(buttonMaxColor, Color.FromArgb(m_maxOfColor));
			SetColor(buttonMinColor, Color.FromArgb(m_minOfColor));
		}

		/// <summary>
		/// The configuration's field of the sensor's colour range (end "_maxColor" or
		/// "_minColor"), named as MoteMapGui reads it, or null for a sensor without a range.
		/// </summary>
		private FieldInfo RangeField(string sensor, string end)
		{
			// The name is built from the sensor name, and the switch below can override it. For
			// example, "adc3" becomes "voltage", giving "voltage_maxColor", and "lightc" becomes
			// "LightC". Names that match no rule are used unchanged.
			string name = sensor;
			if (sensor.StartsWith("adc") || sensor.StartsWith("p_adc"))
				name = "voltage";
			else if (sensor.EndsWith("_reading"))
				name = "ch_reading";
			switch (sensor)
			{
				case "lightc": name = "LightC"; break;
				case "prtemp": name = "temp_pr"; break;
				case "press": name = "pressure"; break;
				case "path_cost": name = "pathcost"; break;
				case "parent_rssi": name = "parentrssi"; break;
				case "quality_tx": case "quality_rx": case "forwarded": case "dropped": case "retries": case "health_pkts":
					name = "healthrate"; break;
			}
			// Type.GetField(string) finds only public fields and returns null when there is none,
			// which marks a sensor without a range.
			return typeof(ConfigInfoPluginGuiMoteMap).GetField(name + end);
		}

		private void ComboBoxSensorSelect_SelectedIndexChanged(object sender, EventArgs e)
		{
			FieldInfo max = RangeField(ComboBoxSensorSelect.Text, "_maxColor");
			FieldInfo min = RangeField(ComboBoxSensorSelect.Text, "_minColor");
			// Both boxes are enabled or disabled by the max field alone.
			textMax.Enabled = textMin.Enabled = (max != null);
			textMax.Text = (max == null) ? "" : max.GetValue(m_config).ToString();
			textMin.Text = (min == null) ? "" : min.GetValue(m_config).ToString();
		}

		private void buttonFont_Click(object sender, EventArgs e)
		{
			FontDialog fd = new FontDialog();
			fd.Font = new Font(m_nameOfFont, m_sizeOfFont);
			if (fd.ShowDialog() == DialogResult.OK)
			{
				m_nameOfFont = fd.Font.Name;
				m_sizeOfFont = fd.Font.Size;
			}
		}

		private void buttonColor_Click(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			FormColorSelector fm = new FormColorSelector();
			// This strips the trailing dots from the caption, so "Bar max colour..." becomes the
			// title "Bar max colour".
			fm.Text = button.Text.TrimEnd('.');
			// The button's BackColor is the only store of the colour until OK, so the picker
			// starts from it.
			fm.guiColorSelect1.Color = button.BackColor;
			if (fm.ShowDialog() == DialogResult.OK)
				SetColor(button, fm.guiColorSelect1.Color);
		}

		/// <summary>
		/// A colour button shows its colour, with its caption in black or white to stay readable.
		/// </summary>
		private void SetColor(Button button, Color color)
		{
			button.BackColor = color;
			// GetBrightness is the HSL lightness from 0 to 1. Pure blue gives 0.5, which is not
			// below 0.5, so its caption is black; darker colours get white.
			button.ForeColor = (color.GetBrightness() < 0.5f) ? Color.White : Color.Black;
		}

		/// <summary>
		/// A range that is not a number is refused and the dialog stays open.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			FieldInfo max = RangeField(ComboBoxSensorSelect.Text, "_maxColor");
			if (max != null)
			{
				double maxValue, minValue;
				// Both numbers are parsed before either is written, so a bad min never leaves a
				// new max stored alone.
				if (!double.TryParse(textMax.Text, out maxValue) || !double.TryParse(textMin.Text, out minValue))
				{
					MessageBox.Show(this, "The colour range must be numbers.", this.Text);
					return;
				}
				max.SetValue(m_config, maxValue);
				RangeField(ComboBoxSensorSelect.Text, "_minColor").SetValue(m_config, minValue);
				// The same range is also copied into the sensor's SensorInfo, if the table returns
				// one for this name.
				SensorInfo info = (SensorInfo)theSensorTable.Instance[ComboBoxSensorSelect.Text];
				if (info != null)
				{
					info.m_maxValue = maxValue;
					info.m_minValue = minValue;
				}
			}
			m_motemapSensorIndex = ComboBoxSensorSelect.SelectedIndex;
			m_motemapSensorName = ComboBoxSensorSelect.Text;
			// The index is shifted back by one, so item 0 is stored as style 1.
			m_drawMotestyle = comboMoteStyle.SelectedIndex + 1;
			m_drawIsobarstyle = comboIsobarStyle.SelectedIndex + 1;
			m_moteRadius = (int)numRadius.Value;
			m_drawLink = CheckBoxDrawLinks.Checked;
			m_gatewayHasSensor = CheckBoxGWHasSensor.Checked;
			m_drawSensorInfo = CheckSensorInfo.Checked;
			m_drawScalebar = checkScalebar.Checked;
			m_drawLogo = checkLogo.Checked;
			m_textLogo1 = textBoxLogo1.Text;
			m_textLogo2 = textBoxLogo2.Text;
			m_colorOfFont = buttonFontColor.BackColor.ToArgb();
			m_maxOfColor = buttonMaxColor.BackColor.ToArgb();
			m_minOfColor = buttonMinColor.BackColor.ToArgb();
			// Setting DialogResult closes the modal dialog with OK.
			this.DialogResult = DialogResult.OK;
		}
	}
}
