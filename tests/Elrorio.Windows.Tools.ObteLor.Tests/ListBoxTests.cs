/*
 * Tests the themed list boxes: alternating row colours, display-member text, right-click selection
 * and centred empty-list text. It also covers ScaleImage's aspect-keeping shrink, and the checked
 * list box's image placement, row height, font and horizontal extent. The theme gives each row
 * state and text kind its own plain colour, so the tests can check single pixels or the rectangle
 * Ui.Find returns.
 */
using System.Drawing;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;
using Xunit;

namespace Elrorio.Windows.Tools.ObteLor.Tests
{
    public class ListBoxTests
    {
        /// <summary>
        /// ToString returns a fixed word, so "Pear" can only come through DisplayMember.
        /// </summary>
        public class Fruit
        {
            public string Label { get; set; }
            public override string ToString() { return "fruit"; }
        }

        private static WelretecTheme RowTheme()
        {
            return new WelretecTheme
            {
                ControlRowBackColorOddEnabled = Color.Yellow,
                ControlRowBackColorEvenEnabled = Color.Cyan,
                ControlTextStyle = TextRenderStyle.Standard,
                ControlTextForeColorEnabled = Color.Red,
                ControlSelectionStyle = SelectionRenderStyle.Standard,
                ControlSelectionBackColor = Color.Orange,
                ListBoxEmptyTextStyle = TextRenderStyle.Standard,
                ListBoxEmptyTextForeColorEnabled = Color.Blue
            };
        }

        [Fact]
        public void RowsAlternateShowTheDisplayMemberAndRightClickSelects()
        {
            WelretecListBox list = new WelretecListBox { Size = new Size(120, 100), DisplayMember = "Label" };
            list.Items.AddRange(new object[] { new Fruit { Label = "Apple" }, new Fruit { Label = "Pear" }, new Fruit { Label = "Plum" } });
            using (Ui.UseTheme(RowTheme()))
            using (Ui.Show(list))
            {
                int h = list.ItemHeight;
                // A right-click two pixels into the third row (y = 2h + 2) must select index 2.
                Ui.Call(list, "OnMouseDown", Ui.Mouse(MouseButtons.Right, 10, 2 * h + 2));
                Assert.Equal(2, list.SelectedIndex);

                Bitmap bitmap = Ui.Paint(list);
                // Column 110, near the right edge of the 120-pixel list, is sampled one pixel into
                // each row. Row 0 takes the odd colour yellow and row 1 the even cyan, and the
                // selected row 2 shows orange instead of its row colour.
                Assert.Equal(Color.Yellow.ToArgb(), bitmap.GetPixel(110, 1).ToArgb());
                Assert.Equal(Color.Cyan.ToArgb(), bitmap.GetPixel(110, h + 1).ToArgb());
                Assert.Equal(Color.Orange.ToArgb(), bitmap.GetPixel(110, 2 * h + 1).ToArgb());
                Assert.True(Ui.Count(bitmap, new Rectangle(0, 0, 100, h), Color.Red, 60) > 5);
                // OnGetText for index 1 must give the DisplayMember value, not ToString.
                Assert.Equal("Pear", list.OnGetText(new DrawItemEventArgs(Graphics.FromImage(bitmap), list.Font, Rectangle.Empty, 1, DrawItemState.None)));
            }
        }

        [Fact]
        public void AnEmptyListShowsItsEmptyText()
        {
            WelretecListBox list = new WelretecListBox { Size = new Size(120, 100), EmptyListText = "Nothing here" };
            using (Ui.UseTheme(RowTheme()))
            using (Ui.Show(list))
            {
                Rectangle text = Ui.Find(Ui.Paint(list), Color.Blue, 60);
                Assert.False(text.IsEmpty);
                // The empty text's centre must be within 10 pixels of the 120 by 100 box's centre,
                // (60, 50).
                Assert.InRange(text.Left + text.Width / 2, 50, 70);
                Assert.InRange(text.Top + text.Height / 2, 40, 60);
            }
        }

        [Fact]
        public void ScaleImageShrinksLargeBitmapsAndKeepsSmallOnes()
        {
            WelretecListBox list = new WelretecListBox();
            Bitmap small = new Bitmap(20, 20);
            // An image that already fits comes back as the same object. Larger images shrink by
            // one factor on both sides, cut to whole pixels: 250 by 100 at 0.4 gives 100 by 40,
            // 150 by 100 at two thirds gives 100 by 66.67, so 66, and 100 by 200 at one half gives
            // 50 by 100. For the checked list, 24 by 16 into 16 by 16 gives 16 by 10.
            Assert.Same(small, list.ScaleImage(small, 100, 100));
            Assert.Equal(new Size(100, 40), list.ScaleImage(new Bitmap(250, 100), 100, 100).Size);
            Assert.Equal(new Size(100, 66), list.ScaleImage(new Bitmap(150, 100), 100, 100).Size);
            Assert.Equal(new Size(50, 100), list.ScaleImage(new Bitmap(100, 200), 100, 100).Size);
            Assert.Equal(new Size(16, 10), new WelretecCheckedListBox().ScaleImage(new Bitmap(24, 16), 16, 16).Size);
        }

        [Fact]
        public void CheckedListBoxDrawsCheckedRowsAtItsRowHeight()
        {
            Bitmap checkedImage = new Bitmap(8, 8);
            Bitmap uncheckedImage = new Bitmap(8, 8);
            using (Graphics gfx = Graphics.FromImage(checkedImage)) gfx.Clear(Color.Lime);
            using (Graphics gfx = Graphics.FromImage(uncheckedImage)) gfx.Clear(Color.Magenta);
            WelretecCheckedListBox list = new WelretecCheckedListBox { Size = new Size(120, 100), CheckBoxCheckedImage = checkedImage, CheckBoxUnCheckedImage = uncheckedImage };
            // RowHeight 30 must give an ItemHeight between 30 and 40 pixels.
            list.RowHeight = 30;
            list.Items.Add("one", true);
            list.Items.Add("two", false);
            using (Ui.UseTheme(RowTheme()))
            using (Ui.Show(list))
            {
                int h = list.ItemHeight;
                Assert.InRange(h, 30, 40);
                Bitmap bitmap = Ui.Paint(list);
                // Check images are drawn unscaled at x 2, 6 pixels above each row's middle: for h
                // 30, the checked image sits at y 9 and the unchecked one at y 39.
                Assert.Equal(new Rectangle(2, h / 2 - 6, 8, 8), Ui.Find(bitmap, Color.Lime, 0));
                Assert.Equal(new Rectangle(2, h + h / 2 - 6, 8, 8), Ui.Find(bitmap, Color.Magenta, 0));

                Font small = new Font(FontFamily.GenericSansSerif, 6f);
                // After a 6-point font is set, DisplayFont returns that same object, while Font
                // reports size 30, matching RowHeight.
                list.Font = small;
                Assert.Same(small, list.DisplayFont);
                Assert.Equal(30f, list.Font.Size);

                // The extent reaches the end of a long text drawn after the 17-pixel check box indent.
                string text = "an item far wider than this list box";
                list.CheckBoxCheckedImage = null;
                list.Items.Add(text);
                // The extent is checked after a paint that includes the new long row.
                Ui.Paint(list);
                using (Graphics gfx = Graphics.FromImage(bitmap))
                    Assert.True(list.HorizontalExtent >= 17 + (int)gfx.MeasureString(text, small).Width);
            }
        }
    }
}
