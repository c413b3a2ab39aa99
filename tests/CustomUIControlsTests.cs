/*
 * Exercises two user controls through WinForms objects built inside the test. The first is an
 * ObjectListView set up like the log list, with a sort column and an image mapped from each row's
 * value. The second is a CheckGroupBox whose tick state enables or disables its child controls.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CustomUIControls;
using Xunit;

namespace Tests
{
    public class CustomUIControlsTests
    {
        public class Row { public string Number { get; set; } public int Result { get; set; } }

        [Fact]
        public void LogListSortsRowsAndGivesEachTheImageIndexOfItsMappedValue()
        {
            ObjectListView list = new ObjectListView();
            // The result column has no AspectName, so its value comes only from the AspectGetter
            // assigned after GenerateAspectGetters; the number column reads Row.Number by its
            // aspect name.
            OLVColumn result = new OLVColumn(), number = new OLVColumn { AspectName = "Number" };
            list.AllColumns.AddRange(new[] { result, number });
            list.Columns.AddRange(new ColumnHeader[] { result, number });
            new TypedObjectListView<Row>(list).GenerateAspectGetters();
            result.AspectGetter = row => ((Row)row).Result == 0 ? "E" : "W";
            // Value and image pairs: "E" maps to the first image and "W" to the second, so the row
            // with Result 2 gets ImageIndex 1 and the two rows with 0 get 0.
            result.Renderer = new MappedImageRenderer(new object[] { "E", new Bitmap(16, 16), "W", new Bitmap(16, 16) });
            // The sort is set before SetObjects, so the rows are shown ordered by Number,
            // descending: 3, 2, 1.
            list.Sort(number, SortOrder.Descending);
            list.SetObjects(new[] { new Row { Number = "1", Result = 0 }, new Row { Number = "3", Result = 2 }, new Row { Number = "2", Result = 0 } });

            Assert.Equal(new[] { "3", "2", "1" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
            Assert.Equal(new[] { 1, 0, 0 }, list.Items.Cast<ListViewItem>().Select(i => i.ImageIndex));
            // As the log list's refresh does: cleared items stay cleared when sorted, until the next SetObjects.
            list.Items.Clear();
            list.Sort(number, SortOrder.Descending);
            Assert.Empty(list.Items);
        }

        [Fact]
        public void CheckGroupBoxEnablesItsControlsOnlyWhileTicked()
        {
            CheckGroupBox box = new CheckGroupBox();
            TextBox text = new TextBox();
            box.Controls.Add(text);
            // A new box starts unticked, so a control added to it is disabled straight away.
            Assert.False(text.Enabled);
            box.Checked = true;
            Assert.True(text.Enabled);
            box.CheckState = CheckState.Unchecked;
            Assert.False(text.Enabled);
        }
    }
}
