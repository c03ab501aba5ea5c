using System;
using System.Windows.Forms;
using System.Drawing;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    /// <summary>
    /// Button cell that paints its own label, so the colors can follow the theme and an Enabled
    /// flag.
    /// </summary>
    public class DataGridViewWelretecButtonCell : DataGridViewButtonCell
    {
        /// <summary>
        /// Only affects the label colors chosen in Paint; clicks are not blocked here.
        /// </summary>
        private bool _enabled = true;
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public DataGridViewWelretecButtonCell() : base() { }


        public override object Clone()
        {
            DataGridViewWelretecButtonCell cell = (DataGridViewWelretecButtonCell)base.Clone();
            // Copies the flag explicitly so a cloned cell keeps the same Enabled state.
            cell.Enabled = _enabled;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            string text = (string)formattedValue;
            // Centres the label horizontally with a ceiling-rounded width; e.g. cell width 100 and
            // text width 41.3 give 50 - 21 = 29.
            float x = (cellBounds.Width/2) - (int)(Math.Ceiling(graphics.MeasureString(text, this.DataGridView.Font).Width)/ 2);
            float y = (cellBounds.Height/2) - (int)(Math.Ceiling(graphics.MeasureString(text, this.DataGridView.Font).Height) / 2);
            // Passing null value and formatted value makes the base draw the button face without
            // its own text, leaving the label to the theme call below.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, null, null, errorText, cellStyle, advancedBorderStyle, paintParts);
            CurrentTheme.Theme.DrawStyledText(graphics, DataGridView.Font, text, cellBounds.X + x,
                cellBounds.Y + y, CurrentTheme.Theme.ButtonTextStyle,
                Enabled ? CurrentTheme.Theme.ButtonTextForeColorEnabled : CurrentTheme.Theme.ButtonTextForeColorDisabled,
                Enabled ? CurrentTheme.Theme.ButtonTextBackColorEnabled : CurrentTheme.Theme.ButtonTextBackColorDisabled);
        }

    }
}
