namespace CWUIControlsLib
{
	using System.Runtime.InteropServices;
	using System.Collections;

	/// <summary>
	/// With ClassInterfaceType.None, COM sees the sink only through the interfaces it implements,
	/// here _DCWSlideEvents. Because each provider add_ method hands a sink to Advise, the event
	/// source calls the methods below through that interface.
	/// </summary>
	[ClassInterface (ClassInterfaceType.None)]
	public sealed class _DCWSlideEvents_SinkHelper : _DCWSlideEvents
	{
		/// <summary>
		/// Each sink is created by exactly one add_ method on the provider, and that method fills
		/// exactly one of these delegate fields. All the others stay null, so a sink forwards one
		/// kind of event and treats every other event call as a no-op.
		/// </summary>
		public _DCWSlideEvents_CWBindingStatusUpdatedEventHandler m_CWBindingStatusUpdatedDelegate = null;

		/// <summary>
		/// The event source calls this. The four arguments go to the handler unchanged, or nothing
		/// happens when this sink was registered for a different event.
		/// </summary>
		public void CWBindingStatusUpdated (short a, int b, int c, string d)
		{
			if (m_CWBindingStatusUpdatedDelegate != null)
				m_CWBindingStatusUpdatedDelegate (a, b, c, d);
		}

		public _DCWSlideEvents_CWBindingDataUpdatedEventHandler m_CWBindingDataUpdatedDelegate = null;

		/// <summary>
		/// c is passed by ref, so a value the handler assigns to it flows back to the event source
		/// when this method returns. With no handler, c goes back exactly as it was received.
		/// </summary>
		public void CWBindingDataUpdated (short a, CWData b, ref bool c)
		{
			if (m_CWBindingDataUpdatedDelegate != null)
				m_CWBindingDataUpdatedDelegate (a, b, ref c);
		}

		public _DCWSlideEvents_PointerValueCommittedEventHandler m_PointerValueCommittedDelegate = null;

		/// <summary>
		/// The handler may replace b, since it is a ref object, and the caller sees the replacement
		/// after return. PointerValueChanged below works the same way.
		/// </summary>
		public void PointerValueCommitted (int a, ref object b)
		{
			if (m_PointerValueCommittedDelegate != null)
				m_PointerValueCommittedDelegate (a, ref b);
		}

		public _DCWSlideEvents_MouseUpEventHandler m_MouseUpDelegate = null;

		/// <summary>
		/// MouseUp, MouseMove and MouseDown have the same four-argument shape. Each one forwards
		/// only to its own delegate field, so a sink added for MouseMove ignores MouseUp and
		/// MouseDown calls.
		/// </summary>
		public void MouseUp (short a, short b, int c, int d)
		{
			if (m_MouseUpDelegate != null)
				m_MouseUpDelegate (a, b, c, d);
		}

		public _DCWSlideEvents_MouseMoveEventHandler m_MouseMoveDelegate = null;

		public void MouseMove (short a, short b, int c, int d)
		{
			if (m_MouseMoveDelegate != null)
				m_MouseMoveDelegate (a, b, c, d);
		}

		public _DCWSlideEvents_MouseDownEventHandler m_MouseDownDelegate = null;

		public void MouseDown (short a, short b, int c, int d)
		{
			if (m_MouseDownDelegate != null)
				m_MouseDownDelegate (a, b, c, d);
		}

		public _DCWSlideEvents_KeyUpEventHandler m_KeyUpDelegate = null;

		/// <summary>
		/// a is passed by ref, so the handler can change it and the event source sees the new
		/// value. KeyDown and KeyPress below pass their first argument the same way.
		/// </summary>
		public void KeyUp (ref short a, short b)
		{
			if (m_KeyUpDelegate != null)
				m_KeyUpDelegate (ref a, b);
		}

		public _DCWSlideEvents_KeyPressEventHandler m_KeyPressDelegate = null;

		public void KeyPress (ref short a)
		{
			if (m_KeyPressDelegate != null)
				m_KeyPressDelegate (ref a);
		}

		public _DCWSlideEvents_ReadyStateChangeEventHandler m_ReadyStateChangeDelegate = null;

		/// <summary>
		/// Argument-less events such as this one, DblClick and Click simply invoke the handler if
		/// this sink holds one.
		/// </summary>
		public void ReadyStateChange ()
		{
			if (m_ReadyStateChangeDelegate != null)
				m_ReadyStateChangeDelegate ();
		}

		public _DCWSlideEvents_KeyDownEventHandler m_KeyDownDelegate = null;

		public void KeyDown (ref short a, short b)
		{
			if (m_KeyDownDelegate != null)
				m_KeyDownDelegate (ref a, b);
		}

		public _DCWSlideEvents_DblClickEventHandler m_DblClickDelegate = null;

		public void DblClick ()
		{
			if (m_DblClickDelegate != null)
				m_DblClickDelegate ();
		}

		public _DCWSlideEvents_ClickEventHandler m_ClickDelegate = null;

		public void Click ()
		{
			if (m_ClickDelegate != null)
				m_ClickDelegate ();
		}

		public _DCWSlideEvents_PointerValueChangedEventHandler m_PointerValueChangedDelegate = null;

		public void PointerValueChanged (int a, ref object b)
		{
			if (m_PointerValueChangedDelegate != null)
				m_PointerValueChangedDelegate (a, ref b);
		}

		/// <summary>
		/// This is the cookie returned by Advise for this sink's connection. The remove_ methods
		/// pass it to Unadvise. It stays 0 from construction until the add_ method stores the real
		/// value.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// The constructor is internal, so sinks can only be created inside this assembly, which
		/// here means by the provider's add_ methods.
		/// </summary>
		internal _DCWSlideEvents_SinkHelper ()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class _DCWSlideEvents_EventProvider : _DCWSlideEvents_Event, System.IDisposable
	{
		/// <summary>
		/// Init runs lazily under the caller's lock whenever m_ConnectionPoint is null. That
		/// happens on the first add_ for any event, and again after the last remove_ has released
		/// the connection. It fetches the connection point from the container and starts a fresh,
		/// empty sink list.
		/// </summary>
		void Init ()
		{
			UCOMIConnectionPoint tmpConnectionPoint = null;
			// The connection point is requested by this fixed interface ID.
			// UCOMIConnectionPointContainer.FindConnectionPoint returns void, so a failing HRESULT
			// surfaces as an exception. In that case Init stops before the list is created, and
			// the calling add_ goes no further.
			System.Guid tmpIID = new System.Guid (0xD940E4CA, 0x6079, 0x11CE, 0x88, 0xCB, 0x00, 0x20, 0xAF, 0x68, 0x45, 0xF6);
			m_ConnectionPointContainer.FindConnectionPoint (ref tmpIID, out tmpConnectionPoint);
			m_ConnectionPoint = tmpConnectionPoint;

			// After a successful Init, the list and m_ConnectionPoint are both set. The remove_
			// methods clear both together, so code that checks only m_ConnectionPoint can rely on
			// the list existing.
			m_aEventSinkHelpers = new ArrayList ();
		}

		/// <summary>
		/// Every add_ method follows the same steps under the lock: connect on first use, create a
		/// new sink, Advise it to obtain a cookie, store the cookie and handler in the sink, and
		/// append it to the list. Each handler therefore gets its own connection. Adding the same
		/// handler twice creates two sinks with two cookies, and the handler then receives each
		/// event twice.
		/// </summary>
		public void add_CWBindingStatusUpdated (_DCWSlideEvents_CWBindingStatusUpdatedEventHandler handler)
		{
			// lock(this) serializes every add_ and remove_ call, because all of them share one
			// connection point and one sink list. Without it, two concurrent first-time adds could
			// both run Init, and one list, along with the sink recorded in it, would be lost.
			lock (this) {
				if (m_ConnectionPoint == null)
					Init ();

				_DCWSlideEvents_SinkHelper tmp = new _DCWSlideEvents_SinkHelper ();
				int intCookie = 0;
				// Advise registers the sink with the source and returns the cookie that Unadvise
				// needs later. If Advise throws, the sink never enters the list, and the only
				// lasting effect is that Init may have run.
				m_ConnectionPoint.Advise (tmp, out intCookie);
				tmp.m_dwCookie = intCookie;
				tmp.m_CWBindingStatusUpdatedDelegate = handler;

				m_aEventSinkHelpers.Add (tmp);
			}
		}

		/// <summary>
		/// Each remove_ method scans the list for the first sink whose delegate for this event
		/// equals handler. It drops that sink from the list and disconnects it by its cookie,
		/// leaving later duplicates in place. When there is no list yet, or everything has been
		/// removed, intCount is 0 and the call does nothing. An unknown handler is likewise
		/// ignored.
		/// </summary>
		public void remove_CWBindingStatusUpdated (_DCWSlideEvents_CWBindingStatusUpdatedEventHandler handler)
		{
			lock (this) {
				int intIndex = 0;
				// intCount is taken before the removal, so intCount == 1 below means the list held
				// only this sink and is now empty.
				int intCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				while (intIndex < intCount) {
					_DCWSlideEvents_SinkHelper tmp = (_DCWSlideEvents_SinkHelper) m_aEventSinkHelpers[intIndex];
					// Delegate.Equals compares the target and the method, so a different delegate
					// instance wrapping the same method on the same object still matches. Sinks
					// created for other events have this field null and are skipped.
					if (tmp.m_CWBindingStatusUpdatedDelegate != null && tmp.m_CWBindingStatusUpdatedDelegate.Equals (handler)) {
						m_aEventSinkHelpers.RemoveAt (intIndex);
						m_ConnectionPoint.Unadvise (tmp.m_dwCookie);
						// Worked example: after add_Click and then add_MouseUp, the list is [click
						// sink, mouse-up sink]. remove_Click sees intCount 2, matches index 0,
						// unadvises that sink, and keeps the connection. remove_MouseUp then sees
						// intCount 1, unadvises, releases the connection point, and nulls both
						// fields, so the next add_ runs Init again.
						if (intCount == 1) {
							Marshal.ReleaseComObject (m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						// break is required here. After RemoveAt the list is shorter than
						// intCount, so continuing could index past its end. It also limits each
						// call to removing one sink.
						break;
					}
					intIndex++;
				}
			}
		}

		/// <summary>
		/// This method follows the steps of add_CWBindingStatusUpdated but fills only
		/// m_CWBindingDataUpdatedDelegate. The resulting sink can change the ref bool it receives
		/// through its handler.
		/// </summary>
		public void add_CWBindingDataUpdated (_DCWSlideEvents_CWBindingDataUpdatedEventHandler handler)
		{
			lock (this) {
				if (m_ConnectionPoint == null)
					Init ();

				_DCWSlideEvents_SinkHelper tmp = new _DCWSlideEvents_SinkHelper ();
				int intCookie = 0;
				m_ConnectionPoint.Advise (tmp, out intCookie);
				tmp.m_dwCookie = intCookie;
				tmp.m_CWBindingDataUpdatedDelegate = handler;

				m_aEventSinkHelpers.Add (tmp);
			}
		}

		public void remove_CWBindingDataUpdated (_DCWSlideEvents_CWBindingDataUpdatedEventHandler handler)
		{
			lock (this) {
				int intIndex = 0;
				int intCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				while (intIndex < intCount) {
					_DCWSlideEvents_SinkHelper tmp = (_DCWSlideEvents_SinkHelper) m_aEventSinkHelpers[intIndex];
					if (tmp.m_CWBindingDataUpdatedDelegate != null && tmp.m_CWBindingDataUpdatedDelegate.Equals (handler)) {
						m_aEventSinkHelpers.RemoveAt (intIndex);
						m_ConnectionPoint.Unadvise (tmp.m_dwCookie);
						if (intCount == 1) {
							Marshal.ReleaseComObject (m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					intIndex++;
				}
			}
		}

		/// <summary>
		/// This add_ sets only m_PointerValueCommittedDelegate. The sink passes the ref object
		/// through, so the handler's replacement value reaches the source.
		/// </summary>
		public void add_PointerValueCommitted (_DCWSlideEvents_PointerValueCommittedEventHandler handler)
		{
			lock (this) {
				if (m_ConnectionPoint == null)
					Init ();

				_DCWSlideEvents_SinkHelper tmp = new _DCWSlideEvents_SinkHelper ();
				int intCookie = 0;
				m_ConnectionPoint.Advise (tmp, out intCookie);
				tmp.m_dwCookie = intCookie;
				tmp.m_PointerValueCommittedDelegate = handler;

				m_aEventSinkHelpers.Add (tmp);
			}
		}

		public void remove_PointerValueCommitted (_DCWSlideEvents_PointerValueCommittedEventHandler handler)
		{
			lock (this) {
				int intIndex = 0;
				int intCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				while (intIndex < intCount) {
					_DCWSlideEvents_SinkHelper tmp = (_DCWSlideEvents_SinkHelper) m_aEventSinkHelpers[intIndex];
					if (tmp.m_PointerValueCommittedDelegate != null && tmp.m_PointerValueCommittedDelegate.Equals (handler)) {
						m_aEventSinkHelpers.RemoveAt (intIndex);
						m_ConnectionPoint.Unadvise (tmp.m_dwCookie);
						if (intCount == 1) {
							Marshal.ReleaseComObject (m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					intIndex++;
				}
			}
		}

		/// <summary>
		/// The mouse add_ and remove_ methods here and below differ from the earlier ones only in
		/// which delegate field they set and compare.
		/// </summary>
		public void add_MouseUp (_DCWSlideEvents_MouseUpEventHandler handler)
		{
			lock (this) {
				if (m_ConnectionPoint == null)
					Init ();

				_DCWSlideEvents_SinkHelper tmp = new _DCWSlideEvents_SinkHelper ();
				int intCookie = 0;
				m_ConnectionPoint.Advise (tmp, out intCookie);
				tmp.m_dwCookie = intCookie;
				tmp.m_MouseUpDelegate = handler;

				m_aEventSinkHelpers.Add (tmp);
			}
		}

		public void remove_MouseUp (_DCWSlideEvents_MouseUpEventHandler handler)
		{
			lock (this) {
				int intIndex = 0;
				int intCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				while (intIndex < intCount) {
					_DCWSlideEvents_SinkHelper tmp = (_DCWSlideEvents_SinkHelper) m_aEventSinkHelpers[intIndex];
					if (tmp.m_MouseUpDelegate != null && tmp.m_MouseUpDelegate.Equals (handler)) {
						m_aEventSinkHelpers.RemoveAt (intIndex);
						m_ConnectionPoint.Unadvise (tmp.m_dwCookie);
						if (intCount == 1) {
							Marshal.ReleaseComObject (m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					intIndex++;
				}
			}
		}

		public void add_MouseMove (_DCWSlideEvents_MouseMoveEventHandler handler)
		{
			lock (this) {
				if (m_ConnectionPoint == null)
					Init ();

				_DCWSlideEvents_SinkHelper tmp = new _DCWSlideEvents_SinkHelper ();
				int intCookie = 0;
				m_ConnectionPoint.Advise (tmp, out intCookie);
				tmp.m_dwCookie = intCookie;
				tmp.m_MouseMoveDelegate = handler;

				m_aEventSinkHelpers.Add (tmp);
			}
		}

		public void remove_MouseMove (_DCWSlideEvents_MouseMoveEventHandler handler)
		{
			lock (this) {
				int intIndex = 0;
				int intCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				while (intIndex < intCount) {
					_DCWSlideEvents_SinkHelper tmp = (_DCWSlideEvents_SinkHelper) m_aEventSinkHelpers[intIndex];
					if (tmp.m_MouseMoveDelegate != null && tmp.m_MouseMoveDelegate.Equals (handler)) {
						m_aEventSinkHelpers.RemoveAt (intIndex);
						m_ConnectionPoint.Unadvise (tmp.m_dwCookie);
						if (intCount == 1) {
							Marshal.ReleaseComObject (m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					intIndex++;
				}
			}
		}

		public void add_MouseDown (_DCWSlideEvents_MouseDownEventHandler handler)
		{
			lock (this) {
				if (m_ConnectionPoint == null)
					Init ();

				_DCWSlideEvents_SinkHelper tmp = new _DCWSlideEvents_SinkHelper ();
				int intCookie = 0;
				m_ConnectionPoint.Advise (tmp, out intCookie);
				tmp.m_dwCookie = intCookie;
				tmp.m_MouseDownDelegate = handler;

				m_aEventSinkHelpers.Add (tmp);
			}
		}

		public void remove_MouseDown (_DCWSlideEvents_MouseDownEventHandler handler)
		{
			lock (this) {
				int intIndex = 0;
				int intCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				while (intIndex < intCount) {
					_DCWSlideEvents_SinkHelper tmp = (_DCWSlideEvents_SinkHelper) m_aEventSinkHelpers[intIndex];
					if (tmp.m_MouseDownDelegate != null && tmp.m_MouseDownDelegate.Equals (handler)) {
						m_aEventSinkHelpers.RemoveAt (intIndex);
						m_ConnectionPoint.Unadvise (tmp.m_dwCookie);
						if (intCount == 1) {
							Marshal.ReleaseComObject (m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					intIndex++;
				}
			}
		}

		/// <summary>
		/// The key add_ methods register sinks whose handlers receive the key argument by ref. The
		/// source therefore sees any change the handler makes.
		/// </summary>
		public void add_KeyUp (_DCWSlideEvents_KeyUpEventHandler handler)
		{
			lock (this) {
				if (m_ConnectionPoint == null)
					Init ();

				_DCWSlideEvents_SinkHelper tmp = new _DCWSlideEvents_SinkHelper ();
				int intCookie = 0;
				m_ConnectionPoint.Advise (tmp, out intCookie);
				tmp.m_dwCookie = intCookie;
				tmp.m_KeyUpDelegate = handler;

				m_aEventSinkHelpers.Add (tmp);
			}
		}

		public void remove_KeyUp (_DCWSlideEvents_KeyUpEventHandler handler)
		{
			lock (this) {
				int intIndex = 0;
				int intCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				while (intIndex < intCount) {
					_DCWSlideEvents_SinkHelper tmp = (_DCWSlideEvents_SinkHelper) m_aEventSinkHelpers[intIndex];
					if (tmp.m_KeyUpDelegate != null && tmp.m_KeyUpDelegate.Equals (handler)) {
						m_aEventSinkHelpers.RemoveAt (intIndex);
						m_ConnectionPoint.Unadvise (tmp.m_dwCookie);
						if (intCount == 1) {
							Marshal.ReleaseComObject (m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					intIndex++;
				}
			}
		}

		public void add_KeyPress (_DCWSlideEvents_KeyPressEventHandler handler)
		{
			lock (this) {
				if (m_ConnectionPoint == null)
					Init ();

				_DCWSlideEvents_SinkHelper tmp = new _DCWSlideEvents_SinkHelper ();
				int intCookie = 0;
				m_ConnectionPoint.Advise (tmp, out intCookie);
				tmp.m_dwCookie = intCookie;
				tmp.m_KeyPressDelegate = handler;

				m_aEventSinkHelpers.Add (tmp);
			}
		}

		public void remove_KeyPress (_DCWSlideEvents_KeyPressEventHandler handler)
		{
			lock (this) {
				int intIndex = 0;
				int intCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				while (intIndex < intCount) {
					_DCWSlideEvents_SinkHelper tmp = (_DCWSlideEvents_SinkHelper) m_aEventSinkHelpers[intIndex];
					if (tmp.m_KeyPressDelegate != null && tmp.m_KeyPressDelegate.Equals (handler)) {
						m_aEventSinkHelpers.RemoveAt (intIndex);
						m_ConnectionPoint.Unadvise (tmp.m_dwCookie);
						if (intCount == 1) {
							Marshal.ReleaseComObject (m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					intIndex++;
				}
			}
		}

		/// <summary>
		/// The no-argument events from here on use the same connect, Advise, store and append
		/// sequence.
		/// </summary>
		public void add_ReadyStateChange (_DCWSlideEvents_ReadyStateChangeEventHandler handler)
		{
			lock (this) {
				if (m_ConnectionPoint == null)
					Init ();

				_DCWSlideEvents_SinkHelper tmp = new _DCWSlideEvents_SinkHelper ();
				int intCookie = 0;
				m_ConnectionPoint.Advise (tmp, out intCookie);
				tmp.m_dwCookie = intCookie;
				tmp.m_ReadyStateChangeDelegate = handler;

				m_aEventSinkHelpers.Add (tmp);
			}
		}

		/// <summary>
		/// Removing a ReadyStateChange handler can still release the shared connection when it is
		/// the last sink of any event kind. This is because intCount counts every sink in the list,
		/// not just ReadyStateChange sinks.
		/// </summary>
		public void remove_ReadyStateChange (_DCWSlideEvents_ReadyStateChangeEventHandler handler)
		{
			lock (this) {
				int intIndex = 0;
				int intCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				while (intIndex < intCount) {
					_DCWSlideEvents_SinkHelper tmp = (_DCWSlideEvents_SinkHelper) m_aEventSinkHelpers[intIndex];
					if (tmp.m_ReadyStateChangeDelegate != null && tmp.m_ReadyStateChangeDelegate.Equals (handler)) {
						m_aEventSinkHelpers.RemoveAt (intIndex);
						m_ConnectionPoint.Unadvise (tmp.m_dwCookie);
						if (intCount == 1) {
							Marshal.ReleaseComObject (m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					intIndex++;
				}
			}
		}

		public void add_KeyDown (_DCWSlideEvents_KeyDownEventHandler handler)
		{
			lock (this) {
				if (m_ConnectionPoint == null)
					Init ();

				_DCWSlideEvents_SinkHelper tmp = new _DCWSlideEvents_SinkHelper ();
				int intCookie = 0;
				m_ConnectionPoint.Advise (tmp, out intCookie);
				tmp.m_dwCookie = intCookie;
				tmp.m_KeyDownDelegate = handler;

				m_aEventSinkHelpers.Add (tmp);
			}
		}

		public void remove_KeyDown (_DCWSlideEvents_KeyDownEventHandler handler)
		{
			lock (this) {
				int intIndex = 0;
				int intCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				while (intIndex < intCount) {
					_DCWSlideEvents_SinkHelper tmp = (_DCWSlideEvents_SinkHelper) m_aEventSinkHelpers[intIndex];
					if (tmp.m_KeyDownDelegate != null && tmp.m_KeyDownDelegate.Equals (handler)) {
						m_aEventSinkHelpers.RemoveAt (intIndex);
						m_ConnectionPoint.Unadvise (tmp.m_dwCookie);
						if (intCount == 1) {
							Marshal.ReleaseComObject (m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					intIndex++;
				}
			}
		}

		public void add_DblClick (_DCWSlideEvents_DblClickEventHandler handler)
		{
			lock (this) {
				if (m_ConnectionPoint == null)
					Init ();

				_DCWSlideEvents_SinkHelper tmp = new _DCWSlideEvents_SinkHelper ();
				int intCookie = 0;
				m_ConnectionPoint.Advise (tmp, out intCookie);
				tmp.m_dwCookie = intCookie;
				tmp.m_DblClickDelegate = handler;

				m_aEventSinkHelpers.Add (tmp);
			}
		}

		public void remove_DblClick (_DCWSlideEvents_DblClickEventHandler handler)
		{
			lock (this) {
				int intIndex = 0;
				int intCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				while (intIndex < intCount) {
					_DCWSlideEvents_SinkHelper tmp = (_DCWSlideEvents_SinkHelper) m_aEventSinkHelpers[intIndex];
					if (tmp.m_DblClickDelegate != null && tmp.m_DblClickDelegate.Equals (handler)) {
						m_aEventSinkHelpers.RemoveAt (intIndex);
						m_ConnectionPoint.Unadvise (tmp.m_dwCookie);
						if (intCount == 1) {
							Marshal.ReleaseComObject (m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					intIndex++;
				}
			}
		}

		public void add_Click (_DCWSlideEvents_ClickEventHandler handler)
		{
			lock (this) {
				if (m_ConnectionPoint == null)
					Init ();

				_DCWSlideEvents_SinkHelper tmp = new _DCWSlideEvents_SinkHelper ();
				int intCookie = 0;
				m_ConnectionPoint.Advise (tmp, out intCookie);
				tmp.m_dwCookie = intCookie;
				tmp.m_ClickDelegate = handler;

				m_aEventSinkHelpers.Add (tmp);
			}
		}

		public void remove_Click (_DCWSlideEvents_ClickEventHandler handler)
		{
			lock (this) {
				int intIndex = 0;
				int intCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				while (intIndex < intCount) {
					_DCWSlideEvents_SinkHelper tmp = (_DCWSlideEvents_SinkHelper) m_aEventSinkHelpers[intIndex];
					if (tmp.m_ClickDelegate != null && tmp.m_ClickDelegate.Equals (handler)) {
						m_aEventSinkHelpers.RemoveAt (intIndex);
						m_ConnectionPoint.Unadvise (tmp.m_dwCookie);
						if (intCount == 1) {
							Marshal.ReleaseComObject (m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					intIndex++;
				}
			}
		}

		/// <summary>
		/// add_PointerValueChanged is the last of the add_ methods. Like the others, it creates one
		/// sink and one connection cookie per call.
		/// </summary>
		public void add_PointerValueChanged (_DCWSlideEvents_PointerValueChangedEventHandler handler)
		{
			lock (this) {
				if (m_ConnectionPoint == null)
					Init ();

				_DCWSlideEvents_SinkHelper tmp = new _DCWSlideEvents_SinkHelper ();
				int intCookie = 0;
				m_ConnectionPoint.Advise (tmp, out intCookie);
				tmp.m_dwCookie = intCookie;
				tmp.m_PointerValueChangedDelegate = handler;

				m_aEventSinkHelpers.Add (tmp);
			}
		}

		/// <summary>
		/// This method leaves other events' sinks alone, but may release the connection point they
		/// would share if its sink is the last one.
		/// </summary>
		public void remove_PointerValueChanged (_DCWSlideEvents_PointerValueChangedEventHandler handler)
		{
			lock (this) {
				int intIndex = 0;
				int intCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				while (intIndex < intCount) {
					_DCWSlideEvents_SinkHelper tmp = (_DCWSlideEvents_SinkHelper) m_aEventSinkHelpers[intIndex];
					if (tmp.m_PointerValueChangedDelegate != null && tmp.m_PointerValueChangedDelegate.Equals (handler)) {
						m_aEventSinkHelpers.RemoveAt (intIndex);
						m_ConnectionPoint.Unadvise (tmp.m_dwCookie);
						if (intCount == 1) {
							Marshal.ReleaseComObject (m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					intIndex++;
				}
			}
		}

		/// <summary>
		/// The constructor only stores the container; no connection is made until the first add_
		/// call. If o does not implement UCOMIConnectionPointContainer, the cast throws
		/// InvalidCastException.
		/// </summary>
		public _DCWSlideEvents_EventProvider (object o)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer) o;
		}

		/// <summary>
		/// The container is supplied by the constructor and is read only by Init to look up the
		/// connection point.
		/// </summary>
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// The list holds one entry for each add_ call that has not yet been removed. Each entry is
		/// a sink holding one delegate and its cookie. It is null before the first add_ and after
		/// the last remove_.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// This field is null before the first add_ and after the last remove_. The add_ methods
		/// test it to decide whether Init must run.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Release is called first, and then finalization is suppressed. Any finalizer on this
		/// class will not run after Dispose returns.
		/// </summary>
		public void Dispose ()
		{
			Release();
			System.GC.SuppressFinalize (this);
		}
	}
}
