/*
 * Paints a CheckedListBox entirely in OnPaint, using colors and text styles from
 * CurrentTheme.Theme in place of the base's owner-draw path. Each paint first widens
 * HorizontalExtent to the widest row through SetMaxWidth. It then draws only the rows that fit the
 * client area, each shifted left by the scroll offset that WndProc reads after every horizontal
 * scroll message. Row text, glyph, check state and colors come from virtual OnGet and OnDraw
 * methods that a subclass can override. Row height is steered through the base Font, while text is
 * drawn and measured with DisplayFont.
 */
namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;
    using Elrorio.Windows.Tools.ObteLor.Controls.Design;
    using Elrorio.Windows.Tools.ObteLor.Objects;

    public class WelretecCheckedListBox : CheckedListBox, IWelretecThemedControl
    {
        /// <summary>
        /// Win32 values for the horizontal scroll message, the GetScrollInfo mask flags and the
        /// horizontal bar; WndProc combines all four mask flags.
        /// </summary>
        private const int WM_HSCROLL = 0x0114;
        private const int SIF_RANGE = 0x0001;
        private const int SIF_PAGE = 0x0002;
        private const int SIF_POS = 0x0004;
        private const int SIF_TRACKPOS = 0x0010;
        private const int SB_HORZ = 0;

        private IContainer components = null;

        public WelretecCheckedListBox() : base()
        {
            InitializeComponent();
            CurrentTheme.AddThemeEvenetHandlers(this);

            // Opaque, double-buffered user painting hands the whole client area to OnPaint, with
            // no separate background erase.
            DrawMode = DrawMode.OwnerDrawFixed;
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.Opaque, true);
            // Applies the default of 17 through the RowHeight setter, which is what replaces the
            // base Font with a pixel-sized one.
            RowHeight = _height;
        }

        private WelretecToolTip _toolTip = new WelretecToolTip();

        private Font _displayFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point);

        /// <summary>
        /// The control never disposes the assigned bitmap itself; OnGetGlyph hands out clones that
        /// each caller disposes.
        /// </summary>
        private Bitmap _glyph = null;
        public Bitmap Glyph
        {
            get { return _glyph; }
            set
            {
                _glyph = value;
                base.Invalidate();
            }
        }

        /// <summary>
        /// When an image is null, DrawCheckBox falls back to CheckBoxRenderer; an assigned image is
        /// drawn at its own size, not scaled to the row.
        /// </summary>
        private Bitmap _checkBoxCheckedImage = null;
        public Bitmap CheckBoxCheckedImage
        {
            get { return _checkBoxCheckedImage; }
            set
            {
                _checkBoxCheckedImage = value;
                base.Invalidate();
            }
        }

        private Bitmap _checkBoxUnCheckedImage = null;
        public Bitmap CheckBoxUnCheckedImage
        {
            get { return _checkBoxUnCheckedImage; }
            set
            {
                _checkBoxUnCheckedImage = value;
                base.Invalidate();
            }
        }

        private string _emptyListText = string.Empty;
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
        public string EmptyListText
        {
            get { return _emptyListText; }
            set
            {
                _emptyListText = value;
                base.Invalidate();
            }
        }

        private string _toolTipText = string.Empty;
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
        public string ToolTipText
        {
            get { return _toolTipText; }
            set 
            { 
                _toolTipText = value;
                _toolTip.SetToolTip(this, value);
            }
        }

        private string _toolTipTitle = string.Empty;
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
        /// _offsetX is the horizontal scroll position. It is subtracted from every row's X in
        /// OnPaint and reset to 0 by SetMaxWidth when all rows fit. The other offsets nudge the
        /// check box, glyph and text away from their computed places.
        /// </summary>
        private int _offsetX = 0;
        private int _glyphOffsetX = 0;
        private int _glyphOffsetY = 0;
        private int _textOffsetX = 0;
        private int _textOffsetY = 0;
        private int _checkBoxImageOffsetX = 0;
        private int _checkBoxImageOffsetY = 0;
        private int _height = 17;
        /// <summary>
        /// True only while RowHeight assigns Font, letting that single assignment reach the base.
        /// </summary>
        private bool _allowFontChange = false;

        public int RowHeight
        {
            get { return _height; }
            set 
            { 
                _height = value;
            
                // RowHeight works only through the base Font, replacing it with a pixel font of
                // the requested height; row text keeps using DisplayFont.
                _allowFontChange = true;
                Font = new Font("Microsoft Sans Serif", _height, GraphicsUnit.Pixel);
                _allowFontChange = false;

                base.Invalidate();
            }
        }

        [Browsable(false)]
        public override Font Font
        {
            get { return base.Font; }
            set
            {
                // Other assignments never reach the base. Outside the designer, a font with a
                // smaller Size goes to DisplayFont, and anything else is dropped. Sizes compare as
                // raw numbers in each font's own unit, so with RowHeight 17 (17 pixels) an
                // 8.25-point font counts as smaller.
                if (_allowFontChange) base.Font = value;
                else if (!DesignMode && value.Size < Font.Size)
                    DisplayFont = value;
            }
        }

        public Font DisplayFont
        {
            get { return _displayFont; }
            set 
            { 
                _displayFont = value;
                base.Invalidate();
            }
        }

        /// <summary>
        /// None of the offset setters invalidate, so new values show at the next paint.
        /// </summary>
        public int GlyphOffsetX
        {
            get { return _glyphOffsetX; }
            set { _glyphOffsetX = value; }
        }

        public int GlyphOffsetY
        {
            get { return _glyphOffsetY; }
            set { _glyphOffsetY = value; }
        }

        public int TextOffsetX
        {
            get { return _textOffsetX; }
            set { _textOffsetX = value; }
        }

        public int TextOffsetY
        {
            get { return _textOffsetY; }
            set { _textOffsetY = value; }
        }

        public int CheckBoxImageOffsetX
        {
            get { return _checkBoxImageOffsetX; }
            set { _checkBoxImageOffsetX = value; }
        }

        public int CheckBoxImageOffsetY
        {
            get { return _checkBoxImageOffsetY; }
            set { _checkBoxImageOffsetY = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The background is filled without anti-aliasing, and the theme's smoothing then
            // applies to the rows.
            e.Graphics.SmoothingMode = SmoothingMode.None;

            using (SolidBrush back = new SolidBrush(Enabled ? Design.CurrentTheme.Theme.ListBoxBackColorEnabled : Elrorio.Windows.Tools.ObteLor.Controls.Design.CurrentTheme.Theme.ListBoxBackColorDisabled))
                e.Graphics.FillRectangle(back, ClientRectangle);

            e.Graphics.SmoothingMode = Elrorio.Windows.Tools.ObteLor.Controls.Design.CurrentTheme.Theme.ControlSmoothing;

            int rowY = 0;
            int topIndex = IndexFromPoint(0, 0);

            // Only visible rows are drawn: from the row at the top edge, enough rows to cover the
            // height, rounding up for a partly visible last row. Height 95 and ItemHeight 17 give
            // 6 rows, so with topIndex 3 that is rows 3 to 8, capped at Items.Count.
            int last = (int)Math.Ceiling((double)this.ClientSize.Height / ItemHeight) + topIndex;
            last = last > Items.Count ? Items.Count : last;

            // Runs before the rows because each row rectangle is HorizontalExtent wide, and
            // SetMaxWidth may reset _offsetX.
            SetMaxWidth(e.Graphics);

            if (Items.Count > 0)
            {
                for (int i = topIndex; i < last; i++)
                {
                    Rectangle itemRect = new Rectangle(-_offsetX, rowY * ItemHeight, HorizontalExtent, ItemHeight);
                    // Only SelectedIndex gets the Selected state; every other row is drawn with
                    // None.
                    DrawItem(new DrawItemEventArgs(e.Graphics, this.Font, itemRect, i, i == SelectedIndex ? DrawItemState.Selected : DrawItemState.None));
                    rowY++;
                }
            }
            else
            {
                // An empty list gets the theme's disabled panel gradient whether or not the
                // control is enabled, then the empty-list text on top.
                e.Graphics.SmoothingMode = SmoothingMode.None;
                LinearGradientBrush ctrlBackBrush = new LinearGradientBrush(ClientRectangle,
                    Design.CurrentTheme.Theme.PanelBackColorBeginDisabled,
                    Design.CurrentTheme.Theme.PanelBackColorEndDisabled,
                    Elrorio.Windows.Tools.ObteLor.Controls.Design.CurrentTheme.Theme.PanelBackColorAngle);
                e.Graphics.FillRectangle(ctrlBackBrush, ClientRectangle);
                ctrlBackBrush.Dispose();
                e.Graphics.SmoothingMode = Elrorio.Windows.Tools.ObteLor.Controls.Design.CurrentTheme.Theme.ControlSmoothing;

                OnDrawEmptyText(e);
            }

        }

        /// <summary>
        /// Left empty, so nothing the base would draw or raise for items runs; every row comes from
        /// OnPaint.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e) {}

        protected override void OnMeasureItem(MeasureItemEventArgs e) {}

        /// <summary>
        /// Custom images replace the renderer separately for each state. The renderer's disabled
        /// look follows Enabled, while an image looks the same either way.
        /// </summary>
        private void DrawCheckBox(Graphics gfx, Point location, bool check)
        {
            if (check)
            {
                if (_checkBoxCheckedImage == null)
                    CheckBoxRenderer.DrawCheckBox(gfx, location, (Enabled ? CheckBoxState.CheckedNormal : CheckBoxState.CheckedDisabled));
                else
                    gfx.DrawImageUnscaled(_checkBoxCheckedImage, location);
            }
            else
            {
                if (_checkBoxUnCheckedImage == null)
                    CheckBoxRenderer.DrawCheckBox(gfx, location, (Enabled ? CheckBoxState.UncheckedNormal : CheckBoxState.UncheckedDisabled));
                else
                    gfx.DrawImageUnscaled(_checkBoxUnCheckedImage, location);
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_HSCROLL)
            {
                // GetScrollInfo fills only the fields named in fMask, and it needs cbSize set to
                // the marshalled size of the struct.
                Win32.ScrollInfoStruct si = new Win32.ScrollInfoStruct();
                si.fMask = SIF_TRACKPOS | SIF_POS | SIF_PAGE | SIF_RANGE;
                si.cbSize = Marshal.SizeOf(si);
                Win32.GetScrollInfo(m.HWnd, SB_HORZ, ref si);

                // Read after the base has scrolled: the thumb's track position while it is dragged
                // (SB_THUMBTRACK, 5), else the new scroll position, is stored for the next paint.
                _offsetX = (m.WParam.ToInt32() & 0xFFFF) == 5 ? si.nTrackPos : si.nPos;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // The base handles left clicks; a right click on a row also selects it, while a click
            // below the last row gives -1 and changes nothing.
            int clickedIndex = IndexFromPoint(e.Location);

            if (e.Button == MouseButtons.Right && IndexFromPoint(e.Location) != -1)
                SelectedIndex = clickedIndex;

            // Since all drawing happens in OnPaint, mouse-down, mouse-up and resizes repaint the
            // whole control to show the new selection, check state and visible rows.
            this.Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.Invalidate();
        }

        /// <summary>
        /// Passes both the base Font and DisplayFont to the theme, with the enabled or disabled
        /// empty-text colors.
        /// </summary>
        public virtual void OnDrawEmptyText(PaintEventArgs e)
        {
            if (Enabled)
                CurrentTheme.Theme.DrawEmptyText(e.Graphics, ClientRectangle, _emptyListText, Font, _displayFont, CurrentTheme.Theme.ListBoxEmptyTextStyle, CurrentTheme.Theme.ListBoxEmptyTextForeColorEnabled, CurrentTheme.Theme.ListBoxEmptyTextBackColorEnabled);
            else
                CurrentTheme.Theme.DrawEmptyText(e.Graphics, ClientRectangle, _emptyListText, Font, _displayFont, CurrentTheme.Theme.ListBoxEmptyTextStyle, CurrentTheme.Theme.ListBoxEmptyTextForeColorDisabled, CurrentTheme.Theme.ListBoxEmptyTextBackColorDisabled);
        }

        /// <summary>
        /// Returns a clone so each caller owns the result. SetMaxWidth and DrawItem dispose it
        /// after use, so an override must return a bitmap that may be disposed.
        /// </summary>
        public virtual Bitmap OnGetGlyph(DrawItemEventArgs e)
        {
            return _glyph == null ? null : (Bitmap)_glyph.Clone();
        }

        public virtual Font OnGetFont(DrawItemEventArgs e)
        {
            return _displayFont;
        }

        public virtual string OnGetText(DrawItemEventArgs e)
        {
            // With DisplayMember set, every item needs a public property of that name with a
            // non-null value, and that value's ToString becomes the row text.
            return DisplayMember == "" ? Items[e.Index].ToString() : Items[e.Index].GetType().GetProperty(DisplayMember).GetValue(Items[e.Index],null).ToString(); 
        }

        public virtual bool OnGetCheckState(DrawItemEventArgs e)
        {
            return GetItemChecked(e.Index);
        }

        public virtual void OnDrawSelected(DrawItemEventArgs e, Font font, Rectangle rect, Size glyphSize, string text)
        {
            e.Graphics.SmoothingMode = SmoothingMode.None;
            CurrentTheme.Theme.DrawSelection(CurrentTheme.Theme.ControlSelectionStyle, e.Graphics, e.Bounds, CurrentTheme.Theme.ControlSelectionForeColor, CurrentTheme.Theme.ControlSelectionBackColor, CurrentTheme.Theme.ControlSelectionBorderColor);
            e.Graphics.SmoothingMode = Elrorio.Windows.Tools.ObteLor.Controls.Design.CurrentTheme.Theme.ControlSmoothing;
            CurrentTheme.Theme.DrawStyledText(e.Graphics, font, text, StringAlignment.Near, rect, CurrentTheme.Theme.ControlSelectionTextStyle, CurrentTheme.Theme.ControlSelectionTextForeColor, CurrentTheme.Theme.ControlSelectionTextBackColor);
        }

        public virtual void OnDrawText(DrawItemEventArgs e, Font font, Rectangle rect, Size glyphSize, string text)
        {
            if (Enabled)
                CurrentTheme.Theme.DrawStyledText(e.Graphics, font, text, StringAlignment.Near, rect,
                    CurrentTheme.Theme.ControlTextStyle, 
                    CurrentTheme.Theme.ControlTextForeColorEnabled,
                    CurrentTheme.Theme.ControlTextBackColorEnabled);
            else
                CurrentTheme.Theme.DrawStyledText(e.Graphics, font, text, StringAlignment.Near, rect,
                    CurrentTheme.Theme.ControlTextStyle,
                    CurrentTheme.Theme.ControlTextForeColorDisabled,
                    CurrentTheme.Theme.ControlTextBackColorDisabled);
        }

        public virtual Color OnGetTextColor(DrawItemEventArgs e)
        {
            return Enabled ? Elrorio.Windows.Tools.ObteLor.Controls.Design.CurrentTheme.Theme.ControlTextForeColorEnabled : Elrorio.Windows.Tools.ObteLor.Controls.Design.CurrentTheme.Theme.ControlTextForeColorDisabled;
        }

        /// <summary>
        /// DrawItem fills indexes 0, 2 and 4 (the first, third and fifth rows) with the odd color
        /// and the others with this even color.
        /// </summary>
        public virtual Color OnGetBackColorEven(DrawItemEventArgs e)
        {
            return Enabled ? Elrorio.Windows.Tools.ObteLor.Controls.Design.CurrentTheme.Theme.ControlRowBackColorEvenEnabled : Elrorio.Windows.Tools.ObteLor.Controls.Design.CurrentTheme.Theme.ControlRowBackColorEvenDisabled;
        }

        public virtual Color OnGetBackColorOdd(DrawItemEventArgs e)
        {
            return Enabled ? Elrorio.Windows.Tools.ObteLor.Controls.Design.CurrentTheme.Theme.ControlRowBackColorOddEnabled : Elrorio.Windows.Tools.ObteLor.Controls.Design.CurrentTheme.Theme.ControlRowBackColorOddDisabled;
        }

        /// <summary>
        /// On every paint this measures all items, not only visible ones, using DisplayFont and the
        /// same glyph and offsets that DrawItem uses.
        /// </summary>
        private void SetMaxWidth(Graphics gfx)
        {
            int itemWidth = 0, maxWidth = 0;

            for (int i = 0; i < Items.Count; i++)
            {
                DrawItemEventArgs e = new DrawItemEventArgs(gfx, Font, Rectangle.Empty, i, DrawItemState.None);
                Bitmap glyph = OnGetGlyph(e);
                // Width is text plus offsets, glyph and the 17-pixel indent that DrawItem puts
                // before them for the check box. Text 80, offsets 0, glyph 16 gives 113.
                itemWidth = (int)gfx.MeasureString(OnGetText(e), _displayFont).Width + _textOffsetX + _glyphOffsetX + (glyph == null ? 0 : glyph.Width) + 17;
                if(glyph != null) glyph.Dispose();
                if (itemWidth > maxWidth) maxWidth = itemWidth;
            }

            // A list narrower than the client still spans the full width, and the scroll offset
            // returns to 0 so no row stays shifted; a widest row of 113 in a 120-pixel client
            // gives 120.
            if (maxWidth < ClientSize.Width)
            {
                maxWidth = ClientSize.Width;
                _offsetX = 0;
            }

            HorizontalExtent = maxWidth;
        }

        private void DrawItem(DrawItemEventArgs e)
        {
            if (e.Index == -1) return;

            string itemText = OnGetText(e);
            int middle = e.Bounds.Height / 2;
            bool checkState = OnGetCheckState(e);
            Color bgColorEven = OnGetBackColorEven(e);
            Color bgColorOdd = OnGetBackColorOdd(e);
            Color textColor = OnGetTextColor(e);
            Bitmap glyph = OnGetGlyph(e);
            Font font = OnGetFont(e);

            // The check box sits 2 pixels in, with its top 6 above the row middle; a 17-pixel row
            // has middle 8, so the box starts 2 down. Glyph and text start 17 in, past the box,
            // with the text after the glyph; a 16-wide glyph puts the text at X + 33 with zero
            // offsets.
            Point checkBoxPos = new Point(e.Bounds.X + 2 + _checkBoxImageOffsetX, e.Bounds.Y + (middle - 6) + _checkBoxImageOffsetY);
            Point glyphPos = new Point(e.Bounds.X + 17 + _glyphOffsetX,
                e.Bounds.Y + (middle - (glyph == null ? 0 : glyph.Height / 2)) + _glyphOffsetY);
            Rectangle textRect = e.Bounds;
            textRect.X = e.Bounds.X + (glyph == null ? 0 : glyph.Width) + _textOffsetX + 17;
            textRect.Y = e.Bounds.Y + _textOffsetY;

            // A selected row gets the theme's selection over its full bounds in place of the
            // alternating fill.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                OnDrawSelected(e, font, textRect, glyph == null ? Size.Empty : glyph.Size, itemText);
            else
            {
                e.Graphics.SmoothingMode = SmoothingMode.None;
                using (SolidBrush row = new SolidBrush(e.Index % 2 == 0 ? bgColorOdd : bgColorEven))
                    e.Graphics.FillRectangle(row, e.Bounds);
                e.Graphics.SmoothingMode = Elrorio.Windows.Tools.ObteLor.Controls.Design.CurrentTheme.Theme.ControlSmoothing;
                OnDrawText(e, font, textRect, glyph == null ? Size.Empty : glyph.Size, itemText);
            }

            // The check box and glyph come after the background and text so they stay on top. A
            // disabled control draws the glyph grayed against BackColor, and the clone is then
            // disposed.
            DrawCheckBox(e.Graphics, checkBoxPos, checkState);
            if (glyph != null)
            {
                if (Enabled) e.Graphics.DrawImageUnscaled(glyph, glyphPos);
                else ControlPaint.DrawImageDisabled(e.Graphics, glyph, glyphPos.X, glyphPos.Y, BackColor);
                glyph.Dispose();
            }
        }

        /// <summary>
        /// Returns the same bitmap when it already fits; otherwise the input is disposed and a new
        /// bitmap returned, so callers must use only the result. Both sides are divided by one
        /// factor: 64x32 into 16x16 gives 4 and a 16x8 image, 24x16 gives 1.5 and 16x10.
        /// </summary>
        public Bitmap ScaleImage(Bitmap bitmap, int maxWidth, int maxHeight)
        {
            float maxRatio = (float)maxWidth / maxHeight;
            float bitmapRatio = (float)bitmap.Width / bitmap.Height;

            Bitmap newImage = null;
            int width = bitmap.Width, height = bitmap.Height;

            if (width <= maxWidth && height <= maxHeight)
                return bitmap;
            else
            {
                // The branch follows aspect ratio: an image at least as wide, relative to its
                // height, as the box is fitted by width, and otherwise by height.
                if (bitmapRatio >= maxRatio)
                {
                    float factor = (float)width / maxWidth;
                    // The factor is 1 only when the width already fits, and then the image is not
                    // too tall here, so the height keeps the ratio; 20x20 into 16x16 gives 1.25
                    // and 16x16.
                    newImage = (factor == 1 && height > maxHeight) ? new Bitmap(bitmap, maxWidth, maxHeight) : new Bitmap(bitmap, maxWidth, (int)(height / factor));
                }
                else
                {
                    // Fitted by height: 32x64 into 16x16 gives a factor of 4 and an 8x16 image.
                    float factor = (float)height / maxHeight;
                    newImage = (factor == 1 && width > maxWidth) ? new Bitmap(bitmap, maxWidth, maxHeight) : new Bitmap(bitmap, (int)(width / factor), maxHeight);
                }

                bitmap.Dispose();
                return newImage;
            }
        }

        /// <summary>
        /// Both theme callbacks reapply the current theme to this control through CurrentTheme.
        /// </summary>
        public void ThemeChanged()
        {
            CurrentTheme.UpdateControlTheme(this);
        }

        public void ThemePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            CurrentTheme.UpdateControlTheme(this);
        }

        #region " Clean up "
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Undoes the constructor's AddThemeEvenetHandlers; disposing components also
                // releases the tooltip added to it.
                CurrentTheme.RemoveThemeEvenetHandlers(this);
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs from the constructor after the field initializers, so _toolTip already exists when
        /// it is added to components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.components.Add(_toolTip);
            this.SuspendLayout();
            // WelretecCheckedListBox
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Size = new System.Drawing.Size(120, 95);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
