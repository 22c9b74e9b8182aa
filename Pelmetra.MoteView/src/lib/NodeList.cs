/*
 * A WinForms user control that lists every mote in the shared mote table in an ActiveX list
 * control. Each row shows a status picture in column 1 and a plot check box. Initialize rebuilds
 * the rows and saves each row index on its MoteInfo, and LiveUpdate later uses those indices to
 * recolor rows. List events find their mote by row position through GetByIndex, so the row order
 * must match the table's enumeration order. A click or right-click sets m_activeNode, and the
 * context menu's Delete and Properties commands act on that node.
 */
namespace Pelmetra.MoteView.lib
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using GarveZa.lib;

    public class NodeList : UserControl
    {
        /// <summary>
        /// Node id of the last clicked or right-clicked row; it starts at 0xffff, meaning no node
        /// has been chosen.
        /// </summary>
        public ushort m_activeNode;
        private System.ComponentModel.Container components;
        private AxCTLISTLib.AxctList m_nodeList;
        private ContextMenu MnNodePopup;
        private MenuItem MnNodeDelete;
        private MenuItem MnNodeProp;
        private MenuItem MnNodeAdd;
        private MenuItem MnNodeTimeRange;
        public GarveZa.lib.FormMoteProperties formMoteProperties = new GarveZa.lib.FormMoteProperties();
        /// <summary>
        /// A second properties form, created with the true flag, used only by the Add Node command.
        /// </summary>
        private GarveZa.lib.FormMoteProperties formNewMoteProp = new GarveZa.lib.FormMoteProperties(true);
        private Pelmetra.MoteView.app.FormMoteTimeRange formMoteTimeRange = new Pelmetra.MoteView.app.FormMoteTimeRange();

        public NodeList()
        {
            this.InitializeComponent();
            this.m_activeNode = 0xffff;
            // CheckClick and ItemClick are hooked here, while RightClick and ItemDblClick are
            // wired in InitializeComponent.
            this.m_nodeList.CheckClick += new AxCTLISTLib._DctListEvents_CheckClickEventHandler(this.NodeList_CheckClick);
            this.m_nodeList.ItemClick += new AxCTLISTLib._DctListEvents_ItemClickEventHandler(this.m_nodeList_ItemClick);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ResourceManager manager = new ResourceManager(typeof(NodeList));
            this.m_nodeList = new AxCTLISTLib.AxctList();
            this.MnNodePopup = new ContextMenu();
            this.MnNodeAdd = new MenuItem();
            this.MnNodeDelete = new MenuItem();
            this.MnNodeProp = new MenuItem();
            this.MnNodeTimeRange = new MenuItem();
            ((ISupportInitialize) this.m_nodeList).BeginInit();
            base.SuspendLayout();
            this.m_nodeList.Dock = DockStyle.Fill;
            this.m_nodeList.Location = new Point(0, 0);
            this.m_nodeList.Name = "m_nodeList";
            this.m_nodeList.OcxState = (AxHost.State) manager.GetObject("m_nodeList.OcxState");
            this.m_nodeList.Size = new Size(0xa8, 0x148);
            this.m_nodeList.TabIndex = 0;
            this.m_nodeList.RightClick += new AxCTLISTLib._DctListEvents_RightClickEventHandler(this.m_nodeList_RightClick);
            this.m_nodeList.ItemDblClick += new AxCTLISTLib._DctListEvents_ItemDblClickEventHandler(this.m_nodeList_ItemDblClick);
            this.MnNodePopup.MenuItems.AddRange(new MenuItem[] { this.MnNodeAdd, this.MnNodeDelete, this.MnNodeProp, this.MnNodeTimeRange });
            this.MnNodeAdd.Index = 0;
            this.MnNodeAdd.Text = "Add Node";
            this.MnNodeAdd.Click += new EventHandler(this.MnNodeAdd_Click);
            this.MnNodeDelete.Index = 1;
            this.MnNodeDelete.Text = "Delete Node";
            this.MnNodeDelete.Click += new EventHandler(this.MnNodeDelete_Click);
            this.MnNodeProp.Index = 2;
            this.MnNodeProp.Text = "Properties";
            this.MnNodeProp.Click += new EventHandler(this.MnNodeProp_Click);
            this.MnNodeTimeRange.Index = 3;
            this.MnNodeTimeRange.Text = "Health Status Settings";
            this.MnNodeTimeRange.Click += new EventHandler(this.MnNodeTime_Click);
            base.Controls.Add(this.m_nodeList);
            base.Name = "NodeList";
            base.Size = new Size(0xa8, 0x148);
            ((ISupportInitialize) this.m_nodeList).EndInit();
            base.ResumeLayout(false);
        }

        public void Initialize()
        {
            GarveZa.lib.MoteTable instance = theMoteTable.Instance;
            this.m_nodeList.ClearList();
            foreach (MoteInfo info in instance.Values)
            {
                ushort nodeid = info.m_nodeid;
                // The leading ';' leaves the first field empty, and "#00" pads ids to two digits
                // or more, so node 7 shows as "07" and node 123 as "123".
                int item = this.m_nodeList.AddItem(";" + nodeid.ToString("#00") + ";" + info.m_name);
                NodeColor nodeColor = this.GetNodeColor(info);
                this.m_nodeList.set_ListColumnPicture(item, 1, (short) nodeColor);
                // Saves the row index so LiveUpdate can recolor this row without rebuilding the
                // list.
                info.m_list = item;
            }
        }

        public void LiveUpdate()
        {
            GarveZa.lib.MoteTable instance = theMoteTable.Instance;
            // After refreshing the table, rows are found through the m_list values that Initialize
            // stored.
            instance.Update();
            foreach (MoteInfo info in instance.Values)
            {
                NodeColor nodeColor = this.GetNodeColor(info);
                this.m_nodeList.set_ListColumnPicture(info.m_list, 1, (short) nodeColor);
            }
        }

        /// <summary>
        /// Motes with MF_DATA are colored by the age of their last reading relative to
        /// MVTime.EndTime, checking the largest threshold first. For example, with timeRange5 = 60
        /// and timeRange4 = 30, a reading 45 minutes old returns ORANGE.
        /// </summary>
        private NodeColor GetNodeColor(MoteInfo moteInfo)
        {
            NodeColor color = NodeColor.GREEN;
            try
            {
                if (((int) moteInfo.m_flags & (int) MoteFlags.MF_DATA) > 0)
                {
                    TimeSpan span = GarveZa.lib.MVTime.EndTime - Convert.ToDateTime(moteInfo.m_time);
                    if (span.TotalMinutes > GarveZa.lib.TimeRangeNodeList.timeRange5)
                    {
                        return NodeColor.RED;
                    }
                    if (span.TotalMinutes > GarveZa.lib.TimeRangeNodeList.timeRange4)
                    {
                        return NodeColor.ORANGE;
                    }
                    if (span.TotalMinutes > GarveZa.lib.TimeRangeNodeList.timeRange3)
                    {
                        return NodeColor.YELLOW;
                    }
                    if (span.TotalMinutes > GarveZa.lib.TimeRangeNodeList.timeRange2)
                    {
                        return NodeColor.APPLE;
                    }
                    // An age below timeRange1, including a negative one when m_time is later than
                    // EndTime, gives GRAY. Ages from timeRange1 up to timeRange2 fall through to
                    // GREEN.
                    if (span.TotalMinutes < GarveZa.lib.TimeRangeNodeList.timeRange1)
                    {
                        return NodeColor.GRAY;
                    }
                    return color;
                }
                // Motes without MF_DATA end up GRAY.
                color = ((((int) moteInfo.m_flags & 1) > 0) ? NodeColor.GRAY : NodeColor.GRAY);
            }
            catch (Exception exception)
            {
                // If any step throws, such as an m_time that cannot be converted, the error is
                // logged and the color stays GREEN.
                GarveZa.lib.theErrorLog.Msg(exception);
            }
            return color;
        }

        /// <summary>
        /// Colors are refreshed first, then the rows are rebuilt, then the check boxes are set
        /// again from each mote's MF_PLOT flag.
        /// </summary>
        public void nodelistInvoke()
        {
            this.LiveUpdate();
            this.Initialize();
            this.UpdateCheckedItems();
            base.Invalidate();
            base.Refresh();
        }

        private void NodeList_CheckClick(object sender, AxCTLISTLib._DctListEvents_CheckClickEvent e)
        {
            // Sets or clears MF_PLOT to match the new check state, then raises this control's
            // CheckClick event.
            MoteInfo info = (MoteInfo) theMoteTable.Instance.GetByIndex(e.nIndex);
            if (e.nValue == 1)
            {
                info.m_flags |= MoteFlags.MF_PLOT;
            }
            else
            {
                info.m_flags &= ~MoteFlags.MF_PLOT;
            }
            this.CheckClick(sender, e);
        }

        private void m_nodeList_ItemClick(object sender, AxCTLISTLib._DctListEvents_ItemClickEvent e)
        {
            MoteInfo info = (MoteInfo) theMoteTable.Instance.GetByIndex(e.nIndex);
            this.m_activeNode = info.m_nodeid;
        }

        private void m_nodeList_ItemDblClick(object sender, AxCTLISTLib._DctListEvents_ItemDblClickEvent e)
        {
            MoteInfo info = (MoteInfo) theMoteTable.Instance.GetByIndex(e.nIndex);
            this.formMoteProperties.Initialize(info);
        }

        private void m_nodeList_RightClick(object sender, AxCTLISTLib._DctListEvents_RightClickEvent e)
        {
            MoteInfo info = (MoteInfo) theMoteTable.Instance.GetByIndex(e.nIndex);
            this.m_activeNode = info.m_nodeid;
            // The menu position is estimated from row and column, at 45 px per column and 18 px
            // per row plus 15. Row 2, column 1 opens at (45, 69).
            this.MnNodePopup.Show(this, new Point(e.nColumn * 0x2d, ((e.nIndex + 1) * 0x12) + 15));
        }

        private void MnNodeAdd_Click(object sender, EventArgs e)
        {
            // The new id is the current mote count, so with five motes the new node gets id 5 and
            // the name "Node 5".
            ushort count = (ushort) theMoteTable.Instance.Count;
            MoteInfo moteInfo = new MoteInfo();
            moteInfo.m_flags = 0;
            moteInfo.m_nodeid = count;
            moteInfo.m_parent = MoteInfo.MF_NO_PARENT;
            moteInfo.m_name = "Node " + count.ToString();
            moteInfo.m_x = 15;
            moteInfo.m_y = 15;
            // The prefilled mote goes to the add form, and this method does not add it to the
            // table.
            this.formNewMoteProp.Initialize(moteInfo);
            base.Refresh();
        }

        private void MnNodeDelete_Click(object sender, EventArgs e)
        {
            string text = "All data related to node " + this.m_activeNode + " will be deleted. Do you wish to continue?";
            // Any answer other than No continues with the delete.
            if (MessageBox.Show(this, text, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.No)
            {
                try
                {
                    if (theMoteTable.Instance.ContainsKey(this.m_activeNode))
                    {
                        theMoteTable.Instance.Remove(this.m_activeNode);
                    }
                    // The database delete runs even when the table has no entry for the node.
                    theOdbcManager.Instance.DeleteMote(this.m_activeNode);
                }
                catch (Exception exception)
                {
                    theErrorLog.Msg(exception);
                }
                // The main form is refreshed and the deletion logged even when the delete threw.
                app.theMainForm.Instance.ForceRefresh();
                theOutputLog.AppendString("\n[MV]: Deleted node " + this.m_activeNode.ToString());
            }
        }

        public void MnNodeProp_Click(object sender, EventArgs e)
        {
            // If the lookup for m_activeNode returns null, a message goes to the output log and no
            // form opens.
            if (theMoteTable.Instance[this.m_activeNode] == null)
            {
                theOutputLog.AppendString("\n Please select one node");
            }
            else
            {
                MoteInfo info = theMoteTable.Instance[this.m_activeNode] as MoteInfo;
                this.formMoteProperties.Initialize(info);
            }
        }

        public void MnNodeTime_Click(object sender, EventArgs e)
        {
            this.formMoteTimeRange.Initialize();
            // Rows are recolored only when the dialog closes with OK.
            if (this.formMoteTimeRange.ShowDialog() == DialogResult.OK)
            {
                this.LiveUpdate();
            }
        }

        public void UpdateCheckedItems()
        {
            short nValue;
            int num = 0;
            foreach (MoteInfo info in theMoteTable.Instance.Values)
            {
                // The running counter assumes row n holds the table's n-th value.
                nValue = (((int) info.m_flags & (int) MoteFlags.MF_PLOT) > 0) ? ((short) 1) : ((short) 0);
                this.m_nodeList.set_ListColumnCheck(num++, 1, nValue);
            }
            this.m_nodeList.Refresh();
        }

        public event AxCTLISTLib._DctListEvents_CheckClickEventHandler CheckClick;

        /// <summary>
        /// Values are passed as picture indices to set_ListColumnPicture.
        /// </summary>
        private enum NodeColor
        {
            APPLE = 3,
            GRAY = 1,
            GREEN = 2,
            ORANGE = 5,
            RED = 6,
            YELLOW = 4
        }
    }
}
