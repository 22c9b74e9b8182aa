/*
 * Provides fixed radio lookup tables and the searches over them. ChannelSet reads one static table
 * of band, channel number, name and frequency rows. It can look a row up by array position, by
 * chip type plus channel number, or by band plus name. dbmSet maps a band and a raw power setting
 * to a dbm value and also reads a separate 16-entry table. theChannelSet and theDbmSet each hand
 * out one shared instance through a static Instance property. All the tables are static and these
 * classes never change them, so the lookups need no call order.
 */
using System.Windows.Forms;

namespace Pelmetra.MoteConfig.lib
{
    /// <summary>
    /// One table row; m_band is the band group a row belongs to, and rows are matched on it
    /// together with m_channelname.
    /// </summary>
    public struct ChannelInfo
    {
        public int m_channelNum;
        public int m_band;
        public string m_channelname;
        public double m_freq;

        public ChannelInfo(int channelNum, int band, string channelName, double freq)
        {
            m_channelNum = channelNum;
            m_band = band;
            m_channelname = channelName;
            m_freq = freq;
        }
    }

    /// <summary>
    /// Has no instance state: every method reads the static channelParams array, so every instance
    /// returns the same answers.
    /// </summary>
    public class ChannelSet
    {
        /// <summary>
        /// Row order matters. The first 37 rows all have m_band below 1000, and each one's
        /// m_channelNum equals its index (0 to 36). They are followed by 16 rows of band 2420,
        /// numbered 11 to 26 in ascending order. getBandFromChannel and getChannelNameFromChannel
        /// compute positions from this layout, so inserting a row into the first block or
        /// reordering the second changes their results.
        /// </summary>
        private static ChannelInfo[] channelParams = 
            {	
                new ChannelInfo(0, 433, "CHANNEL_100", 433.002), 
                new ChannelInfo(1, 916, "CHANNEL_102", 914.998),
                new ChannelInfo(2, 433, "CHANNEL_102", 434.845),
                new ChannelInfo(3, 916, "CHANNEL_100", 914.077),
                new ChannelInfo(4, 315, "CHANNEL_100", 315.179),

                new ChannelInfo(5, 433, "CHANNEL_00", 433.113),
                new ChannelInfo(6 ,433, "CHANNEL_02", 433.616),
                new ChannelInfo(7 ,433, "CHANNEL_04", 434.108),
                new ChannelInfo(8 ,433, "CHANNEL_06", 434.618),

                new ChannelInfo(9 ,916, "CHANNEL_00", 903.018),
                new ChannelInfo(10 , 916, "CHANNEL_02", 904.023), 
                new ChannelInfo(11 , 916, "CHANNEL_04", 905.003),
                new ChannelInfo(12 , 916, "CHANNEL_06", 905.967),
                new ChannelInfo(13 , 916, "CHANNEL_08", 907.231),
                new ChannelInfo(14 , 916, "CHANNEL_10", 908.045),
                new ChannelInfo(15 , 916, "CHANNEL_12", 908.973),
                new ChannelInfo(16 , 916, "CHANNEL_14", 909.981),
                new ChannelInfo(17 , 916, "CHANNEL_16", 911.005),
                new ChannelInfo(18 , 916, "CHANNEL_18", 911.971),
                new ChannelInfo(19 , 916, "CHANNEL_20", 913.024),
                new ChannelInfo(20 , 916, "CHANNEL_22", 914.077),
                new ChannelInfo(21 , 916, "CHANNEL_24", 914.999),
                new ChannelInfo(22 , 916, "CHANNEL_26", 915.920),
                new ChannelInfo(23 , 916, "CHANNEL_28", 917.026),
                new ChannelInfo(24 , 916, "CHANNEL_30", 918.047),
                new ChannelInfo(25 , 916, "CHANNEL_32", 918.992),
                new ChannelInfo(26 , 916, "CHANNEL_34", 919.975),
                new ChannelInfo(27 , 916, "CHANNEL_36", 920.923),
                new ChannelInfo(28 , 916, "CHANNEL_38", 922.017),
                new ChannelInfo(29 , 916, "CHANNEL_40", 923.030),
                new ChannelInfo(30 , 916, "CHANNEL_42", 924.083),
                new ChannelInfo(31 , 916, "CHANNEL_44", 925.136),
                new ChannelInfo(32 , 916, "CHANNEL_46", 925.987),
                new ChannelInfo(33 , 916, "CHANNEL_48", 926.980),

                new ChannelInfo(34 , 315, "CHANNEL_00", 315.179),

                new ChannelInfo(35 , 916, "CHANNEL_868_00", 868.919),
                new ChannelInfo(36 , 916, "CHANNEL_868_02", 869.840),

                new ChannelInfo(11, 2420, "CHANNEL_11", 2405.0),
                new ChannelInfo(12, 2420, "CHANNEL_12", 2410.0),
                new ChannelInfo(13, 2420, "CHANNEL_13", 2415.0),
                new ChannelInfo(14, 2420, "CHANNEL_14", 2420.0),
                new ChannelInfo(15, 2420, "CHANNEL_15", 2425.0),
                new ChannelInfo(16, 2420, "CHANNEL_16", 2430.0),
                new ChannelInfo(17, 2420, "CHANNEL_17", 2435.0),
                new ChannelInfo(18, 2420, "CHANNEL_18", 2440.0),
                new ChannelInfo(19, 2420, "CHANNEL_19", 2445.0),
                new ChannelInfo(20, 2420, "CHANNEL_20", 2450.0),
                new ChannelInfo(21, 2420, "CHANNEL_21", 2455.0),
                new ChannelInfo(22, 2420, "CHANNEL_22", 2460.0),
                new ChannelInfo(23, 2420, "CHANNEL_23", 2465.0),
                new ChannelInfo(24, 2420, "CHANNEL_24", 2470.0),
                new ChannelInfo(25, 2420, "CHANNEL_25", 2475.0),
                new ChannelInfo(26, 2420, "CHANNEL_26", 2480.0)
            };

        public int getLength()
        {
            return channelParams.Length;
        }
        /// <summary>
        /// Counts rows whose m_band is below 1000; with this table that is 37, which is also the
        /// index of the first 2420 row.
        /// </summary>
        public int getCC1KChannelLength()
        {
            int	i;
            int CC1KChannelLength = 0;
            for(i = 0; i < channelParams.Length; i ++)
            {
                if (channelParams[i].m_band < 1000)
                {
                    CC1KChannelLength++;
                }
            }
            return CC1KChannelLength;
        }
        /// <summary>
        /// Counts rows whose band is exactly 2420, which is 16 here.
        /// </summary>
        public int getCC2420ChannelLength()
        {
            int	i;
            int CC2420ChannelLength = 0;
            for(i = 0; i < channelParams.Length; i ++)
            {
                if (channelParams[i].m_band == 2420)
                {
                    CC2420ChannelLength++;
                }
            }
            return CC2420ChannelLength;
        }

        /// <summary>
        /// Indexes the array directly, so an index outside 0 to getLength() - 1 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public int getBand(int index)
        {
            return channelParams[index].m_band;
        }

        public string getChannelName(int index)
        {
            return channelParams[index].m_channelname;
        }
        /// <summary>
        /// Chip type 0 treats channelNo as a table index. Chip type 1 maps a 2420 channel number
        /// into the second block, with the count of sub-1000 rows as the offset: channel 11 gives
        /// 11 - 11 + 37 = 37, and channel 26 gives 52. Any other type returns 0. A channelNo that
        /// lands outside the table throws instead.
        /// </summary>
        public int getBandFromChannel(int RadiochipType, int channelNo)
        {
            if (RadiochipType == 0)
            {
                return channelParams[channelNo].m_band;
            }
            else if (RadiochipType == 1)
            {
                return channelParams[channelNo-11+getCC1KChannelLength()].m_band;
            }
            
            return 0;
        }

        /// <summary>
        /// Uses the same index arithmetic as getBandFromChannel but returns the row's name. An
        /// unrecognised chip type gives the literal "error." rather than throwing.
        /// </summary>
        public string getChannelNameFromChannel(int RadiochipType, int channelNo)
        {
            if (RadiochipType == 0)
            {
                return channelParams[channelNo].m_channelname;
            }
            else if (RadiochipType == 1)
            {
                return channelParams[channelNo-11+getCC1KChannelLength()].m_channelname;
            }
            return "error.";
        }

        public double getFreq(int index)
        {
            return channelParams[index].m_freq;
        }

        /// <summary>
        /// Returns -1 when no row has both this band and this name. For example, band 433 with
        /// "CHANNEL_08" has no row, because the 433 names stop at "CHANNEL_06".
        /// </summary>
        public double getFreq(int band, string channelName)
        {
            int index = getIndex(band, channelName);
            if (index < 0)
                return -1;
            return channelParams[index].m_freq;
        }

        /// <summary>
        /// Linear scan that stops at the first row matching both band and name. Names repeat across
        /// bands ("CHANNEL_00" exists for 433, 916 and 315), so the band is what picks the right
        /// row. The == comparison on strings is ordinal and case-sensitive.
        /// </summary>
        public int getIndex(int band, string channelName)
        {
            int i=0;
            for(; i < getLength(); i ++)
            {
                if (band == channelParams[i].m_band && channelName == channelParams[i].m_channelname)
                    break;
            }
            // When nothing matched, the loop ends with i equal to the array length, and this check
            // turns that into -1.
            if (i >= channelParams.Length)
                return -1;
            return i;
        }

        /// <summary>
        /// Turns a band and name into the stored channel number. For example, (2420, "CHANNEL_15")
        /// finds index 41 and returns 15. When no row matches, it returns 0.
        /// </summary>
        public int getChannelNum(int band, string channelName)
        {
            int index = getIndex(band, channelName);
            if (index < 0)
                return 0;
            return channelParams[index].m_channelNum;

        }

    }

    /// <summary>
    /// Instance returns a plain ChannelSet, not a theChannelSet, built once by the static
    /// initializer. The private constructor means no theChannelSet object is ever created.
    /// </summary>
    public sealed class theChannelSet : ChannelSet
    {
        private theChannelSet()
        {
        }

        public static ChannelSet Instance
        {
            get { return instance; }
        }
        private static readonly ChannelSet instance = new ChannelSet();
    }

    /// <summary>
    /// One power-table row: a band, a raw power setting for that band, and the dbm value it maps
    /// to.
    /// </summary>
    public class powerInfo
    {
        public int band;
        public int power;
        public int dbm;

        public powerInfo(int b, int p, int d)
        {
            band = b;
            power = p;
            dbm = d;
        }

    }

    public class dbmSet
    {

        /// <summary>
        /// Returns the dbm of the first exact (band, power) match, with no interpolation. An
        /// unlisted setting such as (916, 200) returns 0. That is the same value listed for (916,
        /// 128), (433, 15), (315, 15) and (2420, 31).
        /// </summary>
        public int getDbm(int band, int power)
        {
            int dbm = 0;
            foreach (powerInfo p in dbmInfo)
            {
                if (band == p.band && power == p.power)
                {
                    dbm = p.dbm;
                    break;
                }
            }
            return dbm;
        }

        //return dbm value according to the pa input.
        public double getRF230dbm(int power)
        {
            // Settings 0 to 15 index RF230dbm directly, so 6 gives 0 and 15 gives -17. Settings of
            // 16 and above fall back to entry 0, which is 3.2. A negative setting throws
            // IndexOutOfRangeException.
            if (power < 16)
            {
                return RF230dbm[power];
            } 
            else
            {
                return RF230dbm[0];
            }
        }

        /// <summary>
        /// Rows are grouped by band, with power settings in descending order. No (band, power) pair
        /// repeats, so order does not change getDbm's result. The array is public and static, so a
        /// change to any element is seen by every dbmSet and by every caller.
        /// </summary>
        public static powerInfo[] dbmInfo ={
            //2420
            new powerInfo(2420, 31, 0),
            new powerInfo(2420, 27, -1),
            new powerInfo(2420, 23, -3),
            new powerInfo(2420, 19, -5),
            new powerInfo(2420, 15, -7),
            new powerInfo(2420, 11, -10),
            new powerInfo(2420, 7, -15),
            new powerInfo(2420, 3, -25),
                
            //916
            new powerInfo(916, 255, 5),
            new powerInfo(916, 240, 4),
            new powerInfo(916, 192, 3),
            new powerInfo(916, 176, 2),
            new powerInfo(916, 144, 1),
            new powerInfo(916, 128, 0),
            new powerInfo(916, 112, -1),
            new powerInfo(916, 96,  -2),
            new powerInfo(916, 80,  -4),
            new powerInfo(916, 64,  -5),
            new powerInfo(916, 15,  -6),
            new powerInfo(916, 13,  -7),
            new powerInfo(916, 12,  -8),
            new powerInfo(916, 11,  -9),
            new powerInfo(916, 9,   -10),
            new powerInfo(916, 8,   -11),
	        new powerInfo(916, 7,   -12),
	        new powerInfo(916, 6,   -13),
	        new powerInfo(916, 5,   -15),
	        new powerInfo(916, 4,   -17),
	        new powerInfo(916, 3,   -18),
	        new powerInfo(916, 2,   -20),
            //433
	        new powerInfo(433, 255, 10),
	        new powerInfo(433, 224, 9),
	        new powerInfo(433, 192, 8),
	        new powerInfo(433, 144, 7),
	        new powerInfo(433, 128, 6),
	        new powerInfo(433, 112, 5),
	        new powerInfo(433, 96,  4),
	        new powerInfo(433, 80,  2),
	        new powerInfo(433, 64,  1),
	        new powerInfo(433, 15,  0),
	        new powerInfo(433, 14, -1),
	        new powerInfo(433, 12, -2),
	        new powerInfo(433, 11, -3),
	        new powerInfo(433, 10, -4),
	        new powerInfo(433, 9, -5),
	        new powerInfo(433, 8, -6),
	        new powerInfo(433, 7, -7),
	        new powerInfo(433, 6, -8),
	        new powerInfo(433, 5, -10),
	        new powerInfo(433, 4, -12),
	        new powerInfo(433, 3, -15),
	        new powerInfo(433, 2, -18),
	        new powerInfo(433, 1, -20),
            //315
	        new powerInfo(315, 255, 10),
	        new powerInfo(315, 224, 9),
	        new powerInfo(315, 192, 8),
	        new powerInfo(315, 144, 7),
	        new powerInfo(315, 128, 6),
	        new powerInfo(315, 112, 5),
	        new powerInfo(315, 96,  4),
	        new powerInfo(315, 80,  2),
	        new powerInfo(315, 64,  1),
	        new powerInfo(315, 15,  0),
	        new powerInfo(315, 14, -1),
	        new powerInfo(315, 12, -2),
	        new powerInfo(315, 11, -3),
	        new powerInfo(315, 10, -4),
	        new powerInfo(315, 9, -5),
	        new powerInfo(315, 8, -6),
	        new powerInfo(315, 7, -7),
	        new powerInfo(315, 6, -8),
	        new powerInfo(315, 5, -10),
	        new powerInfo(315, 4, -12),
	        new powerInfo(315, 3, -15),
	        new powerInfo(315, 2, -18),
	        new powerInfo(315, 1, -20)
	    };
        
        //this is for RF230
        public static double[] RF230dbm = {3.2, 2.8, 2.3, 1.8, 1.3, 0.7, 0, -1, -2, -3, -4, -5, -7, -9, -12, -17};
    }
    /// <summary>
    /// Like theChannelSet, Instance returns a single dbmSet created once by the static initializer.
    /// The private constructor keeps theDbmSet itself from being instantiated.
    /// </summary>
    public sealed class theDbmSet : dbmSet
    {
        private theDbmSet()
        {
        }

        public static dbmSet Instance
        {
            get { return instance; }
        }
        private static readonly dbmSet instance = new dbmSet();
    }
}
