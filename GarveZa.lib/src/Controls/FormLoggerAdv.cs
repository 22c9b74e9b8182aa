/*
 * Holds the gateway server's nine advanced options in the static m_checklist, which outlives each
 * dialog. Load copies the kept choice onto the check boxes and OK copies the boxes back, so Cancel
 * leaves the kept choice as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveZa.lib.Controls
{
    /// <summary>
    /// The gateway server's advanced options. The item order is the one FormConnectWizard reads:
    /// 0 -r, 1 -p, 2 -c, 3 log to database (-l), 4 -v, 5 start through a shell, 6 -xmlfile, 7 -h,
    /// 8 do not capture the server's output. m_checklist keeps the accepted choice.
    /// </summary>
    public class FormLoggerAdv : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared by every instance and never reset here; btnOK_Click reads one list item per slot,
        /// so the array must never be longer than the item list.
        /// </summary>
        public static bool[] m_checklist = new bool[9];

        public System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public FormLoggerAdv()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.Items.AddRange(new object[] {
                "Display raw packets (-r)",
                "Display parsed packets (-p)",
                "Display converted packets (-c)",
                "Log data to the database (-l)",
                "Verbose output (-v)",
                "Start the server through a shell",
                "Write the XML stream to XmlStream.xml (-xmlfile)",
                "Option -h",
                "Do not capture the server's output"});
            this.checkedListBox1.Location = new System.Drawing.Point(8, 8);
            this.checkedListBox1.Size = new System.Drawing.Size(320, 160);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(168, 176);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(252, 176);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(336, 208);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.checkedListBox1, this.btnOK, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advanced Gateway Settings";
            this.Load += new System.EventHandler(this.FormLoggerAdv_Load);
            this.ResumeLayout(false);
        }

        /// <summary>Shows the kept choice.</summary>
        public void FormLoggerAdv_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < m_checklist.Length && i < checkedListBox1.Items.Count; i++)
                checkedListBox1.SetItemChecked(i, m_checklist[i]);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_checklist.Length; i++)
                m_checklist[i] = checkedListBox1.GetItemChecked(i);
        }
    }
}
