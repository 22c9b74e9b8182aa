/*
 * Builds a five-row form of labelled text boxes whose public fields the wizard fills before
 * showing it and reads afterwards. OK and Cancel close it through their DialogResult values
 * without checking the input, and the port stays plain text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveZa.lib.Controls
{
    /// <summary>
    /// The database server's connection values, edited for the connection wizard, which reads
    /// and writes the text boxes.
    /// </summary>
    public class FormConnectDB : System.Windows.Forms.Form
    {
        public System.Windows.Forms.TextBox textBoxServer;
        public System.Windows.Forms.TextBox textBoxPort;
        public System.Windows.Forms.TextBox textBoxDb;
        public System.Windows.Forms.TextBox textBoxUser;
        public System.Windows.Forms.TextBox textBoxPass;

        public FormConnectDB()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.textBoxServer = AddRow("Server:", 0);
            this.textBoxPort = AddRow("Port:", 1);
            this.textBoxDb = AddRow("Database:", 2);
            this.textBoxUser = AddRow("User:", 3);
            this.textBoxPass = AddRow("Password:", 4);
            this.textBoxPass.PasswordChar = '*';
            System.Windows.Forms.Button btnOK = new System.Windows.Forms.Button();
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(112, 148);
            btnOK.Text = "OK";
            System.Windows.Forms.Button btnCancel = new System.Windows.Forms.Button();
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(196, 148);
            btnCancel.Text = "Cancel";
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 180);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Database Server";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Row r places the label at y = 12 + 26 * r and the box 2 px higher. Row 4 ends above the
        /// buttons at y 148.
        /// </summary>
        private System.Windows.Forms.TextBox AddRow(string caption, int row)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Text = caption;
            label.Location = new System.Drawing.Point(8, 12 + row * 26);
            label.Size = new System.Drawing.Size(80, 20);
            System.Windows.Forms.TextBox box = new System.Windows.Forms.TextBox();
            box.Location = new System.Drawing.Point(92, 10 + row * 26);
            box.Size = new System.Drawing.Size(180, 20);
            this.Controls.Add(label);
            this.Controls.Add(box);
            return box;
        }
    }
}
