/*
 * Covers the theme object itself: saving and reopening it, cloning it, and how the static
 * CurrentTheme passes theme changes to the controls registered with it. Every test shares
 * CurrentTheme.Theme and WelretecVisualStyle.UserStyle, so the assembly attribute turns off
 * parallel test runs. Each test that swaps the theme puts the previous one back, either in a
 * finally block or through Ui.UseTheme. The last test checks that disposing a control releases the
 * components it made and removes its handler from the theme's PropertyChanged event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Elrorio.Windows.Tools.ObteLor.Tests
{
    public class ThemeTests
    {
        [Fact]
        public void SavedThemeOpensWithTheSameColoursFontAndSettings()
        {
            WelretecTheme theme = new WelretecTheme();
            // The settings cover a named colour, a system colour, a colour with alpha 80, a
            // pixel-unit italic font, an integer and an enum, so each kind of value must survive
            // the file.
            theme.ControlSelectionTextForeColor = Color.Crimson;
            theme.ButtonBackColorEnabled = SystemColors.HotTrack;
            theme.ControlSelectionForeColor = Color.FromArgb(80, 10, 20, 30);
            theme.Font = new Font(FontFamily.GenericSerif, 11.5f, FontStyle.Italic, GraphicsUnit.Pixel);
            theme.ControlCornerRadius = 3;
            theme.ControlSelectionStyle = SelectionRenderStyle.Rounded;
            // GetTempFileName creates an empty file that SaveTheme overwrites, and the finally
            // block removes it whatever happens.
            string path = Path.GetTempFileName();
            try
            {
                theme.SaveTheme(path);
                // OpenTheme is called on an instance but returns a new theme built from the file.
                WelretecTheme opened = theme.OpenTheme(path);

                Assert.Equal(Color.Crimson, opened.ControlSelectionTextForeColor);
                // Color equality includes the known-colour state, so HotTrack must come back as
                // the system colour and not just its RGB. A colour never set must come back Empty.
                Assert.Equal(SystemColors.HotTrack, opened.ButtonBackColorEnabled);
                Assert.Equal(Color.FromArgb(80, 10, 20, 30), opened.ControlSelectionForeColor);
                Assert.Equal(Color.Empty, opened.ControlTextBackColorEnabled);
                Assert.Equal(theme.Font.FontFamily.Name, opened.Font.FontFamily.Name);
                Assert.Equal(11.5f, opened.Font.Size);
                Assert.Equal(FontStyle.Italic, opened.Font.Style);
                Assert.Equal(GraphicsUnit.Pixel, opened.Font.Unit);
                Assert.Equal(3, opened.ControlCornerRadius);
                Assert.Equal(SelectionRenderStyle.Rounded, opened.ControlSelectionStyle);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void OpeningAMissingFileOrAnotherXmlThrows()
        {
            string path = Path.GetTempFileName();
            try
            {
                // A well-formed file with a different root element must fail with
                // InvalidOperationException.
                File.WriteAllText(path, "<NotATheme />");
                WelretecTheme theme = new WelretecTheme();
                Assert.Throws<InvalidOperationException>(() => theme.OpenTheme(path));
                // The file is deleted first, so the second open fails with FileNotFoundException.
                // File.Delete in the finally block then finds nothing, which does not throw.
                File.Delete(path);
                Assert.Throws<FileNotFoundException>(() => theme.OpenTheme(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    
        [Fact]
        public void ReplacingOrChangingTheThemeReachesRegisteredControlsUntilRemoved()
        {
            WelretecTheme original = CurrentTheme.Theme;
            WelretecButton button = new WelretecButton();
            Form form = Ui.Show(button);
            int invalidated = 0;
            button.Invalidated += delegate { invalidated++; };
            try
            {
                WelretecTheme replacement = new WelretecTheme();
                // Assigning a new current theme invalidates the registered button exactly once.
                CurrentTheme.Theme = replacement;
                Assert.Same(replacement, CurrentTheme.Theme);
                Assert.Equal(1, invalidated);

                // After the swap, changes to the old theme no longer reach the button, while
                // changes to the new one invalidate it again.
                original.ButtonTextStyle = TextRenderStyle.Outlined;
                Assert.Equal(1, invalidated);
                replacement.ButtonTextStyle = TextRenderStyle.Outlined;
                Assert.Equal(2, invalidated);

                // Once the button's handlers are removed, neither a property change nor another
                // swap invalidates it.
                CurrentTheme.RemoveThemeEvenetHandlers(button);
                replacement.ButtonTextStyle = TextRenderStyle.Standard;
                CurrentTheme.Theme = original;
                Assert.Equal(2, invalidated);
            }
            finally
            {
                // The shared original theme gets EmbossedBold as its button text style and becomes
                // current again before the form is disposed.
                original.ButtonTextStyle = TextRenderStyle.EmbossedBold;
                CurrentTheme.Theme = original;
                form.Dispose();
            }
        }
    
        [Fact]
        public void CloneIsASeparateThemeWithTheSameSettings()
        {
            WelretecTheme theme = new WelretecTheme();
            theme.Name = "Mine";
            theme.ControlBorderColorEnabled = Color.Orange;
            theme.GroupBoxBackColorAngle = 45f;
            theme.Font = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold);
            int changes = 0;
            theme.PropertyChanged += delegate { changes++; };

            // Cloning must raise no PropertyChanged on the source, and later edits to the clone,
            // including a new Font, must not show on the source.
            WelretecTheme clone = theme.Clone();

            Assert.NotSame(theme, clone);
            Assert.Equal("Mine", clone.Name);
            Assert.Equal(Color.Orange, clone.ControlBorderColorEnabled);
            Assert.Equal(45f, clone.GroupBoxBackColorAngle);
            Assert.Equal(12f, clone.Font.Size);
            Assert.Equal(FontStyle.Bold, clone.Font.Style);

            clone.ControlBorderColorEnabled = Color.Blue;
            clone.Font = new Font(FontFamily.GenericSansSerif, 7f);
            Assert.Equal(Color.Orange, theme.ControlBorderColorEnabled);
            Assert.Equal(12f, theme.Font.Size);
            Assert.Equal(0, changes);
        }
    
        /// <summary>
        /// A disposed control leaves the theme and releases the tool tips and timers it made.
        /// </summary>
        [Fact]
        public void DisposedControlsAreUnregistered()
        {
            WelretecTheme theme = new WelretecTheme();
            using (Ui.UseTheme(theme))
            {
                Control[] controls =
                {
                    new WelretecButton(), new WelretecCheckBox(), new WelretecComboBox(), new WelretecListBox(),
                    new WelretecCheckedListBox(), new WelretecNumericUpDown(), new WelretecTrackNumericUpDown(),
                    new WelretecGroupBox(), new WelretecTabbedGroupBox(), new WelretecCheckedTabbedGroupBox(),
                    new WelretecPanel(), new WelretecOptimizedPanel(), new WelretecButtonTrackNumericUpDown(),
                    new PxyButtonNumericUpDown(), new WelretecButtonComboBox()
                };
                int parts = 0, released = 0;
                // Each level of every control's type chain inside the controls' assembly is
                // searched for non-public instance fields that hold a ToolTip or a Windows Forms
                // Timer. DeclaredOnly stops a field from being counted again at a derived level,
                // and the walk ends at the first framework base class.
                foreach (Control control in controls)
                    for (Type type = control.GetType(); type.Assembly == typeof(WelretecButton).Assembly; type = type.BaseType)
                        foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (typeof(ToolTip).IsAssignableFrom(field.FieldType) || field.FieldType == typeof(Timer))
                            {
                                parts++;
                                ((Component)field.GetValue(control)).Disposed += delegate { released++; };
                            }
                foreach (Control control in controls)
                    control.Dispose();
                // The fifteen controls hold 17 such fields between them, and every one must be
                // disposed.
                Assert.Equal(17, parts);
                Assert.Equal(parts, released);

                // PropertyChanged is read through the field behind the event so that the theme's
                // remaining handlers can be listed. None may target a disposed control, and a null
                // field means no handlers remain.
                PropertyChangedEventHandler handlers = (PropertyChangedEventHandler)Ui.Field(theme, "PropertyChanged");
                if (handlers != null)
                    foreach (Delegate handler in handlers.GetInvocationList())
                        Assert.DoesNotContain(handler.Target, controls);
            }
        }
    }
}
