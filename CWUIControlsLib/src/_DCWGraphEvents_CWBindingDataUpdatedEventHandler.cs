/*
 * Handler signature for CWBindingDataUpdated; the data arrives as an interface pointer, and
 * setting Ignore reports back.
 */
namespace CWUIControlsLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DCWGraphEvents_CWBindingDataUpdatedEventHandler(short Index, [In, MarshalAs(UnmanagedType.Interface)] CWData Data, ref bool Ignore);
}
