/*
 * Declares the graph control's COM event interface as dispatch-only, so the runtime routes each
 * event to a managed method by its DispId rather than by its position in a vtable. The control
 * raises an event by calling IDispatch.Invoke with a DispId. The runtime converts the VARIANT
 * arguments to the parameters below. For every ref parameter, a value the handler assigns is
 * copied back into the caller's argument. Each delegate type in the files that follow repeats the
 * signature of one member here.
 */
namespace CWUIControlsLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceType 2 is the IDispatch-only kind, so member order does not matter. Each DispId
    /// must still equal the id the control sends, or that event is not delivered. The Guid must
    /// match the control's event interface for a sink to be connected.
    /// </summary>
    [ComImport, Guid("B68DBFAD-16A0-11ce-80BF-0020AF31CEF9"), TypeLibType((short) 0x1000), InterfaceType((short) 2)]
    public interface _DCWGraphEvents
    {
        /// <summary>
        /// Negative DispIds from -600 to -609 are the standard OLE stock event ids for click, key,
        /// mouse and ready-state events.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(-601)]
        void DblClick();
        /// <summary>
        /// XPos and YPos are VARIANTs, so their runtime type depends on the control and handlers
        /// must check it before casting. Because they are ref, assigned values flow back to the
        /// control.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void CursorChange(ref int CursorIndex, ref object XPos, ref object YPos, ref bool bTracking);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void CursorMouseMove(ref short Button, ref short Shift, ref object XPos, ref object YPos, ref short CursorIndex, ref int CursorPart);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(3)]
        void CursorMouseUp(ref short Button, ref short Shift, ref object XPos, ref object YPos, ref short CursorIndex, ref int CursorPart);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void CursorMouseDown(ref short Button, ref short Shift, ref object XPos, ref object YPos, ref short CursorIndex, ref int CursorPart);
        /// <summary>
        /// Plot events report the hit in data units as VARIANTs, along with the plot index and the
        /// point index.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        void PlotMouseDown(ref short Button, ref short Shift, ref object xData, ref object YData, ref short PlotIndex, ref int PointIndex);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(6)]
        void PlotMouseMove(ref short Button, ref short Shift, ref object xData, ref object YData, ref short PlotIndex, ref int PointIndex);
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PlotMouseUp(ref short Button, ref short Shift, ref object xData, ref object YData, ref short PlotIndex, ref int PointIndex);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void PlotAreaMouseDown(ref short Button, ref short Shift, ref object XPos, ref object YPos);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void PlotAreaMouseMove(ref short Button, ref short Shift, ref object XPos, ref object YPos);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(10)]
        void PlotAreaMouseUp(ref short Button, ref short Shift, ref object XPos, ref object YPos);
        /// <summary>
        /// bTracking is passed by reference, like CursorChange's, so a handler can change it.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void AnnotationChange(ref int AnnotationIndex, ref int AnnotationPart, ref bool bTracking);
        /// <summary>
        /// Annotation mouse events give positions as doubles, unlike the VARIANT positions of the
        /// cursor and plot events.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(12)]
        void AnnotationMouseMove(ref short Button, ref short Shift, ref double XPos, ref double YPos, ref int AnnotationIndex, ref int AnnotationPart);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(13)]
        void AnnotationMouseUp(ref short Button, ref short Shift, ref double XPos, ref double YPos, ref int AnnotationIndex, ref int AnnotationPart);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void AnnotationMouseDown(ref short Button, ref short Shift, ref double XPos, ref double YPos, ref int AnnotationIndex, ref int AnnotationPart);
        [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Zoom();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x10)]
        void Pan();
        [DispId(-600), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Click();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-609)]
        void ReadyStateChange();
        /// <summary>
        /// The stock mouse events pass by value in pixels, so a handler's changes are not returned
        /// to the control.
        /// </summary>
        [DispId(-607), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseUp(short Button, short Shift, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        [DispId(-606), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseMove(short Button, short Shift, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        [DispId(-605), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseDown(short Button, short Shift, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        /// <summary>
        /// Data arrives as an interface pointer. Ignore is ref, so a handler sets it to report a
        /// choice back to the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x116)]
        void CWBindingDataUpdated(short Index, [MarshalAs(UnmanagedType.Interface)] CWData Data, ref bool Ignore);
        /// <summary>
        /// Message arrives as a BSTR and is converted to a managed string.
        /// </summary>
        [DispId(280), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void CWBindingStatusUpdated(short Index, int Status, int Error, [MarshalAs(UnmanagedType.BStr)] string Message);
        /// <summary>
        /// KeyCode is ref, so a handler may replace the key; Shift is read-only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(-602)]
        void KeyDown(ref short KeyCode, short Shift);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-603)]
        void KeyPress(ref short KeyAscii);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(-604)]
        void KeyUp(ref short KeyCode, short Shift);
        /// <summary>
        /// All four bounds are in/out pixel values. If a handler changes Width from 400 to 380, for
        /// example, the control's argument then reads 380.
        /// </summary>
        [DispId(17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PlotAreaBoundsChange([In, Out, ComAliasName("stdole.OLE_XPOS_PIXELS")] ref int Left, [ComAliasName("stdole.OLE_YPOS_PIXELS"), In, Out] ref int top, [ComAliasName("stdole.OLE_XSIZE_PIXELS"), In, Out] ref int Width, [ComAliasName("stdole.OLE_YSIZE_PIXELS"), In, Out] ref int Height);
    }
}
