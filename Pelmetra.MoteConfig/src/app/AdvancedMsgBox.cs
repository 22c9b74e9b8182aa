/*
 * Keeps one resizable tool window with a docked rich text box that shows process messages. Closing
 * the window only hides it, so the form and its text stay available for reuse. A close runs
 * through OnClosing, which cancels and hides, and then through the Closing handler, which also
 * passes false to the main form's setMenuAdvBox.
 */
#region using

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace Pelmetra.MoteConfig.app
{
	public class AdvancedMsgBox : System.Windows.Forms.Form
	{
        public System.Windows.Forms.RichTextBox richTextBox1;
        private System.ComponentModel.Container components = null;

        public AdvancedMsgBox()
        {

            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AdvancedMsgBox));
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(576, 262);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // AdvancedMsgBox
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(576, 262);
            this.Controls.Add(this.richTextBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AdvancedMsgBox";
            this.ShowInTaskbar = false;
            this.Text = "Process Messages";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.AdvancedMsgBox_Closing);
            this.ResumeLayout(false);

        }
        #endregion

        private void AdvancedMsgBox_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Keeps the main form's menu in step with the window being hidden.
            theMainForm.Instance.setMenuAdvBox(false);
            this.Hide();
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancelling keeps the form from being disposed. base.OnClosing must still run,
            // because it raises the Closing event that reaches the handler above.
            e.Cancel = true;
            this.Visible = false;
            base.OnClosing(e);
        }
    }
}
