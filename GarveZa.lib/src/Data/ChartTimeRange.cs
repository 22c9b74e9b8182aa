
/*
 * Chart time ranges, from ALL through HOUR up to QUARTER.
 */
namespace GarveZa.lib.Data
{
    #region ChartTimeRange Enumerator
    public enum ChartTimeRange
    {
        ALL,
        HOUR,
        DAY,
        WEEK,
        MONTH,
        QUARTER
    }
    #endregion
}
