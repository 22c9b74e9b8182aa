/*
 * Handler signature for AnnotationChange; all three ref arguments can be rewritten by the handler.
 */
namespace CWUIControlsLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DCWGraphEvents_AnnotationChangeEventHandler(ref int AnnotationIndex, ref int AnnotationPart, ref bool bTracking);
}
