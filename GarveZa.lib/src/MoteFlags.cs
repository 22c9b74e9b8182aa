/*
 * Each value is a single bit, so flags can be combined with OR.
 */
namespace GarveZa.lib
{
    public enum MoteFlags { MF_SAVED = 0x01, MF_DIRTY=0x02, MF_PLOT=0x04, MF_DATA=0x08 };
}
