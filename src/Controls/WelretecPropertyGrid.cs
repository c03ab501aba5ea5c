/*
 * Wraps a PropertyGrid under a toolstrip whose two buttons switch the grid between categorized and
 * alphabetical sorting, and exposes the shown object and the strip's visibility.
 */
using System;
using System.Windows.Forms;

using Elrorio.Windows.Tools.ObteLor;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    public partial class WelretecPropertyGrid : UserControl
    {
        public WelretecPropertyGrid()
        {
            InitializeComponent();
        }

        private void tsb_Categorized_Click(object sender, EventArgs e)
        {
            pgGrid.PropertySort = PropertySort.Categorized;
            // Both flags are set so only the active sort's button shows checked.
            butCategorized.Checked = true;
            butAlphabetical.Checked = false;
        }

        private void tsb_Alphabetical_Click(object sender, EventArgs e)
        {
            pgGrid.PropertySort = PropertySort.Alphabetical;
            butAlphabetical.Checked = true;
            butCategorized.Checked = false;
        }


        public object SelectedObject
        {
            // Write-only; the object goes straight to the inner grid.
            set { pgGrid.SelectedObject = value; }
        }

        public Boolean ShowToolBar
        {
            get { return tsOptions.Visible; }
            set { tsOptions.Visible = value; Invalidate(); }
        }
    }
}
