/*
 * Handler signature for CursorChange; XPos and YPos are marshalled as VARIANTs, so their runtime
 * type varies and they are passed by reference.
 */
namespace CWUIControlsLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DCWGraphEvents_CursorChangeEventHandler(ref int CursorIndex, [MarshalAs(UnmanagedType.Struct)] ref object XPos, [MarshalAs(UnmanagedType.Struct)] ref object YPos, ref bool bTracking);
}
