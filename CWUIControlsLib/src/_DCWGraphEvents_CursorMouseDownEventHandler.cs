/*
 * Handler signature for CursorMouseDown; the positions are VARIANTs, and every argument, including
 * cursor index and part, is by reference.
 */
namespace CWUIControlsLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DCWGraphEvents_CursorMouseDownEventHandler(ref short Button, ref short Shift, [MarshalAs(UnmanagedType.Struct)] ref object XPos, [MarshalAs(UnmanagedType.Struct)] ref object YPos, ref short CursorIndex, ref int CursorPart);
}
