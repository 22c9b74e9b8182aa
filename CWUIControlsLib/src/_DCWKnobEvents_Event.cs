/*
 * Binds .NET code to the events of the CWKnob control. The control calls the sink helper through
 * the dispatch interface _DCWKnobEvents, while a client subscribes to _DCWKnobEvents_Event. For
 * that, ComEventInterface has the runtime create _DCWKnobEvents_EventProvider, whose accessors
 * pass each delegate to the add_ or remove_ method named after the event. Beyond the shared mouse,
 * key, click and binding events, the knob reports pointer values. Release, called from the
 * finaliser, undoes the connection.
 */
namespace CWUIControlsLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The events of CWKnob, as its sink helper receives them (dispatch-only). DispIds as in
    /// _DCWGraphEvents for the events the two share; the others are not known here.
    /// </summary>
    [ComImport, Guid("D940E4D4-6079-11CE-88CB-0020AF6845F6"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DCWKnobEvents
    {
        /// <summary>
        /// Dispatch calls are resolved by DispId rather than by position. This member order, which
        /// differs from the button's, therefore does not change how calls are matched.
        /// </summary>
        [DispId(280)] void CWBindingStatusUpdated(short Index, int Status, int Error, [MarshalAs(UnmanagedType.BStr)] string Message);
        [DispId(278)] void CWBindingDataUpdated(short Index, [MarshalAs(UnmanagedType.Interface)] CWData Data, ref bool Ignore);
        /// <summary>
        /// Value is passed by reference as object, which COM marshals as a VARIANT. A handler can
        /// replace it, and the control receives the replacement. PointerValueChanged has the same
        /// shape.
        /// </summary>
        void PointerValueCommitted(int Pointer, ref object Value);
        [DispId(-607)] void MouseUp(short Button, short Shift, int x, int y);
        [DispId(-606)] void MouseMove(short Button, short Shift, int x, int y);
        [DispId(-605)] void MouseDown(short Button, short Shift, int x, int y);
        [DispId(-604)] void KeyUp(ref short KeyCode, short Shift);
        [DispId(-603)] void KeyPress(ref short KeyAscii);
        [DispId(-609)] void ReadyStateChange();
        [DispId(-602)] void KeyDown(ref short KeyCode, short Shift);
        [DispId(-601)] void DblClick();
        [DispId(-600)] void Click();
        void PointerValueChanged(int Pointer, ref object Value);
    }

    /// <summary>
    /// The events of _DCWKnobEvents as .NET events;
    /// _DCWKnobEvents_EventProvider joins them to the control.
    /// </summary>
    [ComEventInterface(typeof(_DCWKnobEvents), typeof(_DCWKnobEvents_EventProvider)), ComVisible(false)]
    public interface _DCWKnobEvents_Event
    {
        /// <summary>
        /// Each event uses the delegate below with the same name stem, parameter for parameter as
        /// in _DCWKnobEvents.
        /// </summary>
        event _DCWKnobEvents_CWBindingStatusUpdatedEventHandler CWBindingStatusUpdated;
        event _DCWKnobEvents_CWBindingDataUpdatedEventHandler CWBindingDataUpdated;
        event _DCWKnobEvents_PointerValueCommittedEventHandler PointerValueCommitted;
        event _DCWKnobEvents_MouseUpEventHandler MouseUp;
        event _DCWKnobEvents_MouseMoveEventHandler MouseMove;
        event _DCWKnobEvents_MouseDownEventHandler MouseDown;
        event _DCWKnobEvents_KeyUpEventHandler KeyUp;
        event _DCWKnobEvents_KeyPressEventHandler KeyPress;
        event _DCWKnobEvents_ReadyStateChangeEventHandler ReadyStateChange;
        event _DCWKnobEvents_KeyDownEventHandler KeyDown;
        event _DCWKnobEvents_DblClickEventHandler DblClick;
        event _DCWKnobEvents_ClickEventHandler Click;
        event _DCWKnobEvents_PointerValueChangedEventHandler PointerValueChanged;
    }

    /// <summary>
    /// ComVisible(false) keeps these delegates out of COM type export, as it does for the event
    /// interface above.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DCWKnobEvents_CWBindingStatusUpdatedEventHandler(short Index, int Status, int Error, [MarshalAs(UnmanagedType.BStr)] string Message);
    [ComVisible(false)]
    public delegate void _DCWKnobEvents_CWBindingDataUpdatedEventHandler(short Index, [MarshalAs(UnmanagedType.Interface)] CWData Data, ref bool Ignore);
    /// <summary>
    /// With several handlers subscribed, ref object Value is a single variable shared by all of
    /// them, so the last handler to write it decides what the control gets back.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DCWKnobEvents_PointerValueCommittedEventHandler(int Pointer, ref object Value);
    [ComVisible(false)]
    public delegate void _DCWKnobEvents_MouseUpEventHandler(short Button, short Shift, int x, int y);
    [ComVisible(false)]
    public delegate void _DCWKnobEvents_MouseMoveEventHandler(short Button, short Shift, int x, int y);
    [ComVisible(false)]
    public delegate void _DCWKnobEvents_MouseDownEventHandler(short Button, short Shift, int x, int y);
    [ComVisible(false)]
    public delegate void _DCWKnobEvents_KeyUpEventHandler(ref short KeyCode, short Shift);
    [ComVisible(false)]
    public delegate void _DCWKnobEvents_KeyPressEventHandler(ref short KeyAscii);
    [ComVisible(false)]
    public delegate void _DCWKnobEvents_ReadyStateChangeEventHandler();
    [ComVisible(false)]
    public delegate void _DCWKnobEvents_KeyDownEventHandler(ref short KeyCode, short Shift);
    [ComVisible(false)]
    public delegate void _DCWKnobEvents_DblClickEventHandler();
    [ComVisible(false)]
    public delegate void _DCWKnobEvents_ClickEventHandler();
    [ComVisible(false)]
    public delegate void _DCWKnobEvents_PointerValueChangedEventHandler(int Pointer, ref object Value);

    internal sealed partial class _DCWKnobEvents_EventProvider
    {
        /// <summary>
        /// These are explicit implementations: the events exist on the provider only through a
        /// _DCWKnobEvents_Event reference. Each accessor passes the delegate straight to the
        /// provider's add_ or remove_ method for the same event.
        /// </summary>
        event _DCWKnobEvents_CWBindingStatusUpdatedEventHandler _DCWKnobEvents_Event.CWBindingStatusUpdated { add { add_CWBindingStatusUpdated(value); } remove { remove_CWBindingStatusUpdated(value); } }
        event _DCWKnobEvents_CWBindingDataUpdatedEventHandler _DCWKnobEvents_Event.CWBindingDataUpdated { add { add_CWBindingDataUpdated(value); } remove { remove_CWBindingDataUpdated(value); } }
        /// <summary>
        /// PointerValueCommitted and PointerValueChanged are separate events, so subscribing to one
        /// does not deliver the other.
        /// </summary>
        event _DCWKnobEvents_PointerValueCommittedEventHandler _DCWKnobEvents_Event.PointerValueCommitted { add { add_PointerValueCommitted(value); } remove { remove_PointerValueCommitted(value); } }
        event _DCWKnobEvents_MouseUpEventHandler _DCWKnobEvents_Event.MouseUp { add { add_MouseUp(value); } remove { remove_MouseUp(value); } }
        event _DCWKnobEvents_MouseMoveEventHandler _DCWKnobEvents_Event.MouseMove { add { add_MouseMove(value); } remove { remove_MouseMove(value); } }
        event _DCWKnobEvents_MouseDownEventHandler _DCWKnobEvents_Event.MouseDown { add { add_MouseDown(value); } remove { remove_MouseDown(value); } }
        event _DCWKnobEvents_KeyUpEventHandler _DCWKnobEvents_Event.KeyUp { add { add_KeyUp(value); } remove { remove_KeyUp(value); } }
        event _DCWKnobEvents_KeyPressEventHandler _DCWKnobEvents_Event.KeyPress { add { add_KeyPress(value); } remove { remove_KeyPress(value); } }
        event _DCWKnobEvents_ReadyStateChangeEventHandler _DCWKnobEvents_Event.ReadyStateChange { add { add_ReadyStateChange(value); } remove { remove_ReadyStateChange(value); } }
        event _DCWKnobEvents_KeyDownEventHandler _DCWKnobEvents_Event.KeyDown { add { add_KeyDown(value); } remove { remove_KeyDown(value); } }
        event _DCWKnobEvents_DblClickEventHandler _DCWKnobEvents_Event.DblClick { add { add_DblClick(value); } remove { remove_DblClick(value); } }
        event _DCWKnobEvents_ClickEventHandler _DCWKnobEvents_Event.Click { add { add_Click(value); } remove { remove_Click(value); } }
        event _DCWKnobEvents_PointerValueChangedEventHandler _DCWKnobEvents_Event.PointerValueChanged { add { add_PointerValueChanged(value); } remove { remove_PointerValueChanged(value); } }

        /// <summary>
        /// Runs on the finaliser thread. Release locks the provider, so this call cannot overlap
        /// another Release.
        /// </summary>
        ~_DCWKnobEvents_EventProvider()
        {
            Release();
        }

        /// <summary>
        /// Unadvises every sink still advised and releases the connection point, for Dispose and
        /// the finaliser. Errors are swallowed: the control may already be gone.
        /// </summary>
        private void Release()
        {
            lock(this)
            {
                try
                {
                    // After a completed Release the connection point is null, so repeating the
                    // call does nothing.
                    if(m_ConnectionPoint == null)
                        return;
                    // Each sink helper's m_dwCookie identifies its advise connection. Unadvise
                    // with that cookie ends the control's calls into that sink.
                    foreach(_DCWKnobEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // ReleaseComObject decrements the wrapper's reference count. It runs only
                    // after the sinks are unadvised, since Unadvise is called on this same object.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    // Both fields are cleared only if every Unadvise and the release succeeded. An
                    // exception jumps to the empty catch and leaves them set.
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
