/*
 * Turns fixed display labels into repeat intervals and minimum durations in seconds, holds the
 * settings and timing state of each alert, and checks those alerts against incoming sensor rows. A
 * caller passes a DataSet to SensorDataCheck on the shared AlertManager from theAlertManager. For
 * each stored alert, every row whose node matches has its sensor value compared with the
 * threshold, and postAlertItem logs each hit and sets Alerted. The alert's action fires only once
 * the time since its last firing reaches the interval and the time the condition has held reaches
 * the duration. TimeCount and DurationCount hold whole-second stamps; they are seeded while
 * firstTime is true, and resetAlertItem sets firstTime again on every item.
 */
using System;
using System.Collections;

namespace GarveZa.lib.Alert
{
	

	/// <summary>
	/// Summary description for AlertInterval.
	/// </summary>
	public class AlertInterval
	{
    /// <summary>
    /// Seconds between repeated actions; UInt32.MaxValue when the constructor gets a label it does
    /// not know.
    /// </summary>
    private uint interval;
    public uint Interval
    {
        get { return interval; }
    }

    public AlertInterval(string s)
    {
        // The label must match exactly, including case and spacing; for example "Every Day" gives
        // 3600 * 24 = 86400.
        switch (s)
        {
            case "Every Minute":
                interval = 60;
                break;

            case "Every 10 Minutes":
                interval = 600;
                break;

            case "Every Hour":
                interval = 3600;
                break;

            case "Every Day":
                interval = 3600 * 24;
                break;

            case "Every Week":
                interval = 3600 * 24 * 7;
                break;

            case "Every Month":  // For purpose of this interval, we treat a Month as 90 days
                // 3600 * 24 * 90 = 7776000, the value that ToString maps back to "Every Month".
                interval = 3600 * 24 * 90;
                break;

            default:
                interval = UInt32.MaxValue;
                break;
        }
    }

    public override string ToString()
    {
        string s = "";
        // Inverts the constructor, so each label survives a round trip; any other value, including
        // UInt32.MaxValue from an unknown label, gives "".
        switch (interval)
        {
            case 60:
                s = "Every Minute";
                break;

            case 600:
                s = "Every 10 Minutes";
                break;

            case 3600:
                s = "Every Hour";
                break;

            case 86400:
                s = "Every Day";
                break;

            case 604800:
                s = "Every Week";
                break;

            case 7776000:
                s = "Every Month";
                break;

            default:
                s = "";
                break;
        }
        return s;
    }

    /// <summary>
    /// Returns the labels in the same order as the constructor's cases, each one accepted by it; a
    /// new array is built on each call.
    /// </summary>
    public static string[] GetCollection()
    {
        string[] collection;
        collection = new string[6];

        collection[0] = "Every Minute";
        collection[1] = "Every 10 Minutes";
        collection[2] = "Every Hour";
        collection[3] = "Every Day";
        collection[4] = "Every Week";
        collection[5] = "Every Month";

        return collection;
    }
	}

    public class AlertDuration
    {
        /// <summary>
        /// Seconds the condition must keep holding before the action may fire; 0 means no wait.
        /// </summary>
        private uint duration;
        public uint Duration
        {
            get { return duration; }
        }

        public AlertDuration(string s)
        {
            switch (s)
            {
                case "Instantaneous":
                    duration = 0;
                    break;

                case "1 Minute":
                    duration = 60;
                    break;

                case "10 Minutes":
                    duration = 600;
                    break;

                case "30 Minutes":
                    duration = 1800;
                    break;

                case "1 Hour":
                    duration = 3600;
                    break;

                case "1 Day":
                    duration = 3600 * 24;
                    break;

                case "1 Week":
                    duration = 3600 * 24 * 7;
                    break;

                case "1 Month": // For purpose of this application, we treat a Month as 30 days
                    duration = 3600 * 24 * 30;
                    break;

                // An unknown label falls back to 0, the same as "Instantaneous", so ToString then
                // returns "Instantaneous" rather than "".
                default:
                    duration = 0;
                    break;
            }

        }

        public override string ToString()
        {
            string s = "";
            switch (duration)
            {
                case 0:
                    s = "Instantaneous";
                    break;

                case 60:
                    s = "1 Minute";
                    break;

                case 600:
                    s = "10 Minutes";
                    break;

                case 1800:
                    s = "30 Minutes";
                    break;

                case 3600:
                    s = "1 Hour";
                    break;

                case 86400:
                    s = "1 Day";
                    break;

                case 604800:
                    s = "1 Week";
                    break;

                case 2592000:   // For purpose of this application, we treat a Month as 30 days
                    s = "1 Month";
                    break;

                default:
                    s = "";
                    break;
            }
            return s;
        }

        public static string[] GetCollection()
        {
            string[] collection;
            collection = new string[8];

            collection[0] = "Instantaneous";
            collection[1] = "1 Minute";
            collection[2] = "10 Minutes";
            collection[3] = "30 Minutes";
            collection[4] = "1 Hour";
            collection[5] = "1 Day";
            collection[6] = "1 Week";
            collection[7] = "1 Month";

            return collection;
        }
    }


    /// <summary>
    /// Settings and mutable timing state for one alert; AlertManager reads and writes these through
    /// IAlert while it checks sensor data.
    /// </summary>
    public class AlertBasic : IAlert
	{
		private uint	alertid = 0;
		private string node = null;
		private string sensor = null;
        private AlertCondition condition = null;
		/// <summary>
		/// NaN until a threshold is assigned.
		/// </summary>
		private double threshold = Double.NaN;
        private IAlertAction action = null;
        private AlertInterval alertinterval = null;
        /// <summary>
        /// Second stamp of the last time the action fired, or the seeded value before the first
        /// firing.
        /// </summary>
        private long timecount = 0;
		/// <summary>
		/// Set true by postAlertItem when a row meets the condition and false when a matching row
		/// does not.
		/// </summary>
		private bool alerted = false;

        // Duration
        private bool firstTimeFlag = true; // flag for timecount use first time
        /// <summary>
        /// Reset to the current second on every check where Alerted is false, so it marks the start
        /// of the current run of satisfied checks.
        /// </summary>
        private long durationcount = 0L;
        private AlertDuration alertduration = null;

		public uint	AlertID
		{
			get
			{
				return alertid;
			}
			set
			{
				alertid = value;
			}
		}

		public String Node
		{
			get
			{
				return node;
			}
			set
			{
				node = value;
			}
		}

		public String Sensor
		{
			get
			{
				return sensor;
			}
			set
			{
				sensor = value;
			}
		}

        public AlertCondition	Condi
		{
			get
			{
				return condition;
			}
			set
			{
				condition = value;
			}
		}

		public double Threshold
		{
			get
			{
				return threshold;
			}
			set
			{
				threshold = value;
			}
		}

		public IAlertAction	Action
		{
			get
			{
				return action;
			}
			set
			{
				action = value;
			}
		}

        public AlertInterval Interval
        {
            get
            {
                return alertinterval;
            }
            set
            {
                alertinterval = value;
            }
        }

		public long TimeCount
		{
			get
			{
				return timecount;
			}
			set
			{
				timecount = value;
			}
		}

		public bool Alerted
		{
			get
			{
				return alerted;
			}
			set
			{
				alerted = value;
			}
		}

        /// <summary>
        /// While true, the next SensorDataCheck seeds TimeCount and DurationCount, provided
        /// Interval and Duration are set.
        /// </summary>
        public bool firstTime
        {
            get
            {
                return firstTimeFlag;
            }
            set
            {
                firstTimeFlag = value;
            }
        }

        public long DurationCount
        {
            get
            {
                return durationcount;
            }
            set
            {
                durationcount = value;
            }
        }

        public AlertDuration Duration
        {
            get
            {
                return alertduration;
            }
            set
            {
                alertduration = value;
            }
        }

		public AlertBasic()
		{
		}
	}

	/// <summary>
	/// Summary description for AlertManager.
	/// </summary>
    public class AlertManager : System.Collections.Hashtable
	{
		// now is 4 seconds
		private uint interval = 4000;

		public void Interval(uint interval)
		{
			this.interval = interval;
		}

		public AlertManager()
		{
		}

		/// <summary>
		/// Finds the list view row of an alert by its id string in the FormAlerts singleton.
		/// </summary>
		private System.Windows.Forms.ListViewItem GetItem(string key)
        {
            FormAlerts instance = theFormAlert.GetInstance();
            return instance.GetItem(key);
		}

        /// <summary>
        /// Makes every stored alert seed its counters again on the next SensorDataCheck.
        /// </summary>
        public void resetAlertItem()
        {
            IEnumerator my_iter = Values.GetEnumerator();
            while (my_iter.MoveNext() == true)
            {
                IAlert alertitem = (IAlert)my_iter.Current;
                alertitem.firstTime = true;
            }
        }

		/// <summary>
		/// Converts the raw value with the sensor's converter and formats it with at most four
		/// decimals (12.345678 gives "12.3457"), then logs the time, node, sensor, value, condition
		/// and the text of list view columns 4 and 5. It does not run the action.
		/// </summary>
		public void postAlertItem(string nodename, IAlert alertitem, double sensorvalue)
		{
            // for double.NAN, the output is tooo long
            SensorInfo si = (SensorInfo)theSensorTable.Instance[alertitem.Sensor];
            // The sensor name is the key into theSensorTable.
            double eng = si.m_convert.ConvertEng(sensorvalue);
            string engText = eng.ToString("0.####");
            

            System.Windows.Forms.ListViewItem item = GetItem(alertitem.AlertID.ToString());
			
			alertitem.Action.LogInfo( 
                "\r\n\r\nAlert on " + DateTime.Now.ToString() + " : " + 
				nodename + " " + 
				alertitem.Sensor + " value was " + 
				engText + " " + 
				(alertitem.Condi.ToString()) + " " + 
                (item.SubItems[4].Text) + (item.SubItems[5].Text));
			// SensorDataCheck reads this flag after its row loop to decide whether the action may
			// fire.
			alertitem.Alerted = true;
		}


		public void SensorDataCheck(System.Data.DataSet dSet)
		{
            // Whole seconds taken from DateTime ticks; every counter comparison below uses this
            // scale.
            long now = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;   // changed to second

            FormAlerts falert = theFormAlert.GetInstance();
            // An empty list view is reloaded from the last selected database and table, so GetItem
            // can find rows for the alert ids.
            if (falert.AlertListView.Items.Count == 0)
                falert.DataBaseSelectChanged(falert.pre_database, falert.pre_table);

            // fetch dSet rows
            System.Data.DataRowCollection rowCollect = dSet.Tables[0].Rows;

            // loop all alertitems
            IEnumerator my_iter = Values.GetEnumerator();
            while (my_iter.MoveNext() == true)
            {
                IAlert alertitem = (IAlert) my_iter.Current;

                if (alertitem.firstTime == true && alertitem.Interval != null && alertitem.Duration != null)
                {
                    // Seeding backdates both stamps so a first check can fire at once: with now =
                    // 1000, interval 600 and duration 60, TimeCount becomes 400 and DurationCount
                    // 940, giving 600 >= 600 and 60 >= 60.
                    alertitem.TimeCount = now - alertitem.Interval.Interval;
                    alertitem.DurationCount = now - alertitem.Duration.Duration;
                    alertitem.firstTime = false;
                }
                

                System.Windows.Forms.ListViewItem litem = GetItem(alertitem.AlertID.ToString());

                // Only fully configured alerts are compared against rows; for any other alert
                // Alerted keeps its previous value.
                if ((alertitem.Node != null) && !alertitem.Node.Equals("") && 
                    (alertitem.Sensor != null) && !alertitem.Sensor.Equals("") && 
                    (alertitem.Condi != null) && (alertitem.Condi.Condi != Condition.AC_NONE) && 
                    (alertitem.Threshold != double.NaN) &&
                    (alertitem.Interval != null) &&
                    (alertitem.Interval.Interval != double.MaxValue) &&
                    (alertitem.Action != null) 
                    && (alertitem.Duration != null)
                    )
                {
                    // Check each row
                    foreach (System.Data.DataRow row in rowCollect)
                    {
                        // match node name

                        string NodeName = FindNodeName(row);

                        // if node name is null, jump to next sensor data
                        if (NodeName == null)
                            continue;

                        // An alert node of "All" matches every resolved node name.
                        if (IsNameMatch(NodeName, alertitem.Node) == false)
                            continue;


                        // match sensor
                        double val = (double)row[alertitem.Sensor];

                        // Each matching row overwrites Alerted, so the last matching row decides
                        // the flag for this check, while every satisfying row is logged.
                        switch (alertitem.Condi.Condi)
                        {
                            case Condition.AC_EQUAL:

                                if (val == alertitem.Threshold)
                                    postAlertItem(NodeName, alertitem, val);
                                else
                                    alertitem.Alerted = false;
                                break;

                            case Condition.AC_GREATER:

                                if (val > alertitem.Threshold)
                                    postAlertItem(NodeName, alertitem, val);
                                else
                                    alertitem.Alerted = false;
                                break;

                            case Condition.AC_GREATER_EQUAL:

                                if (val >= alertitem.Threshold)
                                    postAlertItem(NodeName, alertitem, val);
                                else
                                    alertitem.Alerted = false;
                                break;

                            case Condition.AC_LESS:

                                if (val < alertitem.Threshold)
                                    postAlertItem(NodeName, alertitem, val);
                                else
                                    alertitem.Alerted = false;
                                break;

                            case Condition.AC_LESS_EQUAL:

                                if (val <= alertitem.Threshold)
                                    postAlertItem(NodeName, alertitem, val);
                                else
                                    alertitem.Alerted = false;
                                break;



                        }
                    }
                }


                // if not alerted, clear durationcount
                if (alertitem.Alerted == false)
                    alertitem.DurationCount = now;

                // count satisfy then do action
                long ticktock = now - alertitem.TimeCount;
                // Counts seconds since DurationCount was last reset; with a duration of 600 the
                // condition has to hold on every check for 600 seconds before this is large
                // enough.
                long durationtick = now - alertitem.DurationCount;
                // All three must hold: the condition is met now, a full interval has passed since
                // the last firing, and the condition has held for the duration.
                if (alertitem.Alerted == true && ticktock >= alertitem.Interval.Interval && durationtick >= alertitem.Duration.Duration)
                {
                    // Both stamps restart here, so the next firing needs a full interval and a new
                    // run of satisfied checks.
                    alertitem.TimeCount = now;
                    alertitem.DurationCount = now;
                    alertitem.Action.DoAction("");
                }
                else if (alertitem.Action != null)
                {
                    // ClearInfo is called on every check that does not fire, including checks
                    // where postAlertItem has just logged.
                    alertitem.Action.ClearInfo();
                }
            }
		}

        /// <summary>
        /// Resolves the row's Id column to a mote name with a linear scan of theMoteTable, in which
        /// the last matching mote wins. It returns null when no mote has that id and "" when Id is
        /// empty. Convert.ToUInt16 throws on text that is not a number or is out of range.
        /// </summary>
        private string FindNodeName(System.Data.DataRow dRow)
        {
            string NodeName = null;
            
            int len = theMoteTable.Instance.Count;
            string drowid = dRow["Id"].ToString();
            if ("" == drowid)
                return "";

            ushort id = Convert.ToUInt16( drowid );
            for (int i = 0; i < len; i++)
            {
                MoteInfo mote = (MoteInfo)theMoteTable.Instance.GetByIndex(i);
                if (id == mote.m_nodeid)
                {
                    NodeName = mote.m_name;
                }
            }

            return NodeName;
        }

        /// <summary>
        /// Node names are compared exactly and with case.
        /// </summary>
        private bool IsNameMatch(string NodeName, string AlertNodeName)
        {
            if (NodeName.Equals(AlertNodeName) == true)
                return true;
            else if (AlertNodeName.Equals("All") == true)
                return true;

            return false;
        }


		
    }

    /// <summary>
    /// helper class for creating the read only singleton instance
    /// </summary>
    public sealed class theAlertManager
    {
        /// <summary>
        /// The static initializer creates one manager that every caller of GetInstance shares.
        /// </summary>
        static AlertManager instance = new AlertManager();

        public static AlertManager GetInstance()
        {
            return instance;
        }
    }

}
