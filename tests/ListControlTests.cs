/*
 * Checks that a left click on a check box cell of the ActiveX list raises CheckClick with the row,
 * the column and the new value, and that the list stores that value. Rows are added with node
 * numbers padded by "#00" (5 → "05"), and row 1 column 1 starts unchecked, so the click must turn
 * it to 1. The mouse-down is sent by reflection to the list's first child control, because
 * OnMouseDown is protected.
 */
using System.Reflection;
using System.Windows.Forms;
using AxCTLISTLib;
using Xunit;

public class ListControlTests
{
    [Fact]
    public void CheckBoxClickRaisesCheckClickWithRowColumnAndNewValue()
    {
        App.Ui(() =>
        {
            using var form = new Form();
            var list = new AxctList { Dock = DockStyle.Fill };
            form.Controls.Add(list);
            form.Show();
            list.ClearList();
            foreach (int node in new[] { 5, 6, 7 })
                list.set_ListColumnPicture(list.AddItem(";" + node.ToString("#00") + ";Node " + node), 1, 2);
            list.set_ListColumnCheck(1, 1, 0);
            _DctListEvents_CheckClickEvent got = null;
            list.CheckClick += (sender, e) => got = e;

            // The check box of row 1, column 1: below the header and row 0, right of column 0.
            int h = list.ItemHeight();
            var click = new MouseEventArgs(MouseButtons.Left, 1, list.get_ColumnWidth(0) / 15 + 6, 2 * h + h / 2, 0);
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list.Controls[0], new object[] { click });

            Assert.Equal((1, (short)1, (short)1), (got.nIndex, got.nColumn, got.nValue));
            Assert.Equal(1, list.get_ListColumnCheck(1, 1));
        });
    }
}
