/*
 * Holds the parameters of one list-control event per class, so AxctListEventMulticaster can build
 * one object per call and pass it to the handlers. The fields are public and writable, and the
 * multicaster reads KeyCode or KeyAscii back after the key events' handlers return. That read-back
 * is how a handler changes the key value the caller sees; the multicaster reads no other field
 * back. Click, DblClick, StartDragOut and FirstDraw carry no parameters, so they have no class
 * here and get EventArgs.Empty.
 */
namespace AxCTLISTLib
{
	// The arguments of the list control's events as AxctList raises them: one class a COM event,
	// its fields named as the event's parameters, and the handler delegate that takes it.

	public class _DctListEvents_KeyDownEvent
	{
		/// <summary>
		/// KeyDown copies this field back into its ref parameter after the handlers run, so a value
		/// set here replaces the key code the caller gets.
		/// </summary>
		public short KeyCode;
		/// <summary>
		/// The multicaster never copies this back, so a change here does not reach the caller.
		/// </summary>
		public short Shift;

		/// <summary>
		/// Every assignment needs this. because the parameters share the fields' names; without it
		/// each parameter would be assigned to itself and the field would stay 0.
		/// </summary>
		public _DctListEvents_KeyDownEvent(short KeyCode, short Shift)
		{
			this.KeyCode = KeyCode;
			this.Shift = Shift;
		}
	}

	public delegate void _DctListEvents_KeyDownEventHandler(object sender, _DctListEvents_KeyDownEvent e);

	public class _DctListEvents_KeyPressEvent
	{
		/// <summary>
		/// Copied back into KeyPress's ref KeyAscii after the handlers run.
		/// </summary>
		public short KeyAscii;

		public _DctListEvents_KeyPressEvent(short KeyAscii)
		{
			this.KeyAscii = KeyAscii;
		}
	}

	public delegate void _DctListEvents_KeyPressEventHandler(object sender, _DctListEvents_KeyPressEvent e);

	public class _DctListEvents_KeyUpEvent
	{
		/// <summary>
		/// As with KeyDown, KeyUp copies this field back and leaves Shift alone.
		/// </summary>
		public short KeyCode;
		public short Shift;

		public _DctListEvents_KeyUpEvent(short KeyCode, short Shift)
		{
			this.KeyCode = KeyCode;
			this.Shift = Shift;
		}
	}

	public delegate void _DctListEvents_KeyUpEventHandler(object sender, _DctListEvents_KeyUpEvent e);

	public class _DctListEvents_MouseDownEvent
	{
		/// <summary>
		/// Button and Shift are short and x, y are int, matching the multicaster's parameters; none
		/// of them is copied back.
		/// </summary>
		public short Button;
		public short Shift;
		public int x;
		public int y;

		public _DctListEvents_MouseDownEvent(short Button, short Shift, int x, int y)
		{
			this.Button = Button;
			this.Shift = Shift;
			this.x = x;
			this.y = y;
		}
	}

	public delegate void _DctListEvents_MouseDownEventHandler(object sender, _DctListEvents_MouseDownEvent e);

	public class _DctListEvents_MouseMoveEvent
	{
		public short Button;
		public short Shift;
		public int x;
		public int y;

		public _DctListEvents_MouseMoveEvent(short Button, short Shift, int x, int y)
		{
			this.Button = Button;
			this.Shift = Shift;
			this.x = x;
			this.y = y;
		}
	}

	public delegate void _DctListEvents_MouseMoveEventHandler(object sender, _DctListEvents_MouseMoveEvent e);

	public class _DctListEvents_MouseUpEvent
	{
		public short Button;
		public short Shift;
		public int x;
		public int y;

		public _DctListEvents_MouseUpEvent(short Button, short Shift, int x, int y)
		{
			this.Button = Button;
			this.Shift = Shift;
			this.x = x;
			this.y = y;
		}
	}

	public delegate void _DctListEvents_MouseUpEventHandler(object sender, _DctListEvents_MouseUpEvent e);

	public class _DctListEvents_CtrlErrorEvent
	{
		/// <summary>
		/// nError is short and nPosn is int; both are stored exactly as the multicaster receives
		/// them, with no range check.
		/// </summary>
		public short nError;
		public int nPosn;

		public _DctListEvents_CtrlErrorEvent(short nError, int nPosn)
		{
			this.nError = nError;
			this.nPosn = nPosn;
		}
	}

	public delegate void _DctListEvents_CtrlErrorEventHandler(object sender, _DctListEvents_CtrlErrorEvent e);

	public class _DctListEvents_ItemClickEvent
	{
		/// <summary>
		/// In every class that has both, row positions (nIndex) are int and column numbers
		/// (nColumn) are short.
		/// </summary>
		public int nIndex;
		public short nColumn;

		public _DctListEvents_ItemClickEvent(int nIndex, short nColumn)
		{
			this.nIndex = nIndex;
			this.nColumn = nColumn;
		}
	}

	/// <summary>
	/// This delegate type serves ItemClick only. ItemDblClick, RightClick, DragList and DropList
	/// have argument classes of the same shape but their own delegates, so a delegate of one type
	/// cannot be attached to another of these events.
	/// </summary>
	public delegate void _DctListEvents_ItemClickEventHandler(object sender, _DctListEvents_ItemClickEvent e);

	public class _DctListEvents_SetTipsEvent
	{
		public int nIndex;

		public _DctListEvents_SetTipsEvent(int nIndex)
		{
			this.nIndex = nIndex;
		}
	}

	public delegate void _DctListEvents_SetTipsEventHandler(object sender, _DctListEvents_SetTipsEvent e);

	public class _DctListEvents_CheckClickEvent
	{
		public int nIndex;
		public short nColumn;
		/// <summary>
		/// nValue arrives as a short next to the row and column, and the constructor stores it
		/// unchecked.
		/// </summary>
		public short nValue;

		public _DctListEvents_CheckClickEvent(int nIndex, short nColumn, short nValue)
		{
			this.nIndex = nIndex;
			this.nColumn = nColumn;
			this.nValue = nValue;
		}
	}

	public delegate void _DctListEvents_CheckClickEventHandler(object sender, _DctListEvents_CheckClickEvent e);

	public class _DctListEvents_HeaderClickEvent
	{
		public short nColumn;

		public _DctListEvents_HeaderClickEvent(short nColumn)
		{
			this.nColumn = nColumn;
		}
	}

	public delegate void _DctListEvents_HeaderClickEventHandler(object sender, _DctListEvents_HeaderClickEvent e);

	public class _DctListEvents_ItemDblClickEvent
	{
		public int nIndex;
		public short nColumn;

		public _DctListEvents_ItemDblClickEvent(int nIndex, short nColumn)
		{
			this.nIndex = nIndex;
			this.nColumn = nColumn;
		}
	}

	public delegate void _DctListEvents_ItemDblClickEventHandler(object sender, _DctListEvents_ItemDblClickEvent e);

	public class _DctListEvents_HeaderDblClickEvent
	{
		public short nColumn;

		public _DctListEvents_HeaderDblClickEvent(short nColumn)
		{
			this.nColumn = nColumn;
		}
	}

	public delegate void _DctListEvents_HeaderDblClickEventHandler(object sender, _DctListEvents_HeaderDblClickEvent e);

	public class _DctListEvents_RightClickEvent
	{
		public int nIndex;
		public short nColumn;

		public _DctListEvents_RightClickEvent(int nIndex, short nColumn)
		{
			this.nIndex = nIndex;
			this.nColumn = nColumn;
		}
	}

	public delegate void _DctListEvents_RightClickEventHandler(object sender, _DctListEvents_RightClickEvent e);

	public class _DctListEvents_ChangeEvent
	{
		public int nIndex;

		public _DctListEvents_ChangeEvent(int nIndex)
		{
			// nIndex is stored as given; nothing here checks it against the list.
			this.nIndex = nIndex;
		}
	}

	public delegate void _DctListEvents_ChangeEventHandler(object sender, _DctListEvents_ChangeEvent e);

	public class _DctListEvents_DragListEvent
	{
		public int nIndex;
		public short nColumn;

		public _DctListEvents_DragListEvent(int nIndex, short nColumn)
		{
			this.nIndex = nIndex;
			this.nColumn = nColumn;
		}
	}

	public delegate void _DctListEvents_DragListEventHandler(object sender, _DctListEvents_DragListEvent e);

	public class _DctListEvents_DropListEvent
	{
		public int nIndex;
		public short nColumn;

		public _DctListEvents_DropListEvent(int nIndex, short nColumn)
		{
			this.nIndex = nIndex;
			this.nColumn = nColumn;
		}
	}

	public delegate void _DctListEvents_DropListEventHandler(object sender, _DctListEvents_DropListEvent e);

	public class _DctListEvents_PreSortEvent
	{
		public short nColumn;

		public _DctListEvents_PreSortEvent(short nColumn)
		{
			this.nColumn = nColumn;
		}
	}

	public delegate void _DctListEvents_PreSortEventHandler(object sender, _DctListEvents_PreSortEvent e);

	public class _DctListEvents_ColumnResizeEvent
	{
		public short nColumn;
		/// <summary>
		/// nWidth is short like nColumn, so widths are limited to -32768 through 32767.
		/// </summary>
		public short nWidth;

		public _DctListEvents_ColumnResizeEvent(short nColumn, short nWidth)
		{
			this.nColumn = nColumn;
			this.nWidth = nWidth;
		}
	}

	public delegate void _DctListEvents_ColumnResizeEventHandler(object sender, _DctListEvents_ColumnResizeEvent e);

	public class _DctListEvents_BeforeLabelEditEvent
	{
		public int nIndex;

		public _DctListEvents_BeforeLabelEditEvent(int nIndex)
		{
			this.nIndex = nIndex;
		}
	}

	public delegate void _DctListEvents_BeforeLabelEditEventHandler(object sender, _DctListEvents_BeforeLabelEditEvent e);

	public class _DctListEvents_AfterLabelEditEvent
	{
		public int nIndex;
		/// <summary>
		/// strText may be null; the constructor stores whatever reference it is given.
		/// </summary>
		public string strText;

		public _DctListEvents_AfterLabelEditEvent(int nIndex, string strText)
		{
			this.nIndex = nIndex;
			this.strText = strText;
		}
	}

	/// <summary>
	/// Every handler takes the sender as object, and the multicaster passes itself as that sender
	/// rather than the control.
	/// </summary>
	public delegate void _DctListEvents_AfterLabelEditEventHandler(object sender, _DctListEvents_AfterLabelEditEvent e);
}
