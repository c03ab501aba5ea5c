/*
 * Checks how ObteLortrip paints and how its hosted spinner item behaves on a shown form. The first
 * test compares a straight strip that keeps its drop shadow with a default-style strip whose
 * shadow is off, by height and by sampled pixels. The second sets spinner settings on the item and
 * reads them back from the WelretecNumericUpDown it hosts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls;
using Xunit;

namespace Elrorio.Windows.Tools.ObteLor.Tests
{
    public class ToolStripTests
    {
        [Fact]
        public void StripPaintsItsStyleAndDropShadow()
        {
            ObteLortrip straight = new ObteLortrip { Style = ObteLortrip.ToolStripStyle.Straight, BackColor = Color.Gray };
            ObteLortrip flat = new ObteLortrip { DrawDropShadow = false, ToolstripColor = Color.Red, BackColor = Color.Gray };
            straight.Items.Add(new ToolStripButton("A"));
            flat.Items.Add(new ToolStripButton("B"));
            using (Ui.Show(straight, flat))
            {
                // With one button each, the shadowed straight strip stands 35 pixels high and the
                // unshadowed one 25.
                Assert.Equal(35, straight.Height);
                Assert.Equal(25, flat.Height);

                Bitmap shadowed = Ui.Paint(straight);
                int x = straight.Width - 5;
                // Near the right end, the straight strip's top row is white and row 28 is clearly
                // darker than its gray back colour.
                Assert.Equal(Color.White.ToArgb(), shadowed.GetPixel(x, 0).ToArgb());
                Color shadowTop = shadowed.GetPixel(x, 28);
                Assert.True(shadowTop.R < Color.Gray.R - 10);

                Bitmap plain = Ui.Paint(flat);
                // Without a shadow, the bottom row near the right edge carries ToolstripColor
                // exactly.
                Assert.Equal(Color.Red.ToArgb(), plain.GetPixel(flat.Width - 5, flat.Height - 1).ToArgb());
            }
        }

        [Fact]
        public void HostedSpinnerForwardsItsSettingsAndValueChanged()
        {
            ObteLortrip strip = new ObteLortrip();
            ObteLortripNumericUpDown item = new ObteLortripNumericUpDown();
            strip.Items.Add(item);
            using (Ui.Show(strip))
            {
                object sender = null;
                item.ValueChanged += delegate(object s, EventArgs e) { sender = s; };
                item.Maximum = 50;
                item.Minimum = 5;
                item.Increment = 2.5m;
                item.DecimalPlaces = 1;
                item.Value = 20;

                // Every setting made on the item must be copied to the spinner it hosts.
                WelretecNumericUpDown spinner = item.NumericUpDownControl;
                Assert.Equal(50m, spinner.Maximum);
                Assert.Equal(5m, spinner.Minimum);
                Assert.Equal(2.5m, spinner.Increment);
                Assert.Equal(1, spinner.DecimalPlaces);
                Assert.Equal(20m, spinner.Value);
                // ValueChanged reaches the item's handlers with the item as sender, not the inner
                // spinner.
                Assert.Same(item, sender);
            }
        }
    }
}
