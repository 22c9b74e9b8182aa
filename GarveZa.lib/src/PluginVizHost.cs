using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace GarveZa.lib
{
    /// <summary>
    /// Loads the visualization plug-ins (the PluginViz classes of the assemblies in the program's
    /// folder), gives each a tab of Container after the tabs already there, and passes the main
    /// window's updates on to every plug-in. List is keyed by the plug-in's Name, the tab's text.
    /// </summary>
    public class PluginVizHost : IPluginHost
    {
        private Hashtable m_list = new Hashtable();

        public TabControl Container { get; set; }

        public Hashtable List { get { return m_list; } }

        public void PluginsLoad()
        {
            string[] files = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll");
            Array.Sort(files);
            foreach (string file in files)
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetTypes();
                }
                catch (Exception)
                {
                    continue; // not a .NET assembly, or one whose references are missing
                }
                foreach (Type type in types)
                {
                    if (type.IsSubclassOf(typeof(PluginViz)) && !type.IsAbstract)
                    {
                        try
                        {
                            Register((IPlugin)Activator.CreateInstance(type));
                        }
                        catch (Exception e)
                        {
                            theErrorLog.Msg(e);
                        }
                    }
                }
            }
        }

        public bool Register(IPlugin ipi)
        {
            IPluginTab tab = ipi as IPluginTab;
            if (tab == null || tab.UI == null || m_list.Contains(ipi.Name))
                return false;
            ipi.Host = this;
            TabPage page = new TabPage(ipi.Name);
            page.ToolTipText = ipi.TooltipText;
            tab.UI.Dock = DockStyle.Fill;
            page.Controls.Add(tab.UI);
            Container.TabPages.Add(page);
            m_list.Add(ipi.Name, ipi);
            return true;
        }

        public void ForceRefresh()
        {
            foreach (IPluginViz plugin in m_list.Values)
                plugin.ForceRefresh();
        }

        public void TimeBarUpdate()
        {
            foreach (IPluginViz plugin in m_list.Values)
                plugin.TimeBarUpdate();
        }

        public void LiveUpdate()
        {
            foreach (IPluginViz plugin in m_list.Values)
                plugin.LiveUpdate();
        }

        public void NodeListUpdate()
        {
            foreach (IPluginViz plugin in m_list.Values)
                plugin.NodeListUpdate();
        }
    }
}
