/*
 * Declares the managed view of a COM control's outgoing event interface, plus one delegate type
 * for each of its events. The interface is ComImport and IDispatch-only, so incoming calls reach a
 * method through IDispatch::Invoke by the number in its DispId, not by slot order or by name. The
 * GUID must equal the interface ID the control advertises for its event source, or no sink built
 * on this interface will match. The delegates share each method's parameter list, so a handler of
 * a delegate type takes exactly the arguments of the same-named method. Nothing here holds state.
 */
namespace CTLISTLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// _DctListEvents
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D8D562C5-878C-11D2-943F-444553540000")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _DctListEvents
    {
        
        /// <summary>
        /// DispIds -600 through -607 follow the OLE stock event numbering (-600 is the standard
        /// Click). Because Invoke matches on the number alone, changing any DispId here silently
        /// sends that event to a different method or to none. PreserveSig with a void return means
        /// no HRESULT is turned into an exception on this side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-600)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Click();
        
        /// <summary>
        /// Stock DblClick takes no arguments, like Click, so the call carries only the notification
        /// itself.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-601)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void DblClick();
        
        /// <summary>
        /// KeyCode is passed by ref, so a value the handler assigns goes back to the caller when
        /// the call returns. Shift is by value, so changes to it are lost. In the stock events
        /// Shift is a bit mask of 1 for Shift, 2 for Ctrl and 4 for Alt, so 3 means Shift and Ctrl
        /// held together.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-602)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void KeyDown(ref short KeyCode, short Shift);
        
        /// <summary>
        /// KeyAscii is the only parameter and it is by ref, so a handler can replace the character
        /// code and the caller sees the new 16-bit value after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-603)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void KeyPress(ref short KeyAscii);
        
        /// <summary>
        /// Same signature as KeyDown, ref KeyCode and by-value Shift. The two still get separate
        /// delegate types, and C# does not convert one delegate type to another even when the
        /// signatures match.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-604)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void KeyUp(ref short KeyCode, short Shift);
        
        /// <summary>
        /// Button is a stock bit mask, 1 left, 2 right and 4 middle, with Shift masked as in
        /// KeyDown. For example, Button 2 with Shift 1 is the right button pressed while Shift is
        /// held. ComAliasName only records the stdole pixel-position alias from the type library.
        /// The coordinates still marshal as plain 32-bit ints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-605)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void MouseDown(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
        
        /// <summary>
        /// Same four parameters as MouseDown and MouseUp, all by value, so a handler cannot report
        /// anything back through them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-606)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void MouseMove(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
        
        /// <summary>
        /// The last stock event. The custom events that follow restart at positive DispId 1, so the
        /// two ranges cannot collide.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-607)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void MouseUp(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
        
        /// <summary>
        /// First custom event. nError is a 16-bit short and nPosn a 32-bit int. Argument values
        /// arrive as variants and are coerced to these widths, so an error number outside
        /// -32768..32767 cannot be held by nError.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void CtrlError(short nError, int nPosn);
        
        /// <summary>
        /// An int item index paired with a short column index. The same pair, in the same order,
        /// appears in ItemDblClick, RightClick, DragList and DropList, so handlers for those events
        /// share a shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void ItemClick(int nIndex, short nColumn);
        
        /// <summary>
        /// Carries only an int item index and no column, unlike the item click events.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void SetTips(int nIndex);
        
        /// <summary>
        /// The only custom event with three parameters: item index, column and a short nValue. All
        /// are by value, so a handler cannot change nValue for the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void CheckClick(int nIndex, short nColumn, short nValue);
        
        /// <summary>
        /// Carries only a short column index and no item index. Because nColumn is a short, the
        /// largest column number it can hold is 32767.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void HeaderClick(short nColumn);
        
        /// <summary>
        /// Same arguments as ItemClick but DispId 6 instead of 2. Swapping the two numbers would
        /// make each double click run the single-click handler and the reverse.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void ItemDblClick(int nIndex, short nColumn);
        
        /// <summary>
        /// Mirrors HeaderClick with its own DispId 7, so header single and double clicks reach
        /// separate methods.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void HeaderDblClick(short nColumn);
        
        /// <summary>
        /// Delivers an item and column pair, but no Button, Shift or coordinates the way MouseDown
        /// does. A handler that needs the pointer position must get it from the mouse events.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void RightClick(int nIndex, short nColumn);
        
        /// <summary>
        /// Takes no arguments. It and FirstDraw are the two parameterless custom events.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void StartDragOut();
        
        /// <summary>
        /// Carries only an int index, the same shape as SetTips and BeforeLabelEdit, yet it is
        /// routed separately by DispId 10.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Change(int nIndex);
        
        /// <summary>
        /// DragList and DropList take consecutive DispIds 11 and 12 and the same int index and
        /// short column parameters, in the same order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void DragList(int nIndex, short nColumn);
        
        /// <summary>
        /// Same parameters as DragList. Only the DispId decides which of the two methods an
        /// incoming call reaches.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void DropList(int nIndex, short nColumn);
        
        /// <summary>
        /// Carries only the short column number, with no item index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void PreSort(short nColumn);
        
        /// <summary>
        /// Both arguments are 16-bit shorts, so nWidth ranges from -32768 to 32767 and a wider
        /// value cannot be represented here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void ColumnResize(short nColumn, short nWidth);
        
        /// <summary>
        /// Only the item index is passed, by value. The three key events are the only members with
        /// a ref parameter, so this method has no way to return a value to the control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void BeforeLabelEdit(int nIndex);
        
        /// <summary>
        /// strText is marshaled as a BSTR, the COM length-prefixed string, and converted to a
        /// managed string for the call. A null BSTR arrives as null. The string is passed by value,
        /// so an edit made in the handler is not sent back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void AfterLabelEdit(int nIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strText);
        
        /// <summary>
        /// FirstDraw is DispId 17, the highest ID declared here. Each delegate below mirrors one of
        /// these methods parameter for parameter, including ref and the marshaling attributes.
        /// ComVisible(false) keeps the delegates out of COM exposure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void FirstDraw();
    }
    
    /// <summary>
    /// _DctListEvents_KeyDownEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_KeyDownEventHandler(ref short KeyCode, short Shift);
    
    /// <summary>
    /// _DctListEvents_KeyPressEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_KeyPressEventHandler(ref short KeyAscii);
    
    /// <summary>
    /// _DctListEvents_KeyUpEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_KeyUpEventHandler(ref short KeyCode, short Shift);
    
    /// <summary>
    /// _DctListEvents_MouseDownEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_MouseDownEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    /// <summary>
    /// _DctListEvents_MouseMoveEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_MouseMoveEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    /// <summary>
    /// _DctListEvents_MouseUpEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_MouseUpEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    /// <summary>
    /// _DctListEvents_AfterLabelEditEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_AfterLabelEditEventHandler(int nIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strText);
    
    /// <summary>
    /// _DctListEvents_BeforeLabelEditEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_BeforeLabelEditEventHandler(int nIndex);
    
    /// <summary>
    /// _DctListEvents_ChangeEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_ChangeEventHandler(int nIndex);
    
    /// <summary>
    /// _DctListEvents_CheckClickEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_CheckClickEventHandler(int nIndex, short nColumn, short nValue);
    
    /// <summary>
    /// _DctListEvents_ClickEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_ClickEventHandler();
    
    /// <summary>
    /// _DctListEvents_ColumnResizeEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_ColumnResizeEventHandler(short nColumn, short nWidth);
    
    /// <summary>
    /// _DctListEvents_CtrlErrorEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_CtrlErrorEventHandler(short nError, int nPosn);
    
    /// <summary>
    /// _DctListEvents_DblClickEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_DblClickEventHandler();
    
    /// <summary>
    /// _DctListEvents_DragListEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_DragListEventHandler(int nIndex, short nColumn);
    
    /// <summary>
    /// _DctListEvents_DropListEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_DropListEventHandler(int nIndex, short nColumn);
    
    /// <summary>
    /// _DctListEvents_FirstDrawEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_FirstDrawEventHandler();
    
    /// <summary>
    /// _DctListEvents_HeaderClickEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_HeaderClickEventHandler(short nColumn);
    
    /// <summary>
    /// _DctListEvents_HeaderDblClickEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_HeaderDblClickEventHandler(short nColumn);
    
    /// <summary>
    /// _DctListEvents_ItemClickEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_ItemClickEventHandler(int nIndex, short nColumn);
    
    /// <summary>
    /// _DctListEvents_ItemDblClickEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_ItemDblClickEventHandler(int nIndex, short nColumn);
    
    /// <summary>
    /// _DctListEvents_PreSortEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_PreSortEventHandler(short nColumn);
    
    /// <summary>
    /// _DctListEvents_RightClickEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_RightClickEventHandler(int nIndex, short nColumn);
    
    /// <summary>
    /// _DctListEvents_SetTipsEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_SetTipsEventHandler(int nIndex);
    
    /// <summary>
    /// _DctListEvents_StartDragOutEventHandler
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DctListEvents_StartDragOutEventHandler();
}
