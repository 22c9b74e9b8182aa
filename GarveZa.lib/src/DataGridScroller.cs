using System.Windows.Forms;

namespace GarveZa.lib
{
	
	/// <summary>
	/// DataGrid that exposes its scroll bars.
	/// </summary>
	public class DataGridScroller : System.Windows.Forms.DataGrid
	{
    /// <summary>
    /// Exposes the protected scroll bars so DataGridGui can resize them.
    /// </summary>
    public ScrollBar HScrollBar
    {
      get
      {
        return this.HorizScrollBar;
      }
    }

    public ScrollBar VScrollBar
    {
      get
      {
        return this.VertScrollBar;
      }
    }
	}
}
