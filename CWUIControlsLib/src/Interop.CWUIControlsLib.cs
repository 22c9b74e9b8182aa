/*
 * Connects .NET event handlers to the knob's COM event interface through the COM connection-point
 * mechanism. Each add_ method lazily finds the connection point in the wrapped object's container.
 * It then creates one sink helper per handler, registers that sink with Advise and keeps it in a
 * list shared by every event kind. The COM source calls the sink's methods, and each sink forwards
 * only the one event whose delegate it holds. Each remove_ method finds the first sink holding an
 * equal delegate, unregisters it by its cookie and drops the connection point once the shared list
 * empties. Add and remove calls are serialized on the provider instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
namespace CWUIControlsLib
{
    /// <summary>
    /// Sink object handed to the connection point; it implements the event interface so the COM
    /// source can call it. ClassInterfaceType.None means COM sees only the implemented interfaces,
    /// not a generated class interface. A sink built by the provider holds exactly one non-null
    /// delegate, so although the source calls every event method on every sink, only the matching
    /// one does anything.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DCWKnobEvents_SinkHelper : _DCWKnobEvents
    {
        /// <summary>
        /// Forwards the call when a handler is set. With no handler the call returns and the event
        /// is dropped for this sink, which is the normal case for sinks registered for other
        /// events.
        /// </summary>
        public void CWBindingStatusUpdated(System.Int16 a, System.Int32 b, System.Int32 c, System.String d)
        {
            if (m_CWBindingStatusUpdatedDelegate != null)
            {
                m_CWBindingStatusUpdatedDelegate(a, b, c, d);
            }
        }
        /// <summary>
        /// Public so the provider can assign it after Advise. Left null on sinks created for other
        /// events, which is what lets removal tell sinks apart.
        /// </summary>
        public _DCWKnobEvents_CWBindingStatusUpdatedEventHandler m_CWBindingStatusUpdatedDelegate;
        /// <summary>
        /// The third argument is passed by reference in both directions, so a value the handler
        /// assigns to it is seen by the COM caller after this method returns.
        /// </summary>
        public void CWBindingDataUpdated(System.Int16 a, CWData b, ref System.Boolean c)
        {
            if (m_CWBindingDataUpdatedDelegate != null)
            {
                // Passing c by ref here is what carries the handler's change back out; a by-value
                // call would silently discard it.
                m_CWBindingDataUpdatedDelegate(a, b, ref c);
            }
        }
        public _DCWKnobEvents_CWBindingDataUpdatedEventHandler m_CWBindingDataUpdatedDelegate;
        /// <summary>
        /// The object argument is by reference, so a handler may replace it and the caller sees the
        /// replacement; the Int32 goes in by value.
        /// </summary>
        public void PointerValueCommitted(System.Int32 a, ref System.Object b)
        {
            if (m_PointerValueCommittedDelegate != null)
            {
                m_PointerValueCommittedDelegate(a, ref b);
            }
        }
        public _DCWKnobEvents_PointerValueCommittedEventHandler m_PointerValueCommittedDelegate;
        /// <summary>
        /// The three mouse events share one four-argument shape, but each has its own delegate type
        /// and field, so a handler for one is never called for another.
        /// </summary>
        public void MouseUp(System.Int16 a, System.Int16 b, System.Int32 c, System.Int32 d)
        {
            if (m_MouseUpDelegate != null)
            {
                m_MouseUpDelegate(a, b, c, d);
            }
        }
        public _DCWKnobEvents_MouseUpEventHandler m_MouseUpDelegate;
        public void MouseMove(System.Int16 a, System.Int16 b, System.Int32 c, System.Int32 d)
        {
            if (m_MouseMoveDelegate != null)
            {
                m_MouseMoveDelegate(a, b, c, d);
            }
        }
        public _DCWKnobEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public void MouseDown(System.Int16 a, System.Int16 b, System.Int32 c, System.Int32 d)
        {
            if (m_MouseDownDelegate != null)
            {
                m_MouseDownDelegate(a, b, c, d);
            }
        }
        public _DCWKnobEvents_MouseDownEventHandler m_MouseDownDelegate;
        /// <summary>
        /// The first key argument is by reference, so a handler can change it and the change
        /// reaches the COM caller; the second is by value.
        /// </summary>
        public void KeyUp(ref System.Int16 a, System.Int16 b)
        {
            if (m_KeyUpDelegate != null)
            {
                m_KeyUpDelegate(ref a, b);
            }
        }
        public _DCWKnobEvents_KeyUpEventHandler m_KeyUpDelegate;
        /// <summary>
        /// Single by-reference argument; a value the handler writes back replaces the caller's
        /// value.
        /// </summary>
        public void KeyPress(ref System.Int16 a)
        {
            if (m_KeyPressDelegate != null)
            {
                m_KeyPressDelegate(ref a);
            }
        }
        public _DCWKnobEvents_KeyPressEventHandler m_KeyPressDelegate;
        /// <summary>
        /// Events with no arguments, such as this one and the click events below, only test the
        /// delegate for null and invoke it.
        /// </summary>
        public void ReadyStateChange()
        {
            if (m_ReadyStateChangeDelegate != null)
            {
                m_ReadyStateChangeDelegate();
            }
        }
        public _DCWKnobEvents_ReadyStateChangeEventHandler m_ReadyStateChangeDelegate;
        /// <summary>
        /// Same shape as KeyUp: the handler may rewrite the first argument, while the second is
        /// read-only to the caller.
        /// </summary>
        public void KeyDown(ref System.Int16 a, System.Int16 b)
        {
            if (m_KeyDownDelegate != null)
            {
                m_KeyDownDelegate(ref a, b);
            }
        }
        public _DCWKnobEvents_KeyDownEventHandler m_KeyDownDelegate;
        public void DblClick()
        {
            if (m_DblClickDelegate != null)
            {
                m_DblClickDelegate();
            }
        }
        public _DCWKnobEvents_DblClickEventHandler m_DblClickDelegate;
        public void Click()
        {
            if (m_ClickDelegate != null)
            {
                m_ClickDelegate();
            }
        }
        public _DCWKnobEvents_ClickEventHandler m_ClickDelegate;
        /// <summary>
        /// Same shape as PointerValueCommitted: Int32 in, object in and out by reference.
        /// </summary>
        public void PointerValueChanged(System.Int32 a, ref System.Object b)
        {
            if (m_PointerValueChangedDelegate != null)
            {
                m_PointerValueChangedDelegate(a, ref b);
            }
        }
        public _DCWKnobEvents_PointerValueChangedEventHandler m_PointerValueChangedDelegate;
        /// <summary>
        /// Internal, so only code in this assembly, such as the provider's add_ methods, creates
        /// sinks. The assignments repeat the field defaults, so a new sink has cookie 0 and
        /// forwards nothing until a delegate is set.
        /// </summary>
        internal _DCWKnobEvents_SinkHelper()
        {
            // Zero until the provider copies in the cookie that Advise returns; Unadvise later
            // needs that value.
            m_dwCookie = 0;
            m_CWBindingStatusUpdatedDelegate = null;
            m_CWBindingDataUpdatedDelegate = null;
            m_PointerValueCommittedDelegate = null;
            m_MouseUpDelegate = null;
            m_MouseMoveDelegate = null;
            m_MouseDownDelegate = null;
            m_KeyUpDelegate = null;
            m_KeyPressDelegate = null;
            m_ReadyStateChangeDelegate = null;
            m_KeyDownDelegate = null;
            m_DblClickDelegate = null;
            m_ClickDelegate = null;
            m_PointerValueChangedDelegate = null;
        }
        /// <summary>The cookie to keep track of this callback</summary>
        public Int32 m_dwCookie;
    }
    /// <summary>
    /// Helper class containing event firing mechanism for _DCWKnobEvents
    /// </summary>
    internal sealed partial class _DCWKnobEvents_EventProvider : _DCWKnobEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once from the constructor's argument; Init reads it each time the connection point
        /// has to be looked up again.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds every live sink for all event kinds together. It is null before the first add and
        /// again after the last sink is removed, and remove_ methods treat null as empty.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not currently connected; each add_ method uses that as the signal to run Init
        /// first.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the event interface and starts a fresh sink list. It
        /// only runs while m_ConnectionPoint is null, so a list is never replaced while sinks are
        /// still registered through a live connection point.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint tmp = null;
            // Interface identifier built from 16 bytes; it selects which connection point the
            // container returns.
            Guid g = new Guid(new byte[] { 0xd4, 0xe4, 0x40, 0xd9, 0x79, 0x60, 0xce, 0x11, 0x88, 0xcb, 0x00, 0x20, 0xaf, 0x68, 0x45, 0xf6 });
            // The out result goes through a local before being stored in the field. If the call
            // throws, the field stays null and the next add_ call retries Init.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            m_ConnectionPoint = tmp;
            // A new list is created on every Init, including after a last removal set the list to
            // null.
            m_aEventSinkHelpers = new ArrayList();
        }
        /// <summary>
        /// Pattern shared by all add_ methods: ensure the connection point exists, create a sink,
        /// Advise it to get a cookie, store the cookie and the handler, then record the sink.
        /// Adding the same handler twice yields two sinks with two cookies, and it is then called
        /// twice per event.
        /// </summary>
        public void add_CWBindingStatusUpdated(_DCWKnobEvents_CWBindingStatusUpdatedEventHandler fddCWBindingStatusUpdated)
        {
            // Locks on the provider instance, so concurrent add and remove calls cannot interleave
            // Init, Advise, Unadvise or list changes.
            lock (this)
            {
                // Lazy connection: the first subscription, or the first after every sink was
                // removed, looks up the connection point.
                if (null == m_ConnectionPoint)
                    Init();
                _DCWKnobEvents_SinkHelper sinkHelper = new _DCWKnobEvents_SinkHelper();
                Int32 dwCookie = 0;
                // Registers the sink with the COM source. The cookie it returns is the only handle
                // Unadvise accepts later, which is why it is stored on the sink.
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                // Stored before the sink enters the list, so any sink that removal can find
                // already carries its cookie.
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_CWBindingStatusUpdatedDelegate = fddCWBindingStatusUpdated;
                // Added only after Advise returns; if Advise throws, no sink is recorded for a
                // registration that did not happen.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Pattern shared by all remove_ methods. Example: the list holds a Click sink, a MouseUp
        /// sink and this event's sink, so count is 3. The match at index 2 is removed and
        /// unadvised. Since 3 is greater than 1, the connection point stays open for the other two.
        /// </summary>
        public void remove_CWBindingStatusUpdated(_DCWKnobEvents_CWBindingStatusUpdatedEventHandler fddCWBindingStatusUpdated)
        {
            lock (this)
            {
                // A null list, meaning nothing was ever added or everything was removed, gives
                // count 0. The loop is then skipped and removing an unknown handler does nothing.
                Int32 count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DCWKnobEvents_SinkHelper sinkHelper = ((_DCWKnobEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // Sinks for other events have this field null and are skipped. Equals on
                    // delegates matches the same target and method, so a new delegate wrapping the
                    // same method on the same object still matches.
                    if (null != sinkHelper.m_CWBindingStatusUpdatedDelegate && true == sinkHelper.m_CWBindingStatusUpdatedDelegate.Equals(fddCWBindingStatusUpdated))
                    {
                        // Removing inside the loop is fine because the loop breaks immediately
                        // after, so the index shift and the stale count are never used.
                        m_aEventSinkHelpers.RemoveAt(i);
                        // Unadvise uses the cookie saved at add time, so the COM source stops
                        // calling this particular sink.
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // count was taken before RemoveAt, so 1 here means the removed sink was
                        // the last one of any kind.
                        if (1 >= count)
                        {
                            // Releases the runtime's reference to the connection point. Nulling
                            // both fields then returns the provider to its initial state, so the
                            // next add_ call runs Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // Only the first matching sink is removed; a handler added twice needs two
                        // remove calls.
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same add pattern; the sink forwards only the data-updated event, whose third argument
        /// the handler can write back.
        /// </summary>
        public void add_CWBindingDataUpdated(_DCWKnobEvents_CWBindingDataUpdatedEventHandler fddCWBindingDataUpdated)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                _DCWKnobEvents_SinkHelper sinkHelper = new _DCWKnobEvents_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_CWBindingDataUpdatedDelegate = fddCWBindingDataUpdated;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Same remove pattern. The null check on this event's field is what keeps sinks for other
        /// events from being compared.
        /// </summary>
        public void remove_CWBindingDataUpdated(_DCWKnobEvents_CWBindingDataUpdatedEventHandler fddCWBindingDataUpdated)
        {
            lock (this)
            {
                Int32 count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DCWKnobEvents_SinkHelper sinkHelper = ((_DCWKnobEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (null != sinkHelper.m_CWBindingDataUpdatedDelegate && true == sinkHelper.m_CWBindingDataUpdatedDelegate.Equals(fddCWBindingDataUpdated))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (1 >= count)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same add pattern for the committed-pointer-value event.
        /// </summary>
        public void add_PointerValueCommitted(_DCWKnobEvents_PointerValueCommittedEventHandler fddPointerValueCommitted)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                _DCWKnobEvents_SinkHelper sinkHelper = new _DCWKnobEvents_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_PointerValueCommittedDelegate = fddPointerValueCommitted;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Same remove pattern. Because count covers sinks of every kind, the connection point
        /// outlives this event's last sink while any other sink remains.
        /// </summary>
        public void remove_PointerValueCommitted(_DCWKnobEvents_PointerValueCommittedEventHandler fddPointerValueCommitted)
        {
            lock (this)
            {
                Int32 count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DCWKnobEvents_SinkHelper sinkHelper = ((_DCWKnobEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (null != sinkHelper.m_PointerValueCommittedDelegate && true == sinkHelper.m_PointerValueCommittedDelegate.Equals(fddPointerValueCommitted))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (1 >= count)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same add pattern for MouseUp. Each subscription costs one Advise and one sink, so ten
        /// handlers mean ten registrations on the connection point.
        /// </summary>
        public void add_MouseUp(_DCWKnobEvents_MouseUpEventHandler fddMouseUp)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                _DCWKnobEvents_SinkHelper sinkHelper = new _DCWKnobEvents_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_MouseUpDelegate = fddMouseUp;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Same remove pattern. Example: one MouseUp sink alone makes count 1, so removing it also
        /// releases the connection point and nulls the list.
        /// </summary>
        public void remove_MouseUp(_DCWKnobEvents_MouseUpEventHandler fddMouseUp)
        {
            lock (this)
            {
                Int32 count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DCWKnobEvents_SinkHelper sinkHelper = ((_DCWKnobEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (null != sinkHelper.m_MouseUpDelegate && true == sinkHelper.m_MouseUpDelegate.Equals(fddMouseUp))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (1 >= count)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same add pattern for MouseMove.
        /// </summary>
        public void add_MouseMove(_DCWKnobEvents_MouseMoveEventHandler fddMouseMove)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                _DCWKnobEvents_SinkHelper sinkHelper = new _DCWKnobEvents_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_MouseMoveDelegate = fddMouseMove;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Same remove pattern for MouseMove; an unmatched handler leaves the list and connection
        /// unchanged.
        /// </summary>
        public void remove_MouseMove(_DCWKnobEvents_MouseMoveEventHandler fddMouseMove)
        {
            lock (this)
            {
                Int32 count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DCWKnobEvents_SinkHelper sinkHelper = ((_DCWKnobEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (null != sinkHelper.m_MouseMoveDelegate && true == sinkHelper.m_MouseMoveDelegate.Equals(fddMouseMove))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (1 >= count)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same add pattern for MouseDown.
        /// </summary>
        public void add_MouseDown(_DCWKnobEvents_MouseDownEventHandler fddMouseDown)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                _DCWKnobEvents_SinkHelper sinkHelper = new _DCWKnobEvents_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_MouseDownDelegate = fddMouseDown;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Same remove pattern for MouseDown.
        /// </summary>
        public void remove_MouseDown(_DCWKnobEvents_MouseDownEventHandler fddMouseDown)
        {
            lock (this)
            {
                Int32 count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DCWKnobEvents_SinkHelper sinkHelper = ((_DCWKnobEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (null != sinkHelper.m_MouseDownDelegate && true == sinkHelper.m_MouseDownDelegate.Equals(fddMouseDown))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (1 >= count)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same add pattern for KeyUp; the handler receives the first key argument by reference.
        /// </summary>
        public void add_KeyUp(_DCWKnobEvents_KeyUpEventHandler fddKeyUp)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                _DCWKnobEvents_SinkHelper sinkHelper = new _DCWKnobEvents_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_KeyUpDelegate = fddKeyUp;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Same remove pattern for KeyUp.
        /// </summary>
        public void remove_KeyUp(_DCWKnobEvents_KeyUpEventHandler fddKeyUp)
        {
            lock (this)
            {
                Int32 count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DCWKnobEvents_SinkHelper sinkHelper = ((_DCWKnobEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (null != sinkHelper.m_KeyUpDelegate && true == sinkHelper.m_KeyUpDelegate.Equals(fddKeyUp))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (1 >= count)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same add pattern for KeyPress.
        /// </summary>
        public void add_KeyPress(_DCWKnobEvents_KeyPressEventHandler fddKeyPress)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                _DCWKnobEvents_SinkHelper sinkHelper = new _DCWKnobEvents_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_KeyPressDelegate = fddKeyPress;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Same remove pattern for KeyPress.
        /// </summary>
        public void remove_KeyPress(_DCWKnobEvents_KeyPressEventHandler fddKeyPress)
        {
            lock (this)
            {
                Int32 count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DCWKnobEvents_SinkHelper sinkHelper = ((_DCWKnobEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (null != sinkHelper.m_KeyPressDelegate && true == sinkHelper.m_KeyPressDelegate.Equals(fddKeyPress))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (1 >= count)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same add pattern for the argument-less ready-state event.
        /// </summary>
        public void add_ReadyStateChange(_DCWKnobEvents_ReadyStateChangeEventHandler fddReadyStateChange)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                _DCWKnobEvents_SinkHelper sinkHelper = new _DCWKnobEvents_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_ReadyStateChangeDelegate = fddReadyStateChange;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Same remove pattern for the ready-state event.
        /// </summary>
        public void remove_ReadyStateChange(_DCWKnobEvents_ReadyStateChangeEventHandler fddReadyStateChange)
        {
            lock (this)
            {
                Int32 count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DCWKnobEvents_SinkHelper sinkHelper = ((_DCWKnobEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (null != sinkHelper.m_ReadyStateChangeDelegate && true == sinkHelper.m_ReadyStateChangeDelegate.Equals(fddReadyStateChange))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (1 >= count)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same add pattern for KeyDown.
        /// </summary>
        public void add_KeyDown(_DCWKnobEvents_KeyDownEventHandler fddKeyDown)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                _DCWKnobEvents_SinkHelper sinkHelper = new _DCWKnobEvents_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_KeyDownDelegate = fddKeyDown;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Same remove pattern for KeyDown.
        /// </summary>
        public void remove_KeyDown(_DCWKnobEvents_KeyDownEventHandler fddKeyDown)
        {
            lock (this)
            {
                Int32 count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DCWKnobEvents_SinkHelper sinkHelper = ((_DCWKnobEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (null != sinkHelper.m_KeyDownDelegate && true == sinkHelper.m_KeyDownDelegate.Equals(fddKeyDown))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (1 >= count)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same add pattern for DblClick.
        /// </summary>
        public void add_DblClick(_DCWKnobEvents_DblClickEventHandler fddDblClick)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                _DCWKnobEvents_SinkHelper sinkHelper = new _DCWKnobEvents_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_DblClickDelegate = fddDblClick;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Same remove pattern for DblClick.
        /// </summary>
        public void remove_DblClick(_DCWKnobEvents_DblClickEventHandler fddDblClick)
        {
            lock (this)
            {
                Int32 count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DCWKnobEvents_SinkHelper sinkHelper = ((_DCWKnobEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (null != sinkHelper.m_DblClickDelegate && true == sinkHelper.m_DblClickDelegate.Equals(fddDblClick))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (1 >= count)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same add pattern for Click.
        /// </summary>
        public void add_Click(_DCWKnobEvents_ClickEventHandler fddClick)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                _DCWKnobEvents_SinkHelper sinkHelper = new _DCWKnobEvents_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_ClickDelegate = fddClick;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Same remove pattern for Click. Example: with one Click sink and one DblClick sink, count
        /// is 2, so removing the Click handler keeps the connection point for the DblClick sink.
        /// </summary>
        public void remove_Click(_DCWKnobEvents_ClickEventHandler fddClick)
        {
            lock (this)
            {
                Int32 count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DCWKnobEvents_SinkHelper sinkHelper = ((_DCWKnobEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (null != sinkHelper.m_ClickDelegate && true == sinkHelper.m_ClickDelegate.Equals(fddClick))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (1 >= count)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same add pattern for the changed-pointer-value event, whose object argument is by
        /// reference.
        /// </summary>
        public void add_PointerValueChanged(_DCWKnobEvents_PointerValueChangedEventHandler fddPointerValueChanged)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint)
                    Init();
                _DCWKnobEvents_SinkHelper sinkHelper = new _DCWKnobEvents_SinkHelper();
                Int32 dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_PointerValueChangedDelegate = fddPointerValueChanged;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        /// <summary>
        /// Same remove pattern for the changed-pointer-value event.
        /// </summary>
        public void remove_PointerValueChanged(_DCWKnobEvents_PointerValueChangedEventHandler fddPointerValueChanged)
        {
            lock (this)
            {
                Int32 count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    _DCWKnobEvents_SinkHelper sinkHelper = ((_DCWKnobEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (null != sinkHelper.m_PointerValueChangedDelegate && true == sinkHelper.m_PointerValueChangedDelegate.Equals(fddPointerValueChanged))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (1 >= count)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        // constructor takes the IUnknown of the object
        public _DCWKnobEvents_EventProvider(Object objectWithConnectionPoints)
        {
            // The cast throws InvalidCastException if the object does not expose the
            // connection-point container interface, so a bad argument fails here rather than at
            // the first add.
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)objectWithConnectionPoints;
        }
        /// <summary>
        /// Calls Release, then tells the runtime not to run a finalizer for this instance.
        /// </summary>
        public void Dispose()
        {
            Release();
            GC.SuppressFinalize(this);
        }
    } // CWUIControlsLib._DCWKnobEvents_EventProvider
    /// <summary>
    /// Each member has an explicit value from 0 to 8, so reordering members keeps their numbers.
    /// Changing a number changes the meaning of any integer already passed or stored with this
    /// type.
    /// </summary>
    public enum CWAlignments
    {
        /// <summary>Left justify</summary>
        cwuiLeftJustify = 0,
        /// <summary>Right justify</summary>
        cwuiRightJustify = 1,
        /// <summary>Center</summary>
        cwuiCenter = 2,
        /// <summary>Top left</summary>
        cwuiTopLeft = 3,
        /// <summary>Top right</summary>
        cwuiTopRight = 4,
        /// <summary>Top center</summary>
        cwuiTopCenter = 5,
        /// <summary>Bottom left</summary>
        cwuiBottomLeft = 6,
        /// <summary>Bottom right</summary>
        cwuiBottomRight = 7,
        /// <summary>Bottom center</summary>
        cwuiBottomCenter = 8,
    }
}
