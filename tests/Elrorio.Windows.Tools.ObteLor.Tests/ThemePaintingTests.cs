/*
 * Checks the theme's drawing helpers by drawing onto white bitmaps and measuring where known
 * colours land. The text theory runs each of the eight render styles through both DrawStyledText
 * overloads, with red as the text colour and blue as the second colour, and compares the bounds
 * Ui.Find gives for each. The other tests sample single pixels from selections and a tab. The
 * fallback test depends on the static WelretecVisualStyle.UserStyle flag and the current theme,
 * and it puts both back when it ends.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;
using Elrorio.Windows.Tools.ObteLor.Objects;
using Xunit;

namespace Elrorio.Windows.Tools.ObteLor.Tests
{
    public class ThemePaintingTests
    {
        /// <summary>
        /// The canvas is cleared to white so untouched pixels differ from every drawing colour.
        /// Text antialiasing is turned off so glyph edges carry only the exact pen colours, which
        /// keeps the bounds found at tolerance 10 tight.
        /// </summary>
        private static Bitmap Canvas(int width, int height, out Graphics gfx)
        {
            Bitmap bitmap = new Bitmap(width, height);
            gfx = Graphics.FromImage(bitmap);
            gfx.Clear(Color.White);
            gfx.TextRenderingHint = TextRenderingHint.SingleBitPerPixel;
            return bitmap;
        }

        [Theory]
        [InlineData(TextRenderStyle.Standard)]
        [InlineData(TextRenderStyle.StandardBold)]
        [InlineData(TextRenderStyle.Outlined)]
        [InlineData(TextRenderStyle.OutlinedBold)]
        [InlineData(TextRenderStyle.Embossed)]
        [InlineData(TextRenderStyle.EmbossedBold)]
        [InlineData(TextRenderStyle.Engraved)]
        [InlineData(TextRenderStyle.EngravedBold)]
        public void StyledTextPutsTheFrontColourOnTheTextAndTheShadowBesideIt(TextRenderStyle style)
        {
            WelretecTheme theme = new WelretecTheme();
            Font font = new Font(FontFamily.GenericSansSerif, 20f, GraphicsUnit.Pixel);
            Graphics gfx;
            Bitmap atPoint = Canvas(120, 40, out gfx);
            // One call places the text at (10, 5) and the other centres it in the whole 120 by 40
            // canvas. Both must meet the same per-style expectations.
            theme.DrawStyledText(gfx, font, "HIH", 10f, 5f, style, Color.Red, Color.Blue);
            Bitmap inRectangle = Canvas(120, 40, out gfx);
            theme.DrawStyledText(gfx, font, "HIH", StringAlignment.Center, new Rectangle(0, 0, 120, 40), style, Color.Red, Color.Blue);

            foreach (Bitmap bitmap in new[] { atPoint, inRectangle })
            {
                Rectangle front = Ui.Find(bitmap, Color.Red, 10);
                Rectangle shadow = Ui.Find(bitmap, Color.Blue, 10);
                Assert.False(front.IsEmpty);
                switch (style)
                {
                    case TextRenderStyle.Standard:
                    case TextRenderStyle.StandardBold:
                        Assert.True(shadow.IsEmpty);
                        break;
                    case TextRenderStyle.Outlined:
                    case TextRenderStyle.OutlinedBold:
                        // Outlined puts the second colour one pixel around the text on every side,
                        // with one extra pixel allowed on the right.
                        Assert.Equal(new Point(front.Left - 1, front.Top - 1), shadow.Location);
                        Assert.Equal(front.Bottom + 1, shadow.Bottom);
                        Assert.InRange(shadow.Right, front.Right + 1, front.Right + 2);
                        break;
                    case TextRenderStyle.Embossed:
                    case TextRenderStyle.EmbossedBold:
                        // Embossed sets it one pixel to the right of and below the text.
                        Assert.Equal(front.Right + 1, shadow.Right);
                        Assert.Equal(front.Bottom + 1, shadow.Bottom);
                        break;
                    default:
                        // The engraved styles put it one pixel above the text, at the same left
                        // edge.
                        Assert.Equal(front.Top - 1, shadow.Top);
                        Assert.Equal(front.Left, shadow.Left);
                        break;
                }
            }
            Assert.Equal(Ui.Find(atPoint, Color.Red, 10).Width, Ui.Find(inRectangle, Color.Red, 10).Width);
            // Only EmbossedBold and OutlinedBold are expected to give a bold styled font. The
            // other six styles, StandardBold and EngravedBold among them, are expected not to.
            bool bold = style == TextRenderStyle.EmbossedBold || style == TextRenderStyle.OutlinedBold;
            Assert.Equal(bold, theme.GetStyledFont(style, font).Bold);

            // A point-sized font is measured in points, as the styled font draws it.
            Font points = new Font(FontFamily.GenericSansSerif, 12f);
            // gfx belongs to the rectangle canvas here. The width must match the plain font and
            // the height must match the styled font, to two decimal places.
            SizeF size = theme.GetTextSize(style, points, gfx, "HIH");
            Assert.Equal(gfx.MeasureString("HIH", points).Width, size.Width, 2);
            Assert.Equal(gfx.MeasureString("HIH", theme.GetStyledFont(style, points)).Height, size.Height, 2);
        }

        [Fact]
        public void BarSelectionLiftsTheBaseColourAtTheTop()
        {
            WelretecTheme theme = new WelretecTheme();
            Graphics gfx;
            Bitmap bitmap = Canvas(100, 40, out gfx);
            theme.DrawSelection(SelectionRenderStyle.Bar, gfx, new Rectangle(0, 0, 100, 40), Color.Lime, Color.FromArgb(0, 0, 128), Color.Red);

            // Row 0 is red and row 1 is lime. Below them the navy fill fades from a lighter blue
            // near the top to close to the base blue near the bottom.
            Assert.True(Ui.Near(bitmap.GetPixel(50, 0), Color.Red, 10));
            Assert.True(Ui.Near(bitmap.GetPixel(50, 1), Color.Lime, 10));
            Color top = bitmap.GetPixel(50, 3);
            Color bottom = bitmap.GetPixel(50, 37);
            Assert.InRange(top.B, 215, 255);
            Assert.InRange(bottom.B, 110, 150);
            // The lighter colour is the base at luminance 0.45. Navy keeps hue 240 and full
            // saturation, so blue becomes 2 × 0.45 × 255 = 229.5, which the assertion expects as
            // 230, while red and green stay 0.
            Assert.Equal(Color.FromArgb(0, 0, 230), new WelretecColor(Color.FromArgb(0, 0, 128)) { Luminance = 0.45f }.Color);
        }

        [Fact]
        public void SelectionWithoutAColourFallsBackToTheColourTable()
        {
            WelretecTheme theme = new WelretecTheme { ControlSelectionBackColor = Color.Orange };
            Graphics gfx;
            Bitmap bitmap = Canvas(30, 10, out gfx);
            using (Ui.UseTheme(theme))
            {
                // UserStyle is static, so the finally block resets it to false even if a draw
                // throws, and later tests don't inherit it.
                try
                {
                    WelretecVisualStyle.UserStyle = true;
                    // With every colour empty, the fill comes from the theme's
                    // ControlSelectionBackColor while UserStyle is true, and from
                    // ProfessionalColorTable.MenuItemSelected while it is false. A colour given as
                    // the second argument is used as it is.
                    theme.DrawSelection(SelectionRenderStyle.Standard, gfx, new Rectangle(0, 0, 10, 10), Color.Empty, Color.Empty, Color.Empty);
                    WelretecVisualStyle.UserStyle = false;
                    theme.DrawSelection(SelectionRenderStyle.Standard, gfx, new Rectangle(10, 0, 10, 10), Color.Empty, Color.Empty, Color.Empty);
                    theme.DrawSelection(SelectionRenderStyle.Standard, gfx, new Rectangle(20, 0, 10, 10), Color.Empty, Color.Teal, Color.Empty);
                }
                finally
                {
                    WelretecVisualStyle.UserStyle = false;
                }
            }
            Assert.Equal(Color.Orange.ToArgb(), bitmap.GetPixel(5, 5).ToArgb());
            Assert.Equal(new ProfessionalColorTable().MenuItemSelected.ToArgb(), bitmap.GetPixel(15, 5).ToArgb());
            Assert.Equal(Color.Teal.ToArgb(), bitmap.GetPixel(25, 5).ToArgb());
        }

        [Fact]
        public void TabIsFilledAndFramedOnThreeSides()
        {
            WelretecTheme theme = new WelretecTheme();
            Graphics gfx;
            Bitmap bitmap = Canvas(60, 30, out gfx);
            theme.DrawTab(gfx, DockStyle.Top, new SizeF(40, 20), Color.Red, Color.Lime, Color.Lime, 90f);

            // Docked at the top, a 40 by 20 tab has red pixels at y 0 and at x 0 and 40. The pixel
            // at (20, 20) is still lime fill, and (20, 22) below the tab stays white.
            Assert.True(Ui.Near(bitmap.GetPixel(20, 0), Color.Red, 10));
            Assert.True(Ui.Near(bitmap.GetPixel(0, 10), Color.Red, 10));
            Assert.True(Ui.Near(bitmap.GetPixel(40, 10), Color.Red, 10));
            Assert.True(Ui.Near(bitmap.GetPixel(20, 10), Color.Lime, 10));
            Assert.True(Ui.Near(bitmap.GetPixel(20, 20), Color.Lime, 10));
            Assert.True(Ui.Near(bitmap.GetPixel(20, 22), Color.White, 10));
        }
    }
}
