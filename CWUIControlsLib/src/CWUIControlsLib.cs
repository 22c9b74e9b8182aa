/*
 * Bridges COM connection-point events from a button control to .NET delegates. The event provider
 * wraps the control's IConnectionPointContainer and finds one connection point the first time a
 * handler is added. Each handler added then gets a new sink helper, which holds that single
 * delegate and the cookie Advise returned. The COM source calls every advised sink for every
 * event, and each sink forwards only the event whose delegate it holds, dropping the rest.
 * Removing a handler unadvises the first sink holding an equal delegate; when the last sink goes,
 * the connection point is released and the next add starts over with a fresh lookup.
 */
using System;
using System.Runtime.InteropServices;

namespace CWUIControlsLib {
    /// <summary>
    /// This class is used to handle CWButtonEvents dispatch interface with CWButton.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DCWButtonEvents_SinkHelper : _DCWButtonEvents {
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise when this sink was registered; the provider
        /// passes it back to Unadvise to disconnect exactly this sink and no other. It stays zero
        /// until the provider assigns it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// One delegate field per event; the provider fills in just one of them for each sink, so
        /// every other event method on that sink finds its field null and returns without doing
        /// anything.
        /// </summary>
        public _DCWButtonEvents_CWBindingStatusUpdatedEventHandler m_CWBindingStatusUpdatedDelegate;
        public _DCWButtonEvents_CWBindingDataUpdatedEventHandler m_CWBindingDataUpdatedDelegate;
        public _DCWButtonEvents_ReadyStateChangeEventHandler m_ReadyStateChangeDelegate;
        public _DCWButtonEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _DCWButtonEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _DCWButtonEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _DCWButtonEvents_KeyPressEventHandler m_KeyPressDelegate;
        public _DCWButtonEvents_KeyUpEventHandler m_KeyUpDelegate;
        public _DCWButtonEvents_KeyDownEventHandler m_KeyDownDelegate;
        public _DCWButtonEvents_DblClickEventHandler m_DblClickDelegate;
        public _DCWButtonEvents_ClickEventHandler m_ClickDelegate;
        public _DCWButtonEvents_ValueChangedEventHandler m_ValueChangedDelegate;

        /// <summary>
        /// Called by the COM source on every advised sink; forwards the arguments unchanged to the
        /// stored handler, or does nothing when this sink was created for a different event.
        /// </summary>
        public void CWBindingStatusUpdated(short a, int b, int c, string d) {
            if (m_CWBindingStatusUpdatedDelegate != null) m_CWBindingStatusUpdatedDelegate(a,b,c,d);
        }

        /// <summary>
        /// The flag c is passed by reference and marshalled as a VARIANT_BOOL, so a value the
        /// handler writes to it goes back to the COM caller when this method returns; with no
        /// handler it goes back as received.
        /// </summary>
        public void CWBindingDataUpdated(short a, [MarshalAs(UnmanagedType.Interface)] CWData b, [MarshalAs(UnmanagedType.VariantBool)] ref bool c) {
            if (m_CWBindingDataUpdatedDelegate != null) m_CWBindingDataUpdatedDelegate(a,b,ref c);
        }

        public void ReadyStateChange() {
            if (m_ReadyStateChangeDelegate != null) m_ReadyStateChangeDelegate();
        }

        /// <summary>
        /// MouseDown, MouseUp and MouseMove share one signature of two shorts and two ints, passed
        /// through in the same order with no conversion by the sink.
        /// </summary>
        public void MouseDown(short a, short b, int c, int d) {
            if (m_MouseDownDelegate != null) m_MouseDownDelegate(a,b,c,d);
        }

        public void MouseUp(short a, short b, int c, int d) {
            if (m_MouseUpDelegate != null) m_MouseUpDelegate(a,b,c,d);
        }

        public void MouseMove(short a, short b, int c, int d) {
            if (m_MouseMoveDelegate != null) m_MouseMoveDelegate(a,b,c,d);
        }

        /// <summary>
        /// The key value is passed by reference so a handler can change it and the COM caller sees
        /// the new value; with no handler the value returns unchanged.
        /// </summary>
        public void KeyPress(ref short a) {
            if (m_KeyPressDelegate != null) m_KeyPressDelegate(ref a);
        }

        /// <summary>
        /// Only the first argument travels back to the caller; b is passed by value, so a handler's
        /// changes to it are not seen by the source. KeyDown below follows the same rule.
        /// </summary>
        public void KeyUp(ref short a, short b) {
            if (m_KeyUpDelegate != null) m_KeyUpDelegate(ref a,b);
        }

        public void KeyDown(ref short a, short b) {
            if (m_KeyDownDelegate != null) m_KeyDownDelegate(ref a,b);
        }

        /// <summary>
        /// Click and DblClick carry no arguments; a sink created for either forwards the bare
        /// notification.
        /// </summary>
        public void DblClick() {
            if (m_DblClickDelegate != null) m_DblClickDelegate();
        }

        public void Click() {
            if (m_ClickDelegate != null) m_ClickDelegate();
        }

        /// <summary>
        /// The VARIANT_BOOL argument reaches the handler as a .NET bool; nothing is passed back.
        /// </summary>
        public void ValueChanged([MarshalAs(UnmanagedType.VariantBool)] bool a) {
            if (m_ValueChangedDelegate != null) m_ValueChangedDelegate(a);
        }

        /// <summary>
        /// Internal, so only code in this assembly creates sinks; each starts with cookie zero and
        /// no handlers, and the provider sets the cookie and one delegate right after Advise
        /// returns.
        /// </summary>
        internal _DCWButtonEvents_SinkHelper() {
            m_dwCookie = 0;
            m_CWBindingStatusUpdatedDelegate = null;
            m_CWBindingDataUpdatedDelegate = null;
            m_ReadyStateChangeDelegate = null;
            m_MouseDownDelegate = null;
            m_MouseUpDelegate = null;
            m_MouseMoveDelegate = null;
            m_KeyPressDelegate = null;
            m_KeyUpDelegate = null;
            m_KeyDownDelegate = null;
            m_DblClickDelegate = null;
            m_ClickDelegate = null;
            m_ValueChangedDelegate = null;
        }
    }

    /// <summary>
    /// This class contains methods to connect and disconnect event handlers to 
    /// CWButtonEvents dispatch interface exposed by CWButton.
    /// </summary>
    internal sealed partial class _DCWButtonEvents_EventProvider : _DCWButtonEvents_Event, IDisposable {
        /// <summary>
        /// Source object supplied at construction and cast once; only Init reads it, to look up the
        /// connection point.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Connection point for the button's event interface; null before the first add and again
        /// after the last sink is removed, and that null is what makes each add run Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Every advised sink, in the order added; the remove methods scan it front to back for the
        /// first equal delegate. Created by Init and set back to null together with the connection
        /// point when the last sink is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Initializes a new instance of the _DCWButtonEvents_EventProvider class.
        /// </summary>
        public _DCWButtonEvents_EventProvider(Object container)
        {
            // The cast throws InvalidCastException for an object that is not a connection point
            // container; no COM connection is made here, only on the first add.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// Connects event hooks up to the CWButton source.
        /// </summary>
        void Init()
        {
            // Depends on m_ConnectionPointContainer from the constructor and is called only from
            // the add methods, inside the lock, when no connection point is held.
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
            // Interface identifier passed to FindConnectionPoint; the sinks advised on the
            // returned point implement _DCWButtonEvents, so this identifier and the sink type have
            // to name the same interface.
            Guid IID_DCWButtonEvents = new Guid(0xD940E4C0, 0x6079, 0x11CE, 0x88, 0xCB, 0x00, 0x20, 0xAF, 0x68, 0x45, 0xF6);
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_DCWButtonEvents, out tmp);
            m_ConnectionPoint = tmp;
            // A fresh list each time a connection is made, so sinks from an earlier released
            // connection are never mixed with new ones.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each subscription gets its own sink and its own Advise cookie, even for a handler
        /// already added; adding the same handler twice, for example, creates two sinks, so it runs
        /// twice per event and needs two removals.
        /// </summary>
        public void add_CWBindingStatusUpdated(_DCWButtonEvents_CWBindingStatusUpdatedEventHandler handler) {
            // lock(this) serializes all add and remove calls, so Init, the list and the connection
            // point are not changed by two of them at once.
            lock(this) {
                if (m_ConnectionPoint == null)
                    Init();

                _DCWButtonEvents_SinkHelper helper = new _DCWButtonEvents_SinkHelper();
                int cookie;
                // Advise connects the sink before it is recorded; if Advise throws, the helper
                // never reaches the list and the handler stays unsubscribed, while the connection
                // point obtained by Init is kept.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The delegate is stored after Advise, so an event fired in between reaches a sink
                // whose field is still null and is dropped.
                helper.m_CWBindingStatusUpdatedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Finds the first sink in list order whose delegate equals handler, with Delegate.Equals
        /// comparing target and method, and disconnects only that one; a handler never added, or a
        /// call after every sink is gone, finds nothing and returns quietly.
        /// </summary>
        public void remove_CWBindingStatusUpdated(_DCWButtonEvents_CWBindingStatusUpdatedEventHandler handler) {
            lock (this) {
                // A null list means no connection is held, so the count is taken as zero and the
                // loop body never runs.
                int cEventSinks = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < cEventSinks; i++) {
                    _DCWButtonEvents_SinkHelper helper = (_DCWButtonEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // The null check skips sinks created for other events, whose field for this
                    // event is null.
                    if (helper.m_CWBindingStatusUpdatedDelegate != null && helper.m_CWBindingStatusUpdatedDelegate.Equals(handler)) {
                        // The loop bound was read before this RemoveAt, which is why the loop
                        // breaks right after; carrying on would index past the shortened list.
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // For example, with a Click sink at cookie 1 and a MouseDown sink at
                        // cookie 2, removing the Click handler leaves one sink and keeps the
                        // connection; removing the MouseDown handler then empties the list, so the
                        // point is released, both fields go null, and the next add calls Init
                        // again.
                        if (m_aEventSinkHelpers.Count == 0) {
                            // ReleaseComObject drops this runtime wrapper's reference to the COM
                            // connection point, so it is not held once no sinks remain.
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
        /// Same pattern as the other add methods: Init on demand, one new sink per call, and the
        /// delegate stored only in that sink's CWBindingDataUpdated field.
        /// </summary>
        public void add_CWBindingDataUpdated(_DCWButtonEvents_CWBindingDataUpdatedEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                    Init();

                _DCWButtonEvents_SinkHelper helper = new _DCWButtonEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CWBindingDataUpdatedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Only sinks whose CWBindingDataUpdated field equals handler can match; sinks for other
        /// events are skipped because that field is null on them.
        /// </summary>
        public void remove_CWBindingDataUpdated(_DCWButtonEvents_CWBindingDataUpdatedEventHandler handler) {
            lock (this) {
                int cEventSinks = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < cEventSinks; i++) {
                    _DCWButtonEvents_SinkHelper helper = (_DCWButtonEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (helper.m_CWBindingDataUpdatedDelegate != null && helper.m_CWBindingDataUpdatedDelegate.Equals(handler)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (m_aEventSinkHelpers.Count == 0) {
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
        /// Init runs only when no connection point is held, so the first add of any event, or the
        /// first after a full teardown, does the lookup and every later add reuses it.
        /// </summary>
        public void add_ReadyStateChange(_DCWButtonEvents_ReadyStateChangeEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                    Init();

                _DCWButtonEvents_SinkHelper helper = new _DCWButtonEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ReadyStateChangeDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Unsubscribing one handler leaves the sinks for all other events connected; only an
        /// emptied list tears the connection down.
        /// </summary>
        public void remove_ReadyStateChange(_DCWButtonEvents_ReadyStateChangeEventHandler handler) {
            lock (this) {
                int cEventSinks = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < cEventSinks; i++) {
                    _DCWButtonEvents_SinkHelper helper = (_DCWButtonEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (helper.m_ReadyStateChangeDelegate != null && helper.m_ReadyStateChangeDelegate.Equals(handler)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (m_aEventSinkHelpers.Count == 0) {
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
        /// Every advised sink is called by the source for every event, and this one forwards only
        /// MouseDown; with several sinks connected, most calls for a given event find a null field
        /// and are ignored.
        /// </summary>
        public void add_MouseDown(_DCWButtonEvents_MouseDownEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                    Init();

                _DCWButtonEvents_SinkHelper helper = new _DCWButtonEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MouseDownDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Each call unadvises at most one sink, the first equal MouseDown delegate in list order,
        /// whatever order the events were subscribed in.
        /// </summary>
        public void remove_MouseDown(_DCWButtonEvents_MouseDownEventHandler handler) {
            lock (this) {
                int cEventSinks = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < cEventSinks; i++) {
                    _DCWButtonEvents_SinkHelper helper = (_DCWButtonEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (helper.m_MouseDownDelegate != null && helper.m_MouseDownDelegate.Equals(handler)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (m_aEventSinkHelpers.Count == 0) {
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
        /// A new sink and cookie per call, as for the other events; the handler goes only into the
        /// MouseUp field.
        /// </summary>
        public void add_MouseUp(_DCWButtonEvents_MouseUpEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                    Init();

                _DCWButtonEvents_SinkHelper helper = new _DCWButtonEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MouseUpDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same first-match search as the other removals, keyed on the MouseUp field.
        /// </summary>
        public void remove_MouseUp(_DCWButtonEvents_MouseUpEventHandler handler) {
            lock (this) {
                int cEventSinks = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < cEventSinks; i++) {
                    _DCWButtonEvents_SinkHelper helper = (_DCWButtonEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (helper.m_MouseUpDelegate != null && helper.m_MouseUpDelegate.Equals(handler)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (m_aEventSinkHelpers.Count == 0) {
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
        /// MouseMove subscriptions add sinks like any other; the sink passes its four arguments
        /// straight to this handler.
        /// </summary>
        public void add_MouseMove(_DCWButtonEvents_MouseMoveEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                    Init();

                _DCWButtonEvents_SinkHelper helper = new _DCWButtonEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MouseMoveDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removal of a MouseMove handler releases the connection point only if it was the last
        /// sink of any kind in the list.
        /// </summary>
        public void remove_MouseMove(_DCWButtonEvents_MouseMoveEventHandler handler) {
            lock (this) {
                int cEventSinks = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < cEventSinks; i++) {
                    _DCWButtonEvents_SinkHelper helper = (_DCWButtonEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (helper.m_MouseMoveDelegate != null && helper.m_MouseMoveDelegate.Equals(handler)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (m_aEventSinkHelpers.Count == 0) {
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
        /// The handler stored here can write back to the key value through the sink's ref
        /// parameter.
        /// </summary>
        public void add_KeyPress(_DCWButtonEvents_KeyPressEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                    Init();

                _DCWButtonEvents_SinkHelper helper = new _DCWButtonEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_KeyPressDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// A KeyPress handler added twice stays subscribed after one removal, since only the first
        /// matching sink is taken out.
        /// </summary>
        public void remove_KeyPress(_DCWButtonEvents_KeyPressEventHandler handler) {
            lock (this) {
                int cEventSinks = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < cEventSinks; i++) {
                    _DCWButtonEvents_SinkHelper helper = (_DCWButtonEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (helper.m_KeyPressDelegate != null && helper.m_KeyPressDelegate.Equals(handler)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (m_aEventSinkHelpers.Count == 0) {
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
        /// The handler goes into the KeyUp field of a new sink; its first argument can be written
        /// back to the caller.
        /// </summary>
        public void add_KeyUp(_DCWButtonEvents_KeyUpEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                    Init();

                _DCWButtonEvents_SinkHelper helper = new _DCWButtonEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_KeyUpDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Matching is by delegate equality, so a new delegate built over the same target and
        /// method removes a sink added earlier.
        /// </summary>
        public void remove_KeyUp(_DCWButtonEvents_KeyUpEventHandler handler) {
            lock (this) {
                int cEventSinks = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < cEventSinks; i++) {
                    _DCWButtonEvents_SinkHelper helper = (_DCWButtonEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (helper.m_KeyUpDelegate != null && helper.m_KeyUpDelegate.Equals(handler)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (m_aEventSinkHelpers.Count == 0) {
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
        /// Same pattern as KeyUp: a new sink, its own cookie, and only the KeyDown field set.
        /// </summary>
        public void add_KeyDown(_DCWButtonEvents_KeyDownEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                    Init();

                _DCWButtonEvents_SinkHelper helper = new _DCWButtonEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_KeyDownDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// When this removal empties the list, the release and nulling below put the provider back
        /// in its state before the first add.
        /// </summary>
        public void remove_KeyDown(_DCWButtonEvents_KeyDownEventHandler handler) {
            lock (this) {
                int cEventSinks = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < cEventSinks; i++) {
                    _DCWButtonEvents_SinkHelper helper = (_DCWButtonEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (helper.m_KeyDownDelegate != null && helper.m_KeyDownDelegate.Equals(handler)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (m_aEventSinkHelpers.Count == 0) {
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
        /// A new sink for the parameterless DblClick notification, added to the list after Advise
        /// returns.
        /// </summary>
        public void add_DblClick(_DCWButtonEvents_DblClickEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                    Init();

                _DCWButtonEvents_SinkHelper helper = new _DCWButtonEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DblClickDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Only the first matching DblClick sink is unadvised; later equal ones stay connected
        /// until further calls.
        /// </summary>
        public void remove_DblClick(_DCWButtonEvents_DblClickEventHandler handler) {
            lock (this) {
                int cEventSinks = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < cEventSinks; i++) {
                    _DCWButtonEvents_SinkHelper helper = (_DCWButtonEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (helper.m_DblClickDelegate != null && helper.m_DblClickDelegate.Equals(handler)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (m_aEventSinkHelpers.Count == 0) {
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
        /// A new sink carrying just the Click delegate; every other event method on it returns at
        /// once.
        /// </summary>
        public void add_Click(_DCWButtonEvents_ClickEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                    Init();

                _DCWButtonEvents_SinkHelper helper = new _DCWButtonEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ClickDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Same first-match search and teardown-on-empty as the other removals, keyed on the Click
        /// field.
        /// </summary>
        public void remove_Click(_DCWButtonEvents_ClickEventHandler handler) {
            lock (this) {
                int cEventSinks = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < cEventSinks; i++) {
                    _DCWButtonEvents_SinkHelper helper = (_DCWButtonEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (helper.m_ClickDelegate != null && helper.m_ClickDelegate.Equals(handler)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (m_aEventSinkHelpers.Count == 0) {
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
        /// The last of the add methods, following the same Init-on-demand, advise-then-record
        /// order.
        /// </summary>
        public void add_ValueChanged(_DCWButtonEvents_ValueChangedEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                    Init();

                _DCWButtonEvents_SinkHelper helper = new _DCWButtonEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ValueChangedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one ValueChanged sink; a call after the list is gone finds a zero count and does
        /// nothing.
        /// </summary>
        public void remove_ValueChanged(_DCWButtonEvents_ValueChangedEventHandler handler) {
            lock (this) {
                int cEventSinks = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < cEventSinks; i++) {
                    _DCWButtonEvents_SinkHelper helper = (_DCWButtonEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (helper.m_ValueChangedDelegate != null && helper.m_ValueChangedDelegate.Equals(handler)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (m_aEventSinkHelpers.Count == 0) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        // clean up the event provider
        public void Dispose()
        {
            // Looks up a non-public instance method named Finalize on the runtime type and invokes
            // it by reflection, so that finalizer logic runs now on the caller's thread instead of
            // waiting for the garbage collector.
            GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // The finalizer has already run by this point, so SuppressFinalize keeps the garbage
            // collector from running it a second time.
            System.GC.SuppressFinalize(this);
        }
    }
}
