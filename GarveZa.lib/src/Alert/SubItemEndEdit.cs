/*
 * Handler delegates for sub-item events and sub-item end-editing events.
 */
using System.Windows.Forms;

namespace GarveZa.lib.Alert
{
    public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);

    public delegate void SubItemEndEditingEventHandler(object sender, SubItemEndEditingEventArgs e);
}
