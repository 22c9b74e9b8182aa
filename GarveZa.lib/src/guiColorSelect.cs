/*
 * Builds three 0..255 sliders for red, green and blue, with a sample panel beside them. Any slider
 * change repaints the sample, and the Color property reads the sample back or moves the sliders to
 * a given colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveZa.lib
{
	/// <summary>
	/// Chooses a colour with a slider for each of red, green and blue, beside a sample of the
	/// colour; Color holds the choice.
	/// </summary>
	public class guiColorSelect : System.Windows.Forms.UserControl
	{
		private TrackBar[] m_bars = new TrackBar[3];
		private Panel m_sample = new Panel();

		public guiColorSelect()
		{
			string[] names = { "Red", "Green", "Blue" };
			for (int i = 0; i < 3; i++)
			{
				Label label = new Label();
				label.Text = names[i];
				label.Location = new Point(8, 20 + i * 50);
				label.Size = new Size(50, 20);
				m_bars[i] = new TrackBar();
				m_bars[i].Maximum = 255;
				m_bars[i].TickFrequency = 16;
				m_bars[i].Location = new Point(60, 12 + i * 50);
				m_bars[i].Size = new Size(200, 45);
				m_bars[i].ValueChanged += new EventHandler(this.bar_ValueChanged);
				this.Controls.Add(label);
				this.Controls.Add(m_bars[i]);
			}
			m_sample.BorderStyle = BorderStyle.FixedSingle;
			m_sample.Location = new Point(276, 16);
			m_sample.Size = new Size(100, 130);
			m_sample.BackColor = Color.Black;
			this.Controls.Add(m_sample);
		}

		public Color Color
		{
			get { return m_sample.BackColor; }
			set
			{
				m_bars[0].Value = value.R;
				m_bars[1].Value = value.G;
				m_bars[2].Value = value.B;
				// Alpha is dropped, so reading Color back after setting a translucent colour gives
				// alpha 255. This line also repaints the sample when all three sliders already
				// hold these values, because then no ValueChanged fires.
				m_sample.BackColor = Color.FromArgb(value.R, value.G, value.B);
			}
		}

		private void bar_ValueChanged(object sender, EventArgs e)
		{
			m_sample.BackColor = Color.FromArgb(m_bars[0].Value, m_bars[1].Value, m_bars[2].Value);
		}
	}
}
