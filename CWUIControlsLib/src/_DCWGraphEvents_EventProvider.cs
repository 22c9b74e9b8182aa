namespace CWUIControlsLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This class helps implement the IConnectionPoint mechanism needed to deal with event handling for the COM events.
    /// Basically, it wraps an ArrayList that holds the sink helpers with their delegates.
    /// </summary>
    internal sealed partial class _DCWGraphEvents_EventProvider : _DCWGraphEvents_Event, IDisposable
    {

        // Declare a connection point container so that the sinks can be registered for events.
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;

        // The array list used to hold the sink helpers and their cookies
        private ArrayList m_aEventSinkHelpers;

        // The connection point for the event interface
        private UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs on the first add, and again on the first add after the last remove has cleared both
        /// fields. It always starts a new, empty list. The adds call it only while the connection
        /// point is null, which is exactly when no sinks are recorded.
        /// </summary>
        private void Init()
        {

            // Find the connection point for the event interface.
            UCOMIConnectionPoint tmp;
            // The Guid byte-array constructor needs exactly 16 bytes and throws ArgumentException
            // for any other length. The container is asked for this identifier, so it has to match
            // the event interface the sink helper implements.
            Guid IID_DCWGraphEvents = new Guid(new byte[] {0xad, 0xbf, 0x8d, 0xb6, 0xa0, 0x16, 0xCE, 0x11, 
            0x80, 0xbf, 0x0, 0x20, 0xaf, 0x31, 0xCE, 0xf9});
            // If the container has no connection point for this identifier, the call throws. Both
            // fields then stay as they were, so the add that triggered it registers nothing, and a
            // later add tries the lookup again.
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_DCWGraphEvents, out tmp);
            this.m_ConnectionPoint = tmp;

            // Create the stockpile of helper-stored delegates
            this.m_aEventSinkHelpers = new ArrayList();
        }

        #region Implementation of  _DCWGraphEvents_Event

        /// <summary>
        /// Each add creates its own sink helper and advises it separately, so the control holds one
        /// connection per delegate, not one per provider. Adding the same delegate twice gives two
        /// sinks, two cookies and two callbacks for each event.
        /// </summary>
        public void add_PlotAreaBoundsChange(_DCWGraphEvents_PlotAreaBoundsChangeEventHandler pDelegate)
        {
            // Every add and remove locks this instance, so Init, the list and the connection point
            // change under a single monitor.
            lock (this)
            {
                // A null connection point means either nothing was added yet or the last
                // subscription was removed. Both cases need a fresh lookup and a fresh list.
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                // If Advise throws, the helper has not been put in the list, so no entry is left
                // holding a cookie that was never issued.
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_PlotAreaBoundsChangeDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Removes only the first sink whose PlotAreaBoundsChange delegate equals the argument, so
        /// a delegate added twice needs two removals. Delegate.Equals compares target and method,
        /// so a separately created delegate for the same method and object also matches. A delegate
        /// that was never added changes nothing.
        /// </summary>
        public void remove_PlotAreaBoundsChange(_DCWGraphEvents_PlotAreaBoundsChangeEventHandler pDelegate)
        {
            lock (this)
            {
                // The count is taken before anything is removed, so it still includes the sink
                // about to go. The break right after RemoveAt keeps the loop from reading indexes
                // that shifted down.
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_PlotAreaBoundsChangeDelegate != null)
                    {
                        // Sinks made for other events have this field null and are skipped by the
                        // test above, so only PlotAreaBoundsChange subscriptions can match here.
                        if (pSinkHelper.m_PlotAreaBoundsChangeDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            // The cookie saved at add time identifies this sink's own connection.
                            // Unadvising it stops calls to this helper while the other sinks stay
                            // connected.
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            // The count was read before RemoveAt, so a value of 1 means the list
                            // is now empty. All event types share this one list, so this is the
                            // last subscription of any kind. For example, two Click handlers and
                            // one Zoom handler give a count of 3, and only the third removal,
                            // whichever event it is for, reaches this branch. Releasing the
                            // connection point and clearing both fields makes the next add call
                            // Init again.
                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                // With both fields null, the next add sees no connection point and
                                // rebuilds the list through Init. The container from the
                                // constructor is kept for that lookup.
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stopping at the first match makes one remove undo exactly one add.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as add_PlotAreaBoundsChange, with the delegate stored in the sink's
        /// CWBindingStatusUpdated field. Each call advises a new sink.
        /// </summary>
        public void add_CWBindingStatusUpdated(_DCWGraphEvents_CWBindingStatusUpdatedEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_CWBindingStatusUpdatedDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Only sinks whose CWBindingStatusUpdated field equals the delegate can match, and only
        /// the first is removed. The connection point is released only when this empties the shared
        /// list.
        /// </summary>
        public void remove_CWBindingStatusUpdated(_DCWGraphEvents_CWBindingStatusUpdatedEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_CWBindingStatusUpdatedDelegate != null)
                    {
                        if (pSinkHelper.m_CWBindingStatusUpdatedDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink that carries the delegate in its CWBindingDataUpdated field.
        /// Duplicates are kept as separate sinks.
        /// </summary>
        public void add_CWBindingDataUpdated(_DCWGraphEvents_CWBindingDataUpdatedEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_CWBindingDataUpdatedDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Removes the first sink holding an equal CWBindingDataUpdated delegate. If none matches,
        /// the list and the connection point are unchanged.
        /// </summary>
        public void remove_CWBindingDataUpdated(_DCWGraphEvents_CWBindingDataUpdatedEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_CWBindingDataUpdatedDelegate != null)
                    {
                        if (pSinkHelper.m_CWBindingDataUpdatedDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink for ReadyStateChange, running Init first when no connection point is
        /// held.
        /// </summary>
        public void add_ReadyStateChange(_DCWGraphEvents_ReadyStateChangeEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_ReadyStateChangeDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Removes one ReadyStateChange subscription. The count check below releases the connection
        /// point only when no sinks of any event remain.
        /// </summary>
        public void remove_ReadyStateChange(_DCWGraphEvents_ReadyStateChangeEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_ReadyStateChangeDelegate != null)
                    {
                        if (pSinkHelper.m_ReadyStateChangeDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink with the delegate in its Pan field. The cookie is stored on the sink
        /// for the matching remove.
        /// </summary>
        public void add_Pan(_DCWGraphEvents_PanEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_PanDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Looks only at Pan fields, so a handler added for another event is never taken out here.
        /// </summary>
        public void remove_Pan(_DCWGraphEvents_PanEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_PanDelegate != null)
                    {
                        if (pSinkHelper.m_PanDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink with the delegate in its Zoom field. Each call adds one more list
        /// entry.
        /// </summary>
        public void add_Zoom(_DCWGraphEvents_ZoomEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_ZoomDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Removes the first sink whose Zoom delegate is equal. Later duplicates stay advised.
        /// </summary>
        public void remove_Zoom(_DCWGraphEvents_ZoomEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_ZoomDelegate != null)
                    {
                        if (pSinkHelper.m_ZoomDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink for AnnotationMouseDown, one per call, even if the delegate is
        /// already present.
        /// </summary>
        public void add_AnnotationMouseDown(_DCWGraphEvents_AnnotationMouseDownEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_AnnotationMouseDownDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Unadvises and drops the first matching AnnotationMouseDown sink. The connection point
        /// goes only with the last sink overall.
        /// </summary>
        public void remove_AnnotationMouseDown(_DCWGraphEvents_AnnotationMouseDownEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_AnnotationMouseDownDelegate != null)
                    {
                        if (pSinkHelper.m_AnnotationMouseDownDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink with the delegate in its AnnotationMouseUp field.
        /// </summary>
        public void add_AnnotationMouseUp(_DCWGraphEvents_AnnotationMouseUpEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_AnnotationMouseUpDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Matches on the AnnotationMouseUp field only and removes at most one sink per call.
        /// </summary>
        public void remove_AnnotationMouseUp(_DCWGraphEvents_AnnotationMouseUpEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_AnnotationMouseUpDelegate != null)
                    {
                        if (pSinkHelper.m_AnnotationMouseUpDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink for AnnotationMouseMove. The first add after a full release runs Init
        /// again.
        /// </summary>
        public void add_AnnotationMouseMove(_DCWGraphEvents_AnnotationMouseMoveEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_AnnotationMouseMoveDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Removes one AnnotationMouseMove sink. An unknown delegate leaves everything as it was.
        /// </summary>
        public void remove_AnnotationMouseMove(_DCWGraphEvents_AnnotationMouseMoveEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_AnnotationMouseMoveDelegate != null)
                    {
                        if (pSinkHelper.m_AnnotationMouseMoveDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink with the delegate in its AnnotationChange field.
        /// </summary>
        public void add_AnnotationChange(_DCWGraphEvents_AnnotationChangeEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_AnnotationChangeDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Removes the first sink whose AnnotationChange delegate equals the argument, then
        /// releases the connection point if the list became empty.
        /// </summary>
        public void remove_AnnotationChange(_DCWGraphEvents_AnnotationChangeEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_AnnotationChangeDelegate != null)
                    {
                        if (pSinkHelper.m_AnnotationChangeDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink for PlotAreaMouseUp, storing its cookie for the remove.
        /// </summary>
        public void add_PlotAreaMouseUp(_DCWGraphEvents_PlotAreaMouseUpEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_PlotAreaMouseUpDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Only PlotAreaMouseUp fields are compared, and only one matching sink is removed.
        /// </summary>
        public void remove_PlotAreaMouseUp(_DCWGraphEvents_PlotAreaMouseUpEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_PlotAreaMouseUpDelegate != null)
                    {
                        if (pSinkHelper.m_PlotAreaMouseUpDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink with the delegate in its PlotAreaMouseMove field.
        /// </summary>
        public void add_PlotAreaMouseMove(_DCWGraphEvents_PlotAreaMouseMoveEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_PlotAreaMouseMoveDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Removes one PlotAreaMouseMove subscription. Other events' sinks keep the connection
        /// point alive.
        /// </summary>
        public void remove_PlotAreaMouseMove(_DCWGraphEvents_PlotAreaMouseMoveEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_PlotAreaMouseMoveDelegate != null)
                    {
                        if (pSinkHelper.m_PlotAreaMouseMoveDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink for PlotAreaMouseDown. Duplicates become separate sinks.
        /// </summary>
        public void add_PlotAreaMouseDown(_DCWGraphEvents_PlotAreaMouseDownEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_PlotAreaMouseDownDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Unadvises the first sink whose PlotAreaMouseDown delegate is equal.
        /// </summary>
        public void remove_PlotAreaMouseDown(_DCWGraphEvents_PlotAreaMouseDownEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_PlotAreaMouseDownDelegate != null)
                    {
                        if (pSinkHelper.m_PlotAreaMouseDownDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink with the delegate in its PlotMouseUp field.
        /// </summary>
        public void add_PlotMouseUp(_DCWGraphEvents_PlotMouseUpEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_PlotMouseUpDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Removes at most one PlotMouseUp sink per call. It releases the connection point only
        /// when that sink was the last of all.
        /// </summary>
        public void remove_PlotMouseUp(_DCWGraphEvents_PlotMouseUpEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_PlotMouseUpDelegate != null)
                    {
                        if (pSinkHelper.m_PlotMouseUpDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink for PlotMouseMove, running Init first if needed.
        /// </summary>
        public void add_PlotMouseMove(_DCWGraphEvents_PlotMouseMoveEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_PlotMouseMoveDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Matches on the PlotMouseMove field only. A delegate never added changes nothing.
        /// </summary>
        public void remove_PlotMouseMove(_DCWGraphEvents_PlotMouseMoveEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_PlotMouseMoveDelegate != null)
                    {
                        if (pSinkHelper.m_PlotMouseMoveDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink with the delegate in its PlotMouseDown field.
        /// </summary>
        public void add_PlotMouseDown(_DCWGraphEvents_PlotMouseDownEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_PlotMouseDownDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Removes the first matching PlotMouseDown sink and its connection.
        /// </summary>
        public void remove_PlotMouseDown(_DCWGraphEvents_PlotMouseDownEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_PlotMouseDownDelegate != null)
                    {
                        if (pSinkHelper.m_PlotMouseDownDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink for CursorMouseDown. Each call adds one entry and one cookie.
        /// </summary>
        public void add_CursorMouseDown(_DCWGraphEvents_CursorMouseDownEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_CursorMouseDownDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Removes one CursorMouseDown sink. The release below needs the list to be empty across
        /// all events.
        /// </summary>
        public void remove_CursorMouseDown(_DCWGraphEvents_CursorMouseDownEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_CursorMouseDownDelegate != null)
                    {
                        if (pSinkHelper.m_CursorMouseDownDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink with the delegate in its CursorMouseUp field.
        /// </summary>
        public void add_CursorMouseUp(_DCWGraphEvents_CursorMouseUpEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_CursorMouseUpDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Only CursorMouseUp fields are compared, and the first equal one is removed.
        /// </summary>
        public void remove_CursorMouseUp(_DCWGraphEvents_CursorMouseUpEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_CursorMouseUpDelegate != null)
                    {
                        if (pSinkHelper.m_CursorMouseUpDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink for CursorMouseMove.
        /// </summary>
        public void add_CursorMouseMove(_DCWGraphEvents_CursorMouseMoveEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_CursorMouseMoveDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Unadvises the first sink whose CursorMouseMove delegate is equal. Later duplicates stay.
        /// </summary>
        public void remove_CursorMouseMove(_DCWGraphEvents_CursorMouseMoveEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_CursorMouseMoveDelegate != null)
                    {
                        if (pSinkHelper.m_CursorMouseMoveDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink with the delegate in its CursorChange field.
        /// </summary>
        public void add_CursorChange(_DCWGraphEvents_CursorChangeEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_CursorChangeDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Removes one CursorChange subscription and releases the connection point if none of any
        /// kind remain.
        /// </summary>
        public void remove_CursorChange(_DCWGraphEvents_CursorChangeEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_CursorChangeDelegate != null)
                    {
                        if (pSinkHelper.m_CursorChangeDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink for KeyUp, one per call.
        /// </summary>
        public void add_KeyUp(_DCWGraphEvents_KeyUpEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_KeyUpDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Matches on the KeyUp field only and removes at most one sink.
        /// </summary>
        public void remove_KeyUp(_DCWGraphEvents_KeyUpEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_KeyUpDelegate != null)
                    {
                        if (pSinkHelper.m_KeyUpDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink with the delegate in its KeyPress field.
        /// </summary>
        public void add_KeyPress(_DCWGraphEvents_KeyPressEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_KeyPressDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Removes the first sink whose KeyPress delegate equals the argument.
        /// </summary>
        public void remove_KeyPress(_DCWGraphEvents_KeyPressEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_KeyPressDelegate != null)
                    {
                        if (pSinkHelper.m_KeyPressDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink for KeyDown. The cookie is kept on the sink for the remove.
        /// </summary>
        public void add_KeyDown(_DCWGraphEvents_KeyDownEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_KeyDownDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Unadvises one KeyDown sink. Other sinks keep the connection point.
        /// </summary>
        public void remove_KeyDown(_DCWGraphEvents_KeyDownEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_KeyDownDelegate != null)
                    {
                        if (pSinkHelper.m_KeyDownDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink with the delegate in its MouseDown field.
        /// </summary>
        public void add_MouseDown(_DCWGraphEvents_MouseDownEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_MouseDownDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Only MouseDown fields are compared, and one matching sink is removed.
        /// </summary>
        public void remove_MouseDown(_DCWGraphEvents_MouseDownEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_MouseDownDelegate != null)
                    {
                        if (pSinkHelper.m_MouseDownDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink for MouseUp. Duplicates become separate sinks.
        /// </summary>
        public void add_MouseUp(_DCWGraphEvents_MouseUpEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_MouseUpDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Removes the first matching MouseUp sink and releases the connection point when the list
        /// empties.
        /// </summary>
        public void remove_MouseUp(_DCWGraphEvents_MouseUpEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_MouseUpDelegate != null)
                    {
                        if (pSinkHelper.m_MouseUpDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink with the delegate in its MouseMove field.
        /// </summary>
        public void add_MouseMove(_DCWGraphEvents_MouseMoveEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_MouseMoveDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Removes at most one MouseMove sink. An unknown delegate changes nothing.
        /// </summary>
        public void remove_MouseMove(_DCWGraphEvents_MouseMoveEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_MouseMoveDelegate != null)
                    {
                        if (pSinkHelper.m_MouseMoveDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink for DblClick, running Init first when no connection point is held.
        /// </summary>
        public void add_DblClick(_DCWGraphEvents_DblClickEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_DblClickDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Matches on the DblClick field only and removes one sink.
        /// </summary>
        public void remove_DblClick(_DCWGraphEvents_DblClickEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_DblClickDelegate != null)
                    {
                        if (pSinkHelper.m_DblClickDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink with the delegate in its Click field.
        /// </summary>
        public void add_Click(_DCWGraphEvents_ClickEventHandler pDelegate)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    Init();
                }

                // Create a new sink     
                _DCWGraphEvents_SinkHelper pEventSinkHelper = new _DCWGraphEvents_SinkHelper();

                // Advise the connection point container of our sink
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(pEventSinkHelper, out iCookie);

                // Store the cookie
                pEventSinkHelper.m_dwCookie = iCookie;
                // Hook up the delegate specified        
                pEventSinkHelper.m_ClickDelegate = pDelegate;

                // Add this sink and cookie to our list of sinks
                this.m_aEventSinkHelpers.Add(pEventSinkHelper);

            }
        }
        /// <summary>
        /// Removes the first sink whose Click delegate is equal. It releases the connection point
        /// only if that sink was the last of any event.
        /// </summary>
        public void remove_Click(_DCWGraphEvents_ClickEventHandler pDelegate)
        {
            lock (this)
            {
                int iEventCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int x = 0; x < iEventCount; x++)
                {
                    _DCWGraphEvents_SinkHelper pSinkHelper = (_DCWGraphEvents_SinkHelper)m_aEventSinkHelpers[x];

                    // If we find the delegate that we were just sent, remove it from the list
                    if (pSinkHelper.m_ClickDelegate != null)
                    {
                        if (pSinkHelper.m_ClickDelegate.Equals(pDelegate) == true)
                        {
                            // Remove it, cleanup and exit
                            this.m_aEventSinkHelpers.RemoveAt(x);
                            this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);

                            if (iEventCount == 1)
                            {
                                // release the final RCW 
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                // "finalize"
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        #endregion
        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement the connection
        /// point container interface. Nothing is advised here; the connection point is looked up
        /// only on the first add.
        /// </summary>
        public _DCWGraphEvents_EventProvider(Object pObj)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)pObj;
        }

        /// <summary>
        /// Only suppresses finalization. The list and the connection point are left as they are, so
        /// sinks are unadvised only through the remove methods.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

    }
}
