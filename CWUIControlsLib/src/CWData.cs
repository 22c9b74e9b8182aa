namespace CWUIControlsLib
{
    /// <summary>
    /// The data object that the CWBindingDataUpdated events hand over; none of its members is used here.
    /// </summary>
    public interface CWData
    {
    }
}
