/*
 * Implements the control's _DctListEvents interface so the connection point made in
 * AxctList.CreateSink can call into managed code. Each On* method ignores the sender it is given
 * and calls the matching internal RaiseOn* method on the owning AxctList, passing that wrapper as
 * sender and the event object unchanged.
 */
namespace AxCTLISTLib
{
	using System;
 
	/// <summary>
	/// ComVisible(false) keeps this class out of COM type export. The control reaches it only
	/// through the _DctListEvents interface it implements.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	internal partial class AxctListEventMulticaster
		: CTLISTLib._DctListEvents
	{
		/// <summary>
		/// Set once in the constructor. Every On* method dereferences it.
		/// </summary>
		AxctList parent = null;
 
		/// <summary>
		/// AxctList.CreateSink passes itself, so each sink serves one wrapper for its whole
		/// lifetime.
		/// </summary>
		public AxctListEventMulticaster(AxctList parent)
		{
			this.parent = parent;
		}
		
		#region Event Conversion Delegate Declarations

		/// <summary>
		/// The sender from the connection point is discarded and parent is passed instead, so
		/// handlers always see the wrapper as sender.
		/// </summary>
		public void OnFirstDraw(object sender, System.EventArgs e)
		{
			parent.RaiseOnFirstDraw(parent, e);
		}
		
		/// <summary>
		/// Each On* method is a one-line relay; logic added here would run before any of the
		/// wrapper's subscribers see the event.
		/// </summary>
		public void OnAfterLabelEdit(object sender, _DctListEvents_AfterLabelEditEvent e)
		{
			parent.RaiseOnAfterLabelEdit(parent, e);
		}
		
		public void OnBeforeLabelEdit(object sender, _DctListEvents_BeforeLabelEditEvent e)
		{
			parent.RaiseOnBeforeLabelEdit(parent, e);
		}
		
		public void OnColumnResize(object sender, _DctListEvents_ColumnResizeEvent e)
		{
			parent.RaiseOnColumnResize(parent, e);
		}
		
		public void OnPreSort(object sender, _DctListEvents_PreSortEvent e)
		{
			parent.RaiseOnPreSort(parent, e);
		}
		
		public void OnDropList(object sender, _DctListEvents_DropListEvent e)
		{
			parent.RaiseOnDropList(parent, e);
		}
		
		public void OnDragList(object sender, _DctListEvents_DragListEvent e)
		{
			parent.RaiseOnDragList(parent, e);
		}
		
		public void OnChange(object sender, _DctListEvents_ChangeEvent e)
		{
			parent.RaiseOnChange(parent, e);
		}
		
		/// <summary>
		/// EventArgs events are relayed the same way, with the argument object reused rather than
		/// replaced.
		/// </summary>
		public void OnStartDragOut(object sender, System.EventArgs e)
		{
			parent.RaiseOnStartDragOut(parent, e);
		}
		
		public void OnRightClick(object sender, _DctListEvents_RightClickEvent e)
		{
			parent.RaiseOnRightClick(parent, e);
		}
		
		public void OnHeaderDblClick(object sender, _DctListEvents_HeaderDblClickEvent e)
		{
			parent.RaiseOnHeaderDblClick(parent, e);
		}
		
		public void OnItemDblClick(object sender, _DctListEvents_ItemDblClickEvent e)
		{
			parent.RaiseOnItemDblClick(parent, e);
		}
		
		public void OnHeaderClick(object sender, _DctListEvents_HeaderClickEvent e)
		{
			parent.RaiseOnHeaderClick(parent, e);
		}
		
		public void OnCheckClick(object sender, _DctListEvents_CheckClickEvent e)
		{
			parent.RaiseOnCheckClick(parent, e);
		}
		
		public void OnSetTips(object sender, _DctListEvents_SetTipsEvent e)
		{
			parent.RaiseOnSetTips(parent, e);
		}
		
		public void OnItemClick(object sender, _DctListEvents_ItemClickEvent e)
		{
			parent.RaiseOnItemClick(parent, e);
		}
		
		/// <summary>
		/// Forwards to the wrapper's default event, CtrlError.
		/// </summary>
		public void OnCtrlError(object sender, _DctListEvents_CtrlErrorEvent e)
		{
			parent.RaiseOnCtrlError(parent, e);
		}
		
		public void OnMouseUpEvent(object sender, _DctListEvents_MouseUpEvent e)
		{
			// Mouse and key relays target the Event-suffixed events, so the inherited Control
			// mouse and key events are not raised by this path.
			parent.RaiseOnMouseUpEvent(parent, e);
		}
		
		public void OnMouseMoveEvent(object sender, _DctListEvents_MouseMoveEvent e)
		{
			parent.RaiseOnMouseMoveEvent(parent, e);
		}
		
		public void OnMouseDownEvent(object sender, _DctListEvents_MouseDownEvent e)
		{
			parent.RaiseOnMouseDownEvent(parent, e);
		}
		
		public void OnKeyUpEvent(object sender, _DctListEvents_KeyUpEvent e)
		{
			parent.RaiseOnKeyUpEvent(parent, e);
		}
		
		public void OnKeyPressEvent(object sender, _DctListEvents_KeyPressEvent e)
		{
			parent.RaiseOnKeyPressEvent(parent, e);
		}
		
		public void OnKeyDownEvent(object sender, _DctListEvents_KeyDownEvent e)
		{
			parent.RaiseOnKeyDownEvent(parent, e);
		}
		
		public void OnDblClick(object sender, System.EventArgs e)
		{
			parent.RaiseOnDblClick(parent, e);
		}
		
		public void OnClickEvent(object sender, System.EventArgs e)
		{
			// Relays the control's click notification to ClickEvent, not to the Click event
			// inherited from Control.
			parent.RaiseOnClickEvent(parent, e);
		}
		#endregion
	}
}
