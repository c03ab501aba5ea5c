/*
 * Drives the numeric spinners by calling their protected mouse, key and focus handlers through
 * Ui.Call, then reads Value, Text or the painted bar. The track variants run under a theme that
 * paints the bar in flat red and blue, so the place where the colours meet marks the value. The
 * repeat test pumps messages with Ui.PumpUntil, because the spinner's _timer is a Windows Forms
 * timer whose ticks arrive as messages.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;
using Xunit;

namespace Elrorio.Windows.Tools.ObteLor.Tests
{
    public class SpinnerTests
    {
        [Fact]
        public void ButtonPressesStepByIncrementWithinTheRange()
        {
            WelretecNumericUpDown spinner = new WelretecNumericUpDown { Minimum = 0, Maximum = 10, Increment = 4, Value = 5 };
            using (Ui.Show(spinner))
            {
                // Both points are 9 pixels in from the right edge. y 2 falls in the upper,
                // increasing half, and Height / 2 + 1 falls just inside the lower, decreasing
                // half.
                Point up = new Point(spinner.Width - 9, 2);
                Point down = new Point(spinner.Width - 9, spinner.Height / 2 + 1);
                Ui.Call(spinner, "OnMouseDown", Ui.Mouse(MouseButtons.Left, up.X, up.Y));
                Ui.Call(spinner, "OnMouseUp", Ui.Mouse(MouseButtons.Left, up.X, up.Y));
                // Each press and release steps by Increment and clamps to the range: 5 + 4 = 9,
                // then 9 + 4 = 13 is held at Maximum 10.
                Assert.Equal(9m, spinner.Value);
                Ui.Call(spinner, "OnMouseDown", Ui.Mouse(MouseButtons.Left, up.X, up.Y));
                Ui.Call(spinner, "OnMouseUp", Ui.Mouse(MouseButtons.Left, up.X, up.Y));
                Assert.Equal(10m, spinner.Value);
                for (int i = 0; i < 3; i++)
                {
                    Ui.Call(spinner, "OnMouseDown", Ui.Mouse(MouseButtons.Left, down.X, down.Y));
                    Ui.Call(spinner, "OnMouseUp", Ui.Mouse(MouseButtons.Left, down.X, down.Y));
                }
                // Stepping down from 10 gives 6, then 2, then -2, which is held at Minimum 0.
                Assert.Equal(0m, spinner.Value);
            }
        }

        [Fact]
        public void HoldingAButtonRepeats()
        {
            WelretecNumericUpDown spinner = new WelretecNumericUpDown { Maximum = 1000 };
            using (Ui.Show(spinner))
            {
                Point up = new Point(spinner.Width - 9, 2);
                Ui.Call(spinner, "OnMouseDown", Ui.Mouse(MouseButtons.Left, up.X, up.Y));
                // With the button held and no mouse up, the value must keep rising by itself to at
                // least 10 within five seconds.
                Assert.True(Ui.PumpUntil(() => spinner.Value >= 10, 5000));
                Ui.Call(spinner, "OnMouseUp", Ui.Mouse(MouseButtons.Left, up.X, up.Y));
                decimal released = spinner.Value;
                // A condition that never holds makes this a plain 600 millisecond wait. No step
                // may arrive after the release.
                Ui.PumpUntil(() => false, 600);
                Assert.Equal(released, spinner.Value);

                // Disposing while a button is still held must stop the repeat timer.
                Ui.Call(spinner, "OnMouseDown", Ui.Mouse(MouseButtons.Left, up.X, up.Y));
                spinner.Dispose();
                Assert.False(((Timer)Ui.Field(spinner, "_timer")).Enabled);
            }
        }

        [Fact]
        public void EnteringSelectsTheTextAndLeavingItEmptySetsMinimum()
        {
            WelretecNumericUpDown spinner = new WelretecNumericUpDown { Minimum = 3, Maximum = 10, Value = 7 };
            using (Ui.Show(spinner))
            {
                TextBox text = spinner.Controls.OfType<TextBox>().Single();
                Ui.Call(spinner, "OnEnter", System.EventArgs.Empty);
                Assert.Equal(1, text.SelectionLength);
                text.Select(0, 0);
                KeyEventArgs enter = new KeyEventArgs(Keys.Return);
                // Return is swallowed through SuppressKeyPress, and it selects the text again
                // after the selection was cleared.
                Ui.Call(spinner, "OnKeyDown", enter);
                Assert.True(enter.SuppressKeyPress);
                Assert.Equal(1, text.SelectionLength);

                // Leaving with an empty box sets Value to Minimum and writes it back as the text.
                text.Text = "";
                Ui.Call(spinner, "OnLeave", System.EventArgs.Empty);
                Assert.Equal(3m, spinner.Value);
                Assert.Equal("3", spinner.Text);
            }
        }

        /// <summary>
        /// Both ends of each bar gradient share one colour, so each side of the enabled bar reads
        /// as one flat colour.
        /// </summary>
        private static WelretecTheme BarTheme()
        {
            return new WelretecTheme
            {
                TrackBarBarForeColorStartEnabled = Color.Red,
                TrackBarBarForeColorEndEnabled = Color.Red,
                TrackBarBarBackColorStartEnabled = Color.Blue,
                TrackBarBarBackColorEndEnabled = Color.Blue
            };
        }

        [Fact]
        public void TrackSpinnerBarFollowsAndSetsTheValue()
        {
            WelretecTrackNumericUpDown track = new WelretecTrackNumericUpDown();
            using (Ui.UseTheme(BarTheme()))
            using (Ui.Show(track))
            {
                WelretecOptimizedPanel bar = track.Controls.OfType<WelretecOptimizedPanel>().Single();
                int changes = 0;
                track.ValueChanged += delegate { changes++; };

                // Under the default range a press at the middle gives 50. Dragging to a quarter
                // gives 25, and dragging 30 pixels past the right edge is held at 100.
                Ui.Call(bar, "OnMouseDown", Ui.Mouse(MouseButtons.Left, bar.Width / 2, 4));
                Assert.Equal(50m, track.Value);
                Ui.Call(bar, "OnMouseMove", Ui.Mouse(MouseButtons.Left, bar.Width / 4, 4));
                Assert.Equal(25m, track.Value);
                Ui.Call(bar, "OnMouseMove", Ui.Mouse(MouseButtons.Left, bar.Width + 30, 4));
                Assert.Equal(100m, track.Value);
                Assert.Equal(2, changes);

                track.Value = 25;
                Bitmap bitmap = Ui.Paint(bar);
                // At 25 the colours meet a quarter of the way along: red 3 pixels to the left of
                // that point, blue 3 pixels to the right.
                Assert.True(Ui.Near(bitmap.GetPixel(bar.Width / 4 - 3, 5), Color.Red, 10));
                Assert.True(Ui.Near(bitmap.GetPixel(bar.Width / 4 + 3, 5), Color.Blue, 10));

                // The bar spans 0 to Maximum; a point left of Minimum gives Minimum.
                track.Maximum = 50;
                track.Minimum = 5;
                // Four fiftieths of the width maps to 4 on the 0 to 50 scale, which is one below
                // Minimum.
                Ui.Call(bar, "OnMouseDown", Ui.Mouse(MouseButtons.Left, bar.Width * 4 / 50, 4));
                Assert.Equal(5m, track.Value);
            }
        }

        [Fact]
        public void ButtonTrackSpinnerBarSetsTheValueAndItsButtonRaisesButtonClick()
        {
            WelretecButtonTrackNumericUpDown track = new WelretecButtonTrackNumericUpDown();
            using (Ui.UseTheme(BarTheme()))
            using (Ui.Show(track))
            {
                WelretecOptimizedPanel bar = track.Controls.OfType<WelretecOptimizedPanel>().Single();
                WelretecButton button = track.Controls.OfType<WelretecButton>().Single();
                int changes = 0, clicks = 0;
                track.ValueChanged += delegate { changes++; };
                track.ButtonClick += delegate { clicks++; };

                Ui.Call(bar, "OnMouseDown", Ui.Mouse(MouseButtons.Left, bar.Width / 2, 4));
                Assert.Equal(50m, track.Value);
                Assert.True(changes >= 1);
                // Calling only OnMouseUp on the embedded button raises ButtonClick once on the
                // whole control.
                Ui.Call(button, "OnMouseUp", Ui.Mouse(MouseButtons.Left, 3, 3));
                Assert.Equal(1, clicks);

                track.Value = 25;
                Bitmap bitmap = Ui.Paint(bar);
                // Here the colours sit the other way round from the plain track spinner: blue left
                // of the quarter point, not blue to its right.
                Assert.True(Ui.Near(bitmap.GetPixel(bar.Width / 4 - 3, 5), Color.Blue, 10));
                Assert.False(Ui.Near(bitmap.GetPixel(bar.Width / 4 + 3, 5), Color.Blue, 10));

                // The bar spans 0 to Maximum; a point left of Minimum gives Minimum.
                track.Minimum = 10;
                // Nine hundredths of the width maps to 9 on the 0 to 100 scale, under Minimum 10.
                Ui.Call(bar, "OnMouseDown", Ui.Mouse(MouseButtons.Left, bar.Width * 9 / 100, 4));
                Assert.Equal(10m, track.Value);
            }
        }

        [Fact]
        public void ButtonSpinnerRaisesButtonClickAndLaysOutButtonWidth()
        {
            PxyButtonNumericUpDown spinner = new PxyButtonNumericUpDown();
            using (Ui.Show(spinner))
            {
                int clicks = 0;
                spinner.ButtonClick += delegate { clicks++; };
                WelretecButton button = spinner.Controls.OfType<WelretecButton>().Single();
                WelretecNumericUpDown box = spinner.Controls.OfType<WelretecNumericUpDown>().Single();
                button.PerformClick();
                Assert.Equal(1, clicks);

                // The box width is the spinner width less ButtonWidth plus 2, and the button's
                // left edge is at that width less 1. A 120-pixel spinner gives a 92-pixel box and
                // a button at 91.
                spinner.ButtonWidth = 30;
                Assert.Equal(spinner.Width - 30 + 2, box.Width);
                Assert.Equal(box.Width - 1, button.Left);
            }
        }
    }
}
