namespace GarveZa.lib.Alert
{
    /// <summary>
    /// helper class for the single alert manager window
    /// </summary>
    public sealed class theFormAlert
    {
        static FormAlerts instance = new FormAlerts();

        public static FormAlerts GetInstance()
        {
            return instance;
        }
    }
}
