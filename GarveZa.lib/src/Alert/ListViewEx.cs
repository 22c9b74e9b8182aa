/*
 * Adds in-place cell editing to a ListView. A mouse click is mapped to the sub-item under it by
 * walking the columns in display order, and the caller lays an editor control over that cell. The
 * editor's Leave and KeyPress handlers end the edit; they are attached in StartEditing and removed
 * in EndEditing. Only one edit runs at a time, tracked by the editor, item and sub-item fields.
 * The event-argument classes carry the item and the sub-item index to the handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveZa.lib.Alert
{
    public class SubItemEventArgs : EventArgs
    {
        private ListViewItem item;
        private int subItem;

        public SubItemEventArgs(ListViewItem item, int subItem)
        {
            this.item = item;
            this.subItem = subItem;
        }

        public ListViewItem Item
        {
            get { return item; }
        }

        public int SubItem
        {
            get { return subItem; }
        }
    }

    /// <summary>
    /// Cancel tells that the edit was dropped and the sub-item kept its text.
    /// </summary>
    public class SubItemEndEditingEventArgs : SubItemEventArgs
    {
        private bool cancel;

        public SubItemEndEditingEventArgs(ListViewItem item, int subItem, bool cancel)
            : base(item, subItem)
        {
            this.cancel = cancel;
        }

        public bool Cancel
        {
            get { return cancel; }
        }
    }

    /// <summary>
    /// A details ListView whose cells are edited in place: a click (or double click with
    /// DoubleClickActivation) raises SubItemClicked, the handler calls StartEditing with an
    /// editor control, which is laid over the cell until EndEditing. Enter or leaving the editor
    /// keeps its text; Escape drops it. The new text is in the item when SubItemEndEditing is
    /// raised.
    /// </summary>
    public class ListViewEx : ListView
    {
        /// <summary>
        /// When false, a left mouse-up starts the click handling; when true, only a double click
        /// does.
        /// </summary>
        private bool doubleClickActivation = false;
        /// <summary>
        /// Null means no edit is running, and EndEditing returns at once.
        /// </summary>
        private Control editor = null;
        private ListViewItem editItem = null;
        private int editSubItem = 0;

        public event SubItemEventHandler SubItemClicked;
        public event SubItemEventHandler SubItemBeginEditing;
        public event SubItemEndEditingEventHandler SubItemEndEditing;

        public bool DoubleClickActivation
        {
            get { return doubleClickActivation; }
            set { doubleClickActivation = value; }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!doubleClickActivation && e.Button == MouseButtons.Left)
                ClickAt(e.X, e.Y);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (doubleClickActivation)
            {
                // A double click's EventArgs carries no position, so the current cursor position
                // is turned into client coordinates.
                Point p = PointToClient(Control.MousePosition);
                ClickAt(p.X, p.Y);
            }
        }

        private void ClickAt(int x, int y)
        {
            ListViewItem item = GetItemAt(x, y);
            if (item == null)
                return;
            // Column widths are added from the row's left edge. For example, with displayed widths
            // 50 and 80 and a row starting at 0, x = 60 misses the first column (0 to 49) and
            // falls in the second (50 to 129). The column's Index is reported, not its display
            // position.
            int left = GetItemRect(item.Index, ItemBoundsPortion.Entire).Left;
            foreach (ColumnHeader col in ColumnsInDisplayOrder())
            {
                if (x >= left && x < left + col.Width)
                {
                    SubItemEventHandler handler = SubItemClicked;
                    if (handler != null)
                        handler(this, new SubItemEventArgs(item, col.Index));
                    return;
                }
                left += col.Width;
            }
        }

        private ColumnHeader[] ColumnsInDisplayOrder()
        {
            // Each column goes to the slot of its DisplayIndex, so slot i holds the column shown
            // i-th.
            ColumnHeader[] cols = new ColumnHeader[Columns.Count];
            foreach (ColumnHeader col in Columns)
                cols[col.DisplayIndex] = col;
            return cols;
        }

        /// <summary>
        /// Cell bounds in this list's client coordinates.
        /// </summary>
        private Rectangle GetSubItemBounds(ListViewItem item, int subItem)
        {
            Rectangle row = GetItemRect(item.Index, ItemBoundsPortion.Entire);
            int left = row.Left;
            foreach (ColumnHeader col in ColumnsInDisplayOrder())
            {
                if (col.Index == subItem)
                    return new Rectangle(left, row.Top, col.Width, row.Height);
                left += col.Width;
            }
            // Rectangle.Empty is returned when no column has this sub-item index.
            return Rectangle.Empty;
        }

        public void StartEditing(Control c, ListViewItem item, int subItem)
        {
            // Any running edit is committed first, so starting a second edit keeps the first one's
            // text.
            EndEditing(true);
            SubItemEventHandler handler = SubItemBeginEditing;
            if (handler != null)
                handler(this, new SubItemEventArgs(item, subItem));

            Rectangle cell = GetSubItemBounds(item, subItem);
            Point p = PointToScreen(cell.Location);
            // The cell goes through screen coordinates into the editor parent's coordinates, so
            // the editor lands over the cell whatever its container. The editor keeps its own
            // height.
            if (c.Parent != null)
                p = c.Parent.PointToClient(p);
            c.Bounds = new Rectangle(p, new Size(cell.Width, c.Height));
            // Set before the edit is active, so a change event of the editor ends nothing.
            c.Text = item.SubItems[subItem].Text;

            editor = c;
            editItem = item;
            editSubItem = subItem;
            // The handlers are removed again in EndEditing, so an editor reused for many edits
            // does not collect duplicate handlers.
            c.Leave += new EventHandler(EditorLeave);
            c.KeyPress += new KeyPressEventHandler(EditorKeyPress);
            c.Visible = true;
            c.BringToFront();
            c.Focus();
        }

        public void EndEditing(bool acceptChanges)
        {
            if (editor == null)
                return;
            Control c = editor;
            ListViewItem item = editItem;
            int subItem = editSubItem;
            // The field is cleared before the editor is hidden. Hiding a focused editor can raise
            // Leave, and the nested EndEditing call then returns at once instead of ending the
            // edit twice.
            editor = null;
            c.Leave -= new EventHandler(EditorLeave);
            c.KeyPress -= new KeyPressEventHandler(EditorKeyPress);
            if (acceptChanges)
                item.SubItems[subItem].Text = c.Text;
            c.Visible = false;

            SubItemEndEditingEventHandler handler = SubItemEndEditing;
            if (handler != null)
                handler(this, new SubItemEndEditingEventArgs(item, subItem, !acceptChanges));
        }

        private void EditorLeave(object sender, EventArgs e)
        {
            EndEditing(true);
        }

        private void EditorKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return || e.KeyChar == (char)Keys.Escape)
            {
                // Marking the key as handled keeps Enter or Escape from being typed into the
                // editor.
                e.Handled = true;
                EndEditing(e.KeyChar == (char)Keys.Return);
            }
        }
    }
}
