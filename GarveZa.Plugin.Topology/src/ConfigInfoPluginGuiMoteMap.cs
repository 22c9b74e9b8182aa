/*
 * Holds the mote map view's settings as a flat set of public fields, each starting from the
 * default given beside it. The class has no methods, so other code reads and writes these fields
 * directly, with no checks and no required order of calls. The Serializable attribute lets runtime
 * serialization store and restore every field, so renaming or removing one may stop older saved
 * settings from loading.
 */
namespace GarveZa.Plugin.Topology
{
        using System;

        /// <summary>
        /// Specifies configuration settings for Mote Map view.
        /// </summary>
        [Serializable]
        public class ConfigInfoPluginGuiMoteMap
        {
                #region Public Fields

                /// <summary>
                /// This field, textLogo2 and Bitmap have no initializer, so they stay null until
                /// assigned, and any code that reads them must allow for null.
                /// </summary>
                public string textLogo1;

                public string textLogo2;

                public string Bitmap;

                /// <summary>
                /// Nothing here links the sensor index to the sensor name. Their defaults are 0 and
                /// "(none)", and changing one does not update the other.
                /// </summary>
                public int motemapSensorIndex = 0;

                public string motemapSensorName = "(none)";

                /// <summary>
                /// Both style settings are plain ints with a default of 3. No range is enforced
                /// here, so any int value is accepted.
                /// </summary>
                public int drawMotestyle = 3;

                public int drawIsobarstyle = 3;

                public Boolean drawLink = true;

                public Boolean drawScalebar = false;

                public Boolean drawLogo = false;

                /// <summary>
                /// The mote radius is an unchecked int, so zero or negative values are stored as
                /// given.
                /// </summary>
                public int moteRadius = 10;

                public Boolean gatewayHasSensor = false;

                public Boolean sensorInfo = false;

                public int lastPacket = 5;

                /// <summary>
                /// Colors are held as plain ints rather than as a color type, so whatever code
                /// reads them has to convert them.
                /// </summary>
                public int fontColor = -16777216;

                public Single fontSize = 9f;

                public string fontName = "Arial";

                public int maxBarColor = -8388480;

                public int minBarColor = -256;

                /// <summary>
                /// From here on, each sensor has a maxColor and minColor pair. Every default sets
                /// min below max, for example voltage runs from 2.4 to 3.3 and accel_x from -2.5 to
                /// 1.8. Nothing enforces that order after a later assignment.
                /// </summary>
                public Double voltage_maxColor = 3.3;

                public Double voltage_minColor = 2.4;

                public Double thermister_maxColor = 100d;

                public Double thermister_minColor = 0d;

                public Double temp_maxColor = 30d;

                public Double temp_minColor = 10d;

                public Double light_maxColor = 4096d;

                public Double light_minColor = 0d;

                public Double LightC_maxColor = 200d;

                public Double LightC_minColor = 0d;

                public Double accel_x_maxColor = 1.8;

                public Double accel_x_minColor = -2.5;

                public Double accel_y_maxColor = 1.8;

                public Double accel_y_minColor = -2.5;

                public Double mag_x_maxColor = 112d;

                public Double mag_x_minColor = 1.7;

                public Double mag_y_maxColor = 112d;

                public Double mag_y_minColor = 1.7;

                public Double therm_maxColor = 650d;

                public Double therm_minColor = 450d;

                public Double humid_maxColor = 77d;

                public Double humid_minColor = 18d;

                /// <summary>
                /// The humid and humidity pairs share the defaults 77 and 18, but they are separate
                /// fields, so editing one leaves the other unchanged. The same holds for humtemp
                /// and temp_hum, which both default to 30 and 0.
                /// </summary>
                public Double humidity_maxColor = 77d;

                public Double humidity_minColor = 18d;

                public Double humtemp_maxColor = 30d;

                public Double humtemp_minColor = 0d;

                public Double mic_maxColor = 800d;

                public Double mic_minColor = 200d;

                public Double temp_hum_maxColor = 30d;

                public Double temp_hum_minColor = 0d;

                public Double inthum_maxColor = 1d;

                public Double inthum_minColor = 0d;

                public Double inttemp_maxColor = 30d;

                public Double inttemp_minColor = 0d;

                public Double par_bottom_maxColor = 500d;

                public Double par_bottom_minColor = 0d;

                public Double tsr_bottom_maxColor = 500d;

                public Double tsr_bottom_minColor = 0d;

                public Double par_top_maxColor = 500d;

                public Double par_top_minColor = 0d;

                public Double tsr_top_maxColor = 500d;

                public Double tsr_top_minColor = 0d;

                public Double temp_pr_maxColor = 30d;

                public Double temp_pr_minColor = 0d;

                public Double pressure_maxColor = 1.1;

                public Double pressure_minColor = 0.9;

                public Double adc_maxColor = 3d;

                public Double adc_minColor = 0d;

                public Double pir_maxColor = 1024d;

                public Double pir_minColor = 0d;

                public Double ch_reading_maxColor = 1000d;

                public Double ch_reading_minColor = 0d;

                public Double gas_maxColor = 10d;

                public Double gas_minColor = 0d;

                public Double pathcost_maxColor = 10d;

                public Double pathcost_minColor = 0d;

                public Double battery_maxColor = 3.5;

                public Double battery_minColor = 2.5;

                public Double healthrate_maxColor = 100d;

                public Double healthrate_minColor = 0d;

                public Double parentrssi_maxColor = 255d;

                public Double parentrssi_minColor = 0d;

                /// <summary>
                /// The detect and orientation values are unchecked ints, so zero or negative values
                /// are stored as given.
                /// </summary>
                public int detect_radius = 200;

                public int detect_timeout = 4;

                public int quad_orient = 0;
                #endregion
        }
}
