/*
 * Turns each list-control event call into a .NET event. Every method wraps its parameters in the
 * matching _DctListEvents_*Event object, or passes EventArgs.Empty when there are none. It then
 * hands that object to the On* method of the same event, with the multicaster itself as sender.
 * The key events work both ways: after the handlers return, the key value is copied from the event
 * object back into the caller's ref parameter, so a handler's change reaches the caller.
 */
namespace AxCTLISTLib
{
	using System;

	internal partial class AxctListEventMulticaster
	{
		#region _DctListEvents Members: each builds the event object and hands it to its On* method

		public void Click()
		{
			OnClickEvent(this, EventArgs.Empty);
		}

		public void DblClick()
		{
			OnDblClick(this, EventArgs.Empty);
		}

		/// <summary>
		/// Shift comes in by value and is never copied back, so a handler's change to e.Shift does
		/// not reach the caller.
		/// </summary>
		public void KeyDown(ref short KeyCode, short Shift)
		{
			_DctListEvents_KeyDownEvent e = new _DctListEvents_KeyDownEvent(KeyCode, Shift);
			OnKeyDownEvent(this, e);
			// The copy-back must come after OnKeyDownEvent; done before it, a handler that sets
			// e.KeyCode from 65 to 0 would still leave 65 in KeyCode.
			KeyCode = e.KeyCode;
		}

		public void KeyPress(ref short KeyAscii)
		{
			_DctListEvents_KeyPressEvent e = new _DctListEvents_KeyPressEvent(KeyAscii);
			OnKeyPressEvent(this, e);
			// Same copy-back as KeyDown; with no handler change, KeyAscii keeps the value it came
			// in with.
			KeyAscii = e.KeyAscii;
		}

		public void KeyUp(ref short KeyCode, short Shift)
		{
			_DctListEvents_KeyUpEvent e = new _DctListEvents_KeyUpEvent(KeyCode, Shift);
			OnKeyUpEvent(this, e);
			KeyCode = e.KeyCode;
		}

		public void MouseDown(short Button, short Shift, int x, int y)
		{
			// Mouse arguments are passed by value, so the event object is built inline and nothing
			// is read back from it.
			OnMouseDownEvent(this, new _DctListEvents_MouseDownEvent(Button, Shift, x, y));
		}

		public void MouseMove(short Button, short Shift, int x, int y)
		{
			OnMouseMoveEvent(this, new _DctListEvents_MouseMoveEvent(Button, Shift, x, y));
		}

		public void MouseUp(short Button, short Shift, int x, int y)
		{
			OnMouseUpEvent(this, new _DctListEvents_MouseUpEvent(Button, Shift, x, y));
		}

		public void CtrlError(short nError, int nPosn)
		{
			OnCtrlError(this, new _DctListEvents_CtrlErrorEvent(nError, nPosn));
		}

		public void ItemClick(int nIndex, short nColumn)
		{
			OnItemClick(this, new _DctListEvents_ItemClickEvent(nIndex, nColumn));
		}

		public void SetTips(int nIndex)
		{
			OnSetTips(this, new _DctListEvents_SetTipsEvent(nIndex));
		}

		public void CheckClick(int nIndex, short nColumn, short nValue)
		{
			OnCheckClick(this, new _DctListEvents_CheckClickEvent(nIndex, nColumn, nValue));
		}

		public void HeaderClick(short nColumn)
		{
			OnHeaderClick(this, new _DctListEvents_HeaderClickEvent(nColumn));
		}

		public void ItemDblClick(int nIndex, short nColumn)
		{
			OnItemDblClick(this, new _DctListEvents_ItemDblClickEvent(nIndex, nColumn));
		}

		public void HeaderDblClick(short nColumn)
		{
			OnHeaderDblClick(this, new _DctListEvents_HeaderDblClickEvent(nColumn));
		}

		public void RightClick(int nIndex, short nColumn)
		{
			OnRightClick(this, new _DctListEvents_RightClickEvent(nIndex, nColumn));
		}

		public void StartDragOut()
		{
			OnStartDragOut(this, EventArgs.Empty);
		}

		public void Change(int nIndex)
		{
			OnChange(this, new _DctListEvents_ChangeEvent(nIndex));
		}

		public void DragList(int nIndex, short nColumn)
		{
			OnDragList(this, new _DctListEvents_DragListEvent(nIndex, nColumn));
		}

		public void DropList(int nIndex, short nColumn)
		{
			OnDropList(this, new _DctListEvents_DropListEvent(nIndex, nColumn));
		}

		public void PreSort(short nColumn)
		{
			OnPreSort(this, new _DctListEvents_PreSortEvent(nColumn));
		}

		public void ColumnResize(short nColumn, short nWidth)
		{
			OnColumnResize(this, new _DctListEvents_ColumnResizeEvent(nColumn, nWidth));
		}

		public void BeforeLabelEdit(int nIndex)
		{
			OnBeforeLabelEdit(this, new _DctListEvents_BeforeLabelEditEvent(nIndex));
		}

		public void AfterLabelEdit(int nIndex, string strText)
		{
			// strText goes into the event object unchanged, null included, because the event
			// object's constructor does not check it.
			OnAfterLabelEdit(this, new _DctListEvents_AfterLabelEditEvent(nIndex, strText));
		}

		public void FirstDraw()
		{
			OnFirstDraw(this, EventArgs.Empty);
		}
		#endregion
	}
}
