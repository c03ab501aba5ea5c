/*
 * A Panel that paints a centred, possibly multi-line title over its background, and swaps its
 * classic sunken edge for the themed edit-box border when its border is Fixed3D and visual styles
 * are on. WM_NCCALCSIZE narrows the client area to the theme's content rectangle and saves the
 * border widths in _borderRect. WM_NCPAINT then uses those widths to clip out the client area and
 * draw only the themed frame. CreateParams drops the client-edge bit in the same case, so only the
 * themed border shows. Theme handlers are registered on construction and removed on disposal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Objects;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;
using System.Drawing.Drawing2D;
using System.IO;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    public class WelretecPanel : Panel, IWelretecThemedControl
    {
        #region Class Variables

        /// <summary>
        /// Window-message and theme constants used by WndProc and the uxtheme calls; EP_EDITTEXT
        /// with ETS_NORMAL selects the edit control's text-area part in its normal state.
        /// </summary>
        private const int WS_EX_CLIENTEDGE = 0x0200;
        private const int WM_NCCALCSIZE = 0x0083;
        private const int WM_NCPAINT = 0x0085;
        private const int WM_THEMECHANGED = 0x031A;
        private const int WVR_REDRAW = 0x0300;
        private const int S_OK = 0;
        private const int EP_EDITTEXT = 1;
        private const int ETS_NORMAL = 1;

        private WelretecToolTip _toolTip = new WelretecToolTip();
        private Color _checkerColor = Color.Silver;
        private Size _checkerSize = new Size(16, 16);
        private string _title = string.Empty;
        private string _toolTipText = string.Empty;
        private string _toolTipTitle = string.Empty;
        private bool _useCheckerBoard = true;

        /// <summary>
        /// Border width on each side (left, top, right, bottom). CalculateSize writes it and
        /// NativePaint reads it, so it holds defaults until a themed WM_NCCALCSIZE has run.
        /// </summary>
        private Win32.RECT _borderRect;
        private IContainer components = null;

        #endregion

        #region Overridden Variables

        /// <summary>
        /// While themed rendering applies, the client-edge bit is cleared with XOR. The prior check
        /// that the bit is set matters, because XOR would otherwise turn it on.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (RenderWithVisualStyles() && ((cp.ExStyle & WS_EX_CLIENTEDGE) == WS_EX_CLIENTEDGE))
                    cp.ExStyle ^= WS_EX_CLIENTEDGE;
                return cp;
            }
        }

        #endregion

        #region Class Properties

        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                this.Invalidate();
            }
        }

        public Color CheckerColor
        {
            get { return _checkerColor; }
            set
            {
                _checkerColor = value;
                this.Invalidate();
            }
        }

        public Size CheckerSize
        {
            get { return _checkerSize; }
            set
            {
                _checkerSize = value;
                this.Invalidate();
            }
        }

        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolTipText
        {
            get { return _toolTipText; }
            set
            {
                _toolTipText = value;
                // The text is kept here and also handed to the tooltip component for this control.
                _toolTip.SetToolTip(this, value);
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
        public bool UseCheckerBoard
        {
            get { return _useCheckerBoard; }
            set
            {
                _useCheckerBoard = value;
                this.Invalidate();
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The theme handlers added here are removed in Dispose, which relies on components being
        /// non-null; InitializeComponent always sets it.
        /// </summary>
        public WelretecPanel()
        {
            InitializeComponent();
            CurrentTheme.AddThemeEvenetHandlers(this);
        }

        #endregion

        #region Overridden Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The title is drawn after base painting so it sits on top of the background.
            DrawTitle(e.Graphics, true);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // Disabling turns off AutoScroll and hides both scrollbars; enabling turns them back
            // on.
            SetScrollBarVisbility(this.Enabled);
        }

        protected override void WndProc(ref Message m)
        {
            // Only these three messages are intercepted and all others go to the base. On a theme
            // change, UpdateStyles re-reads CreateParams, so the client-edge bit follows the new
            // visual-style state.
            switch (m.Msg)
            {
                case WM_NCPAINT:
                    NativePaint(ref m);
                    break;
                case WM_NCCALCSIZE:
                    CalculateSize(ref m);
                    break;
                case WM_THEMECHANGED:
                    UpdateStyles();
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        #endregion

        #region Class Methods

        private void NativePaint(ref Message m)
        {
            // Default non-client painting runs first; the themed frame is drawn over it only when
            // themed rendering applies.
            base.WndProc(ref m);
            if (!RenderWithVisualStyles()) return;

            Win32.RECT windowRect;
            Win32.GetWindowRect(this.Handle, out windowRect);
            // Converts screen coordinates to window-relative ones: a screen rect of
            // (100,50)-(300,200) becomes (0,0)-(200,150).
            windowRect.Right = windowRect.Right - windowRect.Left;
            windowRect.Bottom = windowRect.Bottom - windowRect.Top;
            windowRect.Top = windowRect.Left = 0;

            IntPtr hDC = Win32.GetWindowDC(this.Handle);
            Win32.RECT clipperRect = windowRect;
            clipperRect.Left += _borderRect.Left;
            clipperRect.Top += _borderRect.Top;
            clipperRect.Right -= _borderRect.Right;
            clipperRect.Bottom -= _borderRect.Bottom;

            // Excluding the inner rectangle, inset by _borderRect, limits the theme drawing to the
            // border ring and leaves client content alone.
            Win32.ExcludeClipRect(hDC, clipperRect.Left, clipperRect.Top, clipperRect.Right, clipperRect.Bottom);

            IntPtr hTheme = Win32.OpenThemeData(this.Handle, "EDIT");
            // If the themed part has transparent areas, the parent's background is painted first
            // so those areas show it.
            if (Win32.IsThemeBackgroundPartiallyTransparent(hTheme, EP_EDITTEXT, ETS_NORMAL) != 0)
                Win32.DrawThemeParentBackground(this.Handle, hDC, ref windowRect);

            Win32.DrawThemeBackground(hTheme, hDC, EP_EDITTEXT, ETS_NORMAL, ref windowRect, IntPtr.Zero);
            Win32.CloseThemeData(hTheme);
            Win32.ReleaseDC(this.Handle, hDC);
            // A zero result marks the message as handled.
            m.Result = IntPtr.Zero;
        }

        private void CalculateSize(ref Message m)
        {
            // The default calculation runs first, so rgrc0 holds the proposed client rectangle
            // before it is narrowed.
            base.WndProc(ref m);
            if (!RenderWithVisualStyles()) return;

            // LParam points to an NCCALCSIZE_PARAMS block, which is copied out here, edited and
            // written back.
            Win32.NCCALCSIZE_PARAMS calcSizeRECTs = (Win32.NCCALCSIZE_PARAMS)Marshal.PtrToStructure(m.LParam, typeof(Win32.NCCALCSIZE_PARAMS));
            Win32.RECT actualRect;
            IntPtr hDC = Win32.GetWindowDC(this.Handle);
            IntPtr hTheme = Win32.OpenThemeData(this.Handle, "EDIT");

            if (Win32.GetThemeBackgroundContentRect(hTheme, hDC, EP_EDITTEXT, ETS_NORMAL,
                ref calcSizeRECTs.rgrc0, out actualRect) == S_OK)
            {
                // The theme content rect is shrunk one pixel per side, and each border width is
                // the gap to the proposed rect. For example, a proposal of (0,0)-(200,100) with
                // content (1,1)-(199,99) shrinks to (2,2)-(198,98), which gives widths 2,2,2,2.
                actualRect.Inflate(-1, -1);
                _borderRect = new Win32.RECT(actualRect.Left - calcSizeRECTs.rgrc0.Left, actualRect.Top - calcSizeRECTs.rgrc0.Top,
                    calcSizeRECTs.rgrc0.Right - actualRect.Right, calcSizeRECTs.rgrc0.Bottom - actualRect.Bottom);
                calcSizeRECTs.rgrc0 = actualRect;
                Marshal.StructureToPtr(calcSizeRECTs, m.LParam, false);
                // If the theme call fails, rgrc0 and the result stay as the base set them, and
                // _borderRect keeps its earlier value.
                m.Result = new IntPtr(WVR_REDRAW);
            }

            Win32.CloseThemeData(hTheme);
            Win32.ReleaseDC(this.Handle, hDC);
        }

        private bool VisualStylesEnabled()
        {
            // is RenderWithVisualStyles in the Application class?
            Type type = typeof(Application);
            // The property is looked up by reflection; if Application has no such property, visual
            // styles count as off.
            System.Reflection.PropertyInfo prop = type.GetProperty("RenderWithVisualStyles");
            if (prop == null) return false;
            return (bool)prop.GetValue(null, null);
        }

        private bool RenderWithVisualStyles()
        {
            // The themed border path needs both a Fixed3D border and visual styles enabled.
            return this.BorderStyle == BorderStyle.Fixed3D && VisualStylesEnabled();
        }

        private void SetScrollBarVisbility(bool enabled)
        {
            this.AutoScroll = enabled;
            this.HorizontalScroll.Visible = enabled;
            this.VerticalScroll.Visible = enabled;
            this.Invalidate();
        }

        public void DrawDisabled(Graphics gfx)
        {
            // Fills the client area with the theme's disabled gradient and then draws the title in
            // disabled colours. The brush is disposed once the fill is done.
            LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle, CurrentTheme.Theme.PanelBackColorBeginDisabled, CurrentTheme.Theme.PanelBackColorEndDisabled, CurrentTheme.Theme.PanelBackColorAngle);
            gfx.FillRectangle(brush, this.ClientRectangle);
            brush.Dispose();

            DrawTitle(gfx, false);
        }

        private void DrawTitle(Graphics gfx, bool enabled)
        {
            // A null or empty title draws nothing.
            if (string.IsNullOrEmpty(_title)) return;

            List<string> lines = GetLines(_title);
            for (int a = 0; a < lines.Count; a++)
            {
                // Each line is centred horizontally on its own measured width, and line a is
                // pushed down a font heights. With 3 lines and a font height of 12, offsets 0, 12
                // and 24 less 12 give -12, 0 and 12 around the centre.
                int sX = this.ClientSize.Width / 2 - (int)(gfx.MeasureString(lines[a], this.Font).Width / 2);
                int sY = this.ClientSize.Height / 2 - (int)(gfx.MeasureString(lines[a], this.Font).Height / 2) + (this.Font.Height * a);

                // Several lines move up by half the block's extra height, so the block is centred.
                if (lines.Count > 1)
                    sY -= this.Font.Height * (lines.Count - 1) / 2;
                if (enabled)
                    CurrentTheme.Theme.DrawStyledText(gfx, this.Font, lines[a], sX, sY, CurrentTheme.Theme.PanelTextStyle, CurrentTheme.Theme.PanelTextForeColorEnabled, CurrentTheme.Theme.PanelTextBackColorEnabled);
                else
                    CurrentTheme.Theme.DrawStyledText(gfx, this.Font, lines[a], sX, sY, CurrentTheme.Theme.PanelTextStyle, CurrentTheme.Theme.PanelTextForeColorDisabled, CurrentTheme.Theme.PanelTextBackColorDisabled);
            }
        }

        /// <summary>
        /// Splits on \n, \r or \r\n through StringReader.ReadLine. A trailing newline adds no final
        /// empty line, "a\n\nb" yields three lines, an empty string yields none, and a null
        /// argument throws.
        /// </summary>
        public List<string> GetLines(string s)
        {
            StringReader reader = new StringReader(s);
            List<string> lines = new List<string>();
            while (true)
            {
                string line = reader.ReadLine();
                if (line == null)
                    break;
                lines.Add(line);
            }
            return lines;
        }

        /// <summary>
        /// Re-applies the current theme to this control.
        /// </summary>
        public void ThemeChanged()
        {
            CurrentTheme.UpdateControlTheme(this);
        }

        /// <summary>
        /// Has the property-changed event signature and does the same as ThemeChanged.
        /// </summary>
        public void ThemePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            CurrentTheme.UpdateControlTheme(this);
        }

        #endregion

        #region Dispose Code

        protected override void Dispose(bool disposing)
        {
            // Theme handlers are removed here together with the components container, which owns
            // the tooltip.
            if (disposing && (components != null))
            {
                CurrentTheme.RemoveThemeEvenetHandlers(this);
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.components.Add(_toolTip);
        }

        #endregion
    }
}
