/*
 * Draws motion-detection pies around motes on the topology map when the MSP410 table is selected,
 * and tints motes by how recently they reported. DrawMoteHook calls DrawMoteDetect before the base
 * drawing. DrawMoteDetect reads the mote's row and parses the binary quad string into a bit mask.
 * If the row's Time is within m_detect_timeout seconds, it fills the pies when
 * QuadDetectValidNeighbor finds another detecting mote nearby, and only outlines them otherwise.
 * Ages are measured against the clock in live mode and against MVTime.EndTime otherwise. Settings,
 * pen, brush and timer are static and shared by every instance.
 */
using System;
using System.Drawing;
using System.Data;
using System.Timers;
using GarveZa.lib;

namespace GarveZa.Plugin.Topology
{
	/// <summary>
	/// Summary description for MoteMapXSM.
	/// </summary>
	public class MoteMapXSM : MoteMapIsoBar
	{
		/// <summary>
		/// Map units, scaled to pixels below to give the side of the pie bounding box.
		/// </summary>
		public static int m_detect_radius = 200;
		public static int m_detect_timeout = 4; // in seconds
		/// <summary>
		/// Quarter turns, each rotating every pie by 90 degrees clockwise.
		/// </summary>
		public static int m_quad_orient = 0;

		private static System.Drawing.Brush m_detect_color = Brushes.Orange;	
		private static Pen m_detect_pen = (Pen)Pens.Orange.Clone();

		// flag to determine if a redraw is needed
		public static bool b_Redraw = false;
		public static bool b_timedraw = false;

		public static System.Timers.Timer timertemp = new System.Timers.Timer( 10000); // 10 sec
	
		public MoteMapXSM()
		{
			// The pen is static, so this width applies to every instance.
			m_detect_pen.Width = 5;
			timertemp.Elapsed += new ElapsedEventHandler(timertemp_Tick);
		}

		// draw the pie in the right orientation
		public void DrawMoteQuadFalse(Graphics g, MoteInfo moteInfo,ushort quad)
		{
			float scale = m_scaleNodeX > m_scaleNodeY ? m_scaleNodeX : m_scaleNodeY;
			// Box side is the radius times m_scaleX and the larger node scale, e.g. 200*1*0.5
			// gives a 100 pixel box centred on the mote.
			float detect_x = m_detect_radius*m_scaleX*scale;
			float detect_y = detect_x;
			float midX = moteInfo.m_x*m_scaleX*m_scaleNodeX;
			float midY = moteInfo.m_y*m_scaleY*m_scaleNodeY;

			// Bit 0x10 suppresses every pie, whatever other bits are set.
			if((quad&(0x10))>0) // master 1
				return;
			// With m_quad_orient 0, pie 1 starts at 225 degrees and sweeps 90, the quarter centred
			// on 270, which GDI+ draws upward since its angles run clockwise from the x axis; pies
			// 2, 3 and 4 then face left, down and right.
			if((quad&(0x1))>0) // pie 1
				g.DrawPie(m_detect_pen,midX-detect_x/2,midY-detect_y/2,detect_x,detect_y,
					90*(m_quad_orient+3) - 45,90);
			if((quad&(0x2))>0) // pie 2
				g.DrawPie(m_detect_pen,midX-detect_x/2,midY-detect_y/2,detect_x,detect_y,
					90*(m_quad_orient+2) - 45,90);
			if((quad&(0x4))>0) // pie 3
				g.DrawPie(m_detect_pen,midX-detect_x/2,midY-detect_y/2,detect_x,detect_y,
					90*(m_quad_orient+1) - 45,90);
			if((quad&(0x8))>0) // pie 4
				g.DrawPie(m_detect_pen,midX-detect_x/2,midY-detect_y/2,detect_x,detect_y,
					90*(m_quad_orient) - 45,90);
		}
		
		// draw the pie in the right orientation
		public void DrawMoteQuadValid(Graphics g, MoteInfo moteInfo,ushort quad)
		{
			// Same geometry and bit rules as DrawMoteQuadFalse, but filled with the orange brush
			// instead of outlined.
			float scale = m_scaleNodeX > m_scaleNodeY ? m_scaleNodeX : m_scaleNodeY;
			float detect_x = m_detect_radius*m_scaleX*scale;
			float detect_y = detect_x;
			float midX = moteInfo.m_x*m_scaleX*m_scaleNodeX;
			float midY = moteInfo.m_y*m_scaleY*m_scaleNodeY;

			if((quad&(0x10))>0) // master 1
				return;
			if((quad&(0x1))>0) // pie 1
				g.FillPie(m_detect_color,midX-detect_x/2,midY-detect_y/2,detect_x,detect_y,
					90*(m_quad_orient+3) - 45,90);
			if((quad&(0x2))>0) // pie 2
				g.FillPie(m_detect_color,midX-detect_x/2,midY-detect_y/2,detect_x,detect_y,
					90*(m_quad_orient+2) - 45,90);
			if((quad&(0x4))>0) // pie 3
				g.FillPie(m_detect_color,midX-detect_x/2,midY-detect_y/2,detect_x,detect_y,
					90*(m_quad_orient+1) - 45,90);
			if((quad&(0x8))>0) // pie 4
				g.FillPie(m_detect_color,midX-detect_x/2,midY-detect_y/2,detect_x,detect_y,
					90*(m_quad_orient) - 45,90);
		}
		
		/// <summary>
		/// In historical mode the tick stops the shared timer; otherwise it only raises b_timedraw
		/// for other code to act on.
		/// </summary>
		private void timertemp_Tick(object sender, ElapsedEventArgs e)
		{
			if(MVTime.Mode == MVMode.HISTORICAL)
			{
				timertemp.Enabled = false;
				return;
			}
			b_timedraw = true;
		}

		// here is a hook to the parent that draws the detection pies around any node that detected motion
		public override void DrawMoteHook(Graphics g,MoteInfo moteInfo)
		{
			// Pies are drawn first, so the base drawing of the mote lands on top of them.
			DrawMoteDetect(g,moteInfo);
			base.DrawMoteHook (g,moteInfo);
		}

		// color the node differently if it has been triggered
		public override Brush DrawMoteGlow(ushort nodeid,string sensor)
		{
			// Gateway node 0 without a sensor is cyan, a mote without a row gray, a report older
			// than m_detect_timeout blue, and a recent one gets the base brush; any conversion
			// error also falls through to the base brush.
			if(MVTable.m_selectedTable == MVTableType.T_MSP410) 
			{
				try 
				{
					if(!m_gatewayHasSensor && nodeid == 0)
						return Brushes.Cyan;
					DataRow moteRow = GetMoteRow(nodeid);
					if(moteRow == null)
						return Brushes.Gray;
					Convert.ToUInt16(moteRow["pir"]);
					string quad = Convert.ToString(moteRow["quad"]);
				    Convert.ToUInt16(quad,2);
					DateTime dt = Convert.ToDateTime(moteRow["Time"]);
					TimeSpan span = 
						(MVTime.Mode == MVMode.LIVE) ? 
						DateTime.Now.Subtract(dt) : 
						MVTime.EndTime.Subtract(dt);
					if(span.TotalSeconds < m_detect_timeout)
						return base.DrawMoteGlow (nodeid,sensor);
					else
						return Brushes.Blue;
				}
				catch {};
			}	
			return base.DrawMoteGlow (nodeid,sensor);
		}
		

		// this means a quad can detect motion by its neighbors
		public bool QuadDetectValidNeighbor(MoteInfo moteInfo, Graphics g)
		{
			DataTable dt = MVData.NodeData;
			float scale = m_scaleNodeX > m_scaleNodeY ? m_scaleNodeX : m_scaleNodeY; // use the big one for the detection
			// Math.Sqrt(.25)*2 equals 1, so this half-width equals the pie box side used when
			// drawing.
			float detect_x = m_detect_radius*(float)Math.Sqrt(.25)*2*m_scaleX*scale;  
			float unitToPixelX = m_scaleX*m_scaleNodeX; 
			float unitToPixelY = m_scaleY*m_scaleNodeY;

			// Another mote counts when its quad mask is nonzero and its pixel position lies
			// strictly inside a square of half-width detect_x around this mote; the first match
			// returns true.
			foreach(DataRow row in dt.Rows)
			{
				// A row that fails to parse is logged and skipped rather than ending the search.
				try 
				{
					ushort nodeid = Convert.ToUInt16(row["Id"]);
					string quad = Convert.ToString(row["quad"]); 
					ushort quad_id = Convert.ToUInt16(quad,2);
					if((quad_id >0) && (nodeid != moteInfo.m_nodeid))
					{
						MoteInfo o_mote = (MoteInfo)theMoteTable.Instance[nodeid];
						if(((o_mote.m_x*unitToPixelX > moteInfo.m_x*unitToPixelX-detect_x) && 
							(o_mote.m_x*unitToPixelX < moteInfo.m_x*unitToPixelX+detect_x) && 
							(o_mote.m_y*unitToPixelY > moteInfo.m_y*unitToPixelY-detect_x) && 
							(o_mote.m_y*unitToPixelY < moteInfo.m_y*unitToPixelY+detect_x) ))
						{
							return true;
						}
					}
				}
				catch(Exception ex) {theErrorLog.Msg(ex);}
			}
			return false;
		}

		// function to draw the motion detect pies around a mote
		public void DrawMoteDetect(Graphics g,MoteInfo moteInfo)
		{
			if(MVTable.m_selectedTable != MVTableType.T_MSP410) 
				return;
			try 
			{
				ushort nodeid = moteInfo.m_nodeid;
				DataRow moteRow = GetMoteRow(nodeid);
				if(moteRow == null)
					return;
				Convert.ToUInt16(moteRow["pir"]);
				string quad = Convert.ToString(moteRow["quad"]);
				// The quad column holds a binary string, so "101" becomes 5 and selects pies 1 and
				// 3; a non-binary string throws and the empty catch skips all drawing.
				ushort quad_id = Convert.ToUInt16(quad,2);

				DateTime dt = Convert.ToDateTime(moteRow["Time"]);
				TimeSpan span = 
					(MVTime.Mode == MVMode.LIVE) ? 
					DateTime.Now.Subtract(dt) : 
					MVTime.EndTime.Subtract(dt);
				// Only recent reports with at least one quad bit draw anything.
				if((quad_id > 0) && (span.TotalSeconds < m_detect_timeout))
				{
					if(QuadDetectValidNeighbor(moteInfo,g))
					{
						DrawMoteQuadValid(g,moteInfo,quad_id);
					}
					else // draw outlines if false positive
					{
						DrawMoteQuadFalse(g,moteInfo,quad_id);
					}
				}
			}
			catch  {}
		}
	}
}
