/*
 * A list box that paints everything itself (background, rows, selection highlight, optional glyph
 * and an empty-list message) using colors and styles from the shared CurrentTheme. OnPaint works
 * out which rows are visible and calls SetMaxWidth to size the horizontal scroll extent from the
 * measured items. It then draws each visible row through DrawItem, which gets the text, font,
 * glyph and colors from the public virtual On... methods, so a subclass can change any of them.
 * WndProc records horizontal scrolling in _offsetX, which moves every row left on the next paint.
 * The control registers with the theme when it is built and unregisters when it is disposed.
 */
namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    #region Namespaces

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Elrorio.Windows.Tools.ObteLor.Controls.Design;
    using Elrorio.Windows.Tools.ObteLor.Objects;

    #endregion

    /// <summary>
    /// Theme handlers added in the constructor are matched by their removal in Dispose; both go
    /// through CurrentTheme with this instance.
    /// </summary>
    public class WelretecListBox : ListBox, IWelretecThemedControl
    {        
        #region Members

        /// <summary>
        /// Holds the tooltip, so disposing this container in Dispose also disposes the tooltip.
        /// </summary>
        private IContainer components = null;
        private WelretecToolTip _toolTip = new WelretecToolTip();
        private Bitmap _glyph = null;
        private string _emptyListText = string.Empty;
        private string _toolTipText = string.Empty;
        private string _toolTipTitle = string.Empty;
        /// <summary>
        /// Horizontal scroll position in pixels, taken from WndProc; every row rectangle starts at
        /// minus this value, and SetMaxWidth resets it to 0 when all items fit.
        /// </summary>
        private int _offsetX = 0;
        /// <summary>
        /// Glyph and text offsets move the drawn glyph and text, and the X offsets are also added
        /// to each measured item width.
        /// </summary>
        private int _glyphOffsetX = 0;
        private int _glyphOffsetY = 0;
        private int _textOffsetX = 0;
        private int _textOffsetY = 0;

        #endregion

        #region Destructor
		
		protected override void Dispose (bool disposing)
		{
			// components is created in InitializeComponent, so in practice this branch runs on
			// every disposing call.
			if (disposing && components != null) 
            {
                CurrentTheme.RemoveThemeEvenetHandlers(this);
                components.Dispose();
			}
			base.Dispose (disposing);
		}
		
		#endregion

        #region Constructor

        public WelretecListBox()
        {
            // Must run first so that components exists and holds the tooltip before anything else
            // uses it.
            InitializeComponent();
            CurrentTheme.AddThemeEvenetHandlers(this);

            // Fixed owner draw gives every row the same ItemHeight, which OnPaint relies on when
            // it counts visible rows and places each one at row times ItemHeight.
            DrawMode = DrawMode.OwnerDrawFixed;

            // UserPaint sends painting through OnPaint; Opaque skips the background erase because
            // OnPaint fills the whole client area itself.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.Opaque, true); 
        }
        
        #endregion

        #region Private Methods
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.components.Add(_toolTip);
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Public Properties

        public Bitmap Glyph
        {
            get { return _glyph; }
            set { _glyph = value; Invalidate(); }
        }

        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
        public string EmptyListText
        {
            get { return _emptyListText; }
            set { _emptyListText = value; Invalidate(); }
        }

        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
        public string ToolTipText
        {
            get { return _toolTipText; }
            // Goes straight to the tooltip instead of repainting, since the tooltip is not drawn
            // by OnPaint.
            set { _toolTipText = value; _toolTip.SetToolTip(this, value); }
        }

        public string ToolTipTitle
        {
            get { return _toolTipTitle; }
            set { _toolTipTitle = value; _toolTip.ToolTipTitle = value; }
        }

        public int GlyphOffsetX
        {
            get { return _glyphOffsetX; }
            set { _glyphOffsetX = value; Invalidate(); }
        }

        public int GlyphOffsetY
        {
            get { return _glyphOffsetY; }
            set { _glyphOffsetY = value; Invalidate(); }
        }

        public int TextOffsetX
        {
            get { return _textOffsetX; }
            set { _textOffsetX = value; Invalidate(); }
        }

        public int TextOffsetY
        {
            get { return _textOffsetY; }
            set { _textOffsetY = value; Invalidate(); }
        }

        #endregion

        #region Protected Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            // The background is filled without smoothing, then smoothing is set back to the
            // theme's value for the text and glyphs drawn afterwards.
            e.Graphics.SmoothingMode = SmoothingMode.None;
            
            using (SolidBrush back = new SolidBrush(this.Enabled ? CurrentTheme.Theme.ListBoxBackColorEnabled :
                CurrentTheme.Theme.ListBoxBackColorDisabled))
                e.Graphics.FillRectangle(back, this.ClientRectangle);

            e.Graphics.SmoothingMode = CurrentTheme.Theme.ControlSmoothing;

            int rowY = 0;
            // Index of the item at the top edge, which is the first visible row.
            int first = IndexFromPoint(0, 0);
            // The partial row at the bottom is included. For example, a height of 100 with
            // ItemHeight 13 gives ceil(7.69) = 8 rows, so first 20 gives last 28, which is then
            // clamped to Items.Count.
            int last = (int)Math.Ceiling((double)ClientSize.Height / ItemHeight) + first;
            last = last > Items.Count ? Items.Count : last;

            // Measures every item, not only the visible ones, so the scroll extent stays correct
            // wherever the list is scrolled.
            SetMaxWidth(e.Graphics);
            
            if (Items.Count > 0)
            {
                for (int i = first; i < last; i++)
                {
                    // rowY counts from 0 at the first visible row. Each row is the full
                    // HorizontalExtent wide and starts at -_offsetX, so scrolled rows are partly
                    // off the left edge.
                    Rectangle itemRect = new Rectangle(-_offsetX, rowY * ItemHeight, HorizontalExtent, ItemHeight);
                    // Only Selected or None is passed, so focus and other item states do not
                    // affect how rows are drawn.
                    DrawItem(new DrawItemEventArgs(e.Graphics, this.Font, itemRect, i,
                        SelectedIndices.Contains(i) ? DrawItemState.Selected : DrawItemState.None));
                    rowY++;
                }
            }
            else
            {
                e.Graphics.SmoothingMode = SmoothingMode.None;

                // An empty list shows a gradient in the panel's disabled colors, with the
                // empty-list text drawn over it.
                LinearGradientBrush ctrlBackBrush = new LinearGradientBrush(ClientRectangle,
                    CurrentTheme.Theme.PanelBackColorBeginDisabled, CurrentTheme.Theme.PanelBackColorEndDisabled,
                    CurrentTheme.Theme.PanelBackColorAngle);

                e.Graphics.FillRectangle(ctrlBackBrush, ClientRectangle);

                ctrlBackBrush.Dispose();

                e.Graphics.SmoothingMode = CurrentTheme.Theme.ControlSmoothing;
                OnDrawEmptyText(e);
            }
        }

        /// <summary>
        /// Left empty, so the base class raises no DrawItem event; rows are drawn only by the
        /// private DrawItem called from OnPaint.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {

        }

        /// <summary>
        /// Left empty, so no MeasureItem event is raised; row height is the fixed ItemHeight.
        /// </summary>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {

        }

        protected override void WndProc(ref Message m)
        {
            // The base handler runs first so that the scroll information read below already
            // reflects this scroll.
            base.WndProc(ref m);

            if (m.Msg == 0x114)
            {
                Win32.ScrollInfoStruct si = new Win32.ScrollInfoStruct();

                si.fMask = (int)(Win32.ScrollInfoMask.SIF_RANGE | Win32.ScrollInfoMask.SIF_PAGE |
                    Win32.ScrollInfoMask.SIF_POS | Win32.ScrollInfoMask.SIF_TRACKPOS);
                // GetScrollInfo needs cbSize set to the size of the structure before the call.
                si.cbSize = Marshal.SizeOf(si);

                Win32.GetScrollInfo(m.HWnd, (int)Win32.ScrollBarDirection.SB_HORZ, ref si);

                // 0x114 is WM_HSCROLL, read after the base handler has scrolled. While the thumb
                // is dragged (SB_THUMBTRACK, 5) the next paint shifts rows by the track position;
                // after an arrow or page click, by the new scroll position.
                _offsetX = (m.WParam.ToInt32() & 0xFFFF) == 5 ? si.nTrackPos : si.nPos;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Mouse handling here applies only to single selection; other modes keep the base
            // behavior.
            if (SelectionMode != SelectionMode.One)
                return;

            int i = IndexFromPoint(e.Location);

            // Right-clicking a row selects it, so a context menu opened by the same click applies
            // to that row. A click below the last item gives -1 and is ignored.
            if (e.Button == MouseButtons.Right && IndexFromPoint(e.Location) != -1)
                SelectedIndex = i;

            // Repaints so the highlight drawn by OnPaint matches the new selection.
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // In extended multi-selection a drag can change several rows, so the whole list is
            // repainted when the button is released.
            if (SelectionMode == SelectionMode.MultiExtended)
                Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Both the number of visible rows and the minimum scroll extent depend on ClientSize,
            // so a resize needs a full repaint.
            Invalidate();
        }

        #endregion

        #region Public Methods

        public virtual void OnDrawEmptyText(PaintEventArgs e)
        {
            // Picks the enabled or disabled theme colors for the message; the style and the bounds
            // (the whole client area) are the same in both cases.
            if (this.Enabled)
                CurrentTheme.Theme.DrawEmptyText(e.Graphics, this.ClientRectangle, _emptyListText, this.Font, null,
                    CurrentTheme.Theme.ListBoxEmptyTextStyle, CurrentTheme.Theme.ListBoxEmptyTextForeColorEnabled,
                    CurrentTheme.Theme.ListBoxEmptyTextBackColorEnabled);
            else
                CurrentTheme.Theme.DrawEmptyText(e.Graphics, this.ClientRectangle, _emptyListText, this.Font, null,
                    CurrentTheme.Theme.ListBoxEmptyTextStyle, CurrentTheme.Theme.ListBoxEmptyTextForeColorDisabled,
                    CurrentTheme.Theme.ListBoxEmptyTextBackColorDisabled);
        }

        public virtual Bitmap OnGetGlyph(DrawItemEventArgs e)
        {
            // Returns a fresh clone on every call, because SetMaxWidth and DrawItem dispose
            // whatever bitmap they get back; an override must likewise return a bitmap the caller
            // may dispose.
            return _glyph == null ? null : (Bitmap)_glyph.Clone();
        }

        public virtual Font OnGetFont(DrawItemEventArgs e)
        {
            return this.Font;
        }

        public virtual string OnGetText(DrawItemEventArgs e)
        {
            // With an empty DisplayMember the item's ToString is used. Otherwise DisplayMember
            // must name a public property on every item's runtime type, and that property's value
            // is converted with ToString.
            return this.DisplayMember == "" ? Items[e.Index].ToString() :
                Items[e.Index].GetType().GetProperty(this.DisplayMember).GetValue(Items[e.Index], null).ToString();
        }

        public virtual void OnDrawSelected(DrawItemEventArgs e, Font font, Rectangle rect, Size glyphSize, string text)
        {
            // The selection box is drawn without smoothing and spans the full row bounds, while
            // the text goes into rect, which is shifted past the glyph.
            e.Graphics.SmoothingMode = SmoothingMode.None;

            CurrentTheme.Theme.DrawSelection(CurrentTheme.Theme.ControlSelectionStyle, e.Graphics, e.Bounds,
                CurrentTheme.Theme.ControlSelectionForeColor, CurrentTheme.Theme.ControlSelectionBackColor,
                CurrentTheme.Theme.ControlSelectionBorderColor);

            e.Graphics.SmoothingMode = CurrentTheme.Theme.ControlSmoothing;

            CurrentTheme.Theme.DrawStyledText(e.Graphics, font, text, StringAlignment.Near, rect,
                CurrentTheme.Theme.ControlSelectionTextStyle, CurrentTheme.Theme.ControlSelectionTextForeColor,
                CurrentTheme.Theme.ControlSelectionTextBackColor);
        }

        public virtual void OnDrawText(DrawItemEventArgs e, Font font, Rectangle rect, Size glyphSize, string text)
        {
            // Non-selected text uses the enabled or disabled theme colors, so a disabled list
            // shows all rows in the disabled text style.
            if (this.Enabled)
                CurrentTheme.Theme.DrawStyledText(e.Graphics, font, text, StringAlignment.Near, rect,
                    CurrentTheme.Theme.ControlTextStyle, CurrentTheme.Theme.ControlTextForeColorEnabled,
                    CurrentTheme.Theme.ControlTextBackColorEnabled);
            else
                CurrentTheme.Theme.DrawStyledText(e.Graphics, font, text, StringAlignment.Near, rect,
                    CurrentTheme.Theme.ControlTextStyle, CurrentTheme.Theme.ControlTextForeColorDisabled,
                    CurrentTheme.Theme.ControlTextBackColorDisabled);
        }

        public virtual Color OnGetTextColor(DrawItemEventArgs e)
        {
            // Returns the enabled or disabled text color from the theme.
            return this.Enabled ? CurrentTheme.Theme.ControlTextForeColorEnabled : CurrentTheme.Theme.ControlTextForeColorDisabled;
        }

        public virtual Color OnGetBackColorEven(DrawItemEventArgs e)
        {
            // Chosen by DrawItem for rows with an odd index.
            return this.Enabled ? CurrentTheme.Theme.ControlRowBackColorEvenEnabled : CurrentTheme.Theme.ControlRowBackColorEvenDisabled;
        }

        public virtual Color OnGetBackColorOdd(DrawItemEventArgs e)
        {
            // Chosen by DrawItem for rows with an even index, starting with index 0.
            return this.Enabled ? CurrentTheme.Theme.ControlRowBackColorOddEnabled : CurrentTheme.Theme.ControlRowBackColorOddDisabled;
        }
        
        #endregion

        #region Private Methods

        /// <summary>
        /// Item width is the measured text plus both X offsets plus the glyph width. For example,
        /// text 120 wide with TextOffsetX 4, GlyphOffsetX 2 and a 16-pixel glyph gives 142.
        /// </summary>
        private void SetMaxWidth(Graphics gfx)
        {
            int itemWidth = 0;
            int maxWidth = 0;

            for (int i = 0; i < Items.Count; i++)
            {
                DrawItemEventArgs e = new DrawItemEventArgs(gfx, this.Font, Rectangle.Empty, i, DrawItemState.None);
                Bitmap glyph = OnGetGlyph(e);

                itemWidth = (int)gfx.MeasureString(OnGetText(e), Font).Width + _textOffsetX + _glyphOffsetX + (glyph == null ? 0 : glyph.Width);

                if (glyph != null)
                    glyph.Dispose();

                if (itemWidth > maxWidth)
                    maxWidth = itemWidth;
            }

            // When every item fits, the extent is widened to the client width and the offset is
            // cleared, so rows are no longer shifted left once no scrolling is needed.
            if (maxWidth < ClientSize.Width)
            {
                maxWidth = ClientSize.Width;
                _offsetX = 0;
            }

            // This value sets the horizontal scroll range and is also the width of every row
            // rectangle in OnPaint.
            HorizontalExtent = maxWidth;
        }

        private void DrawItem(DrawItemEventArgs e)
        {
            if (e.Index == -1)
                return;

            string text = OnGetText(e);

            // Half the row height, rounded through decimal with ties to even: a height of 13 gives
            // 6.5, which rounds to 6, and a height of 15 gives 7.5, which rounds to 8.
            int middle = (int)Math.Round(e.Bounds.Height / 2M);

            Color bgColorEven = OnGetBackColorEven(e);
            Color bgColorOdd = OnGetBackColorOdd(e);
            Color textColor = OnGetTextColor(e);

            Bitmap glyph = OnGetGlyph(e);

            Font font = OnGetFont(e);

            // Centers the glyph vertically. For a 13-pixel row and a 16-pixel glyph, the Y
            // position is top + 6 - 8 + GlyphOffsetY, so the glyph starts 2 pixels above the row.
            Point glyphPos = new Point(e.Bounds.X + _glyphOffsetX, e.Bounds.Y + (middle - (glyph == null ? 0 :
                glyph.Height / 2)) + _glyphOffsetY);

            Rectangle textRect = e.Bounds;
            // Text starts after the glyph width plus TextOffsetX; GlyphOffsetX is not added here.
            // The Y offset moves the rectangle down without changing its height.
            textRect.X = e.Bounds.X + (glyph == null ? 0 : glyph.Width) + _textOffsetX;
            textRect.Y = e.Bounds.Y + _textOffsetY;

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                OnDrawSelected(e, font, textRect, glyph == null ? Size.Empty : glyph.Size, text);
            else
            {
                e.Graphics.SmoothingMode = SmoothingMode.None;

                // Index 0, the first row, gets the Odd color, so the color names follow one-based
                // row numbering.
                using (SolidBrush row = new SolidBrush(e.Index % 2 == 0 ? bgColorOdd : bgColorEven))
                    e.Graphics.FillRectangle(row, e.Bounds);

                e.Graphics.SmoothingMode = CurrentTheme.Theme.ControlSmoothing;
                OnDrawText(e, font, textRect, glyph == null ? Size.Empty : glyph.Size, text);
            }

            // The glyph is drawn last so it sits over the row background, the selection and the
            // text. When the control is disabled it is drawn greyed against BackColor.
            if (glyph != null)
            {
                if (Enabled)
                    e.Graphics.DrawImageUnscaled(glyph, glyphPos);
                else
                    ControlPaint.DrawImageDisabled(e.Graphics, glyph, glyphPos.X, glyphPos.Y, this.BackColor);

                // Disposes the clone returned by OnGetGlyph for this row.
                glyph.Dispose();
            }
        }

        /// <summary>
        /// The caller owns the returned bitmap. When scaling happens, the input bitmap is disposed
        /// and a new one is returned; otherwise the same instance comes back unchanged.
        /// </summary>
        public Bitmap ScaleImage(Bitmap bitmap, int maxWidth, int maxHeight)
        {
            float maxRatio = (float)maxWidth / maxHeight;
            float bitmapRatio = (float)bitmap.Width / bitmap.Height;

            Bitmap newImage = null;

            int width = bitmap.Width;
            int height = bitmap.Height;

            if (width > maxWidth || height > maxHeight)
            {
                float factor;

                // Both sides are divided by the factor of the dimension that limits the size, so
                // the aspect ratio stays. For example, 250x100 into 100x100 gives a divisor of 2.5
                // and a result of 100x40, and 150x100 gives 1.5 and 100x66.
                if (bitmapRatio >= maxRatio)
                {
                    factor = (float)width / maxWidth;

                    newImage = (factor == 1 && height > maxHeight) ?
                        new Bitmap(bitmap, maxWidth, maxHeight) :
                        new Bitmap(bitmap, maxWidth, (int)(height / factor));
                }
                else
                {
                    factor = (float)height / maxHeight;

                    newImage = (factor == 1 && width > maxWidth) ?
                        new Bitmap(bitmap, maxWidth, maxHeight) :
                        new Bitmap(bitmap, (int)(width / factor), maxHeight);
                }

                // The source bitmap is disposed here, so the caller must not use the passed-in
                // bitmap after a resize.
                bitmap.Dispose();
                return newImage;
            }
            else
                return bitmap;
        }
        
        #endregion
    
        #region IWelretecThemedControl Members

        public void ThemeChanged()
        {
            // Reapplies the current theme to this control.
            CurrentTheme.UpdateControlTheme(this);
        }

        public void ThemePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any change to a theme property reapplies the whole theme, the same as a full theme
            // change.
            CurrentTheme.UpdateControlTheme(this);
        }

        #endregion

    }
}
