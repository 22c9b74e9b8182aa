/*
 * Keeps one time limit per name in seconds, starting from the defaults, and lets the user edit
 * them. The boxes are refilled from the kept values each time the window becomes visible; OK
 * copies the boxes back, and Cancel leaves the kept values as they were. GetTime finds a name by
 * its position in names and returns that limit in milliseconds.
 */
using System;
using System.Windows.Forms;

namespace Pelmetra.MoteConfig.app
{
    /// <summary>
    /// Time limits of the over-the-air operations and the base heartbeat, in seconds. GetTime
    /// gives one in milliseconds by its name: the operation names of CtrlOTAP ("Search",
    /// "Prepare", "Query", "Program", "Reboot") or "Heartbeat".
    /// </summary>
    public class FormTimeout : System.Windows.Forms.Form
    {
        /// <summary>
        /// Same order as defaults and nums; GetTime depends on the three lining up by position.
        /// </summary>
        private static readonly string[] names = { "Search", "Prepare", "Query", "Program", "Reboot", "Heartbeat" };
        /// <summary>
        /// Seconds per name in the same order; for example, Program starts at 600 s, which GetTime
        /// returns as 600000 ms.
        /// </summary>
        private static readonly int[] defaults = { 120, 90, 60, 600, 60, 30 };
        private NumericUpDown[] nums = new NumericUpDown[6];
        /// <summary>
        /// A per-instance copy, so edits in one form never change defaults or another form.
        /// </summary>
        private int[] seconds = (int[])defaults.Clone();
        private Button buttonOK;
        private Button buttonCancel;

        public FormTimeout()
        {
            for (int i = 0; i < names.Length; i++)
            {
                Label label = new Label();
                label.Text = names[i] + " (s):";
                label.Location = new System.Drawing.Point(16, 18 + i * 28);
                label.Size = new System.Drawing.Size(100, 20);
                nums[i] = new NumericUpDown();
                nums[i].Minimum = 1;
                nums[i].Maximum = 3600;
                nums[i].Location = new System.Drawing.Point(120, 16 + i * 28);
                nums[i].Size = new System.Drawing.Size(70, 20);
                this.Controls.Add(label);
                this.Controls.Add(nums[i]);
            }
            this.buttonOK = new Button();
            this.buttonOK.Text = "OK";
            this.buttonOK.Location = new System.Drawing.Point(210, 16);
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel = new Button();
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Location = new System.Drawing.Point(210, 48);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(300, 190);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = "Timeouts";
        }

        public int GetTime(string name)
        {
            // The name must match exactly, including case. An unknown name gives index −1, and the
            // array access then throws IndexOutOfRangeException.
            return seconds[Array.IndexOf(names, name)] * 1000;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Refilled on every show, so edits from a cancelled visit are gone the next time the
            // window opens.
            if (Visible)
                for (int i = 0; i < names.Length; i++)
                    nums[i].Value = seconds[i];
            base.OnVisibleChanged(e);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < names.Length; i++)
                seconds[i] = (int)nums[i].Value;
            // Set in code because buttonOK has no DialogResult; setting it also closes a modal
            // dialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}
