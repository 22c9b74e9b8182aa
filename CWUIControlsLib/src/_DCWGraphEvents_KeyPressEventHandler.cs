/*
 * Handler signature for KeyPress; KeyAscii is by reference, so it can be replaced.
 */
namespace CWUIControlsLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DCWGraphEvents_KeyPressEventHandler(ref short KeyAscii);
}
