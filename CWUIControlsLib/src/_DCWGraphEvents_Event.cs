/*
 * Routes .NET subscriptions for the graph control's events to _DCWGraphEvents_EventProvider.
 * ComEventInterface pairs _DCWGraphEvents_Event with the dispatch interface _DCWGraphEvents and
 * with the provider class, which the runtime creates for the COM object when its events are used.
 * Each explicit accessor of the provider hands the subscriber's delegate to the add_ or remove_
 * method of the same name. Connecting to the control and passing calls on to handlers happen in
 * those methods.
 */
namespace CWUIControlsLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The events of _DCWGraphEvents as .NET events;
    /// _DCWGraphEvents_EventProvider joins them to the control.
    /// </summary>
    [ComEventInterface(typeof(_DCWGraphEvents), typeof(_DCWGraphEvents_EventProvider)), ComVisible(false)]
    public interface _DCWGraphEvents_Event
    {
        /// <summary>
        /// Besides the events the other controls share, the graph has its own. These cover plot
        /// area bounds, panning and zooming, and mouse and change events for annotations, the plot
        /// area, plots and cursors.
        /// </summary>
        event _DCWGraphEvents_PlotAreaBoundsChangeEventHandler PlotAreaBoundsChange;
        event _DCWGraphEvents_CWBindingStatusUpdatedEventHandler CWBindingStatusUpdated;
        event _DCWGraphEvents_CWBindingDataUpdatedEventHandler CWBindingDataUpdated;
        event _DCWGraphEvents_ReadyStateChangeEventHandler ReadyStateChange;
        /// <summary>
        /// Pan and Zoom are separate events with their own handler types, so a subscriber that
        /// wants both adds two handlers.
        /// </summary>
        event _DCWGraphEvents_PanEventHandler Pan;
        event _DCWGraphEvents_ZoomEventHandler Zoom;
        /// <summary>
        /// Annotations, the plot area, plots and cursors each have their own MouseDown, MouseUp and
        /// MouseMove events. These are distinct from the control-wide MouseDown, MouseUp and
        /// MouseMove further down, so subscribing to one does not subscribe to the others.
        /// </summary>
        event _DCWGraphEvents_AnnotationMouseDownEventHandler AnnotationMouseDown;
        event _DCWGraphEvents_AnnotationMouseUpEventHandler AnnotationMouseUp;
        event _DCWGraphEvents_AnnotationMouseMoveEventHandler AnnotationMouseMove;
        event _DCWGraphEvents_AnnotationChangeEventHandler AnnotationChange;
        event _DCWGraphEvents_PlotAreaMouseUpEventHandler PlotAreaMouseUp;
        event _DCWGraphEvents_PlotAreaMouseMoveEventHandler PlotAreaMouseMove;
        event _DCWGraphEvents_PlotAreaMouseDownEventHandler PlotAreaMouseDown;
        event _DCWGraphEvents_PlotMouseUpEventHandler PlotMouseUp;
        event _DCWGraphEvents_PlotMouseMoveEventHandler PlotMouseMove;
        event _DCWGraphEvents_PlotMouseDownEventHandler PlotMouseDown;
        event _DCWGraphEvents_CursorMouseDownEventHandler CursorMouseDown;
        event _DCWGraphEvents_CursorMouseUpEventHandler CursorMouseUp;
        event _DCWGraphEvents_CursorMouseMoveEventHandler CursorMouseMove;
        event _DCWGraphEvents_CursorChangeEventHandler CursorChange;
        /// <summary>
        /// The key and mouse events, DblClick and Click at the end are the ones that the button,
        /// knob and slide event interfaces also carry.
        /// </summary>
        event _DCWGraphEvents_KeyUpEventHandler KeyUp;
        event _DCWGraphEvents_KeyPressEventHandler KeyPress;
        event _DCWGraphEvents_KeyDownEventHandler KeyDown;
        event _DCWGraphEvents_MouseDownEventHandler MouseDown;
        event _DCWGraphEvents_MouseUpEventHandler MouseUp;
        event _DCWGraphEvents_MouseMoveEventHandler MouseMove;
        event _DCWGraphEvents_DblClickEventHandler DblClick;
        event _DCWGraphEvents_ClickEventHandler Click;
    }

    internal sealed partial class _DCWGraphEvents_EventProvider
    {
        /// <summary>
        /// These explicit implementations are the only way to reach the provider's events, through
        /// a _DCWGraphEvents_Event reference. Each add and remove accessor forwards the delegate
        /// unchanged to the provider method named after the event. A new event therefore needs its
        /// interface member, its accessor here, and its add_ and remove_ pair.
        /// </summary>
        event _DCWGraphEvents_PlotAreaBoundsChangeEventHandler _DCWGraphEvents_Event.PlotAreaBoundsChange { add { add_PlotAreaBoundsChange(value); } remove { remove_PlotAreaBoundsChange(value); } }
        event _DCWGraphEvents_CWBindingStatusUpdatedEventHandler _DCWGraphEvents_Event.CWBindingStatusUpdated { add { add_CWBindingStatusUpdated(value); } remove { remove_CWBindingStatusUpdated(value); } }
        event _DCWGraphEvents_CWBindingDataUpdatedEventHandler _DCWGraphEvents_Event.CWBindingDataUpdated { add { add_CWBindingDataUpdated(value); } remove { remove_CWBindingDataUpdated(value); } }
        event _DCWGraphEvents_ReadyStateChangeEventHandler _DCWGraphEvents_Event.ReadyStateChange { add { add_ReadyStateChange(value); } remove { remove_ReadyStateChange(value); } }
        /// <summary>
        /// The accessors follow the order of the interface above, one per event, 28 in all.
        /// </summary>
        event _DCWGraphEvents_PanEventHandler _DCWGraphEvents_Event.Pan { add { add_Pan(value); } remove { remove_Pan(value); } }
        event _DCWGraphEvents_ZoomEventHandler _DCWGraphEvents_Event.Zoom { add { add_Zoom(value); } remove { remove_Zoom(value); } }
        /// <summary>
        /// The annotation accessors come as a group of four: three mouse events and
        /// AnnotationChange.
        /// </summary>
        event _DCWGraphEvents_AnnotationMouseDownEventHandler _DCWGraphEvents_Event.AnnotationMouseDown { add { add_AnnotationMouseDown(value); } remove { remove_AnnotationMouseDown(value); } }
        event _DCWGraphEvents_AnnotationMouseUpEventHandler _DCWGraphEvents_Event.AnnotationMouseUp { add { add_AnnotationMouseUp(value); } remove { remove_AnnotationMouseUp(value); } }
        event _DCWGraphEvents_AnnotationMouseMoveEventHandler _DCWGraphEvents_Event.AnnotationMouseMove { add { add_AnnotationMouseMove(value); } remove { remove_AnnotationMouseMove(value); } }
        event _DCWGraphEvents_AnnotationChangeEventHandler _DCWGraphEvents_Event.AnnotationChange { add { add_AnnotationChange(value); } remove { remove_AnnotationChange(value); } }
        /// <summary>
        /// The plot area handlers are listed Up, Move, Down, and the plot handlers below follow the
        /// same order. Only the name ties each accessor to its add_ and remove_ method.
        /// </summary>
        event _DCWGraphEvents_PlotAreaMouseUpEventHandler _DCWGraphEvents_Event.PlotAreaMouseUp { add { add_PlotAreaMouseUp(value); } remove { remove_PlotAreaMouseUp(value); } }
        event _DCWGraphEvents_PlotAreaMouseMoveEventHandler _DCWGraphEvents_Event.PlotAreaMouseMove { add { add_PlotAreaMouseMove(value); } remove { remove_PlotAreaMouseMove(value); } }
        event _DCWGraphEvents_PlotAreaMouseDownEventHandler _DCWGraphEvents_Event.PlotAreaMouseDown { add { add_PlotAreaMouseDown(value); } remove { remove_PlotAreaMouseDown(value); } }
        event _DCWGraphEvents_PlotMouseUpEventHandler _DCWGraphEvents_Event.PlotMouseUp { add { add_PlotMouseUp(value); } remove { remove_PlotMouseUp(value); } }
        event _DCWGraphEvents_PlotMouseMoveEventHandler _DCWGraphEvents_Event.PlotMouseMove { add { add_PlotMouseMove(value); } remove { remove_PlotMouseMove(value); } }
        event _DCWGraphEvents_PlotMouseDownEventHandler _DCWGraphEvents_Event.PlotMouseDown { add { add_PlotMouseDown(value); } remove { remove_PlotMouseDown(value); } }
        /// <summary>
        /// The cursor group has Down, Up and Move, then CursorChange, each forwarded like the rest.
        /// </summary>
        event _DCWGraphEvents_CursorMouseDownEventHandler _DCWGraphEvents_Event.CursorMouseDown { add { add_CursorMouseDown(value); } remove { remove_CursorMouseDown(value); } }
        event _DCWGraphEvents_CursorMouseUpEventHandler _DCWGraphEvents_Event.CursorMouseUp { add { add_CursorMouseUp(value); } remove { remove_CursorMouseUp(value); } }
        event _DCWGraphEvents_CursorMouseMoveEventHandler _DCWGraphEvents_Event.CursorMouseMove { add { add_CursorMouseMove(value); } remove { remove_CursorMouseMove(value); } }
        event _DCWGraphEvents_CursorChangeEventHandler _DCWGraphEvents_Event.CursorChange { add { add_CursorChange(value); } remove { remove_CursorChange(value); } }
        event _DCWGraphEvents_KeyUpEventHandler _DCWGraphEvents_Event.KeyUp { add { add_KeyUp(value); } remove { remove_KeyUp(value); } }
        event _DCWGraphEvents_KeyPressEventHandler _DCWGraphEvents_Event.KeyPress { add { add_KeyPress(value); } remove { remove_KeyPress(value); } }
        event _DCWGraphEvents_KeyDownEventHandler _DCWGraphEvents_Event.KeyDown { add { add_KeyDown(value); } remove { remove_KeyDown(value); } }
        event _DCWGraphEvents_MouseDownEventHandler _DCWGraphEvents_Event.MouseDown { add { add_MouseDown(value); } remove { remove_MouseDown(value); } }
        event _DCWGraphEvents_MouseUpEventHandler _DCWGraphEvents_Event.MouseUp { add { add_MouseUp(value); } remove { remove_MouseUp(value); } }
        event _DCWGraphEvents_MouseMoveEventHandler _DCWGraphEvents_Event.MouseMove { add { add_MouseMove(value); } remove { remove_MouseMove(value); } }
        event _DCWGraphEvents_DblClickEventHandler _DCWGraphEvents_Event.DblClick { add { add_DblClick(value); } remove { remove_DblClick(value); } }
        event _DCWGraphEvents_ClickEventHandler _DCWGraphEvents_Event.Click { add { add_Click(value); } remove { remove_Click(value); } }
    }
}
