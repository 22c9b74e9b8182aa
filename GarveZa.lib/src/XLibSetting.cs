/*
 * Holds program-wide state as static fields and saves chosen settings objects to an XML file.
 * ConfigFile keeps a list of ISettings entries, with plain objects wrapped in SettingsBase. Save
 * serializes each entry by its runtime type under one root element named by the key, and Load
 * reads them back in the same list order. MVTime stores the time window and raises an event
 * whenever one of its times is set. Its Mode decides whether MVData.NodeData returns live
 * converted data or historical results, and whether EndTime is the stored value or the current
 * clock.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Collections;
using System.Data;

namespace GarveZa.lib
{
    /// <summary>
    /// Wraps any object so ConfigFile can serialize it by the wrapped object's runtime type.
    /// </summary>
    public class SettingsBase : ISettings
    {
        private object _obj;
        public object Settings
        {
            get
            {
                return _obj;
            }
            set
            {
                _obj = value;
            }
        }
    }

    public class ConfigFile
    {
        /// <summary>
        /// The only constructor overwrites this default with its argument.
        /// </summary>
        private string m_fileName = "MoteViewConfig.xml";
        public string FileName
        {
            get
            {
                return m_fileName;
            }
            set
            {
                m_fileName = value;
            }
        }

        private System.Collections.ArrayList m_list;
        public ConfigFile(string fileName)
        {
            m_list = new System.Collections.ArrayList();
            m_fileName = fileName;
        }

        public void Add(ISettings obj)
        {
            m_list.Add(obj);
        }

        /// <summary>
        /// Overloads are chosen by the argument's static type, so an ISettings passed as object
        /// lands here and is wrapped. Load and Save then serialize the ISettings object itself
        /// rather than its Settings value.
        /// </summary>
        public void Add(object obj)
        {
            SettingsBase set = new SettingsBase();
            set.Settings = obj;
            m_list.Add(set);
        }

        public void Clear()
        {
            m_list.Clear();
        }

        public void Load(string key)
        {
            XmlTextReader settingsReader = null;
            try
            {
                // With no file, Load returns and every registered object keeps its current value.
                if (!System.IO.File.Exists(m_fileName)) return;
                settingsReader = new XmlTextReader(m_fileName);
                // With no resolver, external resources such as a DTD are not fetched while
                // reading.
                settingsReader.XmlResolver = null;
                // Throws if the root element is not named key; the catch logs it.
                settingsReader.ReadStartElement(key);
                // Each pass reads one element per registered entry in list order, so the file must
                // list them in the order Save wrote them. With an empty list, Skip passes over one
                // child per pass until the closing tag.
                while (settingsReader.Name != key)
                {
                    if (m_list.Count == 0) settingsReader.Skip();
                    foreach (ISettings li in m_list)
                    {
                        System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(li.Settings.GetType());
                        // Deserialize returns a new object, so code still holding the old Settings
                        // reference does not see the loaded values.
                        li.Settings = ser.Deserialize(settingsReader);
                    }
                    // Skips whitespace so the loop test sees the next element or the closing tag.
                    settingsReader.MoveToContent();
                }
                settingsReader.ReadEndElement();
                settingsReader.Close();
            }
            catch (Exception e)
            {
                // Closes the file on failure; entries already deserialized before the error keep
                // their new values.
                if (settingsReader != null)
                {
                    settingsReader.Close();
                }
                theErrorLog.Msg(e);
            }
        }

        public void Save(string key)
        {
            XmlTextWriter settingsWriter = null;
            try
            {
                // Overwrites any existing file, in UTF-8 without a byte order mark.
                settingsWriter = new XmlTextWriter(m_fileName, new System.Text.UTF8Encoding(false));
                settingsWriter.Formatting = Formatting.Indented;
                settingsWriter.WriteStartElement(key);
                foreach (ISettings li in m_list)
                {
                    // A null Settings throws here; the catch closes the writer, leaving a file cut
                    // off after the entries already written.
                    System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(li.Settings.GetType());
                    ser.Serialize(settingsWriter, li.Settings);
                }
                settingsWriter.WriteEndElement();
                settingsWriter.Close();
            }
            catch (Exception e)
            {
                if (settingsWriter != null)
                {
                    settingsWriter.Close();
                }
                theErrorLog.Msg(e);
            }
        }
    }

    public class Global
    {
    }

    public class MVTable
    {
        public static MVTableType m_selectedTable = MVTableType.T_Others;
    }
    //holding data in memory
    public class MVData
    {
        private static DataSet m_results;
        public static DataSet Results
        {
            get { return m_results; }
            set { m_results = value; }
        }
        public static DataTable m_table;
        /// <summary>
        /// Live mode returns the first table of the converted XML results, historical mode the
        /// first table of Results, and null when the chosen set is missing. The setter stores into
        /// m_table, which this getter does not read.
        /// </summary>
        public static DataTable NodeData
        {
            get
            {
                if (MVTime.Mode == MVMode.LIVE && m_xmlconvResult != null)
                    return m_xmlconvResult.Tables[0];
                if (MVTime.Mode == MVMode.HISTORICAL && m_results != null)
                    return m_results.Tables[0];
                return null;
            }
            set { m_table = value; }
        }
        private static DataSet m_rawResult;
        public static DataSet rawResults
        {
            get { return m_rawResult; }
            set { m_rawResult = value; }
        }
        private static DataSet m_xmlrawResult;
        public static DataSet XmlrawResults
        {
            get { return m_xmlrawResult; }
            set { m_xmlrawResult = value; }
        }
        private static DataSet m_xmlconvResult;
        public static DataSet XmlconvResults
        {
            get { return m_xmlconvResult; }
            set { m_xmlconvResult = value; }
        }
        public static bool LiveModeLogDB = false;
        public static DataSet Live_Results = null;
        /// <summary>
        /// 2000 is the maximum number of data points MoteView can efficiently handle in a plot.
        /// </summary>
        public static int max_plot_size = 2000;
        public static int max_DBquery_size = 1000;
        public static bool b_changtbl = false;
    }

    public class MVDataExport
    {
        public static MVExportDelimiter delimiter;
        public static uint node;
        public static DateTime startTime, endTime;
    }

    //holding global settings
    public class MVSettings
    {
        public static MVHeartBeat HeartMode = MVHeartBeat.FIRST;
        public static MVToolbarSkin ToolbarSkin = MVToolbarSkin.MODERN;
    }
    
    public class TimeRangeNodeList
    {
        public static int timeRange1 = 0;
        public static int timeRange2 = 20;
        public static int timeRange3 = 40;
        public static int timeRange4 = 60;
        public static int timeRange5 = 1440;
    }

    public class MVTime
    {
        public delegate void TimeUpdateHandler(DateTime newTime);
        public static event TimeUpdateHandler UpdateFirstTime;
        public static event TimeUpdateHandler UpdateLastTime;
        public static event TimeUpdateHandler UpdateStartTime;
        public static event TimeUpdateHandler UpdateEndTime;

        public static bool onFocus = false;

        public static DateTime LastTime
        {
            get { return m_lastTime; }
            set
            {
                m_lastTime = value;
                // Raising an event with no handlers throws NullReferenceException, which this
                // empty catch swallows. It also swallows an exception from any handler, and
                // handlers after that one are not called.
                try { UpdateLastTime(m_lastTime); }
                catch { } // if no listeners, do nothing
            }
        }

        public static DateTime FirstTime
        {
            get { return m_firstTime; }
            set
            {
                m_firstTime = value;
                try { UpdateFirstTime(m_firstTime); }
                catch { } // if no listeners, do nothing
            }
        }

        public static DateTime EndTime
        {
            get
            {
                // Outside historical mode EndTime reads as the current clock, so the stored value
                // only counts in historical mode; the setter still stores it and raises
                // UpdateEndTime.
                if (Mode == MVMode.HISTORICAL)
                    return m_endTime;
                else
                    return DateTime.Now;
            }
            set
            {
                m_endTime = value;
                try
                {
                    // Unlike the other three time setters, this one checks for handlers and logs
                    // handler exceptions.
                    if (UpdateEndTime != null)
                        UpdateEndTime(m_endTime);
                }
                catch (Exception e) { theErrorLog.Msg(e); }
            }
        }

        public static DateTime StartTime
        {
            get { return m_startTime; }
            set
            {
                m_startTime = value;
                try { UpdateStartTime(m_startTime); }
                catch { } // if no listeners, do nothing
            }
        }

        /// <summary>
        /// A fixed en-US culture with user overrides off; ParseDouble below uses the current
        /// culture instead.
        /// </summary>
        private static System.Globalization.CultureInfo mculture = new System.Globalization.CultureInfo("en-US", false);
        public static System.Globalization.CultureInfo gCulture
        {
            get { return mculture; }
            set { mculture = value; }
        }

        //format decimal
        public static string ParseDouble(double val)
        {
            // Formats with the current culture, then rewrites that culture's decimal separator to
            // '.' and its group separator to ','. Under a culture whose decimal separator is ',',
            // 1234.5 prints as "1234,5" and comes back as "1234.5". Only the first character of
            // each separator is compared.
            System.Globalization.NumberFormatInfo nfi = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
            string ss = val.ToString(), res = "";
            for (int i = 0; i < ss.Length; i++)
            {
                if (ss[i] == nfi.NumberDecimalSeparator[0])
                    res = res + ".";
                else if (ss[i] == nfi.NumberGroupSeparator[0])
                    res = res + ",";
                else
                    res += ss[i];
            }
            return res;
        }

        public static string ParseDateTime(DateTime dt)
        {
            string y = dt.Year.ToString();
            string m = dt.Month.ToString();
            string d = dt.Day.ToString();
            string h = dt.Hour.ToString();
            string mm = dt.Minute.ToString();
            string s = dt.Second.ToString();
            // Fields are not zero-padded, so 9 hours 5 minutes 2 seconds gives "9:5:2", and a
            // month or day below 10 likewise has one digit.
            string ret = y + "-" + m + "-" + d + " " + h + ":" + mm + ":" + s;
            return ret;
        }

        private static DateTime m_firstTime, m_lastTime, m_startTime, m_endTime;
        /// <summary>
        /// Starts in historical mode, which NodeData and EndTime read.
        /// </summary>
        public static MVMode Mode = MVMode.HISTORICAL;
    }
}
