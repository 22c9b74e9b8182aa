/*
 * Saves and restores MoteView's settings through a ConfigFile on MoteViewConfig.xml, with this
 * object handed to the ConfigFile as the holder of Settings. AppSettings keeps no values of its
 * own: each property forwards to a static field of Units, MVSettings, TimeRangeNodeList or
 * FormTimeInterval. Saving therefore captures whatever those statics hold at that moment, and
 * loading writes straight into them.
 */
using System;
using GarveZa.lib;

namespace Pelmetra.MoteView.app
{
    /// <summary>
    /// The application settings that Reconnect replays (units, heartbeat display, toolbar style,
    /// node health ranges, playback step), kept in MoteViewConfig.xml. Each property of
    /// AppSettings reads and writes the setting itself, so loading puts the saved values in force.
    /// </summary>
    public class AppConfig : ISettings
    {
        /// <summary>
        /// One file object, reused for every load and save.
        /// </summary>
        private ConfigFile m_configFile = new ConfigFile("MoteViewConfig.xml");
        /// <summary>
        /// Declared as object to match Settings. Because AppSettings only forwards to statics, any
        /// AppSettings instance placed here reads and writes the same values.
        /// </summary>
        private object m_settings = new AppSettings();

        public object Settings
        {
            get { return m_settings; }
            set { m_settings = value; }
        }

        public void ConfigTreeLoad()
        {
            // The list is cleared before this object is added, on both load and save, so repeated
            // calls add it only once.
            m_configFile.Clear();
            m_configFile.Add(this);
            // Load and save use the same key, so a saved file can be read back.
            m_configFile.Load("MoteViewConfig");
        }

        public void ConfigTreeSave()
        {
            m_configFile.Clear();
            m_configFile.Add(this);
            m_configFile.Save("MoteViewConfig");
        }
    }

    /// <summary>
    /// Each property is a pass-through to a static field; no field is kept here, so every instance
    /// shares one state.
    /// </summary>
    public class AppSettings
    {
        public UnitType TempType { get { return Units.TempType; } set { Units.TempType = value; } }
        public UnitType PressType { get { return Units.PressType; } set { Units.PressType = value; } }
        public UnitType AccelType { get { return Units.AccelType; } set { Units.AccelType = value; } }
        public UnitType MagnetometerType { get { return Units.MagnetometerType; } set { Units.MagnetometerType = value; } }
        public UnitType Echo20Type { get { return Units.Echo20Type; } set { Units.Echo20Type = value; } }
        public UnitType Echo10Type { get { return Units.Echo10Type; } set { Units.Echo10Type = value; } }
        public UnitType HumidityType { get { return Units.HumidityType; } set { Units.HumidityType = value; } }
        public UnitType SpeedType { get { return Units.SpeedType; } set { Units.SpeedType = value; } }
        public UnitType LightType { get { return Units.LightType; } set { Units.LightType = value; } }
        public UnitType VoltageType { get { return Units.VoltageType; } set { Units.VoltageType = value; } }
        public UnitType PhotoCType { get { return Units.PhotoCType; } set { Units.PhotoCType = value; } }
        public UnitType LightCType { get { return Units.LightCType; } set { Units.LightCType = value; } }
        public UnitType QualityType { get { return Units.QualityType; } set { Units.QualityType = value; } }
        public UnitType PathcostType { get { return Units.PathcostType; } set { Units.PathcostType = value; } }
        public UnitType HealthPacketType { get { return Units.HealthPacketType; } set { Units.HealthPacketType = value; } }
        public UnitType PowsumType { get { return Units.PowsumType; } set { Units.PowsumType = value; } }
        public UnitType BatteryType { get { return Units.BatteryType; } set { Units.BatteryType = value; } }
        /// <summary>
        /// HeartMode and ToolbarSkin come from MVSettings; the unit types above come from Units.
        /// </summary>
        public MVHeartBeat HeartMode { get { return MVSettings.HeartMode; } set { MVSettings.HeartMode = value; } }
        public MVToolbarSkin ToolbarSkin { get { return MVSettings.ToolbarSkin; } set { MVSettings.ToolbarSkin = value; } }
        /// <summary>
        /// The five health ranges, in minutes, which FormMoteTimeRange also edits.
        /// </summary>
        public int TimeRange1 { get { return TimeRangeNodeList.timeRange1; } set { TimeRangeNodeList.timeRange1 = value; } }
        public int TimeRange2 { get { return TimeRangeNodeList.timeRange2; } set { TimeRangeNodeList.timeRange2 = value; } }
        public int TimeRange3 { get { return TimeRangeNodeList.timeRange3; } set { TimeRangeNodeList.timeRange3 = value; } }
        public int TimeRange4 { get { return TimeRangeNodeList.timeRange4; } set { TimeRangeNodeList.timeRange4 = value; } }
        public int TimeRange5 { get { return TimeRangeNodeList.timeRange5; } set { TimeRangeNodeList.timeRange5 = value; } }
        /// <summary>
        /// Playback step in seconds. A loaded value outside 1..86400 is stored as it is;
        /// FormTimeInterval.Initialize clamps it only for display.
        /// </summary>
        public int PlaybackStep { get { return FormTimeInterval.m_step; } set { FormTimeInterval.m_step = value; } }
    }
}
