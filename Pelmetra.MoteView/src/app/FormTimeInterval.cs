/*
 * Edits the playback step held in the static m_step, which outlives the dialog and is also saved
 * through AppSettings.PlaybackStep. Initialize puts m_step into the box, clamped to 1..86400; OK
 * writes the box back, and Cancel leaves m_step as it was.
 */
using System;
using System.Windows.Forms;

namespace Pelmetra.MoteView.app
{
    /// <summary>
    /// Settings > Playback Settings: the time bar's step in seconds for Play (FF and RW multiply
    /// it). OK keeps the new step in m_step.
    /// </summary>
    public class FormTimeInterval : System.Windows.Forms.Form
    {
        /// <summary>
        /// Seconds; 60 until the user or a loaded setting changes it.
        /// </summary>
        public static int m_step = 60;

        private System.Windows.Forms.NumericUpDown numStep;

        public FormTimeInterval()
        {
            this.numStep = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            System.Windows.Forms.Button btnOK = new System.Windows.Forms.Button();
            System.Windows.Forms.Button btnCancel = new System.Windows.Forms.Button();
            label.Text = "Playback step (seconds):";
            label.Location = new System.Drawing.Point(8, 14);
            label.Size = new System.Drawing.Size(150, 20);
            this.numStep.Location = new System.Drawing.Point(160, 12);
            this.numStep.Size = new System.Drawing.Size(90, 20);
            this.numStep.Minimum = 1;
            this.numStep.Maximum = 86400;
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(94, 44);
            btnOK.Text = "OK";
            btnOK.Click += new System.EventHandler(this.btnOK_Click);
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(176, 44);
            btnCancel.Text = "Cancel";
            this.Controls.AddRange(new System.Windows.Forms.Control[] { label, this.numStep, btnOK, btnCancel });
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(260, 76);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Playback Settings";
        }

        public void Initialize()
        {
            // Clamped because a NumericUpDown throws on a value outside its range. A loaded step
            // of 0 shows as 1, and becomes 1 only if OK is pressed.
            this.numStep.Value = Math.Max(this.numStep.Minimum, Math.Min(this.numStep.Maximum, m_step));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Runs before the dialog closes with OK, so the caller sees the new step when
            // ShowDialog returns.
            m_step = (int)this.numStep.Value;
        }
    }
}
