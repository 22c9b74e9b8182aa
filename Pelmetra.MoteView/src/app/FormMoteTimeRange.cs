/*
 * Edits the five health-status ages kept in static fields of TimeRangeNodeList. Initialize copies
 * them into five number boxes, and OK copies the boxes back; Cancel writes nothing, so the statics
 * keep their values. Without Initialize the boxes start at 0, and pressing OK would store zeros.
 */
using System;
using System.Windows.Forms;
using GarveZa.lib;

namespace Pelmetra.MoteView.app
{
    /// <summary>
    /// Node list > Health Status Settings: the ages in minutes (TimeRangeNodeList.timeRange1..5)
    /// past which a mote's colour in the node list changes. OK keeps the new ranges.
    /// </summary>
    public class FormMoteTimeRange : System.Windows.Forms.Form
    {
        /// <summary>
        /// Box i holds timeRange(i+1); both Initialize and btnOK_Click rely on that order.
        /// </summary>
        private System.Windows.Forms.NumericUpDown[] numRanges = new System.Windows.Forms.NumericUpDown[5];

        public FormMoteTimeRange()
        {
            for (int i = 0; i < numRanges.Length; i++)
            {
                System.Windows.Forms.Label label = new System.Windows.Forms.Label();
                label.Text = "Range " + (i + 1) + " (minutes):";
                label.Location = new System.Drawing.Point(8, 14 + i * 26);
                label.Size = new System.Drawing.Size(120, 20);
                numRanges[i] = new System.Windows.Forms.NumericUpDown();
                numRanges[i].Location = new System.Drawing.Point(130, 12 + i * 26);
                numRanges[i].Size = new System.Drawing.Size(90, 20);
                // The minimum stays at the default 0, so a range of 0 minutes is accepted.
                numRanges[i].Maximum = 525600;
                this.Controls.Add(label);
                this.Controls.Add(numRanges[i]);
            }
            System.Windows.Forms.Button btnOK = new System.Windows.Forms.Button();
            System.Windows.Forms.Button btnCancel = new System.Windows.Forms.Button();
            // The dialog closes with OK only after btnOK_Click has stored the values.
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(64, 146);
            btnOK.Text = "OK";
            btnOK.Click += new System.EventHandler(this.btnOK_Click);
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(146, 146);
            btnCancel.Text = "Cancel";
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(232, 178);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Health Status Settings";
        }

        public void Initialize()
        {
            int[] ranges = { TimeRangeNodeList.timeRange1, TimeRangeNodeList.timeRange2, TimeRangeNodeList.timeRange3,
                             TimeRangeNodeList.timeRange4, TimeRangeNodeList.timeRange5 };
            // Clamped because the box throws on a value outside 0..Maximum. A stored −5 shows as
            // 0, and pressing OK then saves 0.
            for (int i = 0; i < numRanges.Length; i++)
                numRanges[i].Value = Math.Max(0, Math.Min(numRanges[i].Maximum, ranges[i]));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The cast is exact, because the boxes have no decimal places and stay within int
            // range.
            TimeRangeNodeList.timeRange1 = (int)numRanges[0].Value;
            TimeRangeNodeList.timeRange2 = (int)numRanges[1].Value;
            TimeRangeNodeList.timeRange3 = (int)numRanges[2].Value;
            TimeRangeNodeList.timeRange4 = (int)numRanges[3].Value;
            TimeRangeNodeList.timeRange5 = (int)numRanges[4].Value;
        }
    }
}
