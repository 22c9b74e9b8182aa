/*
 * Handler signature for the argument-less stock ReadyStateChange event.
 */
namespace CWUIControlsLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DCWGraphEvents_ReadyStateChangeEventHandler();
}
