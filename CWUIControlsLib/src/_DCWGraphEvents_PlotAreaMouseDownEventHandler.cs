/*
 * Handler signature for PlotAreaMouseDown; the position is passed as VARIANT XPos and YPos, with
 * buttons and shift, all by reference.
 */
namespace CWUIControlsLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DCWGraphEvents_PlotAreaMouseDownEventHandler(ref short Button, ref short Shift, [MarshalAs(UnmanagedType.Struct)] ref object XPos, [MarshalAs(UnmanagedType.Struct)] ref object YPos);
}
