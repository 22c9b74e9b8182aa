/*
 * Handler signature for the stock MouseMove event, taking pixel coordinates, with every argument
 * passed by value.
 */
namespace CWUIControlsLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DCWGraphEvents_MouseMoveEventHandler(short Button, short Shift, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS"), In] int y);
}
