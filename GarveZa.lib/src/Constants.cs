namespace GarveZa.lib
{
    public class Constants
    {
        public class ConvertType
        {
            /// <summary>
            /// What a sensor's conversion returns from ConvertTo() when it shows raw values.
            /// </summary>
            public const UnitType ConvertToRaw = UnitType.ALL_RAW;
        }
    }
}
