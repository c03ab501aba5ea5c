/*
 * Implements a DataGridView cell that draws itself like a numeric up/down control: a white
 * background, a themed border, the formatted value as text, and two stacked gradient buttons with
 * arrows. Paint computes the button rectangles from the cell size and shifts them to the cell's
 * location, then hands them to DrawButton and DrawTriangle. The Enabled flag is read throughout
 * painting to switch the border, text, button and arrow colors between enabled and disabled sets.
 * The two button states only pick each button's gradient.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    public class DataGridViewWelretecNumericUpDownCell : DataGridViewCell
    {
        /// <summary>
        /// The setter triggers no repaint, so a change shows only when the cell is next painted.
        /// </summary>
        private bool _enabled = true;
        private PushButtonState _topState = PushButtonState.Normal;
        private PushButtonState _bottomState = PushButtonState.Normal;

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public override Type FormattedValueType
        {
            get
            {
                // Claim that the formatted value is an int.
                return typeof(int);
            }
        }

        public DataGridViewWelretecNumericUpDownCell()
            : base()
        {
            
        }


        /// <summary>
        /// base.Clone creates the copy, and only Enabled is set on it here, so the copy paints in
        /// the same enabled or disabled colors.
        /// </summary>
        public override object Clone()
        {
            DataGridViewWelretecNumericUpDownCell result = (DataGridViewWelretecNumericUpDownCell)base.Clone();
            result.Enabled = this._enabled;
            return result;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {

            // Everything is painted inside this cell's own bounds in the grid.
            graphics.FillRectangle(Brushes.White, cellBounds);

            Rectangle upbuttonRect = GetButtonRectangle(true, cellBounds.Size);
            Rectangle downbuttonRect = GetButtonRectangle(false, cellBounds.Size);
            // GetButtonRectangle returns coordinates relative to the cell, so both rectangles are
            // moved by the cell's grid location before drawing.
            upbuttonRect.Offset(cellBounds.Location);
            downbuttonRect.Offset(cellBounds.Location);
            // For a cell at (0,0) sized 40x22 the border spans (0,0,39,20).
            Rectangle r = new Rectangle(cellBounds.X, cellBounds.Y, cellBounds.Size.Width - 1, cellBounds.Size.Height - 2);

            // This pen is also passed to DrawButton to outline both buttons, so it is disposed
            // only at the end of Paint.
            Pen border = new Pen((Enabled) ? CurrentTheme.Theme.ControlBorderColorEnabled : CurrentTheme.Theme.ControlBorderColorDisabled);
            border.DashStyle = CurrentTheme.Theme.ControlBorderStyle;
            border.Width = CurrentTheme.Theme.ControlBorderWidth;

            graphics.DrawRectangle(border, r);
            // The value is written left of the buttons, in the theme's text style.
            Rectangle textRect = new Rectangle(cellBounds.X + 2, cellBounds.Y, cellBounds.Width - 19, cellBounds.Height);
            // For a 40-pixel-wide cell the text rectangle starts at x 2 and is 21 wide, ending at
            // x 23, where the 16-pixel buttons begin.
            CurrentTheme.Theme.DrawStyledText(graphics, DataGridView.Font, Convert.ToString(formattedValue), StringAlignment.Near, textRect,
                CurrentTheme.Theme.ControlTextStyle,
                (Enabled) ? CurrentTheme.Theme.ControlTextForeColorEnabled : CurrentTheme.Theme.ControlTextForeColorDisabled,
                (Enabled) ? CurrentTheme.Theme.ControlTextBackColorEnabled : CurrentTheme.Theme.ControlTextBackColorDisabled);

            DrawButton(graphics, upbuttonRect, _topState, border);
            DrawButton(graphics, downbuttonRect, _bottomState, border);

            // The arrow rectangles are shrunk inside the button faces. Relative to a 40x22 cell,
            // the up rect (23,0,16,10) becomes (27,2,8,6) and the down rect (23,10,16,10) becomes
            // (28,13,7,5).
            upbuttonRect.Width -= 4;
            upbuttonRect.X += 2;
            upbuttonRect.Inflate(-2, -2);

            downbuttonRect.Width -= 3;
            downbuttonRect.Height += 1;
            downbuttonRect.X += 2;
            downbuttonRect.Inflate(-3, -3);

            DrawTriangle(graphics, upbuttonRect, true);
            DrawTriangle(graphics, downbuttonRect, false);
            border.Dispose();
        }

        private Rectangle GetButtonRectangle(bool top, Size size)
        {
            int height = size.Height / 2 - 1;
            // Each button is 16 pixels wide, with its right edge one pixel inside the cell, and
            // half the height less one. For a 40x22 cell, the height is 10, the up button is
            // (23,0,16,10) and the down button is (23,10,16,10), relative to the cell.
            return (top) ? new Rectangle(size.Width - 17, 0, 16, height) : new Rectangle(size.Width - 17, height, 16, height);
        }

        private void DrawButton(Graphics gfx, Rectangle rect, PushButtonState state, Pen border)
        {
            LinearGradientBrush lgb;
            // Enabled buttons get a vertical gradient from white to a color chosen by state: Hot
            // and Pressed use the professional pressed colors, and any other state uses the
            // scroll-bar color. Disabled buttons get a flat Control fill whatever their state.
            if (Enabled)
            {
                switch (state)
                {
                    case PushButtonState.Hot:
                        {
                            lgb = new LinearGradientBrush(rect, Color.White, ProfessionalColors.ButtonPressedGradientEnd, 90);
                            break;
                        }
                    case PushButtonState.Pressed:
                        {
                            lgb = new LinearGradientBrush(rect, System.Drawing.Color.White, ProfessionalColors.ButtonPressedHighlightBorder, 90);
                            break;
                        }
                    default:
                        {
                            lgb = new LinearGradientBrush(rect, Color.White, SystemColors.ScrollBar, 90);
                            break;
                        }
                }
            }
            else
            {
                lgb = new LinearGradientBrush(rect, SystemColors.Control, SystemColors.Control, 90);
            }
            gfx.FillRectangle(lgb, rect);
            gfx.DrawRectangle(border, rect);
            // Rectangle is a struct, so shrinking it by one pixel for the inner white outline
            // leaves the caller's rectangle unchanged.
            rect.Inflate(-1, -1);
            gfx.DrawRectangle(Pens.White, rect);
            lgb.Dispose();
        }


        private void DrawTriangle(Graphics gfx, System.Drawing.Rectangle rect, bool top)
        {
            // Both point sets are built and top picks which is filled. For the rect (27,2,8,6) the
            // up arrow is (31,2),(27,8),(35,8), and the down arrow is the same shape flipped.
            Point[] topArrow = new Point[3];
            topArrow[0] = new Point(rect.Left + rect.Width / 2, rect.Top);
            topArrow[1] = new Point(rect.Left, rect.Bottom);
            topArrow[2] = new Point(rect.Right, rect.Bottom);

            Point[] bottomArrow = new Point[3];
            bottomArrow[0] = new Point(rect.Left + (rect.Width / 2), rect.Bottom);
            bottomArrow[1] = new Point(rect.Left, rect.Top);
            bottomArrow[2] = new Point(rect.Right, rect.Top);
            // Enabled arrows are half-transparent black (alpha 128). Disabled arrows use the
            // theme's disabled text color.
            using (SolidBrush brush = new SolidBrush((Enabled) ? System.Drawing.Color.FromArgb(128, System.Drawing.Color.Black) : CurrentTheme.Theme.ControlTextForeColorDisabled))
                gfx.FillPolygon(brush, (top) ? topArrow : bottomArrow);
        }
    }

}
