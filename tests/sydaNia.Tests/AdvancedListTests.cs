// The AdvancedList stand-in through the library's AdvancedListEx on a form (needs Xvfb).
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using sydaNia.MobileLib.RescoEx;
using Xunit;

namespace sydaNia.Tests
{
    /// <summary>
    /// Drives AdvancedListEx on a real, shown form, calling its input and paint methods directly
    /// instead of posting window messages.
    /// </summary>
    public class AdvancedListTests
    {
        /// <summary>Reaches the protected input and paint methods, as the window would.</summary>
        private class TestList : AdvancedListEx
        {
            /// <summary>
            /// A press and a release at the same point, with no movement between them, as a single
            /// tap delivers them.
            /// </summary>
            public void Press(Point p)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            }

            public Bitmap Render()
            {
                // The bitmap has the control's size, so pixel coordinates in the test are client
                // coordinates.
                var bmp = new Bitmap(Width, Height);
                using (Graphics g = Graphics.FromImage(bmp))
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                return bmp;
            }
        }

        /// <summary>
        /// Two text cells, 90 wide at x 10 and x 110, are bound to columns 0 and 1. This leaves x 0
        /// to 9 uncovered, so the row background shows there.
        /// </summary>
        private static RowTemplate Template(Color back)
        {
            var t = new RowTemplate { Height = 30, BackColor = back };
            for (int i = 0; i < 2; i++)
            {
                var cell = new TextCell { Location = new Point(10 + 100 * i, 0), Size = new Size(90, 30) };
                cell.CellSource.ColumnIndex = i;
                t.CellTemplates.Add(cell);
            }
            return t;
        }

        [Fact]
        public void ClickOnSecondCellOfSecondRow_RaisesCellClickAndSelectsTheRow()
        {
            using (var form = new Form { ClientSize = new Size(240, 200) })
            {
                var list = new TestList { Dock = DockStyle.Fill, BackColor = Color.White, GridLines = false };
                // The pixel checks below expect the orange of template 1 only on the selected row,
                // and the list's white wherever template 0 is transparent.
                list.Templates.Add(Template(Color.Transparent));
                list.Templates.Add(Template(Color.Orange));
                for (int r = 0; r < 3; r++)
                {
                    var row = new Row(0, 1, 2);
                    row[0] = "Zeile " + r;
                    row[1] = r * 10;
                    list.DataRows.Add(row);
                }
                CellEventArgs clicked = null;
                list.CellClick += (s, e) => clicked = e;
                form.Controls.Add(list);
                form.Show();
                // DoEvents lets the form create its handles and lay out the docked list before
                // cell bounds are requested.
                Application.DoEvents();

                // Rows are 30 high starting at y 0, so row 1 spans y 30 to 59, and the press lands
                // in the middle of its second cell.
                Rectangle b = list.GetCellBounds(1, 1);
                list.Press(new Point(b.X + b.Width / 2, b.Y + b.Height / 2));

                Assert.NotNull(clicked);
                Assert.Equal(1, clicked.RowIndex);
                Assert.Equal(1, clicked.CellIndex);
                Assert.Same(list.DataRows[1], clicked.DataRow);
                Assert.Equal(1, list.ActiveRowIndex);
                Assert.True(list.DataRows[1].Selected);
                using (Bitmap shot = list.Render())
                {
                    // Left of the cells: the selected template's colour on row 1 only.
                    Assert.Equal(Color.Orange.ToArgb(), shot.GetPixel(3, 45).ToArgb());
                    // x 3 lies left of both cells, and y 15 and y 75 are the middles of rows 0 and
                    // 2.
                    Assert.Equal(Color.White.ToArgb(), shot.GetPixel(3, 15).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), shot.GetPixel(3, 75).ToArgb());
                }
            }
        }
    }
}
