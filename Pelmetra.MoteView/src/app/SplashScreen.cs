/*
 * Keeps at most one splash window, in the static ms_frmSplash. ShowSplashScreen creates and shows
 * it once. SetStatus updates the bottom line, moving to the window's thread with BeginInvoke when
 * called from another thread. CloseForm clears the static before closing the window, so later
 * SetStatus calls find null and return.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveZa.lib;

namespace Pelmetra.MoteView.app
{
    /// <summary>
    /// The start-up window: tells what MoteView is loading until the main window is up. SetStatus
    /// may be called at any time, from any thread; once the window is closed it does nothing.
    /// </summary>
    public class SplashScreen : System.Windows.Forms.Form
    {
        /// <summary>
        /// Null before ShowSplashScreen and after CloseForm.
        /// </summary>
        private static SplashScreen ms_frmSplash = null;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblStatus;

        private SplashScreen()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Text = "MoteView";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblStatus.Height = 24;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblStatus);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(360, 160);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MoteView";
        }

        public static void ShowSplashScreen()
        {
            if (ms_frmSplash != null)
                return;
            ms_frmSplash = new SplashScreen();
            ms_frmSplash.Show();
            // Pumps pending messages so the window paints before the caller goes on with start-up.
            Application.DoEvents();
        }

        public static void SetStatus(string status)
        {
            // Copied to a local so a CloseForm on another thread cannot null the field between the
            // check and the use.
            SplashScreen splash = ms_frmSplash;
            if (splash == null || splash.IsDisposed)
                return;
            if (splash.InvokeRequired)
            {
                // Queued, not waited for, so the calling thread goes on at once. The queued call
                // runs this method again from the start and returns if the window has been
                // disposed by then.
                splash.BeginInvoke(new ThreadedCallString(SetStatus), new object[] { status });
                return;
            }
            splash.lblStatus.Text = status;
            splash.lblStatus.Refresh();
        }

        public static void CloseForm()
        {
            SplashScreen splash = ms_frmSplash;
            ms_frmSplash = null;
            if (splash != null)
                splash.Close();
        }
    }
}
