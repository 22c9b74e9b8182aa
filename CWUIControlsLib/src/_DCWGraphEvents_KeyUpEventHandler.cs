/*
 * Handler signature for KeyUp; only KeyCode is by reference.
 */
namespace CWUIControlsLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DCWGraphEvents_KeyUpEventHandler(ref short KeyCode, short Shift);
}
