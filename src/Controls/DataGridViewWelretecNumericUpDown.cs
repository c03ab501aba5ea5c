using System.Windows.Forms;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    /// <summary>
    /// Represents a column in a WelretecDataGridView that draws and works like a numeric up/down control.
    /// </summary>
    public class DataGridViewWelretecNumericUpDown : DataGridViewColumn
    {
        /// <summary>
        /// Creates an instance of the DataGridViewWelretecNumericUpDown.
        /// </summary>
        public DataGridViewWelretecNumericUpDown()
        {
            // Every cell of this column is cloned from this template.
            CellTemplate = new DataGridViewWelretecNumericUpDownCell();
        }
    }
}
