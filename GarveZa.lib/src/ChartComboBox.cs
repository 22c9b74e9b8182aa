/*
 * Fills a chart drop-down with the sensor columns that can be plotted. Initialize clears the items
 * and adds "(none)" first. It then walks the sensor names held by the shared sensor table
 * instance, dropping a fixed set of time, position, calibration and housekeeping fields and
 * listing "taosch0" under the name "lightc". When that table's sensor list is null, only "(none)"
 * is left, and any exception goes to the error log instead of reaching the caller.
 */
using System;
using System.Windows.Forms;


namespace GarveZa.lib
{
	public class ChartComboBox : ComboBox
	{
		/// <summary>
		/// Static, so one flag is shared by every ChartComboBox; Initialize resets it to false
		/// before reading the sensor list.
		/// </summary>
		public static bool b_drop = false;

		public void Initialize(){
            try{
                // Clearing first lets Initialize run again without listing a sensor twice.
                this.Items.Clear();
                this.Items.Add("(none)");
                // load tables from column schema
                ChartComboBox.b_drop = false;
                SensorTable tbl = theSensorTable.Instance;
                if (tbl.m_querySensors == null)
                {
                    return;
                }
                else
                {
                    foreach (String att in tbl.m_querySensors)
                    {
                        switch (att)
                        {
                                //these data fields are excluded from the plot list
                            case ("result_time"):
				// Inside the foreach, continue moves straight to the next sensor name, so none of
				// these cases adds an item.
				continue;
                            case ("intersemacal1"):
				continue;
                            case ("intersemacal2"):
				continue;
                            case ("intersemacal3"):
				continue;
                            case ("intersemacal4"):
				continue;
                            case ("hours"):
				continue;
                            case ("seconds"):
				continue;
                            case ("minutes"):
				continue;
                            case ("latitudedegree"):
				continue;
                            case ("latitudeminutes"):
				continue;
                            case ("longitudedegree"):
				continue;
                            case ("longitudeminute"):
				continue;
                            case ("epoch"):
				continue;
                            case ("nsewind"):
				continue;
                            case ("fixed"):
				continue;
                            case ("quad"):
				continue;
                            case ("sensortype"):
				continue;
                            case("taosch1"):
				continue;
			    // show lightc in the chart's drop-down
			    case("taosch0"):
				// The item text is "lightc" rather than the column name, so the selected text no
				// longer matches the column; "taosch1" above is left out entirely.
				this.Items.Add("lightc");
				break;

                            default:
                                this.Items.Add(att);
                                break;
                        }
                    }
                }
            }

            catch (Exception e)
            {
                theErrorLog.Msg(e);
            }

        }
    }

}
