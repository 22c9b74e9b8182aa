using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarveZa.lib.Alert
{
    /// <summary>
    /// The alert status window. Setting ShowString raises ShowStr, so a listener can show the
    /// text on its own thread. Closing only hides the window.
    /// </summary>
    public class ActionForm : System.Windows.Forms.Form
    {
        public System.Windows.Forms.TextBox AlertInfo;
        public event SendString ShowStr;

        private string showString = "";

        public string ShowString
        {
            get { return showString; }
            set
            {
                showString = value;
                SendString handler = ShowStr;
                if (handler != null)
                    handler();
            }
        }

        public ActionForm()
        {
            AlertInfo = new System.Windows.Forms.TextBox();
            AlertInfo.Multiline = true;
            AlertInfo.ReadOnly = true;
            AlertInfo.ScrollBars = ScrollBars.Vertical;
            AlertInfo.Dock = DockStyle.Fill;
            ClientSize = new System.Drawing.Size(480, 240);
            Controls.Add(AlertInfo);
            Text = "Alert Status";
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = true;
            Visible = false;
            base.OnClosing(e);
        }
    }

    /// <summary>
    /// helper class for the single alert status window
    /// </summary>
    public sealed class theAlertStatusForm
    {
        static ActionForm instance = new ActionForm();

        public static ActionForm GetInstance()
        {
            return instance;
        }
    }
}
