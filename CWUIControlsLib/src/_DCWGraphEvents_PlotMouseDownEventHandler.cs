/*
 * Handler signature for PlotMouseDown; xData and YData are VARIANTs, and every argument, including
 * plot and point index, is by reference.
 */
namespace CWUIControlsLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DCWGraphEvents_PlotMouseDownEventHandler(ref short Button, ref short Shift, [MarshalAs(UnmanagedType.Struct)] ref object xData, [MarshalAs(UnmanagedType.Struct)] ref object YData, ref short PlotIndex, ref int PointIndex);
}
