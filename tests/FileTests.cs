/*
 * Drives the File menu's exports and its import through the real main window, with every step
 * inside App.Ui. The constructor builds filetest_results with two rows (node 63001 with temp 512,
 * node 63002 with temp 600), points the manager at it, reconnects and refreshes, and creates a
 * temp folder. Each menu step first arms a timer that waits for the dialog to open and then clicks
 * the menu item. The timer types the file name and accepts the dialog. Dispose drops the table,
 * puts the manager back on mda100_results and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarveZa.lib;
using Pelmetra.MoteView.app;
using Xunit;

// The File menu as a user works it, on a result table of the tests' own (filetest_results, made
// like mda100_results), with the file names typed into the file dialogs.
[Collection("Database")]
public class FileTests : IDisposable
{
    readonly OdbcConnection sql = new OdbcConnection("Driver={PostgreSQL};Server=localhost;Port=5432;Uid=tele;Database=task;");
    readonly FormMain app = App.Main;
    readonly string dir = Path.Combine(Path.GetTempPath(), "filetests");

    public FileTests()
    {
        App.Ui(() =>
        {
            sql.Open();
            Run("DROP TABLE IF EXISTS filetest_results; CREATE TABLE filetest_results (LIKE mda100_results INCLUDING DEFAULTS);"
                + "INSERT INTO filetest_results (nodeid, result_time, temp) VALUES (63001, '2025-01-01 10:00:00', 512), (63002, '2025-01-01 10:05:00', 600)");
            app.Initialize();
            app.Show();
            theOdbcManager.Instance.Table = "filetest_results";
            theOdbcManager.Instance.Connect();
            app.Reconnect();
            app.ForceRefresh();
            Directory.CreateDirectory(dir);
        });
    }

    public void Dispose()
    {
        App.Ui(() =>
        {
            Run("DROP TABLE IF EXISTS filetest_results");
            sql.Close();
            // The application's table is restored for the other tests that share the Database
            // collection.
            theOdbcManager.Instance.Table = "mda100_results";
            Directory.Delete(dir, true);
        });
    }

    void Run(string text) { new OdbcCommand(text, sql).ExecuteNonQuery(); }

    object Scalar(string text) { return new OdbcCommand(text, sql).ExecuteScalar(); }

    static MenuItem Item(Menu menu, string text)
    {
        // Searches depth-first: each item is returned itself if its text matches, otherwise its
        // submenus are searched. If nothing matches anywhere, the result is null.
        return menu.MenuItems.Cast<MenuItem>().Select(m => m.Text == text ? m : Item(m, text)).FirstOrDefault(m => m != null);
    }

    // Does what the user does once the dialog (a form of the type named) is up.
    static void OnceUp(string type, Action<Form> act)
    {
        // The timer is named in full because System.Threading, also imported here, has a Timer
        // too. Every 200 ms it looks for an open form whose class name equals type, and it keeps
        // polling until one appears. It stops before act runs, so act runs only once.
        System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
        t.Tick += (s, e) =>
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type);
            if (dialog == null)
                return;
            t.Stop();
            act(dialog);
        };
        t.Start();
    }

    static IEnumerable<Control> All(Control c)
    {
        // Yields every descendant control, each followed by its own descendants.
        return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
    }

    // The user types the file name into the file dialog and clicks Save (or Open).
    static void TypeFileName(string path)
    {
        OnceUp("DialogForm", dialog =>
        {
            // The file name box is the first editable, DropDown-style combo box among all the
            // dialog's controls. Clicking its AcceptButton confirms the name.
            All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            ((Button)dialog.AcceptButton).PerformClick();
        });
    }

    // Clicks the File menu's item and types the file name into the file dialog that it opens.
    string Menu(string text, string file)
    {
        string path = Path.Combine(dir, file);
        // The watcher is armed before the click, because PerformClick may run a modal dialog and
        // not return until that dialog closes.
        TypeFileName(path);
        Item(app.Menu, text).PerformClick();
        return path;
    }

    static void WaitFor(Func<bool> done)
    {
        // Polls up to 100 times, 200 ms apart, which is about 20 seconds. Messages are pumped
        // between polls so UI work can go on, and the final Assert checks the condition once more.
        for (int i = 0; i < 100 && !done(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(200);
        }
        Assert.True(done());
    }

    [Fact]
    public void TableExportedToSqlComesBackByImport()
    {
        App.Ui(() =>
        {
            string path = Menu("Export Table to SQL", "table.sql");
            // The export can finish after the click returns, so the test waits until the file
            // holds the dump's closing line.
            WaitFor(() => File.Exists(path) && File.ReadAllText(path).Contains("PostgreSQL database dump complete"));
            // The table is dropped so that the import has to create it again.
            Run("DROP TABLE filetest_results");

            Menu("Import from SQL", "table.sql");
            WaitFor(() => Convert.ToInt32(Scalar("SELECT count(*) FROM pg_tables WHERE tablename = 'filetest_results'")) == 1
                && Convert.ToInt32(Scalar("SELECT count(*) FROM filetest_results WHERE temp IN (512, 600)")) == 2);
        });
    }

    [Fact]
    public void TableExportsToXmlAndTheActiveTabToJpeg()
    {
        App.Ui(() =>
        {
            string xml = Menu("Export Table to XML", "table.xml");
            Assert.Equal(new[] { "63001", "63002" }, System.Xml.Linq.XDocument.Load(xml).Root.Elements("filetest_results")
                .Select(r => (string)r.Element("nodeid")));

            string jpeg = Menu("Export Active Tab to JPEG", "data.jpeg");
            // Comparing RawFormat shows that the file really is JPEG-encoded, not just named
            // .jpeg.
            using (Image image = Image.FromFile(jpeg))
                Assert.Equal(ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
        });
    }

    [Fact]
    public void SpreadsheetExportOfAllDataLeavesTheMainWindowUsable()
    {
        App.Ui(() =>
        {
            string path = Path.Combine(dir, "table.csv");
            // The export options are set by control name. TypeFileName arms a second watcher for
            // the file dialog that btnExport opens.
            OnceUp("FormDBTableExport", export =>
            {
                Func<string, Control> find = name => export.Controls.Find(name, true)[0];
                ((RadioButton)find("rdoComma")).Checked = true;
                ((CheckBox)find("chkNodes")).Checked = true;
                ((CheckBox)find("chkTimeRange")).Checked = true;
                TypeFileName(path);
                ((Button)find("btnExport")).PerformClick();
            });
            Item(app.Menu, "Export Table to Spreadsheet ...").PerformClick();

            // Three lines means a header plus both rows.
            WaitFor(() => File.Exists(path) && File.ReadAllLines(path).Length == 3);
            Assert.StartsWith("63001,2025-01-01 10:00:00,", File.ReadAllLines(path)[1]);
            Assert.True(app.Enabled);
        });
    }
}
