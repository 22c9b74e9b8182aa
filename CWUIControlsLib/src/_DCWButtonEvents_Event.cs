/*
 * Connects .NET code to the events of the CWButton control. The control calls the sink helper
 * through the dispatch interface _DCWButtonEvents, while a client subscribes through
 * _DCWButtonEvents_Event, each event typed by one of the delegates declared here.
 * ComEventInterface names the provider class, which the runtime creates for the COM object. The
 * provider's explicit event accessors pass each delegate that is added or removed to its add_ or
 * remove_ method of the same name. The provider's finaliser calls Release, which unadvises every
 * sink and lets go of the connection point.
 */
namespace CWUIControlsLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The events of CWButton, as its sink helper receives them (dispatch-only). DispIds as in
    /// _DCWGraphEvents for the events the two share; the others are not known here.
    /// </summary>
    [ComImport, Guid("D940E4C0-6079-11CE-88CB-0020AF6845F6"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DCWButtonEvents
    {
        /// <summary>
        /// Calls on a dispatch-only interface arrive through IDispatch and are matched by DispId,
        /// not by position, so the order of these members is free. The negative ids are the OLE
        /// stock event ids, such as -600 for Click and -609 for ReadyStateChange.
        /// </summary>
        [DispId(280)] void CWBindingStatusUpdated(short Index, int Status, int Error, [MarshalAs(UnmanagedType.BStr)] string Message);
        /// <summary>
        /// Ignore is passed by reference, so a value a handler writes goes back to the control when
        /// the call returns.
        /// </summary>
        [DispId(278)] void CWBindingDataUpdated(short Index, [MarshalAs(UnmanagedType.Interface)] CWData Data, ref bool Ignore);
        [DispId(-609)] void ReadyStateChange();
        [DispId(-605)] void MouseDown(short Button, short Shift, int x, int y);
        [DispId(-607)] void MouseUp(short Button, short Shift, int x, int y);
        [DispId(-606)] void MouseMove(short Button, short Shift, int x, int y);
        /// <summary>
        /// KeyAscii here, like KeyCode in KeyUp and KeyDown, is passed by reference, so a handler
        /// can hand a changed key value back to the control.
        /// </summary>
        [DispId(-603)] void KeyPress(ref short KeyAscii);
        [DispId(-604)] void KeyUp(ref short KeyCode, short Shift);
        [DispId(-602)] void KeyDown(ref short KeyCode, short Shift);
        [DispId(-601)] void DblClick();
        [DispId(-600)] void Click();
        void ValueChanged(bool Value);
    }

    /// <summary>
    /// The events of _DCWButtonEvents as .NET events;
    /// _DCWButtonEvents_EventProvider joins them to the control.
    /// </summary>
    [ComEventInterface(typeof(_DCWButtonEvents), typeof(_DCWButtonEvents_EventProvider)), ComVisible(false)]
    public interface _DCWButtonEvents_Event
    {
        /// <summary>
        /// Each event uses the delegate below with the same name stem. That delegate's parameters
        /// match the dispatch method one to one, including the by-reference ones.
        /// </summary>
        event _DCWButtonEvents_CWBindingStatusUpdatedEventHandler CWBindingStatusUpdated;
        event _DCWButtonEvents_CWBindingDataUpdatedEventHandler CWBindingDataUpdated;
        event _DCWButtonEvents_ReadyStateChangeEventHandler ReadyStateChange;
        event _DCWButtonEvents_MouseDownEventHandler MouseDown;
        event _DCWButtonEvents_MouseUpEventHandler MouseUp;
        event _DCWButtonEvents_MouseMoveEventHandler MouseMove;
        event _DCWButtonEvents_KeyPressEventHandler KeyPress;
        event _DCWButtonEvents_KeyUpEventHandler KeyUp;
        event _DCWButtonEvents_KeyDownEventHandler KeyDown;
        event _DCWButtonEvents_DblClickEventHandler DblClick;
        event _DCWButtonEvents_ClickEventHandler Click;
        event _DCWButtonEvents_ValueChangedEventHandler ValueChanged;
    }

    /// <summary>
    /// ComVisible(false) keeps these delegates out of COM type export. With several handlers on one
    /// event, a ref parameter is one variable for all of them: each handler sees the writes of the
    /// ones before it, and the last write returns to the control.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DCWButtonEvents_CWBindingStatusUpdatedEventHandler(short Index, int Status, int Error, [MarshalAs(UnmanagedType.BStr)] string Message);
    [ComVisible(false)]
    public delegate void _DCWButtonEvents_CWBindingDataUpdatedEventHandler(short Index, [MarshalAs(UnmanagedType.Interface)] CWData Data, ref bool Ignore);
    [ComVisible(false)]
    public delegate void _DCWButtonEvents_ReadyStateChangeEventHandler();
    [ComVisible(false)]
    public delegate void _DCWButtonEvents_MouseDownEventHandler(short Button, short Shift, int x, int y);
    [ComVisible(false)]
    public delegate void _DCWButtonEvents_MouseUpEventHandler(short Button, short Shift, int x, int y);
    [ComVisible(false)]
    public delegate void _DCWButtonEvents_MouseMoveEventHandler(short Button, short Shift, int x, int y);
    [ComVisible(false)]
    public delegate void _DCWButtonEvents_KeyPressEventHandler(ref short KeyAscii);
    [ComVisible(false)]
    public delegate void _DCWButtonEvents_KeyUpEventHandler(ref short KeyCode, short Shift);
    [ComVisible(false)]
    public delegate void _DCWButtonEvents_KeyDownEventHandler(ref short KeyCode, short Shift);
    [ComVisible(false)]
    public delegate void _DCWButtonEvents_DblClickEventHandler();
    [ComVisible(false)]
    public delegate void _DCWButtonEvents_ClickEventHandler();
    [ComVisible(false)]
    public delegate void _DCWButtonEvents_ValueChangedEventHandler(bool Value);

    internal sealed partial class _DCWButtonEvents_EventProvider
    {
        /// <summary>
        /// These are explicit interface implementations, so the events are reached only through a
        /// _DCWButtonEvents_Event reference. Each accessor forwards the caller's delegate unchanged
        /// to the add_ or remove_ method named after the event.
        /// </summary>
        event _DCWButtonEvents_CWBindingStatusUpdatedEventHandler _DCWButtonEvents_Event.CWBindingStatusUpdated { add { add_CWBindingStatusUpdated(value); } remove { remove_CWBindingStatusUpdated(value); } }
        event _DCWButtonEvents_CWBindingDataUpdatedEventHandler _DCWButtonEvents_Event.CWBindingDataUpdated { add { add_CWBindingDataUpdated(value); } remove { remove_CWBindingDataUpdated(value); } }
        event _DCWButtonEvents_ReadyStateChangeEventHandler _DCWButtonEvents_Event.ReadyStateChange { add { add_ReadyStateChange(value); } remove { remove_ReadyStateChange(value); } }
        event _DCWButtonEvents_MouseDownEventHandler _DCWButtonEvents_Event.MouseDown { add { add_MouseDown(value); } remove { remove_MouseDown(value); } }
        event _DCWButtonEvents_MouseUpEventHandler _DCWButtonEvents_Event.MouseUp { add { add_MouseUp(value); } remove { remove_MouseUp(value); } }
        event _DCWButtonEvents_MouseMoveEventHandler _DCWButtonEvents_Event.MouseMove { add { add_MouseMove(value); } remove { remove_MouseMove(value); } }
        event _DCWButtonEvents_KeyPressEventHandler _DCWButtonEvents_Event.KeyPress { add { add_KeyPress(value); } remove { remove_KeyPress(value); } }
        event _DCWButtonEvents_KeyUpEventHandler _DCWButtonEvents_Event.KeyUp { add { add_KeyUp(value); } remove { remove_KeyUp(value); } }
        event _DCWButtonEvents_KeyDownEventHandler _DCWButtonEvents_Event.KeyDown { add { add_KeyDown(value); } remove { remove_KeyDown(value); } }
        event _DCWButtonEvents_DblClickEventHandler _DCWButtonEvents_Event.DblClick { add { add_DblClick(value); } remove { remove_DblClick(value); } }
        event _DCWButtonEvents_ClickEventHandler _DCWButtonEvents_Event.Click { add { add_Click(value); } remove { remove_Click(value); } }
        event _DCWButtonEvents_ValueChangedEventHandler _DCWButtonEvents_Event.ValueChanged { add { add_ValueChanged(value); } remove { remove_ValueChanged(value); } }

        /// <summary>
        /// Runs on the finaliser thread. The lock in Release keeps this call from interleaving with
        /// another call of Release.
        /// </summary>
        ~_DCWButtonEvents_EventProvider()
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
                    // Release sets m_ConnectionPoint to null at its end, so a second call returns
                    // here.
                    if(m_ConnectionPoint == null)
                        return;
                    // Unadvise takes the cookie stored in each sink helper and stops that sink
                    // from receiving the control's calls.
                    foreach(_DCWButtonEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // The connection point is released only after the loop, because every Unadvise
                    // goes through it. If any step throws, the catch skips the remaining steps and
                    // m_ConnectionPoint keeps its value.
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
