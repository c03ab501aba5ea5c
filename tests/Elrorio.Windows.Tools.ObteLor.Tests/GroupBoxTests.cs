/*
 * Tests the themed group boxes: header text placement by alignment and position, cutting a tabbed
 * caption to fit, the status bar's fade and line rotation, and a checked tab that enables its
 * children. Text is painted in theme colours, and the tests measure the rectangle Ui.Find returns
 * for red in the painted bitmap. Timer and mouse handlers are called directly through Ui.Call, so
 * the steps do not depend on real timers or input.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;
using Xunit;

namespace Elrorio.Windows.Tools.ObteLor.Tests
{
    public class GroupBoxTests
    {
        /// <summary>
        /// Header and body text are red and status text is blue, all in Standard style, so the
        /// kinds can be told apart by colour.
        /// </summary>
        private static WelretecTheme HeaderTheme(AlignmentType alignment, PositionType position)
        {
            return new WelretecTheme
            {
                GroupBoxHeaderTextStyle = TextRenderStyle.Standard,
                GroupBoxHeaderTextForeColorEnabled = Color.Red,
                GroupBoxHeaderTextAlignment = alignment,
                GroupBoxHeaderPosition = position,
                GroupBoxTextStyle = TextRenderStyle.Standard,
                GroupBoxTextForeColorEnabled = Color.Red,
                GroupBoxStatusTextStyle = TextRenderStyle.Standard,
                GroupBoxStatusTextForeColor = Color.Blue
            };
        }

        private static Rectangle HeaderText(AlignmentType alignment, PositionType position)
        {
            // A fresh 200 by 80 box is made for each call, so layouts from different themes don't
            // mix; the rectangle is in box coordinates.
            WelretecGroupBox box = new WelretecGroupBox { Text = "Header", Size = new Size(200, 80) };
            using (Ui.UseTheme(HeaderTheme(alignment, position)))
            using (Ui.Show(box))
                return Ui.Find(Ui.Paint(box), Color.Red, 60);
        }

        [Fact]
        public void GroupBoxHeaderTextFollowsAlignmentAndPosition()
        {
            Rectangle left = HeaderText(AlignmentType.Left, PositionType.Top);
            Rectangle center = HeaderText(AlignmentType.Center, PositionType.Top);
            Rectangle right = HeaderText(AlignmentType.Right, PositionType.Top);
            Rectangle bottom = HeaderText(AlignmentType.Left, PositionType.Bottom);

            // Expected ranges for the 200 by 80 box: left text starts 8 to 11 pixels in, and
            // centred text has its midpoint between 93 and 99. Right text ends between 185 and
            // 190. Top text starts within the first 15 rows, and bottom text between rows 56 and
            // 72.
            Assert.InRange(left.Left, 8, 11);
            Assert.InRange(center.Left + center.Width / 2, 100 - 4 - 3, 100 - 4 + 3);
            Assert.InRange(right.Right, 200 - 8 - 3 - 4, 200 - 8 - 3 + 1);
            Assert.InRange(left.Top, 0, 15);
            Assert.InRange(bottom.Top, 80 - 24, 80 - 8);
        }

        [Fact]
        public void TabbedCaptionIsCutToFitWithAnEllipsis()
        {
            const string caption = "A caption far too long for the tab of this box";
            WelretecTabbedGroupBox box = new WelretecTabbedGroupBox();
            using (Ui.UseTheme(HeaderTheme(AlignmentType.Left, PositionType.Top)))
            using (Ui.Show(box))
            {
                // A caption that fits is stored exactly as given.
                box.Text = "Short";
                Assert.Equal("Short", box.Text);
                box.Text = caption;
                // Text keeps the whole caption; the tab shows it cut to fit.
                Assert.Equal(caption, box.Text);
                Rectangle cut = Ui.Find(Ui.Paint(box), Color.Red, 60);
                // The cut caption must end past the box's middle yet at least 12 pixels short of
                // its right edge.
                Assert.InRange(cut.Right, box.Width / 2, box.Width - 12);
                // After the box is widened to 600 and given a fresh font of the same family and
                // size, Text still holds the whole caption. The drawn text must now reach more
                // than 100 pixels further right, so the cut is worked out again for the new width.
                box.Width = 600;
                box.Font = new Font(box.Font.FontFamily, box.Font.Size);
                Assert.Equal(caption, box.Text);
                Assert.True(Ui.Find(Ui.Paint(box), Color.Red, 60).Right > cut.Right + 100);
            }
        }

        [Fact]
        public void StatusBarLinesFadeInAndOutOneAfterAnother()
        {
            WelretecTabbedGroupBox box = new WelretecTabbedGroupBox { ShowStatusBar = true, Size = new Size(200, 100) };
            using (Ui.UseTheme(HeaderTheme(AlignmentType.Left, PositionType.Top)))
            using (Ui.Show(box))
            {
                // There are two lines separated by CRLF, and the private line index shows which
                // one is current.
                box.StatusBarText = "first\r\nsecond";
                Func<int> line = () => (int)Ui.Field(box, "_statusBarLineIndex");
                Action fade = () => Ui.Call(box, "statusBarFaderTimer_Tick", box, EventArgs.Empty);
                Action wait = () => Ui.Call(box, "statusBarTimer_Tick", box, EventArgs.Empty);
                // The status bar is taken as the bottom 24 pixels of the box.
                Rectangle statusBar = new Rectangle(0, box.Height - 24, box.Width, 24);

                // No blue shows before any fader tick; 51 ticks bring the first line in.
                Assert.Equal(0, Ui.Count(Ui.Paint(box), statusBar, Color.Blue, 60));
                for (int i = 0; i < 51; i++)
                    fade();
                Assert.True(Ui.Count(Ui.Paint(box), statusBar, Color.Blue, 60) > 5);
                // One status timer tick starts the fade-out. After 50 fader ticks the first line
                // is still current, and the 51st switches to the second, so each fade takes 51
                // ticks.
                wait();
                for (int i = 0; i < 50; i++)
                    fade();
                Assert.Equal(0, line());
                fade();
                Assert.Equal(1, line());
                wait();
                for (int i = 0; i < 51; i++)
                    fade();
                wait();
                for (int i = 0; i < 50; i++)
                    fade();
                Assert.Equal(1, line());
                // With two lines the index wraps from 1 back to 0.
                fade();
                Assert.Equal(0, line());
            }
        }

        [Fact]
        public void CheckingTheTabEnablesTheChildren()
        {
            WelretecCheckedTabbedGroupBox box = new WelretecCheckedTabbedGroupBox { Text = "Options" };
            CheckBox child = new CheckBox();
            box.Controls.Add(child);
            using (Ui.Show(box))
            {
                int changes = 0;
                box.CheckedChanged += delegate { changes++; };
                // A press and release at (30, 10) lands on the tab's check. The first click leaves
                // the box unchecked, disables the child and raises CheckedChanged once.
                MouseEventArgs onCheck = Ui.Mouse(MouseButtons.Left, 30, 10);
                Ui.Call(box, "OnMouseDown", onCheck);
                Ui.Call(box, "OnMouseUp", onCheck);
                Assert.False(box.Checked);
                Assert.False(child.Enabled);
                Assert.Equal(1, changes);

                // A control added while the box is unchecked is disabled on arrival too.
                Button later = new Button();
                box.Controls.Add(later);
                Assert.False(later.Enabled);

                // A release at (150, 50), off the check, changes nothing. A release alone on the
                // check point, with no fresh press, checks the box again and enables both
                // children.
                Ui.Call(box, "OnMouseUp", Ui.Mouse(MouseButtons.Left, 150, 50));
                Assert.False(box.Checked);
                Ui.Call(box, "OnMouseUp", onCheck);
                Assert.True(box.Checked);
                Assert.True(child.Enabled && later.Enabled);
            }
        }
    }
}
