/*
 * Exposes the list control's COM events as ordinary .NET events. When code subscribes to one
 * through a ctList reference, the runtime uses the ComEventInterface attribute to create
 * _DctListEvents_EventProvider and calls its add method for that event. ctList joins the property
 * interface with these events, and its CoClass attribute lets new ctList() create a ctListClass.
 * ComVisible(false) keeps this event interface itself out of COM's view.
 */
namespace CTLISTLib
{
    /// <summary>
    /// The events of the list control as .NET events: _DctListEvents_EventProvider joins each one to
    /// the control's connection point.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_DctListEvents), typeof(_DctListEvents_EventProvider))]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _DctListEvents_Event
    {
        /// <summary>
        /// Each event's name and handler type must match the provider's explicit implementation of
        /// it; the order of the declarations carries no meaning.
        /// </summary>
        event _DctListEvents_FirstDrawEventHandler FirstDraw;
        event _DctListEvents_AfterLabelEditEventHandler AfterLabelEdit;
        event _DctListEvents_BeforeLabelEditEventHandler BeforeLabelEdit;
        event _DctListEvents_ColumnResizeEventHandler ColumnResize;
        event _DctListEvents_PreSortEventHandler PreSort;
        event _DctListEvents_DropListEventHandler DropList;
        event _DctListEvents_DragListEventHandler DragList;
        event _DctListEvents_ChangeEventHandler Change;
        event _DctListEvents_StartDragOutEventHandler StartDragOut;
        event _DctListEvents_RightClickEventHandler RightClick;
        event _DctListEvents_HeaderDblClickEventHandler HeaderDblClick;
        event _DctListEvents_ItemDblClickEventHandler ItemDblClick;
        event _DctListEvents_HeaderClickEventHandler HeaderClick;
        event _DctListEvents_CheckClickEventHandler CheckClick;
        event _DctListEvents_SetTipsEventHandler SetTips;
        event _DctListEvents_ItemClickEventHandler ItemClick;
        event _DctListEvents_CtrlErrorEventHandler CtrlError;
        event _DctListEvents_MouseUpEventHandler MouseUp;
        event _DctListEvents_MouseMoveEventHandler MouseMove;
        event _DctListEvents_MouseDownEventHandler MouseDown;
        event _DctListEvents_KeyUpEventHandler KeyUp;
        event _DctListEvents_KeyPressEventHandler KeyPress;
        event _DctListEvents_KeyDownEventHandler KeyDown;
        event _DctListEvents_DblClickEventHandler DblClick;
        /// <summary>
        /// These handler types belong to CTLISTLib and are separate from the AxCTLISTLib types of
        /// the same names, so a delegate of one type cannot be added to the other's event.
        /// </summary>
        event _DctListEvents_ClickEventHandler Click;
    }

    /// <summary>
    /// The coclass interface of the list control: its methods and properties and its events.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D8D562C4-878C-11D2-943F-444553540000")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(ctListClass))]
    public interface ctList : _DctList, _DctListEvents_Event
    {
    }
}
