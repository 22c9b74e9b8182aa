/*
 * Connects the list control's COM event interface to .NET subscribers and disconnects it again.
 * Each event of _DctListEvents_Event is forwarded to an add_ or remove_ method of the same name.
 * Release walks m_aEventSinkHelpers, unadvises each helper's cookie on m_ConnectionPoint, and then
 * releases that object. The finaliser calls Release, so the connection is ended even when nothing
 * released it earlier.
 */
namespace CTLISTLib
{
    using System.Runtime.InteropServices;

    sealed internal partial class _DctListEvents_EventProvider
    {
        #region _DctListEvents_Event events

        /// <summary>
        /// The events are implemented explicitly, so they can be reached only through a
        /// _DctListEvents_Event reference, such as the one the runtime holds. Both accessors
        /// forward value unchanged, null included.
        /// </summary>
        event _DctListEvents_FirstDrawEventHandler _DctListEvents_Event.FirstDraw { add { add_FirstDraw(value); } remove { remove_FirstDraw(value); } }
        event _DctListEvents_AfterLabelEditEventHandler _DctListEvents_Event.AfterLabelEdit { add { add_AfterLabelEdit(value); } remove { remove_AfterLabelEdit(value); } }
        event _DctListEvents_BeforeLabelEditEventHandler _DctListEvents_Event.BeforeLabelEdit { add { add_BeforeLabelEdit(value); } remove { remove_BeforeLabelEdit(value); } }
        event _DctListEvents_ColumnResizeEventHandler _DctListEvents_Event.ColumnResize { add { add_ColumnResize(value); } remove { remove_ColumnResize(value); } }
        event _DctListEvents_PreSortEventHandler _DctListEvents_Event.PreSort { add { add_PreSort(value); } remove { remove_PreSort(value); } }
        event _DctListEvents_DropListEventHandler _DctListEvents_Event.DropList { add { add_DropList(value); } remove { remove_DropList(value); } }
        event _DctListEvents_DragListEventHandler _DctListEvents_Event.DragList { add { add_DragList(value); } remove { remove_DragList(value); } }
        event _DctListEvents_ChangeEventHandler _DctListEvents_Event.Change { add { add_Change(value); } remove { remove_Change(value); } }
        event _DctListEvents_StartDragOutEventHandler _DctListEvents_Event.StartDragOut { add { add_StartDragOut(value); } remove { remove_StartDragOut(value); } }
        event _DctListEvents_RightClickEventHandler _DctListEvents_Event.RightClick { add { add_RightClick(value); } remove { remove_RightClick(value); } }
        event _DctListEvents_HeaderDblClickEventHandler _DctListEvents_Event.HeaderDblClick { add { add_HeaderDblClick(value); } remove { remove_HeaderDblClick(value); } }
        event _DctListEvents_ItemDblClickEventHandler _DctListEvents_Event.ItemDblClick { add { add_ItemDblClick(value); } remove { remove_ItemDblClick(value); } }
        event _DctListEvents_HeaderClickEventHandler _DctListEvents_Event.HeaderClick { add { add_HeaderClick(value); } remove { remove_HeaderClick(value); } }
        event _DctListEvents_CheckClickEventHandler _DctListEvents_Event.CheckClick { add { add_CheckClick(value); } remove { remove_CheckClick(value); } }
        event _DctListEvents_SetTipsEventHandler _DctListEvents_Event.SetTips { add { add_SetTips(value); } remove { remove_SetTips(value); } }
        event _DctListEvents_ItemClickEventHandler _DctListEvents_Event.ItemClick { add { add_ItemClick(value); } remove { remove_ItemClick(value); } }
        event _DctListEvents_CtrlErrorEventHandler _DctListEvents_Event.CtrlError { add { add_CtrlError(value); } remove { remove_CtrlError(value); } }
        event _DctListEvents_MouseUpEventHandler _DctListEvents_Event.MouseUp { add { add_MouseUp(value); } remove { remove_MouseUp(value); } }
        event _DctListEvents_MouseMoveEventHandler _DctListEvents_Event.MouseMove { add { add_MouseMove(value); } remove { remove_MouseMove(value); } }
        event _DctListEvents_MouseDownEventHandler _DctListEvents_Event.MouseDown { add { add_MouseDown(value); } remove { remove_MouseDown(value); } }
        event _DctListEvents_KeyUpEventHandler _DctListEvents_Event.KeyUp { add { add_KeyUp(value); } remove { remove_KeyUp(value); } }
        event _DctListEvents_KeyPressEventHandler _DctListEvents_Event.KeyPress { add { add_KeyPress(value); } remove { remove_KeyPress(value); } }
        event _DctListEvents_KeyDownEventHandler _DctListEvents_Event.KeyDown { add { add_KeyDown(value); } remove { remove_KeyDown(value); } }
        event _DctListEvents_DblClickEventHandler _DctListEvents_Event.DblClick { add { add_DblClick(value); } remove { remove_DblClick(value); } }
        event _DctListEvents_ClickEventHandler _DctListEvents_Event.Click { add { add_Click(value); } remove { remove_Click(value); } }
        #endregion

        /// <summary>
        /// Runs on the finaliser thread once the provider is unreachable; Release's lock and null
        /// check make it return at once if m_ConnectionPoint was already cleared.
        /// </summary>
        ~_DctListEvents_EventProvider()
        {
            Release();
        }

        /// <summary>
        /// Unadvises every sink still advised and releases the connection point, as Dispose and the
        /// finaliser both need. Errors are swallowed: the control may already be gone.
        /// </summary>
        private void Release()
        {
            // Locks the provider itself so that two Release calls, for example from the finaliser
            // and another thread, cannot both walk the helpers and release the connection point
            // twice.
            lock(this)
            {
                // A throw anywhere below skips the nulling, so m_ConnectionPoint stays set and a
                // later Release runs the whole loop again.
                try
                {
                    // Null means the connection point was never set or Release already finished,
                    // so a second call stops here.
                    if(m_ConnectionPoint == null)
                        return;
                    // Each helper's m_dwCookie identifies one advise on the connection point;
                    // Unadvise with that cookie stops the control calling that sink.
                    foreach(_DctListEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // ReleaseComObject drops this wrapper's reference to the connection point; the
                    // object must not be used afterwards, which is why the field is set to null
                    // next.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    // Setting the list to null as well leaves nothing holding the helpers once the
                    // connection is gone.
                    m_aEventSinkHelpers = null;
                }
                catch(System.Exception)
                {
                }
            }
        }
    }
}
