/*
 * Registers the Topology visualization tab, whose UI is a new MoteMapGui.
 */
using System.Windows.Forms;
using GarveZa.lib;

namespace GarveZa.Plugin.Topology
{
	public class PlugInTab : GarveZa.lib.PluginViz
	{
        public PlugInTab()
		{
			base.Name = "Topology";
			base.UI = new MoteMapGui();
			base.TooltipText = "See node locations, network routing and sensor data visualization";
        }

	}
}
