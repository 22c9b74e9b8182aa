using GarveZa.lib;

namespace GarveZa.Plugin.Command
{
    public class PlugInTab : PluginViz
    {
        public PlugInTab()
        {
            Name = "Command";
            // Each tab instance creates its own XCmdUserCtrl rather than sharing one.
            UI = new XCmdUserCtrl();
            TooltipText = "Instruct a node to execute some action";
        }
    }
}
