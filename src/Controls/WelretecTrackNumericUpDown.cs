/*
 * A user control that pairs a numeric up-down with a painted bar below it. The bar's filled width
 * shows Value as a fraction of Maximum, and a left click or drag on the bar sets Value. Data flows
 * one way: bar input and the Value setter both write to nudMain, and nudMain's ValueChanged
 * handler recomputes _barWidth, repaints the bar and raises this control's ValueChanged. Colours
 * come from CurrentTheme, which the constructor subscribes to and Dispose unsubscribes from. A
 * single tooltip carries the text for both child controls.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Elrorio.Windows.Tools.ObteLor.Objects;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;

#endregion Using Directives

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    public partial class WelretecTrackNumericUpDown : UserControl, IWelretecThemedControl
    {
        #region Events

        /// <summary>
        /// Carries no arguments; subscribers read Value themselves.
        /// </summary>
        public delegate void ValueChangedHandler();

        public event ValueChangedHandler ValueChanged;
        #endregion Events

        #region Fields

        private readonly WelretecToolTip _toolTip = new WelretecToolTip();
        private string _toolTipText = string.Empty;
        private string _toolTipTitle = string.Empty;
        /// <summary>
        /// Filled width of the bar in pixels, kept between 0 and pnlBar.Width.
        /// </summary>
        private int _barWidth = 0;

        #endregion Fields


        #region Properties

        [System.ComponentModel.Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolTipText
        {
            get { return _toolTipText; }
            set
            {
                _toolTipText = value;
                // Both children get the same text, so hovering over either one shows the tooltip.
                _toolTip.SetToolTip(nudMain, value);
                _toolTip.SetToolTip(pnlBar, value);
            }
        }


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
        /// Minimum and Maximum are truncated to int when read.
        /// </summary>
        public int Minimum
        {
            get => (int)nudMain.Minimum;
            set => nudMain.Minimum = value;
        }


        public int Maximum
        {
            get => (int)nudMain.Maximum;
            set => nudMain.Maximum = value;
        }


        public decimal Value
        {
            get => nudMain.Value;
            set
            {
                // nudMain's own change handler raises ValueChanged when the value differs.
                nudMain.Value = value;
            }
        }


        public int DecimalPlaces
        {
            get => nudMain.DecimalPlaces;
            set => nudMain.DecimalPlaces = value;
        }


        public decimal Increment
        {
            get => nudMain.Increment;
            set => nudMain.Increment = value;
        }

        #endregion Properties


        #region Constructor

        public WelretecTrackNumericUpDown()
        {
            InitializeComponent();
            // This registration is paired with RemoveThemeEvenetHandlers in Dispose.
            CurrentTheme.AddThemeEvenetHandlers(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        #endregion Constructor


        #region Event Handlers

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Computes the initial bar width from the starting value; this also raises
            // ValueChanged once.
            nudMain_ValueChanged(this, EventArgs.Empty);
        }


        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // Keeps the up-down's font in step with the control's font.
            nudMain.Font = Font;
        }


        /// <summary>
        /// Paints in this order: the background over the whole bar, the foreground from the left
        /// edge to _barWidth, a 3-pixel highlight along the top of the filled part, then the
        /// border.
        /// </summary>
        private void pnlBar_Paint(object sender, PaintEventArgs e)
        {
            // The background gradient runs from the top to the bottom of the bar, giving a
            // vertical fade across it.
            using (LinearGradientBrush back = new LinearGradientBrush(Point.Empty, new Point(0, pnlBar.Height),
                Enabled ? CurrentTheme.Theme.TrackBarBarBackColorStartEnabled : CurrentTheme.Theme.TrackBarBarBackColorStartDisabled,
                Enabled ? CurrentTheme.Theme.TrackBarBarBackColorEndEnabled : CurrentTheme.Theme.TrackBarBarBackColorEndDisabled))
                e.Graphics.FillRectangle(back, pnlBar.ClientRectangle);

            using (LinearGradientBrush fore = new LinearGradientBrush(Point.Empty, new Point(0, pnlBar.Height),
                Enabled ? CurrentTheme.Theme.TrackBarBarForeColorStartEnabled : CurrentTheme.Theme.TrackBarBarForeColorStartDisabled,
                Enabled ? CurrentTheme.Theme.TrackBarBarForeColorEndEnabled : CurrentTheme.Theme.TrackBarBarForeColorEndDisabled))
                e.Graphics.FillRectangle(fore, new Rectangle(0, 0, _barWidth, pnlBar.Height));

            using (Pen highlight = new Pen(Enabled ? CurrentTheme.Theme.TrackBarBarHighlightColorEnabled :
                                CurrentTheme.Theme.TrackBarBarHighlightColorDisabled, 3f))
                e.Graphics.DrawLine(highlight, new Point(0, 0), new Point(_barWidth, 0));

            // Draw the Border
            Pen p = new Pen(VisualStyleInformation.TextControlBorder);
            // The size is reduced by one pixel in each direction so that the right and bottom
            // border lines fall inside the client area.
            Rectangle r = new Rectangle(Point.Empty, new Size(pnlBar.Width - 1, pnlBar.Height - 1));
            e.Graphics.DrawRectangle(p, r);

            // Cleanup
            p.Dispose();
        }


        void nudMain_ValueChanged(object sender, EventArgs e)
        {
            // The bar width is measured from zero and ignores Minimum. For example, with a width
            // of 72, a Maximum of 100 and a Value of 50, the width is 72 / 100 * 50 = 36 pixels.
            _barWidth = (int)((decimal)pnlBar.Width / nudMain.Maximum * nudMain.Value);
            pnlBar.Invalidate();
            OnValueChanged();
        }


        private void pnlBar_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicking the bar with any mouse button moves focus to this control.
            Focus();

            if (e.Button == MouseButtons.Left)
                UpdateBar(e.X);
        }


        private void pnlBar_MouseMove(object sender, MouseEventArgs e)
        {
            // Skips the update while the pointer stays at the current fill edge.
            if (e.Button == MouseButtons.Left && _barWidth != e.X)
                UpdateBar(e.X);
        }
        #endregion Event Handlers


        #region Methods

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void OnValueChanged()
        {
            ValueChanged?.Invoke();
        }


        private void UpdateBar(int x)
        {
            if (x > pnlBar.Width) _barWidth = pnlBar.Width;
            else if (x < 0) _barWidth = 0;
            else _barWidth = x;

            // The bar maps 0..Width to 0..Maximum. A value below Minimum snaps to Minimum; any
            // other is cut to DecimalPlaces digits. nudMain raises ValueChanged when it differs.
            decimal value = _barWidth / ((decimal)pnlBar.Width / nudMain.Maximum);
            // For example, with a width of 72, a Maximum of 100, one decimal place and x = 40: 40
            // / 0.72 = 55.555…, and truncating 555.55 and dividing by 10 gives 55.5. If the value
            // changes, nudMain's handler then resets _barWidth to 39.
            decimal places = (decimal)Math.Pow(10, nudMain.DecimalPlaces);
            if (value < nudMain.Minimum) nudMain.Value = nudMain.Minimum;
            else nudMain.Value = decimal.Truncate(value * places) / places;

            // When the value is unchanged, nudMain's handler does not run, so this repaint is the
            // only one that shows the clamped _barWidth.
            pnlBar.Invalidate();
        }

        #endregion Methods


        #region IWelretecThemedControl

        /// <summary>
        /// Both theme callbacks reapply the whole current theme to this control.
        /// </summary>
        public void ThemeChanged() => CurrentTheme.UpdateControlTheme(this);


        public void ThemePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) => CurrentTheme.UpdateControlTheme(this);


        #endregion IWelretecThemedControl
    }
}
