/*
 * Handler signature for AnnotationMouseUp, taking double positions plus the annotation index and
 * part, all by reference.
 */
namespace CWUIControlsLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DCWGraphEvents_AnnotationMouseUpEventHandler(ref short Button, ref short Shift, ref double XPos, ref double YPos, ref int AnnotationIndex, ref int AnnotationPart);
}
