/*
 * Exposes HealthGridGui as the UI of a plugin tab named Health, with a tooltip.
 */
using System.Windows.Forms;

using GarveZa.lib;

namespace GarveZa.Plugin.HealthGrid {
  public class PlugInTab : PluginViz {
 		public PlugInTab() {
      // Set name and text
			Name = "Health";
      UI = new HealthGridGui();
      TooltipText = "Health Tab";
    }
  }
}
