
/*
 * Shared enumerations for the library: display mode, sensor table types, unit choices, parameter
 * kinds, export delimiters, heartbeat logging modes and toolbar skins, plus LED colour and status
 * values.
 */
namespace GarveZa.lib
{
    #region Public Enumerators

    public enum MVMode { HISTORICAL, LIVE };

    public enum MVTableType 
    { 
        T_Others,
        T_MEP410,
        T_MTS510,
        T_MTS410,
        T_XBWDA100,
        T_XBWDA325, 
        T_MDA100,
        T_MDA300,
        T_MDA300P,
        T_MDA320,
        T_MDA500,
        T_MTS101,
        T_MSP410
    };

    public enum UnitType
    {
        ALL_RAW, 
        ALL_STD, 
        ALL_SCALED, 
        TEMP_C, 
        TEMP_F, 
        TEMP_K, 
        PRESS_ATM, 
        PRESS_MBAR, 
        PRESS_PA, 
        PRESS_PSI, 
        PRESS_TORR, 
        ACCEL_G, 
        ACCEL_MPS2, 
        PKTS_NODE, 
        PKTS_SENT
    };

    public enum ParameterType
    {
        DATA_RATE,
        NODE_ID,
        RADIO_POWER
    }

    public enum MVExportDelimiter { Comma, Tab, Space }

    /// <summary>
    /// XpacketParser compares MVSettings.HeartMode against FIRST and AlWAYS only; any other value,
    /// such as UNSHOW, logs no heartbeat.
    /// </summary>
    public enum MVHeartBeat { FIRST, AlWAYS, UNSHOW }

    public enum MVToolbarSkin { SIMPLE, MODERN, CARTOON };
    #endregion

    #region Public LED Enumerators
    /// <summary>
    /// Values are explicit and differ from declaration order: GREEN is 0, YELLOW 1, RED 2.
    /// </summary>
    public enum LedType { RED = 2, 
        GREEN = 0, 
        YELLOW = 1 };
    public enum LedStatus { OFF, ON , TOGGLE};

    #endregion
}
