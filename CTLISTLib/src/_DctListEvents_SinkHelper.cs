/*
 * Receives the list control's events through the _DctListEvents interface and forwards each one to
 * a matching delegate field. Code in this assembly creates the sink with the internal constructor
 * and then assigns the delegate fields it wants handled; an event whose field is unset arrives and
 * is dropped. Each event method checks its own field for null and, if it is set, calls it with the
 * same arguments in the same order. m_dwCookie is carried alongside as plain state that the class
 * itself never reads.
 */
namespace CTLISTLib
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// With ClassInterfaceType.None no class interface is generated, so COM clients reach this
	/// object only through the interfaces it implements, here _DctListEvents.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DctListEvents_SinkHelper : _DctListEvents
	{
		/// <summary>
		/// Each public delegate field backs one event method below. A field may hold a combined
		/// delegate, in which case every handler runs in order, and an exception thrown by one
		/// handler propagates out of the event method to its caller.
		/// </summary>
		public _DctListEvents_FirstDrawEventHandler m_FirstDrawDelegate;

		public _DctListEvents_AfterLabelEditEventHandler m_AfterLabelEditDelegate;

		public _DctListEvents_BeforeLabelEditEventHandler m_BeforeLabelEditDelegate;

		public _DctListEvents_ColumnResizeEventHandler m_ColumnResizeDelegate;

		public _DctListEvents_PreSortEventHandler m_PreSortDelegate;

		public _DctListEvents_DropListEventHandler m_DropListDelegate;

		public _DctListEvents_DragListEventHandler m_DragListDelegate;

		public _DctListEvents_ChangeEventHandler m_ChangeDelegate;

		public _DctListEvents_StartDragOutEventHandler m_StartDragOutDelegate;

		public _DctListEvents_RightClickEventHandler m_RightClickDelegate;

		public _DctListEvents_HeaderDblClickEventHandler m_HeaderDblClickDelegate;

		public _DctListEvents_ItemDblClickEventHandler m_ItemDblClickDelegate;

		public _DctListEvents_HeaderClickEventHandler m_HeaderClickDelegate;

		public _DctListEvents_CheckClickEventHandler m_CheckClickDelegate;

		public _DctListEvents_SetTipsEventHandler m_SetTipsDelegate;

		public _DctListEvents_ItemClickEventHandler m_ItemClickDelegate;

		public _DctListEvents_CtrlErrorEventHandler m_CtrlErrorDelegate;

		public _DctListEvents_MouseUpEventHandler m_MouseUpDelegate;

		public _DctListEvents_MouseMoveEventHandler m_MouseMoveDelegate;

		public _DctListEvents_MouseDownEventHandler m_MouseDownDelegate;

		public _DctListEvents_KeyUpEventHandler m_KeyUpDelegate;

		public _DctListEvents_KeyPressEventHandler m_KeyPressDelegate;

		public _DctListEvents_KeyDownEventHandler m_KeyDownDelegate;

		public _DctListEvents_DblClickEventHandler m_DblClickDelegate;

		public _DctListEvents_ClickEventHandler m_ClickDelegate;

		/// <summary>
		/// Starts at zero and is not read or written again in this class; any other value it holds
		/// is assigned by code outside it.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Internal, so only code in this assembly can create a sink.
		/// </summary>
		internal _DctListEvents_SinkHelper()
		{
			// Every field begins unset, so until a delegate is assigned, its event method returns
			// without doing anything.
			m_dwCookie = 0;
			m_FirstDrawDelegate = null;
			m_AfterLabelEditDelegate = null;
			m_BeforeLabelEditDelegate = null;
			m_ColumnResizeDelegate = null;
			m_PreSortDelegate = null;
			m_DropListDelegate = null;
			m_DragListDelegate = null;
			m_ChangeDelegate = null;
			m_StartDragOutDelegate = null;
			m_RightClickDelegate = null;
			m_HeaderDblClickDelegate = null;
			m_ItemDblClickDelegate = null;
			m_HeaderClickDelegate = null;
			m_CheckClickDelegate = null;
			m_SetTipsDelegate = null;
			m_ItemClickDelegate = null;
			m_CtrlErrorDelegate = null;
			m_MouseUpDelegate = null;
			m_MouseMoveDelegate = null;
			m_MouseDownDelegate = null;
			m_KeyUpDelegate = null;
			m_KeyPressDelegate = null;
			m_KeyDownDelegate = null;
			m_DblClickDelegate = null;
			m_ClickDelegate = null;
		}

		public void FirstDraw()
		{
			// Invoking a null delegate throws NullReferenceException, so this check turns an event
			// with no handler into a no-op; the same pattern repeats in every method below.
			if (m_FirstDrawDelegate != null)
			{
				m_FirstDrawDelegate();
			}
		}

		public void AfterLabelEdit(int item, string text)
		{
			if (m_AfterLabelEditDelegate != null)
			{
				m_AfterLabelEditDelegate(item, text);
			}
		}

		public void BeforeLabelEdit(int item)
		{
			if (m_BeforeLabelEditDelegate != null)
			{
				m_BeforeLabelEditDelegate(item);
			}
		}

		public void ColumnResize(short column, short width)
		{
			if (m_ColumnResizeDelegate != null)
			{
				m_ColumnResizeDelegate(column, width);
			}
		}

		public void PreSort(short column)
		{
			if (m_PreSortDelegate != null)
			{
				m_PreSortDelegate(column);
			}
		}

		public void DropList(int item, short column)
		{
			if (m_DropListDelegate != null)
			{
				m_DropListDelegate(item, column);
			}
		}

		public void DragList(int item, short column)
		{
			if (m_DragListDelegate != null)
			{
				m_DragListDelegate(item, column);
			}
		}

		public void Change(int item)
		{
			if (m_ChangeDelegate != null)
			{
				m_ChangeDelegate(item);
			}
		}

		public void StartDragOut()
		{
			if (m_StartDragOutDelegate != null)
			{
				m_StartDragOutDelegate();
			}
		}

		public void RightClick(int item, short column)
		{
			if (m_RightClickDelegate != null)
			{
				m_RightClickDelegate(item, column);
			}
		}

		public void HeaderDblClick(short column)
		{
			if (m_HeaderDblClickDelegate != null)
			{
				m_HeaderDblClickDelegate(column);
			}
		}

		public void ItemDblClick(int item, short column)
		{
			if (m_ItemDblClickDelegate != null)
			{
				m_ItemDblClickDelegate(item, column);
			}
		}

		public void HeaderClick(short column)
		{
			if (m_HeaderClickDelegate != null)
			{
				m_HeaderClickDelegate(column);
			}
		}

		public void CheckClick(int item, short column, short value)
		{
			if (m_CheckClickDelegate != null)
			{
				m_CheckClickDelegate(item, column, value);
			}
		}

		public void SetTips(int item)
		{
			if (m_SetTipsDelegate != null)
			{
				m_SetTipsDelegate(item);
			}
		}

		public void ItemClick(int item, short column)
		{
			if (m_ItemClickDelegate != null)
			{
				m_ItemClickDelegate(item, column);
			}
		}

		public void CtrlError(short number, int code)
		{
			if (m_CtrlErrorDelegate != null)
			{
				m_CtrlErrorDelegate(number, code);
			}
		}

		/// <summary>
		/// The button, shift and coordinate values pass through untouched; no conversion or range
		/// check happens here, and MouseMove and MouseDown do the same.
		/// </summary>
		public void MouseUp(short button, short shift, int x, int y)
		{
			if (m_MouseUpDelegate != null)
			{
				m_MouseUpDelegate(button, shift, x, y);
			}
		}

		public void MouseMove(short button, short shift, int x, int y)
		{
			if (m_MouseMoveDelegate != null)
			{
				m_MouseMoveDelegate(button, shift, x, y);
			}
		}

		public void MouseDown(short button, short shift, int x, int y)
		{
			if (m_MouseDownDelegate != null)
			{
				m_MouseDownDelegate(button, shift, x, y);
			}
		}

		/// <summary>
		/// keyCode is passed by reference to the handler, so a value the handler assigns replaces
		/// the caller's keyCode once this method returns.
		/// </summary>
		public void KeyUp(ref short keyCode, short shift)
		{
			if (m_KeyUpDelegate != null)
			{
				m_KeyUpDelegate(ref keyCode, shift);
			}
		}

		/// <summary>
		/// As with KeyUp, a new keyAscii written by the handler flows back to whoever raised the
		/// event; with no handler the value is left as it came in.
		/// </summary>
		public void KeyPress(ref short keyAscii)
		{
			if (m_KeyPressDelegate != null)
			{
				m_KeyPressDelegate(ref keyAscii);
			}
		}

		/// <summary>
		/// Same by-reference path as KeyUp: the handler may rewrite keyCode before the caller sees
		/// it again.
		/// </summary>
		public void KeyDown(ref short keyCode, short shift)
		{
			if (m_KeyDownDelegate != null)
			{
				m_KeyDownDelegate(ref keyCode, shift);
			}
		}

		public void DblClick()
		{
			if (m_DblClickDelegate != null)
			{
				m_DblClickDelegate();
			}
		}

		/// <summary>
		/// Click and DblClick carry no arguments, so the handler learns only that the event fired.
		/// </summary>
		public void Click()
		{
			if (m_ClickDelegate != null)
			{
				m_ClickDelegate();
			}
		}
	}
}
