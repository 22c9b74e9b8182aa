/*
 * Declares the alert contracts: a comparison-condition enumeration, a parameterless delegate and
 * two interfaces. IAlert ties a node and sensor to a condition, threshold and action, together
 * with interval and duration counters and flags for alerted and first-time state. IAlertAction is
 * what an alert calls to act on, log or clear its information.
 */
using System;
using System.Windows.Forms;

namespace GarveZa.lib.Alert
{
    #region Condition Enumerator
    public enum Condition
    {
        AC_NONE,
        AC_EQUAL,
        AC_GREATER,
        AC_GREATER_EQUAL,
        AC_LESS,
        AC_LESS_EQUAL
    }
    #endregion

    public delegate void SendString();

    #region IAlert Interface

    public interface IAlert
    {
        uint AlertID { get; set; }
        String Node { get; set; }
        String Sensor { get; set; }

        AlertCondition Condi { get; set; }
        double Threshold { get; set; }

        IAlertAction Action { get; set; }

        AlertInterval Interval { get; set; }
        Int64 TimeCount { get; set;}
        
        bool Alerted { get; set; }
        bool firstTime { get; set;}

        AlertDuration Duration { get; set; }
        Int64 DurationCount { get; set; }
    }

    public interface IAlertAction
    {
        void DoAction(String alertInfo);
        void LogInfo(String alertInfo);
        void ClearInfo();
    }
    #endregion
}
