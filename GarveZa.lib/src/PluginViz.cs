using System;
using System.Windows.Forms;

namespace GarveZa.lib
{
    /// <summary>
    /// Base of the visualization plug-ins: the control shown on the plug-in's tab (UI, itself an
    /// IPluginViz), with the tab's title (Name) and tooltip. The host's calls pass on to the control.
    /// </summary>
    public class PluginViz : IPluginTab, IPluginViz
    {
        public String Name { get; set; }
        public IPluginHost Host { get; set; }
        public String TooltipText { get; set; }
        public UserControl UI { get; set; }

        private IPluginViz View { get { return (IPluginViz)UI; } }

        public void Initialize() { View.Initialize(); }
        public void LiveUpdate() { View.LiveUpdate(); }
        public void ForceRefresh() { View.ForceRefresh(); }
        public void NodeListUpdate() { View.NodeListUpdate(); }
        public void TimeBarUpdate() { View.TimeBarUpdate(); }
        public void ConfigTreeLoad() { View.ConfigTreeLoad(); }
        public void ConfigTreeSave() { View.ConfigTreeSave(); }
        public bool PrintPage(System.Drawing.Printing.PrintPageEventArgs e) { return View.PrintPage(e); }
        public void ResetState() { View.ResetState(); }
        public void SaveAsJpeg(String path) { View.SaveAsJpeg(path); }
    }
}
