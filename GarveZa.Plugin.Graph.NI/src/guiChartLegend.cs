/*
 * Shows a legend of plotted motes and renders it into bitmaps for export or printing. BuildLegend
 * clears the legend and a hidden scatter graph. For each mote in the shared mote table that is
 * flagged for plotting, it adds a scatter plot in the mote's color to that graph and a legend item
 * pointing at the plot. Each OutputBitmap overload draws the current legend into a new bitmap that
 * the caller must dispose.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Printing;

using GarveZa.lib;

namespace GarveZa.Plugin.Graph.NI
{
	public class guiChartLegend : System.Windows.Forms.UserControl
	{
		private NationalInstruments.UI.WindowsForms.Legend m_legend;
		private NationalInstruments.UI.WindowsForms.ScatterGraph m_emptyChart;

		private System.ComponentModel.Container components = null;

		public guiChartLegend()
		{
			InitializeComponent();

			// This graph is not added to the control's Controls. It only holds the plots that the
			// legend items use as sources.
			m_emptyChart = new NationalInstruments.UI.WindowsForms.ScatterGraph();
			m_emptyChart.PlotAreaColor = Color.White;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_legend = new NationalInstruments.UI.WindowsForms.Legend();
			((System.ComponentModel.ISupportInitialize)(this.m_legend)).BeginInit();
			this.SuspendLayout();
			// 
			// m_legend
			// 
			this.m_legend.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_legend.ItemSize = new System.Drawing.Size(16, 16);
			this.m_legend.Location = new System.Drawing.Point(0, 0);
			this.m_legend.Name = "m_legend";
			this.m_legend.Size = new System.Drawing.Size(40, 232);
			this.m_legend.TabIndex = 0;
			// 
			// guiChartLegend
			// 
			this.Controls.Add(this.m_legend);
			this.Name = "guiChartLegend";
			this.Size = new System.Drawing.Size(40, 232);
			((System.ComponentModel.ISupportInitialize)(this.m_legend)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public Bitmap OutputBitmap( Graphics g1, int width, int height )
		{
			// The bitmap takes the legend's current on-screen size, replacing the width and height
			// that were passed in.
			width = m_legend.Width;
			height = m_legend.Height;

			Bitmap b1 = new Bitmap( width, height, PixelFormat.Format32bppPArgb );
			Rectangle destRect = new Rectangle( 0,0,width,height );
			using( Graphics g2 = Graphics.FromImage(b1) ) 
			{
				m_legend.Draw( new NationalInstruments.UI.ComponentDrawArgs( g2, destRect ) );
			}

			return b1;
		}

		public Bitmap OutputBitmap( PrintPageEventArgs e )
		{
			int width = e.MarginBounds.Width;
			// The legend is drawn into a strip as wide as the printable area and a twentieth of
			// its height. For example, a margin height of 1000 gives a 50-pixel strip.
			int height = e.MarginBounds.Height / 20;
			Bitmap b1 = new Bitmap( width, height, PixelFormat.Format32bppPArgb );
			Rectangle destRect = new Rectangle( 0,0,width,height );
			Graphics g1 = Graphics.FromImage(b1);
			try
			{
				this.m_legend.Draw( new NationalInstruments.UI.ComponentDrawArgs( g1, destRect ) );
			}
			finally
			{
				if( g1 != null )
					g1.Dispose();
			}
			return b1;
		}

		public void BuildLegend()
		{
			try
			{
				// Both are cleared so that a rebuild drops items for motes that are no longer
				// flagged.
				m_legend.Items.Clear();
				m_emptyChart.Plots.Clear();

				MoteTable mt = theMoteTable.Instance;
				foreach( MoteInfo mi in mt.Values )
				{
					// Only motes flagged MF_PLOT get an item.
					if( ( mi.m_flags & MoteFlags.MF_PLOT ) > 0 )
					{

						NationalInstruments.UI.LegendItem li = new NationalInstruments.UI.LegendItem();
						li.Text = mi.m_nodeid.ToString();

						NationalInstruments.UI.ScatterPlot sp = new NationalInstruments.UI.ScatterPlot();
						this.m_emptyChart.Plots.Add( sp );
						sp.LineWidth = 5;
						sp.LineColor = mi.m_color;
						sp.PointColor = mi.m_color;
						sp.PointStyle = NationalInstruments.UI.PointStyle.SolidCircle;

						// The legend item draws its swatch from this plot's line and point
						// settings.
						li.Source = sp;

						m_legend.Items.Add( li );
					}
				}
			}
			catch( Exception e )
			{
				// A failure is logged, and the legend keeps whatever items were added before it.
				theErrorLog.Msg( e );
			}
		}
	}
}
