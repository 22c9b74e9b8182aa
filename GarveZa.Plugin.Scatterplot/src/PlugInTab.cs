/*
 * Sets up the scatterplot plugin: its display name, tooltip, and a new guiScatterplotPanel as its
 * UI.
 */
using System.Windows.Forms;

using GarveZa.lib;

namespace GarveZa.Plugin.Scatterplot
{
	public class PlugInTab : PluginViz
	{
		public PlugInTab()
		{
			Name = "Scatterplot";
			base.UI = new guiScatterplotPanel();
			base.TooltipText = "Plot correlation of two different sensors with statistical scatter plot.";
		}
	}
}
