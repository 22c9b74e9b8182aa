using System;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace GarveZa.lib
{
    /// <summary>
    /// Base contract for plugins. The host sets Host so the plugin can call back into it.
    /// </summary>
    public interface IPlugin
    {
        String Name { get; set; }
        IPluginHost Host { get; set; }
        String TooltipText { get; set; }
    }

    public interface IPluginHost
    {
        /// <summary>
        /// The bool reports whether the host accepted the plugin.
        /// </summary>
        bool Register(IPlugin ipi);
    }

    /// <summary>
    /// A plugin that also supplies a UserControl to show on a tab.
    /// </summary>
    public interface IPluginTab : IPlugin
    {
        UserControl UI { get; set; }
    }

    /*
     * This Plug-In Interface is only for visualization modules 
     */
    public interface IPluginViz
    {
                // Form window ON LOAD command
        void Initialize();

        // When form window LIVE update is ON
        void LiveUpdate();

        // When various event is detected
        // Server Connected
        // Resetable page navigation is triggered.
        void ForceRefresh();

        // When NodeList is Updated
        // Radio LOST or SYNC or Poll Rate is Adjusted...
        void NodeListUpdate();

        // When TimeBar is Updated
        void TimeBarUpdate();

        // When TreeManager is Loaded from File
        void ConfigTreeLoad();

        // When TreeManager is Updated
        void ConfigTreeSave();

        // Printing is Triggered - Each page to be printed
        bool PrintPage(PrintPageEventArgs e);

        // Some Command can request page navigation return to ZERO
        void ResetState();

        // JPEG Support Command
        void SaveAsJpeg(String path);
    }
}
