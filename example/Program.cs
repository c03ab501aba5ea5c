/*
 * Builds one demo window and runs it. A fill-docked, scrolling flow panel holds one instance of
 * each control, and a strip hosts a numeric spinner. The window also has a grid whose columns use
 * the library's cell types, a file tree rooted at the first argument or the working directory, and
 * a property grid. Everything is created and wired before Application.Run, which blocks until the
 * window closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;

namespace Elrorio.Windows.Tools.ObteLor.Example
{
    /// <summary>
    /// Opens one form that holds one of each control of the library. The property grid edits the
    /// current theme, so a changed setting repaints every control.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            // Must run before any control is created, or the controls keep the unthemed look.
            Application.EnableVisualStyles();

            Form form = new Form { Text = "ObteLor controls", ClientSize = new Size(1000, 720) };
            FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            ObteLortrip strip = new ObteLortrip();
            ObteLortripNumericUpDown stripNumericUpDown = new ObteLortripNumericUpDown();
            // Mono sizes the hosted spinner to its preferred width, 4 pixels, unless it has a minimum.
            stripNumericUpDown.NumericUpDownControl.MinimumSize = new Size(80, 0);
            // The flow panel is added to the form before the strip. WinForms lays out docked
            // controls starting from the last one added, so a docked strip claims its edge first
            // and the fill panel takes what remains.
            strip.Items.Add(stripNumericUpDown);
            form.Controls.Add(flow);
            form.Controls.Add(strip);

            flow.Controls.Add(new WelretecButton { Text = "Push", ButtonType = WelretecButton.ButtonModeType.PushButton });
            flow.Controls.Add(new WelretecCheckBox { Text = "Check box" });

            WelretecComboBox comboBox = new WelretecComboBox();
            comboBox.Items.AddRange(new object[] { "One", "Two", "Three" });
            // Set only after AddRange, because index 0 is out of range on an empty list.
            comboBox.SelectedIndex = 0;
            flow.Controls.Add(comboBox);

            WelretecListBox listBox = new WelretecListBox();
            listBox.Items.AddRange(new object[] { "Red", "Green", "Blue" });
            flow.Controls.Add(listBox);

            WelretecCheckedListBox checkedListBox = new WelretecCheckedListBox();
            // The second argument sets each item's initial check state.
            checkedListBox.Items.Add("Checked", true);
            checkedListBox.Items.Add("Unchecked", false);
            flow.Controls.Add(checkedListBox);

            flow.Controls.Add(new WelretecNumericUpDown());
            flow.Controls.Add(new WelretecTrackNumericUpDown());
            flow.Controls.Add(new WelretecButtonTrackNumericUpDown());
            flow.Controls.Add(new PxyButtonNumericUpDown());
            flow.Controls.Add(new WelretecButtonComboBox());
            flow.Controls.Add(new WelretecGroupBox { Text = "Group box" });
            // The CR-LF pair splits the status text into two lines.
            flow.Controls.Add(new WelretecTabbedGroupBox { Text = "Tabbed", ShowStatusBar = true, StatusBarText = "First status line\r\nSecond status line" });

            WelretecCheckedTabbedGroupBox checkedGroupBox = new WelretecCheckedTabbedGroupBox { Text = "Checked" };
            // Placed by absolute location, since the group box does not lay out its children.
            checkedGroupBox.Controls.Add(new WelretecCheckBox { Text = "Child", Location = new Point(12, 30) });
            flow.Controls.Add(checkedGroupBox);

            flow.Controls.Add(new WelretecPanel { Title = "Panel\r\ntitle", BorderStyle = BorderStyle.FixedSingle });
            flow.Controls.Add(new WelretecOptimizedPanel { Transparent = false });

            // Turning off the new-row placeholder leaves exactly the two rows added below.
            DataGridView grid = new DataGridView { Size = new Size(420, 120), AllowUserToAddRows = false };
            grid.Columns.Add(new NumericUpDownColumn { HeaderText = "Spin" });
            grid.Columns.Add(new DataGridViewWelretecNumericUpDown { HeaderText = "Numeric" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Text", CellTemplate = new DataGridViewWelretecTextBoxCell() });
            grid.Columns.Add(new DataGridViewButtonColumn { HeaderText = "Button", CellTemplate = new DataGridViewWelretecButtonCell() });
            // Values go to the columns in order: a decimal for the spinner column, an int, the
            // text and the button caption.
            grid.Rows.Add(1.5m, 3, "first", "Go");
            grid.Rows.Add(2m, 7, "second", "Go");
            flow.Controls.Add(grid);

            // The tree shows nothing until RefreshTree runs, and that call throws
            // DirectoryNotFoundException for a folder that does not exist.
            WelretecFileTree fileTree = new WelretecFileTree(args.Length > 0 ? args[0] : Environment.CurrentDirectory) { Size = new Size(220, 200) };
            fileTree.RefreshTree();
            flow.Controls.Add(fileTree);

            // The grid holds the theme instance itself, so assigning a new CurrentTheme.Theme
            // later would leave this grid editing the old one.
            flow.Controls.Add(new WelretecPropertyGrid { SelectedObject = CurrentTheme.Theme, Size = new Size(260, 300) });

            TextBox textBox = new TextBox { Text = "Balloon target" };
            WelretecButton balloonButton = new WelretecButton { Text = "Balloon" };
            balloonButton.Click += delegate
            {
                // A new balloon is built on every click and shown against the captured text box.
                new WelretecBalloonTip(WelretecBalloonTip.TooltipIcon.Info, "Balloon", "Shown on the text box").Show(textBox);
            };
            flow.Controls.Add(textBox);
            flow.Controls.Add(balloonButton);

            Application.Run(form);
        }
    }
}
