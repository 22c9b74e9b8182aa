/*
 * Connects COM connection-point events from a list control to .NET delegates, with one sink object
 * for each subscribed handler. The constructor only stores the connection-point container. The
 * first add_ call runs Init, which looks up the connection point for the event interface and
 * creates the sink list that all event kinds share. Each add_ method advises a new
 * _DctListEvents_SinkHelper, stores the returned cookie and the handler in it, and appends it to
 * the list. The matching remove_ method finds the first sink holding an equal handler, unadvises
 * it by cookie and drops it; removing the last sink of any kind releases the connection point and
 * nulls both fields, so a later add_ starts over through Init. All add_ and remove_ methods lock
 * on the provider instance, so they do not interleave with each other.
 */
namespace CTLISTLib
{
    using System.Collections;
    using System.Runtime.InteropServices;

    sealed internal partial class _DctListEvents_EventProvider : _DctListEvents_Event, System.IDisposable
    {
        #region Private...
        /// <summary>
        /// Called only from the add_ methods, and only while m_ConnectionPoint is null. It
        /// therefore runs on the first subscription and again after the last sink has been removed.
        /// It installs a new empty list, which loses nothing at those points because removal nulls
        /// the list together with the connection point.
        /// </summary>
        private void Init()
        {
            // The container is asked for the connection point of the event interface with this
            // identifier; the identifier is passed by ref as FindConnectionPoint requires.
            System.Guid _Uuid = new System.Guid(0xd8d562c5, 0x878c, 0x11d2, 0x94, 0x3f, 0x44, 0x45, 0x53, 0x54, 0x00, 0x00);
            UCOMIConnectionPoint tempCP = null;

            // The point is returned through an out parameter, hence the local. If this call
            // throws, m_ConnectionPoint stays null and no list is created, so the calling add_
            // method fails before any sink is advised, and the next add_ tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref _Uuid, out tempCP);
            m_ConnectionPoint = tempCP;
            // One list serves all event kinds, and its count alone decides when the connection
            // point is released.
            m_aEventSinkHelpers = new ArrayList();
        }
        #endregion Private...

        #region _DctListEvents_Event Members.
        /// <summary>
        /// Subscribes by advising a separate sink rather than combining delegates. Adding the same
        /// handler twice therefore gives two advised sinks with two cookies, and it takes two
        /// remove_FirstDraw calls to drop both.
        /// </summary>
        public void add_FirstDraw(_DctListEvents_FirstDrawEventHandler eventHandler)
        {
            lock(this)
            {
                // The lookup is lazy: it happens on the first subscription of any event, and again
                // after a full teardown has cleared m_ConnectionPoint.
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                // The sink is the object the COM source calls back. A new one per subscription
                // gives every registration its own cookie, so registrations can be undone one at a
                // time.
                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                // Advise registers the sink with the event source and hands back a cookie for this
                // registration. If Advise throws, the sink is never stored and the list is left as
                // it was.
                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                // The cookie has to live in the sink because remove_ later passes it to Unadvise;
                // it is the only handle on this registration.
                pEXEventSink.m_dwCookie = cookie;
                // Only this delegate field is set here. The remove_ methods tell which event a
                // sink belongs to by checking whether their own field is non-null.
                pEXEventSink.m_FirstDrawDelegate = eventHandler;

                // The sink is appended only after Advise has returned, so every entry added here
                // holds a valid cookie.
                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// Removes at most one subscription: the first sink whose FirstDraw delegate equals the
        /// handler. Delegate equality compares target and method, so a new delegate built from the
        /// same method and object still matches. If nothing matches, or nothing was ever added, the
        /// call does nothing.
        /// </summary>
        public void remove_FirstDraw(_DctListEvents_FirstDrawEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                // The count is taken before any removal. A null list counts as 0, which skips the
                // loop before the first add_ and after teardown.
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                // The loop stops with break right after one removal, so RemoveAt shifting later
                // entries down never disturbs the indexing.
                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    // Sinks registered for other events leave this field unset. The null test
                    // skips them and keeps Equals from being called on a null field.
                    if(sinkHelper.m_FirstDrawDelegate != null && sinkHelper.m_FirstDrawDelegate.Equals(eventHandler))
                    {
                        // The list entry is removed before Unadvise. If Unadvise throws, the entry
                        // stays removed and the teardown below is skipped, leaving the connection
                        // point held.
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        // nHelpers is the count from before RemoveAt, so a value of 1 means the
                        // list has just become empty. Example: with one FirstDraw sink and one
                        // Click sink, nHelpers is 2 and the connection point is kept for Click;
                        // removing Click later sees 1 and tears down.
                        if(nHelpers <= 1)
                        {
                            // ReleaseComObject drops the runtime wrapper's reference to the
                            // connection point at once rather than at garbage collection.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            // Clearing both fields puts the provider back in its initial state;
                            // the next add_ of any event runs Init and gets a new connection point
                            // and list.
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same sequence as add_FirstDraw, with the handler stored in the sink's AfterLabelEdit
        /// field. The sink is advised first, its cookie and delegate are set next, and the list
        /// entry is added last.
        /// </summary>
        public void add_AfterLabelEdit(_DctListEvents_AfterLabelEditEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_AfterLabelEditDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// Matches on the AfterLabelEdit field only. The same method subscribed to another event
        /// sits in a different field and is not touched here.
        /// </summary>
        public void remove_AfterLabelEdit(_DctListEvents_AfterLabelEditEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_AfterLabelEditDelegate != null && sinkHelper.m_AfterLabelEditDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Init runs only if no connection point exists. When handlers on other events are already
        /// registered, the existing point and shared list are reused and one more sink is advised.
        /// </summary>
        public void add_BeforeLabelEdit(_DctListEvents_BeforeLabelEditEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_BeforeLabelEditDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// Example: handler H added twice gives sinks at indexes 0 and 1. One call removes index 0
        /// and unadvises its cookie; the other sink moves to index 0 and stays advised until a
        /// second call.
        /// </summary>
        public void remove_BeforeLabelEdit(_DctListEvents_BeforeLabelEditEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_BeforeLabelEditDelegate != null && sinkHelper.m_BeforeLabelEditDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The provider's lock is held across Init, Advise and the append. A concurrent remove_
        /// therefore cannot null the list or the connection point between these steps.
        /// </summary>
        public void add_ColumnResize(_DctListEvents_ColumnResizeEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_ColumnResizeDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// With no prior subscription the list is null, nHelpers is 0, and the method returns
        /// without touching m_ConnectionPoint.
        /// </summary>
        public void remove_ColumnResize(_DctListEvents_ColumnResizeEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_ColumnResizeDelegate != null && sinkHelper.m_ColumnResizeDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The cookie comes from this provider's current connection point, and teardown releases
        /// that point only once the list is empty. While any sink remains, its cookie stays valid
        /// for Unadvise.
        /// </summary>
        public void add_PreSort(_DctListEvents_PreSortEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_PreSortDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// If this removal empties the shared list, the connection point is released and both
        /// fields are cleared. The container reference kept from the constructor stays, so Init can
        /// run again.
        /// </summary>
        public void remove_PreSort(_DctListEvents_PreSortEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_PreSortDelegate != null && sinkHelper.m_PreSortDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the handler in m_DropListDelegate. Example: with two handlers already registered
        /// on other events, the list grows from 2 to 3 entries and no new connection point is
        /// looked up.
        /// </summary>
        public void add_DropList(_DctListEvents_DropListEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_DropListDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// Continuing that example: removing the DropList handler sees nHelpers 3, leaves 2
        /// entries, and keeps the connection point, because other events still need it.
        /// </summary>
        public void remove_DropList(_DctListEvents_DropListEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_DropListDelegate != null && sinkHelper.m_DropListDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a DragList subscription. A handler that throws during Advise leaves no trace in the
        /// list, since the append comes after a successful Advise.
        /// </summary>
        public void add_DragList(_DctListEvents_DragListEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_DragListDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// The search scans the whole shared list, not only DragList sinks. With n sinks of all
        /// kinds, a removal checks up to n entries before it finds a match or gives up.
        /// </summary>
        public void remove_DragList(_DctListEvents_DragListEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_DragListDelegate != null && sinkHelper.m_DragListDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the handler in m_ChangeDelegate. Because a new sink and cookie are used, Change
        /// handlers can be added and removed independently of subscriptions on other events.
        /// </summary>
        public void add_Change(_DctListEvents_ChangeEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_ChangeDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// Unadvise uses the cookie that Advise returned when this sink was added. That is why the
        /// sink, not just the delegate, has to be found before disconnecting.
        /// </summary>
        public void remove_Change(_DctListEvents_ChangeEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_ChangeDelegate != null && sinkHelper.m_ChangeDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a StartDragOut subscription. If m_ConnectionPoint is still set from earlier
        /// subscriptions, no lookup happens and only Advise talks to the event source.
        /// </summary>
        public void add_StartDragOut(_DctListEvents_StartDragOutEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_StartDragOutDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// If the handler was never added for StartDragOut, no sink matches and neither the list
        /// nor the connection point changes.
        /// </summary>
        public void remove_StartDragOut(_DctListEvents_StartDragOutEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_StartDragOutDelegate != null && sinkHelper.m_StartDragOutDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Registers a RightClick handler. Subscribing two different handlers to RightClick gives
        /// two sinks, each advised and called back on its own.
        /// </summary>
        public void add_RightClick(_DctListEvents_RightClickEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_RightClickDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// Only the first equal RightClick handler in list order is removed. Order is subscription
        /// order, because add_ methods append to the end.
        /// </summary>
        public void remove_RightClick(_DctListEvents_RightClickEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_RightClickDelegate != null && sinkHelper.m_RightClickDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a HeaderDblClick subscription through its own sink; the cookie stored in the sink
        /// is what remove_HeaderDblClick will hand to Unadvise.
        /// </summary>
        public void add_HeaderDblClick(_DctListEvents_HeaderDblClickEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_HeaderDblClickDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// Example: the list holds only this HeaderDblClick sink, so nHelpers is 1. After RemoveAt
        /// and Unadvise, the connection point is released and both fields become null.
        /// </summary>
        public void remove_HeaderDblClick(_DctListEvents_HeaderDblClickEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_HeaderDblClickDelegate != null && sinkHelper.m_HeaderDblClickDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Registers an ItemDblClick handler. The connection point and list are reused if present;
        /// otherwise Init creates both before the sink is advised.
        /// </summary>
        public void add_ItemDblClick(_DctListEvents_ItemDblClickEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_ItemDblClickDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// The break after a match means this method never removes more than one sink, even when
        /// several hold equal ItemDblClick delegates.
        /// </summary>
        public void remove_ItemDblClick(_DctListEvents_ItemDblClickEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_ItemDblClickDelegate != null && sinkHelper.m_ItemDblClickDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a HeaderClick subscription. The sink is advised before its delegate field is
        /// assigned, and it joins the list only after both fields are filled.
        /// </summary>
        public void add_HeaderClick(_DctListEvents_HeaderClickEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_HeaderClickDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// Removal order is list first, then Unadvise, then the possible teardown. The teardown
        /// runs only when the list held exactly one entry before this removal.
        /// </summary>
        public void remove_HeaderClick(_DctListEvents_HeaderClickEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_HeaderClickDelegate != null && sinkHelper.m_HeaderClickDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the handler in m_CheckClickDelegate. One sink per handler keeps this
        /// subscription's lifetime separate from every other subscription.
        /// </summary>
        public void add_CheckClick(_DctListEvents_CheckClickEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_CheckClickDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// The null guard matters here because most sinks in the shared list usually belong to
        /// other events and have no CheckClick delegate.
        /// </summary>
        public void remove_CheckClick(_DctListEvents_CheckClickEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_CheckClickDelegate != null && sinkHelper.m_CheckClickDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a SetTips subscription. After a full teardown this triggers Init again, so a new
        /// connection point is obtained from the stored container.
        /// </summary>
        public void add_SetTips(_DctListEvents_SetTipsEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_SetTipsDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// An unmatched SetTips handler is a no-op. A matched one is unadvised by cookie and may
        /// release the connection point if it was the last sink.
        /// </summary>
        public void remove_SetTips(_DctListEvents_SetTipsEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_SetTipsDelegate != null && sinkHelper.m_SetTipsDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Registers an ItemClick handler with its own sink and cookie; the lock keeps the list
        /// append atomic with respect to the other add_ and remove_ methods.
        /// </summary>
        public void add_ItemClick(_DctListEvents_ItemClickEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_ItemClickDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// Delegate equality lets a caller pass a new delegate for the same method and target to
        /// unsubscribe. A different target object does not match.
        /// </summary>
        public void remove_ItemClick(_DctListEvents_ItemClickEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_ItemClickDelegate != null && sinkHelper.m_ItemClickDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a CtrlError subscription. Like the others, it advises the sink before adding it to
        /// the list, so a failed Advise leaves the list unchanged.
        /// </summary>
        public void add_CtrlError(_DctListEvents_CtrlErrorEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_CtrlErrorDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// Removes the first CtrlError sink with an equal delegate. A removal on an empty or
        /// torn-down provider finds nHelpers 0 and does nothing.
        /// </summary>
        public void remove_CtrlError(_DctListEvents_CtrlErrorEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_CtrlErrorDelegate != null && sinkHelper.m_CtrlErrorDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the handler in m_MouseUpDelegate. Two different MouseUp handlers produce two
        /// sinks, and each keeps its own cookie for Unadvise.
        /// </summary>
        public void add_MouseUp(_DctListEvents_MouseUpEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_MouseUpDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// Example: sinks for MouseUp, MouseMove and MouseDown give nHelpers 3. Removing MouseUp
        /// leaves 2 entries and the connection point stays open.
        /// </summary>
        public void remove_MouseUp(_DctListEvents_MouseUpEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_MouseUpDelegate != null && sinkHelper.m_MouseUpDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a MouseMove subscription; the lazy Init check means the connection point is looked
        /// up here only if no subscription is currently active.
        /// </summary>
        public void add_MouseMove(_DctListEvents_MouseMoveEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_MouseMoveDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// Continuing the mouse example: removing MouseMove sees nHelpers 2, leaves 1 entry, and
        /// still keeps the connection point for MouseDown.
        /// </summary>
        public void remove_MouseMove(_DctListEvents_MouseMoveEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_MouseMoveDelegate != null && sinkHelper.m_MouseMoveDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Registers a MouseDown handler through a new sink; only this sink's MouseDown field is
        /// filled in by this method.
        /// </summary>
        public void add_MouseDown(_DctListEvents_MouseDownEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_MouseDownDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// Ending the mouse example: removing MouseDown sees nHelpers 1, so the list empties, the
        /// connection point is released, and both fields are cleared.
        /// </summary>
        public void remove_MouseDown(_DctListEvents_MouseDownEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_MouseDownDelegate != null && sinkHelper.m_MouseDownDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a KeyUp subscription. If Init throws because the lookup fails, the exception leaves
        /// this method before Advise and nothing is added.
        /// </summary>
        public void add_KeyUp(_DctListEvents_KeyUpEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_KeyUpDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// Only KeyUp sinks can match, because the test reads m_KeyUpDelegate. Sinks of other
        /// events are skipped by the null check.
        /// </summary>
        public void remove_KeyUp(_DctListEvents_KeyUpEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_KeyUpDelegate != null && sinkHelper.m_KeyUpDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the handler in m_KeyPressDelegate. Registering the same delegate twice needs two
        /// removals to stop both registrations.
        /// </summary>
        public void add_KeyPress(_DctListEvents_KeyPressEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_KeyPressDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// The pre-removal count in nHelpers drives the teardown test. Example: nHelpers 4 leaves 3
        /// sinks advised and the point open.
        /// </summary>
        public void remove_KeyPress(_DctListEvents_KeyPressEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_KeyPressDelegate != null && sinkHelper.m_KeyPressDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a KeyDown subscription, reusing the shared connection point when one is already
        /// held and otherwise creating it through Init.
        /// </summary>
        public void add_KeyDown(_DctListEvents_KeyDownEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_KeyDownDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// Unadvise disconnects only this sink's registration, identified by its cookie; other
        /// sinks on the same connection point stay advised.
        /// </summary>
        public void remove_KeyDown(_DctListEvents_KeyDownEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_KeyDownDelegate != null && sinkHelper.m_KeyDownDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Registers a DblClick handler with its own sink. The cookie is stored before the sink
        /// joins the list, so every listed sink can be unadvised.
        /// </summary>
        public void add_DblClick(_DctListEvents_DblClickEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_DblClickDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// Finds and unadvises at most one DblClick sink. When that sink was the only entry, the
        /// connection point is released and the fields reset.
        /// </summary>
        public void remove_DblClick(_DctListEvents_DblClickEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_DblClickDelegate != null && sinkHelper.m_DblClickDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a Click subscription. Like every add_ here, it holds the lock from the Init check
        /// through the final append.
        /// </summary>
        public void add_Click(_DctListEvents_ClickEventHandler eventHandler)
        {
            lock(this)
            {
                if(null == m_ConnectionPoint)
                {
                    Init();
                }

                _DctListEvents_SinkHelper pEXEventSink = new _DctListEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(pEXEventSink, out cookie);

                pEXEventSink.m_dwCookie = cookie;
                pEXEventSink.m_ClickDelegate = eventHandler;

                m_aEventSinkHelpers.Add(pEXEventSink);
            }
        }

        /// <summary>
        /// Removing the last Click handler only tears down the connection point if no sinks for
        /// other events remain in the shared list.
        /// </summary>
        public void remove_Click(_DctListEvents_ClickEventHandler eventHandler)
        {
            lock(this)
            {
                int helperIdx;
                int nHelpers = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;

                for(helperIdx=0; helperIdx < nHelpers; helperIdx++)
                {
                    _DctListEvents_SinkHelper sinkHelper = (_DctListEvents_SinkHelper)m_aEventSinkHelpers[helperIdx];
                    if(sinkHelper.m_ClickDelegate != null && sinkHelper.m_ClickDelegate.Equals(eventHandler))
                    {
                        m_aEventSinkHelpers.RemoveAt(helperIdx);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if(nHelpers <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Takes the COM object that sources the events. No connection point is requested here;
        /// that waits until the first add_ call.
        /// </summary>
        public _DctListEvents_EventProvider(object container)
        {
            // A cast to the container interface on a COM object queries for it and throws
            // InvalidCastException if the object does not support it.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)container;
        }

        /// <summary>
        /// Release runs first and SuppressFinalize second. If Release throws, finalization is not
        /// suppressed for this instance.
        /// </summary>
        public void Dispose()
        {
            Release();
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Stored by the constructor and used only by Init, which may run more than once as the
        /// sink list empties and refills.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds the sinks of all event kinds in subscription order. It is null before the first
        /// add_ and after the last removal.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// A null value is how the add_ methods decide to run Init. It is non-null from a
        /// successful Init until the removal that empties the list.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
    }
}
