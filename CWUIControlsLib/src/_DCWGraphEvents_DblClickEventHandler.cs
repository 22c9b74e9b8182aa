/*
 * Handler signature for the argument-less stock DblClick event.
 */
namespace CWUIControlsLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DCWGraphEvents_DblClickEventHandler();
}
