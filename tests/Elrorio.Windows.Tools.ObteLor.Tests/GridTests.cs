using System.Drawing;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls;
using Xunit;

namespace Elrorio.Windows.Tools.ObteLor.Tests
{
    public class GridTests
    {
        [Fact]
        public void NumericUpDownCellsPaintInsideTheirOwnBounds()
        {
            DataGridView grid = new DataGridView { Size = new Size(300, 120), AllowUserToAddRows = false, BackgroundColor = Color.DarkBlue };
            grid.DefaultCellStyle.BackColor = Color.LightGreen;
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Text" });
            grid.Columns.Add(new DataGridViewWelretecNumericUpDown { Name = "Number", Width = 80 });
            grid.Rows.Add("one", 7);
            grid.Rows.Add("two", 9);
            Form form = Ui.Show(grid);
            try
            {
                grid.ClearSelection();
                Bitmap bitmap = Ui.Paint(grid);
                for (int row = 0; row < 2; row++)
                {
                    Rectangle text = grid.GetCellDisplayRectangle(0, row, false);
                    Rectangle number = grid.GetCellDisplayRectangle(1, row, false);
                    Assert.True(Ui.Count(bitmap, text, Color.LightGreen, 10) > text.Width * text.Height / 2);
                    Rectangle buttons = new Rectangle(number.Right - 17, number.Y, 16, number.Height);
                    Rectangle value = new Rectangle(number.X, number.Y, number.Width - 18, number.Height);
                    Assert.True(Ui.Count(bitmap, buttons, Color.White, 10) < buttons.Width * buttons.Height * 3 / 4);
                    Assert.True(Ui.Count(bitmap, value, Color.White, 10) > value.Width * value.Height / 2);
                    Assert.True(Ui.Count(bitmap, value, Color.Black, 90) > 3);
                }
                Rectangle below = new Rectangle(2, grid.GetRowDisplayRectangle(1, false).Bottom + 2, grid.Width - 4, 10);
                Assert.Equal(below.Width * below.Height, Ui.Count(bitmap, below, Color.DarkBlue, 10));
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
