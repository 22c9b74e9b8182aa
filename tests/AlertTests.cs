/*
 * Drives the alert dialogs the way a user would, always on the UI thread through App.Ui. A modal
 * dialog is opened by ShowDialog, and a timer then performs the clicks and cell edits while it is
 * up. The assertions run once ShowDialog returns. The constructor and Dispose both clear
 * pre_database and call DataBaseSelectChanged, so every test starts and ends with the shared form
 * holding no rules. Saving is checked by switching the table away and back, which makes the form
 * load its rules again. The mail test runs a one-message SMTP listener on a background task and
 * reads what the alert action sent to it.
 */
using System;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarveZa.lib;
using GarveZa.lib.Alert;
using Pelmetra.MoteView.app;
using Xunit;

// The Alerts menu's dialogs as a user works them, on the rules of mda100_results under a database
// name of the tests' own; AlertConf.xml (in the working folder) is removed afterwards.
[Collection("Database")]
public class AlertTests : IDisposable
{
    /// <summary>
    /// Each access calls GetInstance, so the constructor, every helper and every test work on the
    /// same form object.
    /// </summary>
    FormAlerts alerts => theFormAlert.GetInstance();

    public AlertTests()
    {
        App.Ui(() =>
        {
            // The config file is deleted before the rules are loaded, so the form starts empty.
            // File.Delete does nothing when the file does not exist.
            File.Delete("AlertConf.xml");
            theOdbcManager.Instance.Table = "mda100_results";
            theOdbcManager.Instance.Connect();
            theSensorTable.Instance.Initialize();
            // pre_database is cleared before every DataBaseSelectChanged call in these tests:
            // here, in Dispose and in the live-reading test.
            alerts.pre_database = null;
            alerts.DataBaseSelectChanged("alerttest", "mda100_results");
            alerts.NodeListRefresh();
        });
    }

    public void Dispose()
    {
        App.Ui(() =>
        {
            alerts.pre_database = null;
            alerts.DataBaseSelectChanged(null, null);
            File.Delete("AlertConf.xml");
        });
    }

    // Shows the dialog modally, as the menu does, and does what the user does once it is up.
    static void ShowDialog(Form dialog, Form owner, Action act)
    {
        // This is the Windows Forms timer, whose Tick runs on the UI thread. The modal loop of
        // ShowDialog keeps dispatching it, so act runs while the dialog is up. The timer is
        // stopped inside Tick so act runs only once. ShowDialog returns only when act closes the
        // dialog.
        Timer t = new Timer { Interval = 300 };
        t.Tick += (s, e) => { t.Stop(); act(); };
        t.Start();
        dialog.ShowDialog(owner);
    }

    static void Click(Control form, string text)
    {
        // Single throws when no button, or more than one button, carries the text, so a renamed
        // button fails the test at that point.
        form.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
    }

    // A click on the cell of the first rule, then the choice in the editor that opens over it.
    void Edit(int column, string value)
    {
        ListView list = alerts.AlertListView;
        list.Focus();
        // x is the summed width of the columns before the target column, plus 5 pixels, which
        // lands just inside the target column. For example, widths 40 and 80 give x = 125 for
        // column 2. The y value is 3 pixels below the top of the first row.
        int x = list.Columns.Cast<ColumnHeader>().Take(column).Sum(c => c.Width) + 5;
        // OnMouseUp is protected, so it is called through reflection on Control to act as a
        // left-button release at that point on the list.
        typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, list.Items[0].Bounds.Y + 3, 0) });
        // The edit must leave exactly one visible ComboBox or TextBox among the form's direct
        // controls; Single throws otherwise.
        Control editor = alerts.Controls.Cast<Control>().Single(c => c.Visible && (c is ComboBox || c is TextBox));
        // For a combo box, selecting the item is the whole edit. A text box needs its text set and
        // then EndEditing(true) to commit it.
        if (editor is ComboBox)
            ((ComboBox)editor).SelectedItem = value;
        else
        {
            editor.Text = value;
            alerts.AlertListView.EndEditing(true);
        }
    }

    string[] FirstRule()
    {
        // The first sub-item is the row's own text, which is why the expected array in the first
        // test begins with the ID "1".
        return alerts.AlertListView.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
    }

    [Fact]
    public void RuleAddedInTheManagerIsSavedAndComesBack()
    {
        App.Ui(() =>
        {
            using (Form owner = new Form())
            {
                owner.Show();
                // Shown with an owner, as the menu does it. The assertion after the dialog closes
                // checks that the owner is enabled again.
                ShowDialog(alerts, owner, () =>
                {
                    Click(alerts, "Add Alert Item");
                    Edit(1, "All");
                    Edit(2, "temp");
                    Edit(3, ">");
                    Edit(4, "30");
                    Edit(6, "Pop-up Alert Form");
                    Edit(7, "Every Minute");
                    Click(alerts, "OK");
                });
                Assert.True(owner.Enabled);
            }
            // The other table shows no rules, and switching back brings back the rule. This proves
            // the rule was saved under this table.
            alerts.DataBaseSelectChanged("alerttest", "other_results");
            Assert.Empty(alerts.AlertListView.Items);
            alerts.DataBaseSelectChanged("alerttest", "mda100_results");
            // Columns 5 and 8 were never edited, so "C" and "Instantaneous" come from the form
            // itself.
            Assert.Equal(new[] { "1", "All", "temp", ">", "30", "C", "Pop-up Alert Form", "Every Minute", "Instantaneous" }, FirstRule());

            // A second session deletes the rule. Reloading afterwards shows that the deletion was
            // saved too.
            ShowDialog(alerts, null, () =>
            {
                alerts.AlertListView.Items[0].Selected = true;
                Click(alerts, "Delete Alert Item");
                Click(alerts, "OK");
            });
            alerts.DataBaseSelectChanged("alerttest", "mda100_results");
            Assert.Empty(alerts.AlertListView.Items);
        });
    }

    [Fact]
    public void CancelDropsTheRulesAddedSinceTheLastSave()
    {
        App.Ui(() =>
        {
            // The rule is added and then cancelled. Both the list still on the form and the list
            // reloaded from the file must be empty.
            ShowDialog(alerts, null, () =>
            {
                Click(alerts, "Add Alert Item");
                Click(alerts, "Cancel");
            });
            Assert.Empty(alerts.AlertListView.Items);
            alerts.DataBaseSelectChanged("alerttest", "mda100_results");
            Assert.Empty(alerts.AlertListView.Items);
        });
    }

    static void Run(string text)
    {
        // Each call opens its own ODBC connection, apart from the application's manager. A single
        // command can hold several statements separated by semicolons.
        using (OdbcConnection sql = new OdbcConnection("Driver={PostgreSQL};Server=localhost;Port=5432;Uid=tele;Database=task;"))
        {
            sql.Open();
            new OdbcCommand(text, sql).ExecuteNonQuery();
        }
    }

    static string Field(string name, int value)
    {
        // The raw value is written as "0x" plus at least four lowercase hex digits. For example,
        // 650 becomes 0x028a and 62001 becomes 0xf231.
        return "<ParsedDataElement><Name>" + name + "</Name><RawValue>0x" + value.ToString("x4") + "</RawValue></ParsedDataElement>";
    }

    [Fact]
    public void LiveReadingOverTheThresholdShowsInTheAlertStatusWindow()
    {
        App.Ui(() =>
        {
            // A row for node 62001 is put in place so the mote table loaded below knows the node.
            // The finally block removes it.
            Run("DELETE FROM mda100_results WHERE nodeid = 62001; INSERT INTO mda100_results (nodeid, temp) VALUES (62001, 500)");
            FormMain app = App.Main;
            try
            {
                app.Initialize();
                app.Show();
                Application.DoEvents();
                theMoteTable.Instance.Load();
                // The rule is written straight into the config file; "&gt;" is the escaped ">" of
                // the condition. The two lines after it make the form load this file.
                File.WriteAllText("AlertConf.xml", "<MoteViewConfig><AlertConfig><Database name='alerttest'><Table name='mda100_results'><AlertItem>"
                    + "<AlertID>1</AlertID><NodeName>Node 62001</NodeName><SensorName>temp</SensorName><Condition>&gt;</Condition>"
                    + "<Threshold>30</Threshold><AlertAction>Pop-up Alert Form</AlertAction><Interval>Every Minute</Interval>"
                    + "</AlertItem></Table></Database></AlertConfig></MoteViewConfig>");
                alerts.pre_database = null;
                alerts.DataBaseSelectChanged("alerttest", "mda100_results");

                // A packet of the gateway's stream, checked as the Data tab checks each one in live mode.
                byte[] xml = Encoding.ASCII.GetBytes("<?xml version=\"1.0\" ?><MotePacket>" + Field("amtype", 0x33) + Field("socketid", 0x33)
                    + Field("nodeid", 62001) + Field("voltage", 420) + Field("temp", 650) + "</MotePacket>");
                // The packet bytes are parsed, converted to standard units, and checked against
                // the loaded rules. The pattern at the assertion only requires the converted temp
                // to start with 3 and pass the threshold of 30.
                theAlertManager.GetInstance().SensorDataCheck(Units.Convert2Std(XpacketParser.ParseXmlpPacket(xml, xml.Length)));
                Application.DoEvents();

                // af is a private field of the main form, so it is read through reflection.
                ActionForm status = (ActionForm)typeof(FormMain).GetField("af", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app);
                Assert.True(status.Visible);
                Assert.Matches("Node 62001 temp value was 3[0-9.]+ > 30C", status.AlertInfo.Text);
                status.Hide();
            }
            finally
            {
                Run("DELETE FROM mda100_results WHERE nodeid = 62001");
            }
        });
    }

    [Fact]
    public void MailActionSendsTheAlertThroughTheConfiguredServer()
    {
        App.Ui(() =>
        {
            // Port 0 lets the system choose a free port; the port actually used is read back into
            // the mail dialog.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            Task<string> received = Task.Run(() => Smtp(server));
            MailConfig mail = theMailConfig.GetInstance();
            ShowDialog(mail, null, () =>
            {
                // The text boxes are taken by their order in Controls. Boxes 0, 1, 4 and 5 get the
                // server, port, sender and recipient, and the rest stay as they are.
                TextBox[] boxes = mail.Controls.OfType<TextBox>().ToArray();
                boxes[0].Text = "127.0.0.1";
                boxes[1].Text = ((IPEndPoint)server.LocalEndpoint).Port.ToString();
                boxes[4].Text = "moteview@localhost";
                boxes[5].Text = "ops@localhost";
                Click(mail, "OK");
            });

            AlertActionFactory.GetAction("Send Alert Email").DoAction("");
            // With empty text, no connection may arrive within 2 seconds. The listener keeps
            // waiting, so the next send is still received.
            Assert.False(received.Wait(2000));   // no text: no mail
            AlertActionFactory.GetAction("Send Alert Email").DoAction("Node 7 temp value was 40");
            Assert.True(received.Wait(20000));
            // The listener is stopped only after the one message has come in.
            server.Stop();
            Assert.Contains("RCPT TO:<ops@localhost>", received.Result);
            Assert.Contains("Node 7 temp value was 40", received.Result);
        });
    }

    // A loopback SMTP server for one message: every command is accepted.
    static string Smtp(TcpListener server)
    {
        // Only one client is accepted. The transcript is returned when that client sends QUIT or
        // closes the stream.
        using (TcpClient client = server.AcceptTcpClient())
        {
            StreamReader r = new StreamReader(client.GetStream());
            // AutoFlush sends each reply at once, and the NewLine setting ends lines with CRLF as
            // SMTP requires.
            StreamWriter w = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
            w.WriteLine("220 test");
            string all = "", line;
            bool data = false;
            // Every line except QUIT goes into the transcript, including the message body, so the
            // assertions can find both the recipient and the text.
            while ((line = r.ReadLine()) != null && line != "QUIT")
            {
                all += line + "\n";
                // For example, "DATA" gets "354 go" and turns data on. Body lines then get no
                // reply, and the lone "." gets "250 ok" and turns data off again.
                if (data && line != ".")
                    continue;
                w.WriteLine(line == "DATA" ? "354 go" : "250 ok");
                data = line == "DATA";
            }
            return all;
        }
    }
}
