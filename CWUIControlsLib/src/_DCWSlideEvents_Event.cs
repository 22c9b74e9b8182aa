/*
 * Lets .NET code handle the events of the CWSlide control. Calls from the control come in on the
 * sink helper through the dispatch interface _DCWSlideEvents, while a client subscribes through
 * _DCWSlideEvents_Event. ComEventInterface ties that interface to _DCWSlideEvents_EventProvider,
 * whose explicit accessors forward every delegate to the add_ or remove_ method of the same name.
 * The event set and signatures match the knob's, including the two pointer value events. When the
 * provider is collected, its finaliser runs Release, which unadvises the sinks and frees the
 * connection point.
 */
namespace CWUIControlsLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The events of CWSlide, as its sink helper receives them (dispatch-only). DispIds as in
    /// _DCWGraphEvents for the events the two share; the others are not known here.
    /// </summary>
    [ComImport, Guid("D940E4CA-6079-11CE-88CB-0020AF6845F6"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DCWSlideEvents
    {
        /// <summary>
        /// Incoming calls are matched to members by DispId through IDispatch, not by their place in
        /// the list. The stock events use the negative OLE ids, from -600 for Click to -609 for
        /// ReadyStateChange.
        /// </summary>
        [DispId(280)] void CWBindingStatusUpdated(short Index, int Status, int Error, [MarshalAs(UnmanagedType.BStr)] string Message);
        /// <summary>
        /// Ignore is a by-reference bool, so a handler's assignment returns to the control when the
        /// call ends.
        /// </summary>
        [DispId(278)] void CWBindingDataUpdated(short Index, [MarshalAs(UnmanagedType.Interface)] CWData Data, ref bool Ignore);
        /// <summary>
        /// Value arrives by reference as object and is marshalled as a VARIANT, so whatever a
        /// handler leaves in it is what the control reads back. PointerValueChanged below has the
        /// same shape.
        /// </summary>
        void PointerValueCommitted(int Pointer, ref object Value);
        [DispId(-607)] void MouseUp(short Button, short Shift, int x, int y);
        [DispId(-606)] void MouseMove(short Button, short Shift, int x, int y);
        [DispId(-605)] void MouseDown(short Button, short Shift, int x, int y);
        [DispId(-604)] void KeyUp(ref short KeyCode, short Shift);
        /// <summary>
        /// KeyAscii, like KeyCode in KeyUp and KeyDown, is a by-reference short, so a handler can
        /// change the key value the control sees.
        /// </summary>
        [DispId(-603)] void KeyPress(ref short KeyAscii);
        [DispId(-609)] void ReadyStateChange();
        [DispId(-602)] void KeyDown(ref short KeyCode, short Shift);
        [DispId(-601)] void DblClick();
        [DispId(-600)] void Click();
        void PointerValueChanged(int Pointer, ref object Value);
    }

    /// <summary>
    /// The events of _DCWSlideEvents as .NET events;
    /// _DCWSlideEvents_EventProvider joins them to the control.
    /// </summary>
    [ComEventInterface(typeof(_DCWSlideEvents), typeof(_DCWSlideEvents_EventProvider)), ComVisible(false)]
    public interface _DCWSlideEvents_Event
    {
        /// <summary>
        /// Each event takes the delegate below with the same stem, whose parameter list copies the
        /// dispatch method's.
        /// </summary>
        event _DCWSlideEvents_CWBindingStatusUpdatedEventHandler CWBindingStatusUpdated;
        event _DCWSlideEvents_CWBindingDataUpdatedEventHandler CWBindingDataUpdated;
        event _DCWSlideEvents_PointerValueCommittedEventHandler PointerValueCommitted;
        event _DCWSlideEvents_MouseUpEventHandler MouseUp;
        event _DCWSlideEvents_MouseMoveEventHandler MouseMove;
        event _DCWSlideEvents_MouseDownEventHandler MouseDown;
        event _DCWSlideEvents_KeyUpEventHandler KeyUp;
        event _DCWSlideEvents_KeyPressEventHandler KeyPress;
        event _DCWSlideEvents_ReadyStateChangeEventHandler ReadyStateChange;
        event _DCWSlideEvents_KeyDownEventHandler KeyDown;
        event _DCWSlideEvents_DblClickEventHandler DblClick;
        event _DCWSlideEvents_ClickEventHandler Click;
        event _DCWSlideEvents_PointerValueChangedEventHandler PointerValueChanged;
    }

    /// <summary>
    /// The delegates carry the same marshalling attributes as the dispatch methods.
    /// ComVisible(false) leaves them out of COM type export.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DCWSlideEvents_CWBindingStatusUpdatedEventHandler(short Index, int Status, int Error, [MarshalAs(UnmanagedType.BStr)] string Message);
    [ComVisible(false)]
    public delegate void _DCWSlideEvents_CWBindingDataUpdatedEventHandler(short Index, [MarshalAs(UnmanagedType.Interface)] CWData Data, ref bool Ignore);
    /// <summary>
    /// When several handlers are attached, a ref parameter is one variable. Each handler sees it
    /// after the previous handler has run, and the final value goes back to the control.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DCWSlideEvents_PointerValueCommittedEventHandler(int Pointer, ref object Value);
    [ComVisible(false)]
    public delegate void _DCWSlideEvents_MouseUpEventHandler(short Button, short Shift, int x, int y);
    [ComVisible(false)]
    public delegate void _DCWSlideEvents_MouseMoveEventHandler(short Button, short Shift, int x, int y);
    [ComVisible(false)]
    public delegate void _DCWSlideEvents_MouseDownEventHandler(short Button, short Shift, int x, int y);
    [ComVisible(false)]
    public delegate void _DCWSlideEvents_KeyUpEventHandler(ref short KeyCode, short Shift);
    [ComVisible(false)]
    public delegate void _DCWSlideEvents_KeyPressEventHandler(ref short KeyAscii);
    [ComVisible(false)]
    public delegate void _DCWSlideEvents_ReadyStateChangeEventHandler();
    [ComVisible(false)]
    public delegate void _DCWSlideEvents_KeyDownEventHandler(ref short KeyCode, short Shift);
    [ComVisible(false)]
    public delegate void _DCWSlideEvents_DblClickEventHandler();
    [ComVisible(false)]
    public delegate void _DCWSlideEvents_ClickEventHandler();
    [ComVisible(false)]
    public delegate void _DCWSlideEvents_PointerValueChangedEventHandler(int Pointer, ref object Value);

    internal sealed partial class _DCWSlideEvents_EventProvider
    {
        /// <summary>
        /// These events are explicitly implemented, so they are visible only through a
        /// _DCWSlideEvents_Event reference. Add and remove each pass the delegate on, unchanged, to
        /// the provider method named after the event.
        /// </summary>
        event _DCWSlideEvents_CWBindingStatusUpdatedEventHandler _DCWSlideEvents_Event.CWBindingStatusUpdated { add { add_CWBindingStatusUpdated(value); } remove { remove_CWBindingStatusUpdated(value); } }
        event _DCWSlideEvents_CWBindingDataUpdatedEventHandler _DCWSlideEvents_Event.CWBindingDataUpdated { add { add_CWBindingDataUpdated(value); } remove { remove_CWBindingDataUpdated(value); } }
        event _DCWSlideEvents_PointerValueCommittedEventHandler _DCWSlideEvents_Event.PointerValueCommitted { add { add_PointerValueCommitted(value); } remove { remove_PointerValueCommitted(value); } }
        event _DCWSlideEvents_MouseUpEventHandler _DCWSlideEvents_Event.MouseUp { add { add_MouseUp(value); } remove { remove_MouseUp(value); } }
        event _DCWSlideEvents_MouseMoveEventHandler _DCWSlideEvents_Event.MouseMove { add { add_MouseMove(value); } remove { remove_MouseMove(value); } }
        event _DCWSlideEvents_MouseDownEventHandler _DCWSlideEvents_Event.MouseDown { add { add_MouseDown(value); } remove { remove_MouseDown(value); } }
        event _DCWSlideEvents_KeyUpEventHandler _DCWSlideEvents_Event.KeyUp { add { add_KeyUp(value); } remove { remove_KeyUp(value); } }
        event _DCWSlideEvents_KeyPressEventHandler _DCWSlideEvents_Event.KeyPress { add { add_KeyPress(value); } remove { remove_KeyPress(value); } }
        event _DCWSlideEvents_ReadyStateChangeEventHandler _DCWSlideEvents_Event.ReadyStateChange { add { add_ReadyStateChange(value); } remove { remove_ReadyStateChange(value); } }
        event _DCWSlideEvents_KeyDownEventHandler _DCWSlideEvents_Event.KeyDown { add { add_KeyDown(value); } remove { remove_KeyDown(value); } }
        event _DCWSlideEvents_DblClickEventHandler _DCWSlideEvents_Event.DblClick { add { add_DblClick(value); } remove { remove_DblClick(value); } }
        event _DCWSlideEvents_ClickEventHandler _DCWSlideEvents_Event.Click { add { add_Click(value); } remove { remove_Click(value); } }
        event _DCWSlideEvents_PointerValueChangedEventHandler _DCWSlideEvents_Event.PointerValueChanged { add { add_PointerValueChanged(value); } remove { remove_PointerValueChanged(value); } }

        /// <summary>
        /// Runs on the finaliser thread when the provider is collected. The lock in Release keeps
        /// this call from interleaving with another Release.
        /// </summary>
        ~_DCWSlideEvents_EventProvider()
        {
            Release();
        }

        /// <summary>
        /// Unadvises every sink still advised and releases the connection point, for Dispose and
        /// the finaliser. Errors are swallowed: the control may already be gone.
        /// </summary>
        private void Release()
        {
            // Locking on the provider makes calls of Release run one at a time.
            lock(this)
            {
                try
                {
                    // A null connection point marks a provider that is already released, so a
                    // second call changes nothing.
                    if(m_ConnectionPoint == null)
                        return;
                    // Every sink helper still in the list is unadvised by its stored cookie before
                    // the connection point is given up.
                    foreach(_DCWSlideEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // The connection point is released last because the loop needs it. If an
                    // Unadvise throws, the empty catch skips this step and the two assignments
                    // below.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
                catch(Exception)
                {
                }
            }
        }
    }
}
