/*
 * Handler signature for PlotAreaBoundsChange; left, top, width and height are in/out pixels, so
 * values a handler assigns are copied back to the control.
 */
namespace CWUIControlsLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DCWGraphEvents_PlotAreaBoundsChangeEventHandler([In, Out, ComAliasName("stdole.OLE_XPOS_PIXELS")] ref int Left, [ComAliasName("stdole.OLE_YPOS_PIXELS"), Out, In] ref int top, [Out, ComAliasName("stdole.OLE_XSIZE_PIXELS"), In] ref int Width, [Out, In, ComAliasName("stdole.OLE_YSIZE_PIXELS")] ref int Height);
}
