/*
 * Edits three static settings of MoteMapXSM through number boxes. The values are read from those
 * statics when the dialog is built. Only OK writes them back, together with setting b_Redraw to
 * true; Cancel leaves them untouched.
 */
using System;
using System.Windows.Forms;

namespace GarveZa.Plugin.Topology
{
	/// <summary>
	/// Properties of the motion sensor (MSP) display of the map: how large the detection pies
	/// are, how long a detection is shown and how the quadrants are turned. OK sets them on
	/// MoteMapXSM.
	/// </summary>
	public class FormXSMProperties : System.Windows.Forms.Form
	{
		private System.Windows.Forms.NumericUpDown numRadius;
		private System.Windows.Forms.NumericUpDown numTimeout;
		private System.Windows.Forms.NumericUpDown numOrient;

		public FormXSMProperties()
		{
			// The statics are read once, here, so the boxes show the values from when the dialog
			// was made, not from when it is shown.
			this.numRadius = AddNumber("Detection radius:", 0, 0, 1000, MoteMapXSM.m_detect_radius);
			this.numTimeout = AddNumber("Detection timeout (s):", 1, 0, 3600, MoteMapXSM.m_detect_timeout);
			// The orientation runs from 0 to 3 quarter turns; for example, 2 is 180 degrees.
			this.numOrient = AddNumber("Quadrant orientation (x 90 deg):", 2, 0, 3, MoteMapXSM.m_quad_orient);
			System.Windows.Forms.Button btnOK = new System.Windows.Forms.Button();
			System.Windows.Forms.Button btnCancel = new System.Windows.Forms.Button();
			btnOK.Location = new System.Drawing.Point(104, 92);
			btnOK.Text = "OK";
			btnOK.Click += new System.EventHandler(this.btnOK_Click);
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(186, 92);
			btnCancel.Text = "Cancel";
			this.Controls.Add(btnOK);
			this.Controls.Add(btnCancel);
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
			this.ClientSize = new System.Drawing.Size(270, 124);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MSP Properties";
		}

		private System.Windows.Forms.NumericUpDown AddNumber(string caption, int row, int min, int max, int value)
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.Text = caption;
			label.Location = new System.Drawing.Point(8, 14 + row * 26);
			label.Size = new System.Drawing.Size(180, 20);
			System.Windows.Forms.NumericUpDown number = new System.Windows.Forms.NumericUpDown();
			number.Location = new System.Drawing.Point(190, 12 + row * 26);
			number.Size = new System.Drawing.Size(70, 20);
			number.Minimum = min;
			number.Maximum = max;
			// The value is clamped because NumericUpDown.Value throws outside Minimum to Maximum.
			// For example, a stored radius of 5000 shows as 1000.
			number.Value = Math.Max(min, Math.Min(max, value));
			this.Controls.Add(label);
			this.Controls.Add(number);
			return number;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			MoteMapXSM.m_detect_radius = (int)numRadius.Value;
			MoteMapXSM.m_detect_timeout = (int)numTimeout.Value;
			MoteMapXSM.m_quad_orient = (int)numOrient.Value;
			MoteMapXSM.b_Redraw = true;
			this.DialogResult = DialogResult.OK;
		}
	}
}
