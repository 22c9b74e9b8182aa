/*
 * Handler signature for KeyDown; only KeyCode is by reference and can be changed.
 */
namespace CWUIControlsLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DCWGraphEvents_KeyDownEventHandler(ref short KeyCode, short Shift);
}
