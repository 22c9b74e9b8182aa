/*
 * Receives the graph control's events through the _DCWGraphEvents interface and hands each one to
 * a delegate held in a matching public field. Every event method checks only its own field. When a
 * handler is set, it calls the handler with the same arguments in the same order; when the field
 * is null, the call does nothing and returns. Handlers are attached or removed one event at a time
 * by assigning the field directly. The ref parameters let a handler write values back to whoever
 * raised the event.
 */
namespace CWUIControlsLib {

    /// <summary>
    /// ClassInterfaceType.None stops a class interface from being generated, so COM callers can
    /// reach this object only through the interfaces it implements, here _DCWGraphEvents.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DCWGraphEvents_SinkHelper : _DCWGraphEvents {
        /// <summary>
        /// There is one delegate field per event. A field can hold a multicast delegate, and then
        /// every handler in its invocation list runs in order for each event.
        /// </summary>
        public _DCWGraphEvents_PlotAreaBoundsChangeEventHandler m_PlotAreaBoundsChangeDelegate;
        public _DCWGraphEvents_CWBindingStatusUpdatedEventHandler m_CWBindingStatusUpdatedDelegate;
        public _DCWGraphEvents_CWBindingDataUpdatedEventHandler m_CWBindingDataUpdatedDelegate;
        public _DCWGraphEvents_ReadyStateChangeEventHandler m_ReadyStateChangeDelegate;
        public _DCWGraphEvents_PanEventHandler m_PanDelegate;
        public _DCWGraphEvents_ZoomEventHandler m_ZoomDelegate;
        public _DCWGraphEvents_AnnotationMouseDownEventHandler m_AnnotationMouseDownDelegate;
        public _DCWGraphEvents_AnnotationMouseUpEventHandler m_AnnotationMouseUpDelegate;
        public _DCWGraphEvents_AnnotationMouseMoveEventHandler m_AnnotationMouseMoveDelegate;
        public _DCWGraphEvents_AnnotationChangeEventHandler m_AnnotationChangeDelegate;
        public _DCWGraphEvents_PlotAreaMouseUpEventHandler m_PlotAreaMouseUpDelegate;
        public _DCWGraphEvents_PlotAreaMouseMoveEventHandler m_PlotAreaMouseMoveDelegate;
        public _DCWGraphEvents_PlotAreaMouseDownEventHandler m_PlotAreaMouseDownDelegate;
        public _DCWGraphEvents_PlotMouseUpEventHandler m_PlotMouseUpDelegate;
        public _DCWGraphEvents_PlotMouseMoveEventHandler m_PlotMouseMoveDelegate;
        public _DCWGraphEvents_PlotMouseDownEventHandler m_PlotMouseDownDelegate;
        public _DCWGraphEvents_CursorMouseDownEventHandler m_CursorMouseDownDelegate;
        public _DCWGraphEvents_CursorMouseUpEventHandler m_CursorMouseUpDelegate;
        public _DCWGraphEvents_CursorMouseMoveEventHandler m_CursorMouseMoveDelegate;
        public _DCWGraphEvents_CursorChangeEventHandler m_CursorChangeDelegate;
        public _DCWGraphEvents_KeyUpEventHandler m_KeyUpDelegate;
        public _DCWGraphEvents_KeyPressEventHandler m_KeyPressDelegate;
        public _DCWGraphEvents_KeyDownEventHandler m_KeyDownDelegate;
        public _DCWGraphEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _DCWGraphEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _DCWGraphEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _DCWGraphEvents_DblClickEventHandler m_DblClickDelegate;
        public _DCWGraphEvents_ClickEventHandler m_ClickDelegate;
        /// <summary>
        /// Set to 0 by the constructor and not read or changed by any member of this class. Because
        /// it is public, outside code can store a value here.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// All four ints are passed by ref straight through, so a handler's changes reach the
        /// caller. For example, if a arrives as 10 and the handler sets it to 20, the caller reads
        /// 20 after the return. With no handler, all four come back unchanged.
        /// </summary>
        public void PlotAreaBoundsChange(ref int a, ref int b, ref int c, ref int d) {
            if ((m_PlotAreaBoundsChangeDelegate != null)) {
                m_PlotAreaBoundsChangeDelegate(ref a, ref b, ref c, ref d);
                return;
            }
        }

        /// <summary>
        /// Every parameter here is passed by value, so anything a handler assigns to them is not
        /// seen by the caller.
        /// </summary>
        public void CWBindingStatusUpdated(short a, int b, int c, string d) {
            if ((m_CWBindingStatusUpdatedDelegate != null)) {
                m_CWBindingStatusUpdatedDelegate(a, b, c, d);
                return;
            }
        }

        /// <summary>
        /// Only c is by ref, so it is the one value a handler can report back. With a multicast
        /// delegate, each handler sees the value of c left by the previous one, and the caller gets
        /// the last value.
        /// </summary>
        public void CWBindingDataUpdated(short a, CWUIControlsLib.CWData b, ref bool c) {
            if ((m_CWBindingDataUpdatedDelegate != null)) {
                m_CWBindingDataUpdatedDelegate(a, b, ref c);
                return;
            }
        }

        /// <summary>
        /// This is a no-argument notification. With no handler assigned, the call has no effect at
        /// all.
        /// </summary>
        public void ReadyStateChange() {
            if ((m_ReadyStateChangeDelegate != null)) {
                m_ReadyStateChangeDelegate();
                return;
            }
        }

        public void Pan() {
            if ((m_PanDelegate != null)) {
                m_PanDelegate();
                return;
            }
        }

        public void Zoom() {
            if ((m_ZoomDelegate != null)) {
                m_ZoomDelegate();
                return;
            }
        }

        /// <summary>
        /// All six arguments are forwarded by ref in their original order. A handler must match the
        /// delegate's signature exactly, including the ref modifiers.
        /// </summary>
        public void AnnotationMouseDown(ref short a, ref short b, ref double c, ref double d, ref int e, ref int f) {
            if ((m_AnnotationMouseDownDelegate != null)) {
                m_AnnotationMouseDownDelegate(ref a, ref b, ref c, ref d, ref e, ref f);
                return;
            }
        }

        public void AnnotationMouseUp(ref short a, ref short b, ref double c, ref double d, ref int e, ref int f) {
            if ((m_AnnotationMouseUpDelegate != null)) {
                m_AnnotationMouseUpDelegate(ref a, ref b, ref c, ref d, ref e, ref f);
                return;
            }
        }

        public void AnnotationMouseMove(ref short a, ref short b, ref double c, ref double d, ref int e, ref int f) {
            if ((m_AnnotationMouseMoveDelegate != null)) {
                m_AnnotationMouseMoveDelegate(ref a, ref b, ref c, ref d, ref e, ref f);
                return;
            }
        }

        /// <summary>
        /// As with the binding data event, the ref bool lets a handler answer the caller. If no
        /// handler is set, it stays at whatever value the caller passed in.
        /// </summary>
        public void AnnotationChange(ref int a, ref int b, ref bool c) {
            if ((m_AnnotationChangeDelegate != null)) {
                m_AnnotationChangeDelegate(ref a, ref b, ref c);
                return;
            }
        }

        /// <summary>
        /// The object arguments are passed by ref. A handler can therefore replace the references
        /// themselves, not only change the objects they point to, and the caller then holds the new
        /// objects.
        /// </summary>
        public void PlotAreaMouseUp(ref short a, ref short b, ref object c, ref object d) {
            if ((m_PlotAreaMouseUpDelegate != null)) {
                m_PlotAreaMouseUpDelegate(ref a, ref b, ref c, ref d);
                return;
            }
        }

        public void PlotAreaMouseMove(ref short a, ref short b, ref object c, ref object d) {
            if ((m_PlotAreaMouseMoveDelegate != null)) {
                m_PlotAreaMouseMoveDelegate(ref a, ref b, ref c, ref d);
                return;
            }
        }

        public void PlotAreaMouseDown(ref short a, ref short b, ref object c, ref object d) {
            if ((m_PlotAreaMouseDownDelegate != null)) {
                m_PlotAreaMouseDownDelegate(ref a, ref b, ref c, ref d);
                return;
            }
        }

        /// <summary>
        /// The plot and cursor mouse events share one parameter shape: two shorts, two objects, a
        /// short and an int, all by ref. Edits made by handlers flow back the same way for each of
        /// these events.
        /// </summary>
        public void PlotMouseUp(ref short a, ref short b, ref object c, ref object d, ref short e, ref int f) {
            if ((m_PlotMouseUpDelegate != null)) {
                m_PlotMouseUpDelegate(ref a, ref b, ref c, ref d, ref e, ref f);
                return;
            }
        }

        public void PlotMouseMove(ref short a, ref short b, ref object c, ref object d, ref short e, ref int f) {
            if ((m_PlotMouseMoveDelegate != null)) {
                m_PlotMouseMoveDelegate(ref a, ref b, ref c, ref d, ref e, ref f);
                return;
            }
        }

        public void PlotMouseDown(ref short a, ref short b, ref object c, ref object d, ref short e, ref int f) {
            if ((m_PlotMouseDownDelegate != null)) {
                m_PlotMouseDownDelegate(ref a, ref b, ref c, ref d, ref e, ref f);
                return;
            }
        }

        public void CursorMouseDown(ref short a, ref short b, ref object c, ref object d, ref short e, ref int f) {
            if ((m_CursorMouseDownDelegate != null)) {
                m_CursorMouseDownDelegate(ref a, ref b, ref c, ref d, ref e, ref f);
                return;
            }
        }

        public void CursorMouseUp(ref short a, ref short b, ref object c, ref object d, ref short e, ref int f) {
            if ((m_CursorMouseUpDelegate != null)) {
                m_CursorMouseUpDelegate(ref a, ref b, ref c, ref d, ref e, ref f);
                return;
            }
        }

        public void CursorMouseMove(ref short a, ref short b, ref object c, ref object d, ref short e, ref int f) {
            if ((m_CursorMouseMoveDelegate != null)) {
                m_CursorMouseMoveDelegate(ref a, ref b, ref c, ref d, ref e, ref f);
                return;
            }
        }

        /// <summary>
        /// Any of the four arguments can be replaced by the handler, including the two object
        /// references and the bool. The caller sees the values as the handler leaves them.
        /// </summary>
        public void CursorChange(ref int a, ref object b, ref object c, ref bool d) {
            if ((m_CursorChangeDelegate != null)) {
                m_CursorChangeDelegate(ref a, ref b, ref c, ref d);
                return;
            }
        }

        /// <summary>
        /// Only a is by ref. A handler can change a for the caller, but an assignment to b stays
        /// local to the handler.
        /// </summary>
        public void KeyUp(ref short a, short b) {
            if ((m_KeyUpDelegate != null)) {
                m_KeyUpDelegate(ref a, b);
                return;
            }
        }

        /// <summary>
        /// The single short is by ref, so a handler can change it before the caller continues.
        /// </summary>
        public void KeyPress(ref short a) {
            if ((m_KeyPressDelegate != null)) {
                m_KeyPressDelegate(ref a);
                return;
            }
        }

        /// <summary>
        /// KeyDown follows the same rule as KeyUp: a is returned to the caller, while b is a copy.
        /// </summary>
        public void KeyDown(ref short a, short b) {
            if ((m_KeyDownDelegate != null)) {
                m_KeyDownDelegate(ref a, b);
                return;
            }
        }

        /// <summary>
        /// The plain mouse events pass every argument by value, so nothing a handler does to them
        /// flows back.
        /// </summary>
        public void MouseDown(short a, short b, int c, int d) {
            if ((m_MouseDownDelegate != null)) {
                m_MouseDownDelegate(a, b, c, d);
                return;
            }
        }

        public void MouseUp(short a, short b, int c, int d) {
            if ((m_MouseUpDelegate != null)) {
                m_MouseUpDelegate(a, b, c, d);
                return;
            }
        }

        public void MouseMove(short a, short b, int c, int d) {
            if ((m_MouseMoveDelegate != null)) {
                m_MouseMoveDelegate(a, b, c, d);
                return;
            }
        }

        /// <summary>
        /// The double-click notification carries no data and simply calls the handler when one is
        /// set.
        /// </summary>
        public void DblClick() {
            if ((m_DblClickDelegate != null)) {
                m_DblClickDelegate();
                return;
            }
        }

        /// <summary>
        /// The click notification works like the double-click one: no arguments, and no effect when
        /// no handler is assigned.
        /// </summary>
        public void Click() {
            if ((m_ClickDelegate != null)) {
                m_ClickDelegate();
                return;
            }
        }
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create a sink.
        /// </summary>
        internal _DCWGraphEvents_SinkHelper() {
            m_dwCookie = 0;
            // Setting every field to null matches the default values. It leaves each event method
            // doing nothing until a handler is assigned to its field.
            this.m_PlotAreaBoundsChangeDelegate = null;
            this.m_CWBindingStatusUpdatedDelegate = null;
            this.m_CWBindingDataUpdatedDelegate = null;
            this.m_ReadyStateChangeDelegate = null;
            this.m_PanDelegate = null;
            this.m_ZoomDelegate = null;
            this.m_AnnotationMouseDownDelegate = null;
            this.m_AnnotationMouseUpDelegate = null;
            this.m_AnnotationMouseMoveDelegate = null;
            this.m_AnnotationChangeDelegate = null;
            this.m_PlotAreaMouseUpDelegate = null;
            this.m_PlotAreaMouseMoveDelegate = null;
            this.m_PlotAreaMouseDownDelegate = null;
            this.m_PlotMouseUpDelegate = null;
            this.m_PlotMouseMoveDelegate = null;
            this.m_PlotMouseDownDelegate = null;
            this.m_CursorMouseDownDelegate = null;
            this.m_CursorMouseUpDelegate = null;
            this.m_CursorMouseMoveDelegate = null;
            this.m_CursorChangeDelegate = null;
            this.m_KeyUpDelegate = null;
            this.m_KeyPressDelegate = null;
            this.m_KeyDownDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseUpDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_DblClickDelegate = null;
            this.m_ClickDelegate = null;
        }
    }
}
