namespace GarveZa.lib
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;

  /// <summary>
  /// An plugin class that encapsulates a DataGridGui set up as a plugin
  /// </summary>
  public class DataGridPlugin : DataGridGui, IPlugin
  {
    private IPluginHost m_Host;
    private string m_tooltip;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }

    public string TooltipText
    {
      get
      {
        return m_tooltip;
      }
      set
      {
        m_tooltip = value;
      }
    }

    /// <summary>
    /// Sets the host for this plugin.
    ///  The sub class can override to provide
    ///  its configuraton functionality
    /// </summary>
    public IPluginHost Host
    {
      get
      {
        return m_Host;
      }
      set
      {
        // Every assignment registers the plugin again, so the value must be non-null.
        m_Host = value;
        m_Host.Register(this);
      }
    }

    public DataGridPlugin()
    {
      // Nothing to initialize at the base class
    }

    /// <summary>
    /// Implemented explicitly and mapped to the control's own Name.
    /// </summary>
    String IPlugin.Name
    {
      // Set it the base classes name property.
      set
      { 
        base.Name = value;
      }
      get
      {
        return base.Name;
      }
    }
  }
}
