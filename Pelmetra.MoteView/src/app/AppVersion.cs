/*
 * Reads MoteView's version numbers from the running assembly, and defines a bare About dialog
 * whose label the caller fills in.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Pelmetra.MoteView.app
{
    /// <summary>
    /// MoteView's version, read from the assembly: major.minor.release, and the revision number
    /// as a letter (0 is A).
    /// </summary>
    public class AppVersion
    {
        /// <summary>
        /// Read again on every access, from the assembly that contains this code.
        /// </summary>
        private static Version Version { get { return Assembly.GetExecutingAssembly().GetName().Version; } }

        public static int MajorVersion { get { return Version.Major; } }
        public static int MinorVersion { get { return Version.Minor; } }
        /// <summary>
        /// Build, the third part of the version.
        /// </summary>
        public static int ReleaseNumber { get { return Version.Build; } }
        /// <summary>
        /// Revision as a letter from A, wrapping after Z through the modulo: revision 2 gives C,
        /// and revision 27 gives B.
        /// </summary>
        public static string RevisionLetter { get { return ((char)('A' + Version.Revision % 26)).ToString(); } }
    }

    /// <summary>Help > About: the text that the caller puts in label1.</summary>
    public class formAbout : System.Windows.Forms.Form
    {
        /// <summary>
        /// Public so the caller can set its text; nothing in this class fills it.
        /// </summary>
        public System.Windows.Forms.Label label1;

        public formAbout()
        {
            this.label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Button btnOK = new System.Windows.Forms.Button();
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Size = new System.Drawing.Size(296, 80);
            // With DialogResult OK, the button closes the dialog without a click handler.
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(233, 100);
            btnOK.Text = "OK";
            this.Controls.Add(this.label1);
            this.Controls.Add(btnOK);
            this.AcceptButton = btnOK;
            this.ClientSize = new System.Drawing.Size(320, 132);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About MoteView";
        }
    }
}
