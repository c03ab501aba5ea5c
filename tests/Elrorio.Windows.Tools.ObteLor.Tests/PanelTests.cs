/*
 * Checks the panel controls and the property grid wrapper, mostly by painting them and locating
 * coloured pixels. The panel tests make a theme that gives each part its own colour current
 * through Ui.UseTheme and show the control with Ui.Show. The nested using blocks close the form
 * and then restore the previous theme.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;
using Xunit;

namespace Elrorio.Windows.Tools.ObteLor.Tests
{
    public class PanelTests
    {
        /// <summary>
        /// Enabled text is red and disabled text blue, and both disabled gradient ends are lime, so
        /// every disabled pixel off the text reads exactly lime.
        /// </summary>
        private static WelretecTheme PanelTheme()
        {
            return new WelretecTheme
            {
                PanelTextStyle = TextRenderStyle.Standard,
                PanelTextForeColorEnabled = Color.Red,
                PanelTextForeColorDisabled = Color.Blue,
                PanelBackColorBeginEnabled = Color.Red,
                PanelBackColorEndEnabled = Color.Blue,
                PanelBackColorBeginDisabled = Color.Lime,
                PanelBackColorEndDisabled = Color.Lime,
                PanelBackColorAngle = 90f
            };
        }

        [Fact]
        public void PanelCentresItsTitleAndDisablingHidesTheScrollBars()
        {
            WelretecPanel panel = new WelretecPanel { Size = new Size(200, 100), Title = "Two\r\nlines", AutoScroll = true };
            using (Ui.UseTheme(PanelTheme()))
            using (Ui.Show(panel))
            {
                // On a 200 by 100 panel the two red title lines must centre near (100, 50), within
                // 5 pixels across and 3 pixels up or down.
                Rectangle title = Ui.Find(Ui.Paint(panel), Color.Red, 60);
                Assert.InRange(title.Left + title.Width / 2, 95, 105);
                Assert.InRange(title.Top + title.Height / 2, 47, 53);

                // Disabling turns AutoScroll off and hides both scroll bars; enabling turns it
                // back on.
                panel.Enabled = false;
                Assert.False(panel.AutoScroll);
                Assert.False(panel.HorizontalScroll.Visible || panel.VerticalScroll.Visible);
                panel.Enabled = true;
                Assert.True(panel.AutoScroll);

                // DrawDisabled fills with the lime disabled gradient and writes the title in the
                // blue disabled colour.
                Bitmap disabled = new Bitmap(200, 100);
                using (Graphics gfx = Graphics.FromImage(disabled))
                    panel.DrawDisabled(gfx);
                Assert.Equal(Color.Lime.ToArgb(), disabled.GetPixel(5, 5).ToArgb());
                Assert.False(Ui.Find(disabled, Color.Blue, 60).IsEmpty);
            }
        }

        [Fact]
        public void OptimizedPanelShowsTheGradientOrItsParent()
        {
            WelretecOptimizedPanel opaque = new WelretecOptimizedPanel { Transparent = false, Size = new Size(100, 60) };
            WelretecOptimizedPanel transparent = new WelretecOptimizedPanel { Size = new Size(100, 60) };
            using (Ui.UseTheme(PanelTheme()))
            using (Form form = Ui.Show(opaque, transparent))
            {
                form.BackColor = Color.Yellow;
                // At 90 degrees the gradient runs from red at the top to blue at the bottom. The
                // transparent panel, left at its default, shows the form's yellow.
                Bitmap gradient = Ui.Paint(opaque);
                Assert.True(gradient.GetPixel(50, 1).R > 200 && gradient.GetPixel(50, 1).B < 50);
                Assert.True(gradient.GetPixel(50, 58).B > 200 && gradient.GetPixel(50, 58).R < 50);
                Assert.Equal(Color.Yellow.ToArgb(), Ui.Paint(transparent).GetPixel(50, 30).ToArgb());
            }
        }

        [Fact]
        public void PropertyGridButtonsSwitchTheSort()
        {
            WelretecPropertyGrid grid = new WelretecPropertyGrid { SelectedObject = new WelretecTheme() };
            using (Ui.Show(grid))
            {
                PropertyGrid inner = grid.Controls.OfType<PropertyGrid>().Single();
                ToolStrip strip = grid.Controls.OfType<ObteLortrip>().Single();
                // The strip's first two items are the categorized and alphabetical buttons, in
                // that order.
                ToolStripButton categorized = (ToolStripButton)strip.Items[0];
                ToolStripButton alphabetical = (ToolStripButton)strip.Items[1];
                Assert.Equal(new Size(16, 16), categorized.Image.Size);

                // Each click sets the inner grid's sort and checks only the clicked button.
                alphabetical.PerformClick();
                Assert.Equal(PropertySort.Alphabetical, inner.PropertySort);
                Assert.True(alphabetical.Checked);
                Assert.False(categorized.Checked);

                categorized.PerformClick();
                Assert.Equal(PropertySort.Categorized, inner.PropertySort);
                Assert.True(categorized.Checked);
                Assert.False(alphabetical.Checked);
            }
        }
    }
}
