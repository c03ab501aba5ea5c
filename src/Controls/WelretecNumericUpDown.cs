using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;
using Elrorio.Windows.Tools.ObteLor.Objects;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    /// <summary>
    /// Draws its own border, arrow buttons and arrows over the base control. Each press or repeat
    /// steps Value by Increment, clamped to Minimum and Maximum, and repeats faster the longer a
    /// button is held.
    /// </summary>
    public class WelretecNumericUpDown : NumericUpDown, IWelretecThemedControl
    {
        #region Constants
        /// <summary>
        /// The starting speed that the timer will run from
        /// </summary>
        private const int _startSpeed = 400;
        #endregion
        #region Member variables
        /// <summary>
        /// Controls tooltip
        /// </summary>
        private WelretecToolTip _toolTip = new WelretecToolTip();
        /// <summary>
        /// Timer to control acceleration of value in updown
        /// </summary>
        private Timer _timer = new Timer();
        /// <summary>
        /// State of the up button
        /// </summary>
        private PushButtonState _topState = PushButtonState.Normal;
        /// <summary>
        /// State of the down button
        /// </summary>
        private PushButtonState _bottomState = PushButtonState.Normal;
        /// <summary>
        /// Text to be used for the tooltip
        /// </summary>
        private string _toolTipText = string.Empty;
        /// <summary>
        /// Title to be used for the tooltip
        /// </summary>
        private string _toolTipTitle = string.Empty;
        /// <summary>
        /// If true the number in the updown is selected
        /// </summary>
        private bool Selected = false;
        /// <summary>
        /// Updown value going up?
        /// </summary>
        private bool _topDown = true;
        /// <summary>
        /// When false, the down button is drawn one pixel lower. Hit testing in GetButtonRectangle
        /// is not shifted to match.
        /// </summary>
        private bool _ignoreHeight = true;
        #endregion
        #region WelretecNumericUpDown Properties
        /// <summary>
        /// Gets and sets the tooltip text
        /// </summary>
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolTipText
        {
            get { return _toolTipText; }
            set
            {
                _toolTipText = value;
                _toolTip.SetToolTip(this, value);
            }
        }
        /// <summary>
        /// Gets and sets the tooltip title text
        /// </summary>
        public string ToolTipTitle
        {
            get { return _toolTipTitle; }
            set
            {
                _toolTipTitle = value;
                _toolTip.ToolTipTitle = value;
            }
        }
        /// <summary>
        /// Ignore the height a bit
        /// </summary>
        public bool IgnoreHeight
        {
            get { return _ignoreHeight; }
            set { _ignoreHeight = value; this.Invalidate(); }
        }
        #endregion
        #region Contructor
        /// <summary>
        /// Constructor
        /// </summary>
        public WelretecNumericUpDown()
        {
            InitializeComponent();
            //Add events needed to theme this control
            CurrentTheme.AddThemeEvenetHandlers(this);

            //Set the control's styles
            SetStyle(ControlStyles.AllPaintingInWmPaint, true); //Disable eraseing the background
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true); //Turn on double buffering
            // Opaque and AllPaintingInWmPaint stop the background from being erased, so OnPaint
            // must cover every pixel itself, which it does with Graphics.Clear.
            SetStyle(ControlStyles.Opaque, true);//Tell the control to not paint the background
            SetStyle(ControlStyles.UserPaint, true);//Tell the control to paint it self instead of windows

            //Hide the edit box provided
            Controls[0].Hide();
            //Setup the timer
            _timer.Interval = _startSpeed;
            // Timer_Tick casts Tag to int, so Tag must be set before every Start. OnMouseDown does
            // this.
            _timer.Tick += new EventHandler(Timer_Tick);
        }
        #endregion
        #region Overridden Methods
        /// <summary>
        /// Paint
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.White);

            Rectangle upRect = GetButtonRectangle(true);
            Rectangle downRect = GetButtonRectangle(false);
            // Width - 1 and Height - 2 keep the right and bottom border lines inside the client
            // area.
            Rectangle border = new Rectangle(0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 2);

            Pen pen = new Pen(Enabled ? CurrentTheme.Theme.ControlBorderColorEnabled : CurrentTheme.Theme.ControlBorderColorDisabled);
            pen.DashStyle = CurrentTheme.Theme.ControlBorderStyle;
            pen.Width = CurrentTheme.Theme.ControlBorderWidth;

            //Check to see if this should ignore it's less than perfect height
            if (!_ignoreHeight)
                downRect.Y += 1;

            if (BorderStyle != BorderStyle.None)
                e.Graphics.DrawRectangle(pen, border);

            DrawButton(e.Graphics, upRect, _topState, pen);
            DrawButton(e.Graphics, downRect, _bottomState, pen);

            // These insets shrink the button rectangles to arrow size. For a 16x9 top button at
            // X=W-17, the arrow box becomes X=W-13, Y=2, 8x5. The bottom one becomes X=W-12, Y=12,
            // 7x4.
            upRect.Width -= 4;
            upRect.X += 2;
            upRect.Inflate(-2, -2);
            downRect.Width -= 3;
            downRect.Height += 1;
            downRect.X += 2;
            downRect.Inflate(-3, -3);

            DrawTriangle(e.Graphics, upRect, true);
            DrawTriangle(e.Graphics, downRect, false);

            pen.Dispose();
        }
        /// <summary>
        /// Update the control when the focus leaves
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            _topState = PushButtonState.Default;
            _bottomState = PushButtonState.Default;

            // An empty box on leaving becomes Minimum, in both Value and the shown text.
            if (Text == "")
            {
                Value = Minimum;
                Text = Value.ToString();
            }

            this.Invalidate();
        }
        /// <summary>
        /// When text box enetered, select all
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            Select(0, this.Text.Length);
            Selected = true;
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Return)
            {
                // The Enter keystroke goes no further. All text is reselected so the next typing
                // replaces it.
                e.SuppressKeyPress = true;
                Select(0, this.Text.Length);
            }
        }
        /// <summary>
        /// Updated the control when the mouse leaves
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            _topState = PushButtonState.Default;
            _bottomState = PushButtonState.Default;

            this.Invalidate();
        }
        /// <summary>
        /// Update the control when the mouse is pressed
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Focusing first runs OnEnter when the control did not have focus. That selects the
            // text and sets Selected, which is used below.
            Focus();

            if (GetButtonRectangle(true).Contains(e.Location))
            {
                // Clamping first keeps the Value setter in range, since NumericUpDown rejects
                // values outside Minimum..Maximum.
                Value = (Value + Increment) > Maximum ? Maximum : Value + Increment;
                _topDown = true;
                // Tag holds the elapsed hold time in milliseconds and restarts at 0 for each
                // press.
                _timer.Tag = 0;
                _timer.Start();
                _topState = PushButtonState.Pressed;
            }
            else if (GetButtonRectangle(false).Contains(e.Location))
            {
                Value = (Value - Increment) < Minimum ? Minimum : Value - Increment;
                _topDown = false;
                _timer.Tag = 0;
                _timer.Start();
                _bottomState = PushButtonState.Pressed;
            }

            // Reselects the text after the first click's value change, so it stays selected once
            // after focus is gained.
            if (Selected)
            {
                Select(0, this.Text.Length);
                Selected = false;
            }

            this.Invalidate();
        }
        /// <summary>
        /// Update the control when the mouse is released
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // Interval goes back to the start speed so the next press begins slowly again.
            _timer.Stop();
            _timer.Interval = _startSpeed;

            if (GetButtonRectangle(true).Contains(e.Location))
                _topState = PushButtonState.Hot;
            else if (GetButtonRectangle(false).Contains(e.Location))
                _bottomState = PushButtonState.Hot;
        }
        /// <summary>
        /// Update the control the mouse is moved over everything
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // While the left button is held, the Pressed state is kept instead of being replaced
            // by Hot.
            if (e.Button == MouseButtons.Left)
                return;

            _topState = PushButtonState.Default;
            _bottomState = PushButtonState.Default;

            if (GetButtonRectangle(true).Contains(e.Location))
                _topState = PushButtonState.Hot;
            else if (GetButtonRectangle(false).Contains(e.Location))
                _bottomState = PushButtonState.Hot;

            this.Invalidate();
        }
        #endregion
        #region Timer Events
        /// <summary>
        /// Handles the timer tick events
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // Adds the current interval to the elapsed time. At 400 ms, ticks 1 to 3 give 400, 800
            // and 1200. Tick 4 reaches 1600 = 400 * 4, and the interval drops to 10 ms. From then
            // on, 10 ms ticks always meet the 40 ms test, so the interval stays at 10.
            _timer.Tag = (int)_timer.Tag + _timer.Interval;
            if ((int)_timer.Tag >= (_timer.Interval * 4))
                _timer.Interval = 10;

            // _topDown records which button started the hold. Each repeat is clamped the same way
            // as the first press.
            if (_topDown)
                Value = (Value + Increment) > Maximum ? Maximum : Value + Increment;
            else
                Value = (Value - Increment) < Minimum ? Minimum : Value - Increment;

            this.Invalidate();
        }
        #endregion
        #region Drawing Stuff
        #region DrawValue()
        /// <summary>
        /// Draws the value of the control
        /// </summary>
        private void DrawValue(Graphics gfx)
        {
            SolidBrush sb;

            float x = 2;

            if (this.Enabled)
                sb = new SolidBrush(ForeColor);
            else
                sb = new SolidBrush(SystemColors.GrayText);

            // Characters are measured and drawn one at a time. A character is drawn only while it
            // ends left of the 17-pixel button strip, but x still advances past skipped
            // characters.
            foreach (char c in Value.ToString())
            {
                float charWidth = gfx.MeasureString(c.ToString(), this.Font, 16, StringFormat.GenericTypographic).Width;

                if (x + charWidth < this.ClientSize.Width - 17)
                    gfx.DrawString(c.ToString(), this.Font, sb, x, 4);

                x += charWidth;
            }


            sb.Dispose();
        }
        #endregion
        #region GetTextBox()
        /// <summary>
        /// Attempts to gain access to the textbox the NumericUpDown control
        /// is using.
        /// </summary>
        private TextBox GetTextBox()
        {
            System.Reflection.FieldInfo fi = this.GetType().GetField("upDownEdit", System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.FlattenHierarchy | System.Reflection.BindingFlags.Instance);

            if (fi == null)
                return null;

            return (TextBox)fi.GetValue(this);
        }
        #endregion
        #region GetButtonRectangle()
        /// <summary>
        /// Builds a rectangle for each button
        /// </summary>
        private Rectangle GetButtonRectangle(bool top)
        {
            // The height is split into two equal halves less one pixel. For Height 20: h = 9, top
            // button at (W-17, 0, 16, 9), bottom at (W-17, 9, 16, 9). Painting and mouse hit
            // testing both use this, so the two stay aligned.
            int h = this.Height / 2 - 1;

            if (top)
                return new Rectangle(this.Width - 17, 0, 16, h);
            else
                return new Rectangle(this.Width - 17, h, 16, h);
        }
        #endregion
        #region DrawButton()
        /// <summary>
        /// Draws all the button exept their arrows
        /// </summary>
        private void DrawButton(Graphics gfx, Rectangle rect, PushButtonState state, Pen border)
        {
            LinearGradientBrush lgb;

            if (Enabled)
            {
                switch (state)
                {
                    // Fill colour depends on the state: Hot, Pressed, or any other
                    // (Normal/Default). When disabled, the state is ignored and a flat Control
                    // colour is used.
                    case PushButtonState.Hot:
                        lgb = new LinearGradientBrush(rect, Color.White, ProfessionalColors.ButtonPressedGradientEnd, 90);
                        break;
                    case PushButtonState.Pressed:
                        lgb = new LinearGradientBrush(rect, Color.White, ProfessionalColors.ButtonPressedHighlightBorder, 90);
                        break;
                    default:
                        lgb = new LinearGradientBrush(rect, Color.White, SystemColors.ScrollBar, 90);
                        break;
                }
            }
            else
                lgb = new LinearGradientBrush(rect, SystemColors.Control, SystemColors.Control, 90);

            gfx.FillRectangle(lgb, rect);
            gfx.DrawRectangle(border, rect);
            // rect is a copy, so shrinking it only affects the inner white highlight drawn one
            // pixel inside the border.
            rect.Inflate(-1, -1);
            gfx.DrawRectangle(Pens.White, rect);

            lgb.Dispose();
        }
        #endregion
        #region DrawTriangle()
        /// <summary>
        /// Draws the up and down triangles
        /// </summary>
        private void DrawTriangle(Graphics gfx, Rectangle rect, bool top)
        {
            Point[] topArrow = new Point[3];
            // The up arrow has its apex at top centre and its base along the bottom. The down
            // arrow mirrors this.
            topArrow[0] = new Point(rect.Left + (rect.Width / 2), rect.Top);
            topArrow[1] = new Point(rect.Left, rect.Bottom);
            topArrow[2] = new Point(rect.Right, rect.Bottom);
            Point[] bottomArrow = new Point[3];
            bottomArrow[0] = new Point(rect.Left + (rect.Width / 2), rect.Bottom);
            bottomArrow[1] = new Point(rect.Left, rect.Top);
            bottomArrow[2] = new Point(rect.Right, rect.Top);

            using (SolidBrush brush = new SolidBrush(Enabled ? Color.FromArgb(128, Color.Black) : CurrentTheme.Theme.ControlTextForeColorDisabled))
                gfx.FillPolygon(brush, top ? topArrow : bottomArrow);
        }
        #endregion
        #endregion
        #region IWelretecThemedControl Members
        /// <summary>
        /// Something changed with the theme
        /// </summary>
        public void ThemeChanged()
        {
            CurrentTheme.UpdateControlTheme(this);
        }
        /// <summary>
        /// A property on the WelretecThemeobject changed
        /// </summary>
        public void ThemePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            CurrentTheme.UpdateControlTheme(this);
        }
        #endregion
        #region Component Designer
        /// <summary>
        /// Remove the event handling and components that were used
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The theme event handlers are removed only inside this branch.
            if (disposing && (components != null))
            {
                CurrentTheme.RemoveThemeEvenetHandlers(this);
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.components.Add(_timer);
            this.components.Add(_toolTip);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // NumericUpDown
            // 
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
