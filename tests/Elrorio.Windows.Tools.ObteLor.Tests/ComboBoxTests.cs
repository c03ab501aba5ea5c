/*
 * Draws combo box items straight through OnDrawItem into a bitmap under a theme with distinct
 * colours. It then samples pixels to check the alternating row colours, the selection colour and
 * the edit-area colour. A second test checks that WelretecButtonComboBox forwards its inner
 * button's click and lays out the button and box from ButtonWidth.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;
using Xunit;

namespace Elrorio.Windows.Tools.ObteLor.Tests
{
    public class ComboBoxTests
    {
        [Fact]
        public void ItemsAlternateRowColoursAndTheSelectedOneIsHighlighted()
        {
            // Each colour differs, so one sampled pixel identifies which case was drawn.
            WelretecTheme theme = new WelretecTheme
            {
                ControlRowBackColorOddEnabled = Color.Yellow,
                ControlRowBackColorEvenEnabled = Color.Cyan,
                ComboBoxBackColorEnabled = Color.Pink,
                ControlSelectionStyle = SelectionRenderStyle.Standard,
                ControlSelectionBackColor = Color.Orange
            };
            WelretecComboBox combo = new WelretecComboBox();
            combo.Items.AddRange(new object[] { "zero", "one" });
            using (Ui.UseTheme(theme))
            using (Ui.Show(combo))
            {
                // 88 pixels give four rows of 22, one per OnDrawItem call.
                Bitmap bitmap = new Bitmap(100, 88);
                using (Graphics gfx = Graphics.FromImage(bitmap))
                {
                    Rectangle row = new Rectangle(0, 0, 100, 22);
                    // Index 0 must come out yellow, the "odd" colour, and index 1 cyan, the "even"
                    // one.
                    Ui.Call(combo, "OnDrawItem", new DrawItemEventArgs(gfx, combo.Font, row, 0, DrawItemState.None));
                    row.Y += 22;
                    Ui.Call(combo, "OnDrawItem", new DrawItemEventArgs(gfx, combo.Font, row, 1, DrawItemState.None));
                    row.Y += 22;
                    Ui.Call(combo, "OnDrawItem", new DrawItemEventArgs(gfx, combo.Font, row, 1, DrawItemState.Selected));
                    row.Y += 22;
                    // The ComboBoxEdit state selects the edit-area colour, pink, even for index 0.
                    Ui.Call(combo, "OnDrawItem", new DrawItemEventArgs(gfx, combo.Font, row, 0, DrawItemState.ComboBoxEdit | DrawItemState.NoAccelerator | DrawItemState.NoFocusRect));
                }
                // Samples at x = 95, away from the text, two pixels into each row: y = 2, 24, 46
                // and 68.
                Assert.Equal(Color.Yellow.ToArgb(), bitmap.GetPixel(95, 2).ToArgb());
                Assert.Equal(Color.Cyan.ToArgb(), bitmap.GetPixel(95, 24).ToArgb());
                Assert.Equal(Color.Orange.ToArgb(), bitmap.GetPixel(95, 46).ToArgb());
                Assert.Equal(Color.Pink.ToArgb(), bitmap.GetPixel(95, 68).ToArgb());
                // More than five dark pixels in the first row's left part show that the item text
                // was drawn.
                Assert.True(Ui.Count(bitmap, new Rectangle(0, 0, 60, 22), Color.Black, 120) > 5);
            }
        }

        [Fact]
        public void ButtonComboBoxRaisesButtonClickAndLaysOutButtonWidth()
        {
            WelretecButtonComboBox combo = new WelretecButtonComboBox();
            using (Ui.Show(combo))
            {
                int clicks = 0;
                combo.ButtonClick += delegate { clicks++; };
                WelretecButton button = combo.Controls.OfType<WelretecButton>().Single();
                WelretecComboBox box = combo.Controls.OfType<WelretecComboBox>().Single();
                // One click on the inner button raises the combo's ButtonClick once.
                button.PerformClick();
                Assert.Equal(1, clicks);

                combo.ButtonWidth = 30;
                Assert.Equal(30, button.Width);
                // For example, a combo 120 wide gives a box 92 wide with the button at x = 91,
                // overlapping the box's last pixel.
                Assert.Equal(combo.Width - 30 + 2, box.Width);
                Assert.Equal(box.Width - 1, button.Left);
            }
        }
    }
}
