/*
 * Holds the alert mail settings in public fields and in a private To/Cc/Bcc array, and moves them
 * between the dialog's text boxes, those fields and an XML file. The constructor builds one
 * labelled box per entry of fields and then loads the file. The order of fields must match Values
 * and SetValue. Showing the dialog copies the fields into the boxes, and OK trims the boxes into
 * the fields and saves. theMailConfig keeps a single dialog, created when that class is first
 * used.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using GarveZa.lib.Alert.Mail;

namespace GarveZa.lib.Alert
{
    /// <summary>
    /// The Alert Mail Configure dialog: the SMTP settings that the "Send Alert Email" action
    /// uses, kept under /MoteViewConfig/AlertMailConfig in AlertConf.xml beside the alert rules.
    /// </summary>
    public class MailConfig : System.Windows.Forms.Form
    {
        public string Server = "";
        public int Port = 25;
        public string User = "";
        public string Password = "";
        public string From = "";
        public string Subject = "MoteView Alert";
        // To, Cc and Bcc, each a list separated by commas
        private string[] addresses = { "", "", "" };

        /// <summary>
        /// This order sets the rows, the order of Values() and the element names in the file. Index
        /// 3 is Password, which is why boxes[3] is masked.
        /// </summary>
        private static readonly string[] fields =
            { "Server", "Port", "User", "Password", "From", "To", "Cc", "Bcc", "Subject" };
        private TextBox[] boxes = new TextBox[fields.Length];

        public MailConfig()
        {
            for (int i = 0; i < fields.Length; i++)
            {
                Label label = new Label();
                label.Text = fields[i] == "Server" ? "SMTP Server" : fields[i];
                label.SetBounds(12, 15 + i * 28, 90, 20);
                boxes[i] = new TextBox();
                boxes[i].SetBounds(110, 12 + i * 28, 260, 20);
                Controls.Add(label);
                Controls.Add(boxes[i]);
            }
            boxes[3].UseSystemPasswordChar = true;

            Button ok = new Button();
            ok.Text = "OK";
            // The buttons sit at 50 + 9 * 28 = 302 px, below the nine rows.
            ok.SetBounds(110, 50 + fields.Length * 28, 90, 28);
            ok.Click += new EventHandler(OkClicked);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(220, 50 + fields.Length * 28, 90, 28);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;

            ClientSize = new System.Drawing.Size(390, 90 + fields.Length * 28);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "Alert Mail Configure";
            LoadConfig();
        }

        public string GetAddresses(AddressType type)
        {
            // The enum value minus one picks the array slot, so a value of 1 reads addresses[0],
            // the To list.
            return addresses[(int)type - 1];
        }

        private string[] Values()
        {
            return new string[] { Server, Port.ToString(), User, Password, From,
                                  addresses[0], addresses[1], addresses[2], Subject };
        }

        private void SetValue(string name, string value)
        {
            switch (name)
            {
                case "Server": Server = value; break;
                // A port that is not a number keeps the previous one; for example, "abc" leaves
                // 25.
                case "Port": int port; if (int.TryParse(value, out port)) Port = port; break;
                case "User": User = value; break;
                case "Password": Password = value; break;
                case "From": From = value; break;
                case "To": addresses[0] = value; break;
                case "Cc": addresses[1] = value; break;
                case "Bcc": addresses[2] = value; break;
                // Names not listed are ignored, so extra elements in the file are skipped.
                case "Subject": Subject = value; break;
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Each show refills the boxes from the fields, so text typed before a Cancel is gone
            // the next time the dialog opens.
            if (Visible)
            {
                string[] values = Values();
                for (int i = 0; i < fields.Length; i++)
                    boxes[i].Text = values[i];
            }
            base.OnVisibleChanged(e);
        }

        private void OkClicked(object sender, EventArgs e)
        {
            for (int i = 0; i < fields.Length; i++)
                SetValue(fields[i], boxes[i].Text.Trim());
            try
            {
                StoreConfig();
            }
            catch (Exception ex)
            {
                // A failed save is only logged. The dialog still closes with OK, and the fields
                // keep the new values in memory.
                theErrorLog.Msg(ex);
            }
            DialogResult = DialogResult.OK;
        }

        private void LoadConfig()
        {
            // The path is relative, so the file is looked up in the current working directory.
            if (!File.Exists("AlertConf.xml"))
                return;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load("AlertConf.xml");
                XmlNode node = doc.SelectSingleNode("/MoteViewConfig/AlertMailConfig");
                if (node == null)
                    return;
                // Each child element is read by its name, as written by StoreConfig.
                foreach (XmlNode item in node.ChildNodes)
                    SetValue(item.LocalName, item.InnerText);
            }
            catch (Exception)
            {
                // An unreadable file leaves the defaults.
            }
        }

        private void StoreConfig()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            if (File.Exists("AlertConf.xml"))
                doc.Load("AlertConf.xml");
            else
                doc.LoadXml("<MoteViewConfig><AlertConfig></AlertConfig><AlertMailConfig></AlertMailConfig></MoteViewConfig>");
            XmlNode node = doc.SelectSingleNode("/MoteViewConfig/AlertMailConfig");
            if (node == null)
                node = doc.DocumentElement.AppendChild(doc.CreateElement("AlertMailConfig"));
            // RemoveAll drops the old children and attributes, so the node ends up holding exactly
            // the nine current values.
            node.RemoveAll();
            string[] values = Values();
            for (int i = 0; i < fields.Length; i++)
                node.AppendChild(doc.CreateElement(fields[i])).InnerText = values[i];
            doc.Save("AlertConf.xml");
        }
    }

    /// <summary>
    /// helper class for the single mail settings dialog
    /// </summary>
    public sealed class theMailConfig
    {
        /// <summary>
        /// The static initializer runs the constructor, so the file is read once for the single
        /// shared dialog.
        /// </summary>
        static MailConfig instance = new MailConfig();

        public static MailConfig GetInstance()
        {
            return instance;
        }
    }
}
