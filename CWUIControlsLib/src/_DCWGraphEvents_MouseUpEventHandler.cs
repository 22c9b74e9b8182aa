/*
 * Handler signature for the stock MouseUp event, taking pixel coordinates, with every argument
 * passed by value.
 */
namespace CWUIControlsLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DCWGraphEvents_MouseUpEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS"), In] int x, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
}
