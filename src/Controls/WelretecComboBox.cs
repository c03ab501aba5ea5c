/*
 * Draws combo box items itself, using colors, text styles and selection painting taken from
 * CurrentTheme.Theme. The constructor registers the control with CurrentTheme and Dispose
 * unregisters it. ThemeChanged and ThemePropertyChanged both reapply the theme through
 * UpdateControlTheme. OnDrawItem works out the text position and the row colors, then hands the
 * painting to virtual hooks that subclasses can override. The tooltip properties pass their values
 * on to a WelretecToolTip held in the components container.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Objects;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;

using System.ComponentModel;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    public class WelretecComboBox : ComboBox, IWelretecThemedControl
    {
        /// <summary>
        /// Holds _toolTip, so disposing this container also disposes the tooltip.
        /// InitializeComponent always creates it, which lets the disposal branch in Dispose run.
        /// </summary>
        IContainer components = null;
        WelretecToolTip _toolTip = new WelretecToolTip();
        /// <summary>
        /// Pixel shifts added to the computed text location in OnDrawItem; both start at zero.
        /// </summary>
        int _textOffsetX = 0;
        int _textOffsetY = 0;
        string _toolTipText = string.Empty;
        string _toolTipTitle = string.Empty;

        public WelretecComboBox()
        {
            InitializeComponent();

            CurrentTheme.AddThemeEvenetHandlers(this);

            // With OwnerDrawFixed, WinForms calls OnDrawItem for each item, and every item has the
            // ItemHeight of 22 set in InitializeComponent.
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Unregisters from the theme only on explicit disposal, which matches the
                // registration made in the constructor.
                CurrentTheme.RemoveThemeEvenetHandlers(this);

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.components.Add(_toolTip);
            this.SuspendLayout();

            this.ItemHeight = 22;

            this.ResumeLayout(false);
        }

        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
        public string ToolTipText
        {
            get
            {
                return _toolTipText;
            }

            set
            {
                _toolTipText = value;
                _toolTip.SetToolTip(this, value);
            }
        }

        public string ToolTipTitle
        {
            get
            {
                return _toolTipTitle;
            }

            set
            {
                _toolTipTitle = value;
                _toolTip.ToolTipTitle = value;
            }
        }

        public int TextOffsetX
        {
            get
            {
                return _textOffsetX;
            }

            set
            {
                _textOffsetX = value;
            }
        }

        public int TextOffsetY
        {
            get
            {
                return _textOffsetY;
            }

            set
            {
                _textOffsetY = value;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // An index of -1 means there is no item to draw, and Items[-1] in OnGetText would
            // throw.
            if (e.Index == -1) return;

            string text = OnGetText(e);

            // Centers the text vertically: with Bounds.Height 22 and Font.Height 15,
            // halfItemHeight is 11 and halfFontHeight is round(7.5) = 8, so the text starts at
            // Bounds.Y + 3 + _textOffsetY.
            int halfItemHeight = (e.Bounds.Height/2);
            int halfFontHeight = (int)Math.Round((decimal)this.Font.Height / 2, 0, MidpointRounding.AwayFromZero);
            Color backColorEven = OnGetBackColorEven(e);
            Color backColorOdd = OnGetBackColorOdd(e);
            Color textColor = OnGetTextColor(e);

            Point textLocation = new Point(e.Bounds.X + _textOffsetX, e.Bounds.Y + (halfItemHeight - halfFontHeight) + _textOffsetY);

            // The state must equal this exact flag set, which WinForms uses for the closed edit
            // portion. That area gets the plain combo box back color instead of alternating row
            // colors, and any other flag combination falls through.
            if (e.State == (DrawItemState.ComboBoxEdit | DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
            {
                backColorEven = this.Enabled ? CurrentTheme.Theme.ComboBoxBackColorEnabled : CurrentTheme.Theme.ComboBoxBackColorDisabled;
                backColorOdd = this.Enabled ? CurrentTheme.Theme.ComboBoxBackColorEnabled : CurrentTheme.Theme.ComboBoxBackColorDisabled;
            }

            // A selected item is painted only by OnDrawSelected; no row fill is drawn under it.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected) OnDrawSelected(e, Font, textLocation, text);
            else
            {
                // An even index takes the odd color because index 0 is the first row when counted
                // from one: index 0 gets backColorOdd and index 1 gets backColorEven.
                using (SolidBrush row = new SolidBrush((e.Index % 2 == 0) ? backColorOdd : backColorEven))
                    e.Graphics.FillRectangle(row, e.Bounds);

                OnDrawText(e, Font, textLocation, text);
            }
        }

        public virtual string OnGetText(DrawItemEventArgs e)
        {
            return Items[e.Index].ToString();
        }

        public virtual void OnDrawSelected(DrawItemEventArgs e, Font font, Point textLocation, string text)
        {
            // Paints the selection background first, then draws the text on top in the selection
            // text colors.
            CurrentTheme.Theme.DrawSelection
            (
                CurrentTheme.Theme.ControlSelectionStyle,
                e.Graphics,
                e.Bounds,
                CurrentTheme.Theme.ControlSelectionForeColor,
                CurrentTheme.Theme.ControlSelectionBackColor,
                CurrentTheme.Theme.ControlSelectionBorderColor
            );

            CurrentTheme.Theme.DrawStyledText
            (
                e.Graphics,
                font,
                text,
                textLocation.X,
                textLocation.Y,
                CurrentTheme.Theme.ControlSelectionTextStyle,
                CurrentTheme.Theme.ControlSelectionTextForeColor,
                CurrentTheme.Theme.ControlSelectionTextBackColor
            );
        }

        public virtual void OnDrawText(DrawItemEventArgs e, Font font, Point textLocation, string text)
        {
            // The text style is the same in both branches; only the fore and back colors switch on
            // Enabled.
            if(this.Enabled) CurrentTheme.Theme.DrawStyledText
            (
                e.Graphics,
                font,
                text,
                textLocation.X,
                textLocation.Y,
                CurrentTheme.Theme.ControlTextStyle,
                CurrentTheme.Theme.ControlTextForeColorEnabled,
                CurrentTheme.Theme.ControlTextBackColorEnabled
            );

            else CurrentTheme.Theme.DrawStyledText
            (
                e.Graphics,
                font,
                text,
                textLocation.X,
                textLocation.Y,
                CurrentTheme.Theme.ControlTextStyle,
                CurrentTheme.Theme.ControlTextForeColorDisabled,
                CurrentTheme.Theme.ControlTextBackColorDisabled
            );
        }

        public virtual Color OnGetTextColor(DrawItemEventArgs e)
        {
            return this.Enabled ? CurrentTheme.Theme.ControlTextForeColorEnabled : CurrentTheme.Theme.ControlTextForeColorDisabled;
        }

        public virtual Color OnGetBackColorOdd(DrawItemEventArgs e)
        {
            // When the control is disabled, this and OnGetBackColorEven return the same color, so
            // the rows stop alternating.
            return this.Enabled ? CurrentTheme.Theme.ControlRowBackColorOddEnabled : CurrentTheme.Theme.ComboBoxBackColorDisabled;
        }

        public virtual Color OnGetBackColorEven(DrawItemEventArgs e)
        {
            return this.Enabled ? CurrentTheme.Theme.ControlRowBackColorEvenEnabled : CurrentTheme.Theme.ComboBoxBackColorDisabled;
        }

        #region+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++    BEGIN Interface Methods    ++++++++++++++++++++++++++++++++++++++++++++++++++
        public void ThemeChanged()
        {
            CurrentTheme.UpdateControlTheme(this);
        }

        /// <summary>
        /// Ignores sender and e and does the same full theme update as ThemeChanged.
        /// </summary>
        public void ThemePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            CurrentTheme.UpdateControlTheme(this);
        }
        #endregion+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++     END Interface Methods     ++++++++++++++++++++++++++++++++++++++++++++++++++
    }
}
