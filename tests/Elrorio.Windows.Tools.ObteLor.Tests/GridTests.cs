/*
 * Checks the themed grid cells by painting a small grid into a bitmap and asserting on the pixel
 * counts Ui.Count reports for a colour inside cell rectangles. It also checks that Enabled
 * survives Clone. Finally, it joins a numeric editor to a cell by hand to check that a decimal
 * round-trips through formatted text. Each test shows its grid on a form through Ui and disposes
 * the form when done.
 */
using System.Drawing;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;
using Xunit;

namespace Elrorio.Windows.Tools.ObteLor.Tests
{
    public class GridTests
    {
        [Fact]
        public void NumericUpDownCellsPaintInsideTheirOwnBounds()
        {
            // The grid background is dark blue and the cells are light green, so cell paint can be
            // told apart from grid paint. AllowUserToAddRows false leaves exactly the two added
            // rows.
            DataGridView grid = new DataGridView { Size = new Size(300, 120), AllowUserToAddRows = false, BackgroundColor = Color.DarkBlue };
            grid.DefaultCellStyle.BackColor = Color.LightGreen;
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Text" });
            grid.Columns.Add(new DataGridViewWelretecNumericUpDown { Name = "Number", Width = 80 });
            grid.Rows.Add("one", 7);
            grid.Rows.Add("two", 9);
            Form form = Ui.Show(grid);
            try
            {
                // Selection is cleared so no cell paints in selection colours, which would upset
                // the green and white counts.
                grid.ClearSelection();
                Bitmap bitmap = Ui.Paint(grid);
                for (int row = 0; row < 2; row++)
                {
                    Rectangle text = grid.GetCellDisplayRectangle(0, row, false);
                    Rectangle number = grid.GetCellDisplayRectangle(1, row, false);
                    // At least half of each text cell must be cell green.
                    Assert.True(Ui.Count(bitmap, text, Color.LightGreen, 10) > text.Width * text.Height / 2);
                    // The number cell is split into a 16-pixel button strip that starts 17 pixels
                    // before its right edge, and a value area to the left of it; for an 80-pixel
                    // cell the value area is 62 pixels wide.
                    Rectangle buttons = new Rectangle(number.Right - 17, number.Y, 16, number.Height);
                    Rectangle value = new Rectangle(number.X, number.Y, number.Width - 18, number.Height);
                    // The button strip must stay mostly non-white, while the value area must be
                    // mostly white with a few dark text pixels, so each part paints in its own
                    // place.
                    Assert.True(Ui.Count(bitmap, buttons, Color.White, 10) < buttons.Width * buttons.Height * 3 / 4);
                    Assert.True(Ui.Count(bitmap, value, Color.White, 10) > value.Width * value.Height / 2);
                    Assert.True(Ui.Count(bitmap, value, Color.Black, 90) > 3);
                }
                // This is a 10-pixel band starting two pixels below the last row and inset 2
                // pixels from each side. Every pixel in it must be background, showing that no
                // cell paints past its own row.
                Rectangle below = new Rectangle(2, grid.GetRowDisplayRectangle(1, false).Bottom + 2, grid.Width - 4, 10);
                Assert.Equal(below.Width * below.Height, Ui.Count(bitmap, below, Color.DarkBlue, 10));
            }
            finally
            {
                // Disposing in finally closes the form even when an assert fails.
                form.Dispose();
            }
        }
    
        [Fact]
        public void ThemedCellsKeepEnabledWhenClonedAndPaintTheirText()
        {
            // The grid makes row cells by cloning the column's template, so each themed cell's
            // Clone must carry Enabled false across.
            Assert.False(((DataGridViewWelretecTextBoxCell)new DataGridViewWelretecTextBoxCell { Enabled = false }.Clone()).Enabled);
            Assert.False(((DataGridViewWelretecButtonCell)new DataGridViewWelretecButtonCell { Enabled = false }.Clone()).Enabled);
            Assert.False(((DataGridViewWelretecNumericUpDownCell)new DataGridViewWelretecNumericUpDownCell { Enabled = false }.Clone()).Enabled);

            // Each text state gets its own colour: red for selected control text, blue for enabled
            // button text and lime for disabled button text, so each can be found separately in
            // the bitmap.
            WelretecTheme theme = new WelretecTheme
            {
                ControlSelectionTextStyle = TextRenderStyle.Standard,
                ControlSelectionTextForeColor = Color.Red,
                ButtonTextStyle = TextRenderStyle.Standard,
                ButtonTextForeColorEnabled = Color.Blue,
                ButtonTextForeColorDisabled = Color.Lime
            };
            DataGridView grid = new DataGridView { Size = new Size(300, 100), AllowUserToAddRows = false };
            grid.Columns.Add(new DataGridViewTextBoxColumn { CellTemplate = new DataGridViewWelretecTextBoxCell(), Width = 100 });
            grid.Columns.Add(new DataGridViewButtonColumn { CellTemplate = new DataGridViewWelretecButtonCell(), Width = 100 });
            grid.Rows.Add("WWW", "MMM");
            grid.Rows.Add("WWW", "MMM");
            ((DataGridViewWelretecButtonCell)grid[1, 1]).Enabled = false;
            using (Ui.UseTheme(theme))
            using (Ui.Show(grid))
            {
                // Making the first text cell current selects it, so it paints in the red selection
                // text colour.
                grid.CurrentCell = grid[0, 0];
                Bitmap bitmap = Ui.Paint(grid);
                Rectangle text = grid.GetCellDisplayRectangle(0, 0, false);
                Rectangle button = grid.GetCellDisplayRectangle(1, 0, false);
                Rectangle disabled = grid.GetCellDisplayRectangle(1, 1, false);
                Assert.True(Ui.Count(bitmap, text, Color.Red, 60) > 5);
                Assert.True(Ui.Count(bitmap, button, Color.Blue, 60) > 5);
                Assert.True(Ui.Count(bitmap, disabled, Color.Lime, 60) > 5);
                // Only the second row's button is disabled, so it must show lime and no enabled
                // blue at all.
                Assert.Equal(0, Ui.Count(bitmap, disabled, Color.Blue, 60));
            }
        }

        /// <summary>
        /// Records the last flag the grid received, so the test can see that the editor marks the
        /// current cell dirty when its value changes.
        /// </summary>
        private class RecordingGrid : DataGridView
        {
            public bool Dirty;

            public override void NotifyCurrentCellDirty(bool dirty)
            {
                Dirty = dirty;
                base.NotifyCurrentCellDirty(dirty);
            }
        }

        /// <summary>
        /// Mono's DataGridViewTextBoxCell.InitializeEditingControl swaps in its own text box, so
        /// BeginEdit cannot host this editor there; the test joins the editor to the cell as the
        /// grid's commit does: the editor's formatted value is parsed by the cell.
        /// </summary>
        [Fact]
        public void NumericUpDownColumnEditsPutTheDecimalInTheCell()
        {
            RecordingGrid grid = new RecordingGrid { Size = new Size(300, 100), AllowUserToAddRows = false };
            grid.Columns.Add(new NumericUpDownColumn());
            grid.Rows.Add(3);
            using (Ui.Show(grid))
            {
                DataGridViewCell cell = grid[0, 0];
                grid.CurrentCell = cell;
                Assert.Equal(typeof(NumericUpDownEditingControl), cell.EditType);
                // The editor is wired to the grid by hand, starting from the cell's text "3". The
                // asserts that follow expect that changing Value to 7.5 flags a change and makes
                // the grid dirty.
                NumericUpDownEditingControl editor = new NumericUpDownEditingControl { EditingControlDataGridView = grid, DecimalPlaces = 1 };
                editor.EditingControlFormattedValue = "3";
                editor.Value = 7.5m;
                Assert.True(editor.EditingControlValueChanged);
                Assert.True(grid.Dirty);

                // This is the commit step done by hand: the editor's formatted value in the commit
                // context is parsed by the cell with its inherited style, and must come back as
                // exactly 7.5m.
                cell.Value = cell.ParseFormattedValue(editor.GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Commit), cell.InheritedStyle, null, null);
                Assert.Equal(7.5m, cell.Value);
            }
        }
    }
}
