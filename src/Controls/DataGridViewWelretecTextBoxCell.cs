/*
 * A grid text cell that paints its selected state in the current theme's selection colours and
 * style, leaving unselected cells to the standard painting. When selected, the base class draws
 * everything except the text, and then the text is drawn over it, vertically centred. The cell
 * also carries an Enabled flag that Clone copies.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    public class DataGridViewWelretecTextBoxCell : DataGridViewTextBoxCell
    {
        #region Variables
        private WelretecTheme _theme = CurrentTheme.Theme;
        /// <summary>
        /// Cells start enabled; Clone carries this over to copies.
        /// </summary>
        private bool _enabled = true;
        #endregion

        #region Constructor

        public DataGridViewWelretecTextBoxCell()
        {
        }

        #endregion

        #region Properties
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        #endregion

        #region Overrides
        public override object Clone()
        {
            // The base copy does not know about _enabled, so it is set by hand below.
            DataGridViewWelretecTextBoxCell cell = (DataGridViewWelretecTextBoxCell)base.Clone();

            // Add our values.
            cell.Enabled = _enabled;

            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The grid passes the formatted value of the row being painted, which for a shared row
            // is not this cell's RowIndex. Throws here unless it is a string or null.
            string str = (string)formattedValue;

            // Integer maths centres the text vertically: a 22-pixel cell with 13.2-pixel text
            // gives 11 - (14 / 2) = 4 pixels from the top.
            float stringy = (cellBounds.Height / 2) - ((int)Math.Ceiling(graphics.MeasureString(str, this.DataGridView.Font).Height) / 2);
            
            if ((elementState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                // A null value and formattedValue let the base draw the background, borders and
                // selection highlight with no text, so the themed text below is not drawn twice.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, null, null, errorText, cellStyle,  advancedBorderStyle, paintParts);

                CurrentTheme.Theme.DrawStyledText(graphics, this.DataGridView.Font, str, cellBounds.X, cellBounds.Y + stringy, CurrentTheme.Theme.ControlSelectionTextStyle,CurrentTheme.Theme.ControlSelectionTextForeColor, CurrentTheme.Theme.ControlSelectionTextBackColor);
            }
            else
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }

        }
        #endregion
    }
}
