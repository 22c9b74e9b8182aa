/*
 * Edits one mote in a modal dialog: Initialize loads the mote's fields into the controls and shows
 * the window, and OK writes them back into the same MoteInfo object, marks it dirty, stores it
 * under its id in theMoteTable, asks theOdbcManager to save the positions, then raises
 * ChangeNodeList and FormRefresh. For a new mote the id box is enabled, and an id already in the
 * table is refused with a message that keeps the dialog open. For an existing mote the id box is
 * read-only, so the mote is stored under the same id again.
 */
using System;
using System.Windows.Forms;

namespace GarveZa.lib
{
    /// <summary>
    /// A mote's properties: its id (set only when the mote is new), name and map position. OK
    /// puts the mote in the mote table, stores it in the database and tells the main window:
    /// ChangeNodeList to rebuild the node list, FormRefresh to redraw the charts.
    /// </summary>
    public class FormMoteProperties : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so one subscription covers every instance; both events are raised only after an
        /// OK that passed the id check, on the thread that handled the click.
        /// </summary>
        public static event ThreadedCall ChangeNodeList;
        public static event ThreadedCall FormRefresh;

        /// <summary>
        /// Set once at construction; it enables the id box and turns on the duplicate-id check in
        /// btnOK_Click.
        /// </summary>
        private bool m_isNew;
        /// <summary>
        /// The object passed to Initialize; OK edits it directly, so the caller's reference sees
        /// the new values. It stays null when Initialize got null, and no dialog is shown then.
        /// </summary>
        private MoteInfo m_mote;
        private System.Windows.Forms.NumericUpDown numNodeId;
        private System.Windows.Forms.TextBox textName;
        private System.Windows.Forms.NumericUpDown numX;
        private System.Windows.Forms.NumericUpDown numY;
        private System.Windows.Forms.NumericUpDown numZ;

        public FormMoteProperties() : this(false)
        {
        }

        public FormMoteProperties(bool isNew)
        {
            m_isNew = isNew;
            // Row 0. Rows are 26 pixels apart, so row 1 at y 40 is left for the name box, which is
            // built by hand below. The upper bound 65534 keeps the id inside ushort for the cast
            // in btnOK_Click.
            this.numNodeId = AddNumber("Node ID:", 0, 0, 65534);
            this.numNodeId.Enabled = isNew;
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Text = "Name:";
            label.Location = new System.Drawing.Point(8, 40);
            label.Size = new System.Drawing.Size(70, 20);
            this.textName = new System.Windows.Forms.TextBox();
            this.textName.Location = new System.Drawing.Point(80, 38);
            this.textName.Size = new System.Drawing.Size(150, 20);
            this.Controls.Add(label);
            this.Controls.Add(this.textName);
            this.numX = AddNumber("X:", 2, -100000, 100000);
            this.numY = AddNumber("Y:", 3, -100000, 100000);
            this.numZ = AddNumber("Z:", 4, -100000, 100000);
            System.Windows.Forms.Button btnOK = new System.Windows.Forms.Button();
            System.Windows.Forms.Button btnCancel = new System.Windows.Forms.Button();
            // OK has no DialogResult, unlike Cancel: btnOK_Click sets it only after the checks
            // pass, so a refused id leaves the dialog open.
            btnOK.Location = new System.Drawing.Point(74, 146);
            btnOK.Text = "OK";
            btnOK.Click += new System.EventHandler(this.btnOK_Click);
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(156, 146);
            btnCancel.Text = "Cancel";
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(240, 178);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = isNew ? "Add Node" : "Node Properties";
        }

        /// <summary>
        /// Adds a caption and a number box on one row. Row r puts the label at y 14 + 26r and the
        /// box 2 pixels higher; for example, row 3 gives 92 and 90.
        /// </summary>
        private System.Windows.Forms.NumericUpDown AddNumber(string caption, int row, int min, int max)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Text = caption;
            label.Location = new System.Drawing.Point(8, 14 + row * 26);
            label.Size = new System.Drawing.Size(70, 20);
            System.Windows.Forms.NumericUpDown number = new System.Windows.Forms.NumericUpDown();
            number.Location = new System.Drawing.Point(80, 12 + row * 26);
            number.Size = new System.Drawing.Size(150, 20);
            number.Minimum = min;
            number.Maximum = max;
            this.Controls.Add(label);
            this.Controls.Add(number);
            return number;
        }

        /// <summary>Shows the editor for this mote, or for a new one.</summary>
        public void Initialize(MoteInfo mote)
        {
            if (mote == null)
                return;
            m_mote = mote;
            numNodeId.Value = mote.m_nodeid;
            textName.Text = mote.m_name;
            // Clamped because NumericUpDown throws on a value outside Minimum..Maximum. A stored x
            // of 250000 shows as 100000, and it is saved as 100000 if OK is pressed.
            numX.Value = Math.Max(numX.Minimum, Math.Min(numX.Maximum, mote.m_x));
            numY.Value = Math.Max(numY.Minimum, Math.Min(numY.Maximum, mote.m_y));
            numZ.Value = Math.Max(numZ.Minimum, Math.Min(numZ.Maximum, mote.m_z));
            // Blocks until the dialog closes, so the caller resumes after OK or Cancel.
            this.ShowDialog();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The cast is exact, because the box allows only 0..65534 in whole steps.
            ushort nodeid = (ushort)numNodeId.Value;
            if (m_isNew && theMoteTable.Instance.ContainsKey(nodeid))
            {
                MessageBox.Show(this, "Node " + nodeid + " already exists.", this.Text);
                return;
            }
            m_mote.m_nodeid = nodeid;
            m_mote.m_name = textName.Text;
            m_mote.m_x = (int)numX.Value;
            m_mote.m_y = (int)numY.Value;
            m_mote.m_z = (int)numZ.Value;
            // Keeps any flags already set and adds MF_DIRTY to them.
            m_mote.m_flags |= MoteFlags.MF_DIRTY;
            theMoteTable.Instance[nodeid] = m_mote;
            theOdbcManager.Instance.SaveMotePositions();
            // Closes the modal dialog once this handler returns; the two events below still run
            // before that.
            this.DialogResult = DialogResult.OK;
            if (ChangeNodeList != null)
                ChangeNodeList();
            if (FormRefresh != null)
                FormRefresh();
        }
    }
}
