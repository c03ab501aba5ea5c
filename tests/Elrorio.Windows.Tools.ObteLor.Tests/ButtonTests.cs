/*
 * Tests WelretecButton in three ways: click toggling by button type, a toolbar button's frameless
 * look at rest, and tool-tip text and title reaching the ToolTip. A click is simulated by calling
 * the protected OnMouseDown and then OnMouseUp at the same point inside the button. Private
 * members are reached by name through the Ui helpers.
 */
using System.Drawing;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls;
using Xunit;

namespace Elrorio.Windows.Tools.ObteLor.Tests
{
    public class ButtonTests
    {
        private static void Click(WelretecButton button)
        {
            Ui.Call(button, "OnMouseDown", Ui.Mouse(MouseButtons.Left, 5, 5));
            Ui.Call(button, "OnMouseUp", Ui.Mouse(MouseButtons.Left, 5, 5));
        }

        [Fact]
        public void PushButtonTogglesAndRadioButtonStaysChecked()
        {
            WelretecButton push = new WelretecButton { ButtonType = WelretecButton.ButtonModeType.PushButton };
            WelretecButton radio = new WelretecButton { ButtonType = WelretecButton.ButtonModeType.RadioButton };
            using (Ui.Show(push, radio))
            {
                int changes = 0;
                push.CheckChanged += delegate { changes++; };
                Click(push);
                Assert.True(push.Checked);
                Click(push);
                Assert.False(push.Checked);
                // Each toggle raises CheckChanged once, so two clicks give two changes.
                Assert.Equal(2, changes);

                // Setting Checked directly does not stop the next click from toggling it off.
                push.Checked = true;
                Click(push);
                Assert.False(push.Checked);

                Click(radio);
                // A second click on a radio button leaves it checked instead of toggling.
                Click(radio);
                Assert.True(radio.Checked);
            }
        }

        [Fact]
        public void ToolbarButtonHasNoFrameAtRest()
        {
            WelretecButton plain = new WelretecButton { Text = "" };
            WelretecButton toolbar = new WelretecButton { Text = "", ButtonType = WelretecButton.ButtonModeType.ToolbarButton };
            using (Form form = Ui.Show(plain, toolbar))
            {
                // A lime background shows which pixels the button leaves unpainted.
                form.BackColor = Color.Lime;
                Bitmap plainPaint = Ui.Paint(plain);
                Bitmap toolbarPaint = Ui.Paint(toolbar);
                Rectangle all = new Rectangle(Point.Empty, toolbar.Size);
                // Every pixel of the toolbar button is lime, so it draws nothing at rest, while
                // the plain button covers more than half its area.
                Assert.Equal(all.Width * all.Height, Ui.Count(toolbarPaint, all, Color.Lime, 0));
                Assert.True(Ui.Count(plainPaint, all, Color.Lime, 0) < all.Width * all.Height / 2);
            }
        }

        [Fact]
        public void ToolTipTextAndTitleReachTheToolTip()
        {
            WelretecButton button = new WelretecButton { ToolTipText = "Saves the file", ToolTipTitle = "Save" };
            // The check box sets its title through ToolTipCaption and the button through
            // ToolTipTitle, but both must land in the ToolTip's ToolTipTitle.
            WelretecCheckBox checkBox = new WelretecCheckBox { ToolTipText = "Keeps a copy", ToolTipCaption = "Backup" };
            // Reads the private field by name, so renaming it breaks this test.
            ToolTip buttonTip = (ToolTip)Ui.Field(button, "_toolTip");
            ToolTip checkBoxTip = (ToolTip)Ui.Field(checkBox, "_toolTip");
            Assert.Equal("Saves the file", buttonTip.GetToolTip(button));
            Assert.Equal("Save", buttonTip.ToolTipTitle);
            Assert.Equal("Keeps a copy", checkBoxTip.GetToolTip(checkBox));
            Assert.Equal("Backup", checkBoxTip.ToolTipTitle);
        }
    }
}
