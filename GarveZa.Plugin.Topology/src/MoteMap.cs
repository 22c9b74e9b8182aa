using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using GarveZa.lib;

namespace GarveZa.Plugin.Topology
{
	/// <summary>
	/// The map of the motes: a background picture stretched over a square of 1000 x 1000 map
	/// units, with every mote of theMoteTable at its position (MoteInfo.m_x, m_y). A mote can be
	/// dragged to a new place, which is stored in the database; a right click opens the mote's or
	/// the map's menu and a double click the mote's properties. Subclasses draw the map.
	/// </summary>
	public abstract class MoteMap : PictureBox
	{
		public const int k_mapSize = 1000;

		/// <summary>
		/// Minutes: a link whose mote sent nothing for longer before the end of the view is drawn
		/// as lost.
		/// </summary>
		public static int m_lastPacket = 5;

		public Label m_label;
		public ContextMenu m_menuMap;
		public ContextMenu m_menuMote;
		public FormMoteProperties m_moteProps;

		/// <summary>
		/// Pixels per map unit of the control; m_scaleNodeX/Y turn map units into units of the
		/// picture, which is held at the map's own size, so they stay 1.
		/// </summary>
		public float m_scaleX = 1;
		public float m_scaleY = 1;
		public float m_scaleNodeX = 1;
		public float m_scaleNodeY = 1;

		/// <summary>
		/// Where the mouse was last pressed, in pixels, and the mote it pressed or last chose.
		/// </summary>
		public int m_mouseX;
		public int m_mouseY;
		public ushort m_activeNode;

		public string m_motemapSensor = "(none)";
		public string m_bitmap;
		public Image m_image;

		public Brush m_glow_color = Brushes.LightGray;
		public Brush m_node_color = Brushes.White;
		public Brush m_text_color = Brushes.Black;
		public Font m_node_font = new Font("Arial", 8, FontStyle.Bold);

		private Pen m_link_pen = new Pen(Color.Blue, 2);
		private Pen m_lost_pen = new Pen(Color.DarkGray, 1);
		private MoteInfo m_drag;
		private bool m_moved;

		public MoteMap()
		{
			m_lost_pen.DashStyle = DashStyle.Dash;
		}

		public abstract void Draw(Graphics g);

		public abstract void DrawMote(Graphics g, MoteInfo moteInfo);

		public abstract Brush DrawMoteGlow(ushort nodeid, string sensor);

		/// <summary>
		/// Called before a mote is drawn, to draw what lies under it.
		/// </summary>
		public virtual void DrawMoteHook(Graphics g, MoteInfo moteInfo)
		{
		}

		/// <summary>
		/// The picture file of the background; null or empty takes the default bitmap.
		/// A file that cannot be read throws and leaves the map as it was.
		/// </summary>
		public string MapFile
		{
			get { return m_bitmap; }
			set
			{
				Image img = (value == null || value == "") ? this.BackgroundImage : Image.FromFile(value);
				m_image = (img == null) ? null : new Bitmap(img, k_mapSize, k_mapSize);
				if (img != this.BackgroundImage)
					img.Dispose();
				m_bitmap = value;
				Invalidate();
			}
		}

		public void MotemapSensor(string sensor)
		{
			m_motemapSensor = sensor;
			Invalidate();
		}

		/// <summary>
		/// The mote's row of the readings shown (MVData.NodeData), or null.
		/// </summary>
		public DataRow GetMoteRow(ushort nodeid)
		{
			DataTable table = MVData.NodeData;
			if (table == null)
				return null;
			foreach (DataRow row in table.Rows)
			{
				if (row["Id"].ToString() == nodeid.ToString())
					return row;
			}
			return null;
		}

		public Pen GetLinkColor(MoteInfo mote)
		{
			if (MVTime.EndTime.Subtract(Convert.ToDateTime(mote.m_time)).TotalMinutes <= m_lastPacket)
				return m_link_pen;
			return m_lost_pen;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			SetScale();
			Draw(e.Graphics);
		}

		private void SetScale()
		{
			m_scaleX = ClientSize.Width / (float)k_mapSize;
			m_scaleY = ClientSize.Height / (float)k_mapSize;
		}

		/// <summary>
		/// Draws the map as it is on screen into the rectangle x, y, width, height of g.
		/// </summary>
		public void OutPut(Graphics g, int x, int y, int width, int height)
		{
			SetScale();
			GraphicsState state = g.Save();
			g.TranslateTransform(x, y);
			g.ScaleTransform(width / (float)ClientSize.Width, height / (float)ClientSize.Height);
			g.SetClip(ClientRectangle);
			Draw(g);
			g.Restore(state);
		}

		/// <summary>
		/// Prints the map in its screen proportions, as large as the margins allow, on one page.
		/// </summary>
		public bool PrintPage(PrintPageEventArgs e)
		{
			Rectangle r = e.MarginBounds;
			float f = Math.Min(r.Width / (float)ClientSize.Width, r.Height / (float)ClientSize.Height);
			OutPut(e.Graphics, r.X, r.Y, (int)(ClientSize.Width * f), (int)(ClientSize.Height * f));
			return false;
		}

		/// <summary>
		/// The mote whose glow holds the point (pixels), the one drawn last if several do.
		/// </summary>
		public MoteInfo MoteAt(int x, int y)
		{
			float scale = m_scaleNodeX > m_scaleNodeY ? m_scaleNodeX : m_scaleNodeY;
			float radius = Math.Max(20 * m_scaleX * scale, 5);
			MoteInfo found = null;
			foreach (MoteInfo m in theMoteTable.Instance.Values)
			{
				float dx = x - m.m_x * m_scaleX * m_scaleNodeX;
				float dy = y - m.m_y * m_scaleY * m_scaleNodeY;
				if (dx * dx + dy * dy <= radius * radius)
					found = m;
			}
			return found;
		}

		private void ShowInfo(MoteInfo mote)
		{
			if (m_label == null)
				return;
			string text = "Node: " + mote.m_nodeid + "\nName: " + mote.m_name
				+ "\nParent: " + (mote.m_parent == MoteInfo.MF_NO_PARENT ? "none" : mote.m_parent.ToString())
				+ "\nPosition: " + mote.m_x + ", " + mote.m_y
				+ "\nLast packet: " + mote.m_time;
			DataRow row = GetMoteRow(mote.m_nodeid);
			if (row != null && row.Table.Columns.Contains(m_motemapSensor))
				text += "\n" + m_motemapSensor + ": " + row[m_motemapSensor];
			m_label.Text = text;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			m_mouseX = e.X;
			m_mouseY = e.Y;
			MoteInfo mote = MoteAt(e.X, e.Y);
			if (mote != null)
			{
				m_activeNode = mote.m_nodeid;
				ShowInfo(mote);
			}
			m_drag = (e.Button == MouseButtons.Left) ? mote : null;
			m_moved = false;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (m_drag == null)
				return;
			m_drag.m_x = (int)(e.X / (m_scaleX * m_scaleNodeX));
			m_drag.m_y = (int)(e.Y / (m_scaleY * m_scaleNodeY));
			m_moved = true;
			Invalidate();
		}

		/// <summary>
		/// Ends a drag, storing the positions of the motes; a right click opens the menu of the
		/// mote pressed, or of the map.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (m_drag != null && m_moved)
			{
				m_drag.m_flags |= MoteFlags.MF_DIRTY;
				theOdbcManager.Instance.SaveMotePositions();
				ShowInfo(m_drag);
				MoteMapXSM.b_Redraw = true;
				Invalidate();
			}
			m_drag = null;
			if (e.Button == MouseButtons.Right)
			{
				ContextMenu menu = (MoteAt(m_mouseX, m_mouseY) != null) ? m_menuMote : m_menuMap;
				if (menu != null)
					menu.Show(this, new Point(e.X, e.Y));
			}
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			MoteInfo mote = MoteAt(m_mouseX, m_mouseY);
			if (mote != null && m_moteProps != null)
			{
				m_moteProps.Initialize(mote);
				Invalidate();
			}
		}
	}
}
