/*
 * Defines a PluginViz whose constructor sets its tab name, a guiChartsPanel as its UI, and tooltip
 * text.
 */
using System.Windows.Forms;
using GarveZa.lib;

namespace GarveZa.Plugin.Graph.NI
{
    public class PlugInTab : PluginViz
    {
        public PlugInTab()
        {
            Name = "Charts";
            UI = new guiChartsPanel();
            TooltipText = "Display up to three plots of data versus time";
        }
    }
}
