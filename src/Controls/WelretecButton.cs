/*
 * A Windows Forms button that paints itself from the current theme and can act as a plain button,
 * a toggle, a radio-style button or a frameless toolbar button. Focus and mouse handlers move two
 * parallel visual states, one for the button renderer and one for the trackbar-thumb renderer.
 * SetCheckedState lifts both to Pressed while a toggle or radio button is checked. OnPaint copies
 * the parent's pixels behind the button, then draws the frame with whichever renderer the theme's
 * ButtonStyle selects, then the image and the themed text. A mouse release in toggle or radio mode
 * writes Checked, whose setter raises CheckChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    public class WelretecButton : Button,Objects.IWelretecThemedControl
    {
        public enum ButtonModeType
        {
            /// <summary>
            /// Mouse release never writes Checked in this mode.
            /// </summary>
            Button,
            /// <summary>
            /// Each left click over the button toggles Checked, and PushButtonImage can replace
            /// Image while checked.
            /// </summary>
            PushButton,
            /// <summary>
            /// A left click only ever sets Checked to true here; OnMouseUp never unchecks it.
            /// </summary>
            RadioButton,
            /// <summary>
            /// Only _state and _thumbState values Normal, Default, Hot and Pressed are ever
            /// assigned, so by the OnPaint rule this mode shows a frame only while hot or pressed.
            /// </summary>
            ToolbarButton
        };
        //==============================================================
        public delegate void CheckChangedEventHandler(object sender);
        //--------------------------------------------------------------
        [DescriptionAttribute("When the checked state has changed.")]
        public event CheckChangedEventHandler CheckChanged;

        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Read by ButtonRenderer when the theme style is Rounded. Every handler that moves it also
        /// moves _thumbState.
        /// </summary>
        private System.Windows.Forms.VisualStyles.PushButtonState _state = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
        /// <summary>
        /// Read by TrackBarRenderer when the theme style is Flat.
        /// </summary>
        private System.Windows.Forms.VisualStyles.TrackBarThumbState _thumbState = System.Windows.Forms.VisualStyles.TrackBarThumbState.Normal;
        /// <summary>
        /// InitializeComponent adds it to components, so Dispose releases it with the container.
        /// </summary>
        private WelretecToolTip _toolTip = new WelretecToolTip();

        //=========================================================================

        public WelretecButton()
        {
            InitializeComponent();
            
            // Register the component as handling the theme-changed event
            Design.CurrentTheme.AddThemeEvenetHandlers(this);
            SetCheckedState();
        }
        // The typical cleanup function
        //---------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Unregistration sits inside this branch, so it runs on an explicit Dispose and not on
            // the finalizer path, where disposing is false.
            if (disposing && (components != null))
            {
                // Unregister the control as handling the theme-changed event
                Design.CurrentTheme.RemoveThemeEvenetHandlers(this);

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Properties
        
        private ButtonModeType _buttonType = ButtonModeType.Button;
        /// <summary>
        /// The setter neither repaints nor reapplies SetCheckedState, so a new mode shows at the
        /// next mouse, focus or Checked change.
        /// </summary>
        public ButtonModeType ButtonType
        {
            get { return _buttonType; }
            set { _buttonType = value; }
        }
        private Bitmap _pushButtonImage = null;
        /// <summary>
        /// Drawn instead of Image only in PushButton mode while checked; when null, Image is drawn.
        /// </summary>
        public Bitmap PushButtonImage
        {
            get { return _pushButtonImage; }
            set { _pushButtonImage = value; }
        }
        //---------------------------------------------------
        private string _toolTipText = string.Empty;
        /// <summary>
        /// Each set passes the text straight to the tooltip; the field only serves the getter.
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
        //---------------------------------------------------
        private int _imageXOffset = 0;
        /// <summary>
        /// DrawImage adds this to the computed image x. Each offset setter repaints at once.
        /// </summary>
        public int ImageXOffset
        {
            get { return _imageXOffset; }
            set 
            {
                _imageXOffset = value;
                Invalidate();
            }
        }
        private int _imageYOffset = 0;
        public int ImageYOffset
        {
            get { return _imageYOffset; }
            set 
            {
                _imageYOffset = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Moves the text rectangle right. TextYOffset moves it down without shortening it.
        /// </summary>
        private int _textXOffset = 0;
        public int TextXOffset
        {
            get { return _textXOffset; }
            set 
            {
                _textXOffset = value;
                Invalidate();
            }
        }
        private int _textYOffset = 0;
        public int TextYOffset
        {
            get { return _textYOffset; }
            set 
            {
                _textYOffset = value;
                Invalidate();
            }
        }
        private bool _useflatStyle = false;
        public bool FlatStyled
        {
            get { return _useflatStyle; }
            set
            {
                _useflatStyle = value;
                Invalidate();
            }
        }
        private bool _useDropShadow = true;
        public bool UseDropShadow
        {
            get { return _useDropShadow; }
            set
            {
                _useDropShadow = value;
                Invalidate();
            }
        }
        private bool _checked = false;
        /// <summary>
        /// Every set raises CheckChanged, including one that repeats the current value. The state
        /// is reset to Normal, and SetCheckedState lifts it back to Pressed only for a checked
        /// toggle or radio button. When OnMouseUp calls this, the reset overrides the Hot state
        /// that OnMouseUp has just set.
        /// </summary>
        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                _state = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
                _thumbState = System.Windows.Forms.VisualStyles.TrackBarThumbState.Normal;
                
                SetCheckedState();
                Invalidate();
                // Blocks the unchecking branch in OnMouseUp for the click in progress, so a value
                // set by a Click handler stands. OnMouseDown clears it for each new press, so a
                // value set in code before a click does not stop that click from toggling.
                _allowCheckChange = false;
                OnCheckChanged();
            }
        }
        
        /// <summary>
        /// True lets a release uncheck a checked toggle. The Checked setter clears it.
        /// OnCreateControl, OnMouseDown and the end of OnMouseUp set it again.
        /// </summary>
        private bool _allowCheckChange = true;

        #endregion
        //==============================================================
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.components.Add(_toolTip);
            this.SuspendLayout();
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResumeLayout(false);
        }
        //==============================================================

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // A new control can toggle on its first click even if Checked was set before the
            // handle existed.
            _allowCheckChange = true;
        }
        //---------------------------------------------------
        protected override void OnPaint(PaintEventArgs e)
        {
            // Drawn first so the parent shows through wherever the frame, image and text leave
            // gaps.
            PaintParentBackground(e);
            
            // One pixel wider and taller than the client area, e.g. 75x23 becomes 76x24. With no
            // drop shadow the renderer's right and bottom edge fall past the visible area.
            Rectangle rect = new Rectangle(ClientRectangle.Location, new Size(ClientSize.Width + 1, ClientSize.Height + 1));
            // A toolbar button gets no frame at rest. The frame is drawn only when _state is
            // neither Normal nor Default and _thumbState is not Normal.
            if ((_buttonType == ButtonModeType.ToolbarButton) &&
                ((_state == System.Windows.Forms.VisualStyles.PushButtonState.Normal) || (_state == System.Windows.Forms.VisualStyles.PushButtonState.Default) ||
                (_thumbState == System.Windows.Forms.VisualStyles.TrackBarThumbState.Normal)))
            { }
            else
            {
                // A theme style other than Rounded or Flat draws no frame.
                switch (Design.CurrentTheme.Theme.ButtonStyle)
                {
                    case Design.ButtonRenderStyle.Rounded:
                        // A disabled control draws the Disabled state regardless of _state.
                        ButtonRenderer.DrawButton(e.Graphics, _useDropShadow ? ClientRectangle : rect, Enabled ? _state: System.Windows.Forms.VisualStyles.PushButtonState.Disabled);
                        break;
                    case Design.ButtonRenderStyle.Flat:
                        TrackBarRenderer.DrawHorizontalThumb(e.Graphics, _useDropShadow ? ClientRectangle : rect, Enabled ? _thumbState : System.Windows.Forms.VisualStyles.TrackBarThumbState.Disabled);
                        break;
                }
            }

            int imageWidth = 0;
            int imageTop = 0;

            if (Image != null)
            {
                imageWidth = Image.Width;
                // The top edge that centres the image vertically. With a
                // client height of 24 and an image of 16: 12 - 8 = 4.
                imageTop = (ClientSize.Height / 2) - (Image.Height / 2);
            }
            
            // Example with no text offset, a 100-wide button and a 16-wide image: the text box
            // starts at x 16 and is 84 wide.
            Rectangle textRect = ClientRectangle;
            textRect.X += _textXOffset + imageWidth;
            textRect.Y += _textYOffset;
            textRect.Width -= imageWidth;

            // The measured size is used only to place the image.
            SizeF size = Design.CurrentTheme.Theme.GetTextSize(Design.CurrentTheme.Theme.ButtonTextStyle, Font, e.Graphics, Text);

            // Places the image left of the centred text, with a 4-pixel gap when there is text.
            // Example: width 100, image 16, text 40: 50 - 8 - 20 - 4 = 18. The image spans 18 to
            // 34, and text centred in 16..100 spans 38 to 78.
            int xStart = Width / 2 - imageWidth / 2 - (int)(size.Width / 2.0f) - (Text == string.Empty ? 0 : 4);
            
            // DrawImage returns at once when the chosen image is null.
            if ((_buttonType == ButtonModeType.PushButton) && (_checked))
                DrawImage(_pushButtonImage == null ? (Bitmap)Image : _pushButtonImage, e.Graphics, xStart, imageTop);
            else
                DrawImage((Bitmap)Image, e.Graphics, xStart, imageTop);

            // The same call with the enabled or the disabled colour pair from the theme.
            if (Enabled)
                Design.CurrentTheme.Theme.DrawStyledText(e.Graphics, Font, Text, StringAlignment.Center, textRect,
                    Design.CurrentTheme.Theme.ButtonTextStyle,
                    Design.CurrentTheme.Theme.ButtonTextForeColorEnabled, Design.CurrentTheme.Theme.ButtonTextBackColorEnabled);
            else
                Design.CurrentTheme.Theme.DrawStyledText(e.Graphics, Font, Text, StringAlignment.Center, textRect,
                    Design.CurrentTheme.Theme.ButtonTextStyle,
                    Design.CurrentTheme.Theme.ButtonTextForeColorDisabled, Design.CurrentTheme.Theme.ButtonTextBackColorDisabled);
        }
        //---------------------------------------------------
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Unlike OnLeave, this does not reapply SetCheckedState, so a checked toggle or radio
            // button that gains focus is drawn as Default.
            _state = System.Windows.Forms.VisualStyles.PushButtonState.Default;
            _thumbState = System.Windows.Forms.VisualStyles.TrackBarThumbState.Normal;
        }
        //---------------------------------------------------
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            _state = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
            _thumbState = System.Windows.Forms.VisualStyles.TrackBarThumbState.Normal;
            SetCheckedState();
        }
        //---------------------------------------------------
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // No SetCheckedState here either, so a checked button shows Hot while the pointer is
            // over it.
            _state = System.Windows.Forms.VisualStyles.PushButtonState.Hot;
            _thumbState = System.Windows.Forms.VisualStyles.TrackBarThumbState.Hot;
        }
        //---------------------------------------------------
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Focus chooses Default or Normal, and then SetCheckedState lets a checked toggle or
            // radio button override that choice.
            _state = Focused ? System.Windows.Forms.VisualStyles.PushButtonState.Default : System.Windows.Forms.VisualStyles.PushButtonState.Normal;
            _thumbState = System.Windows.Forms.VisualStyles.TrackBarThumbState.Normal;
            SetCheckedState();
        }
        //---------------------------------------------------
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _state = System.Windows.Forms.VisualStyles.PushButtonState.Pressed;
            _thumbState = System.Windows.Forms.VisualStyles.TrackBarThumbState.Pressed;
            // Each new press re-arms unchecking, whatever Checked was set to since the last
            // release.
            _allowCheckChange = true;
            SetCheckedState();
        }
        //---------------------------------------------------
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Hot is set before the mode handling; a Checked write below replaces it.
            _state = System.Windows.Forms.VisualStyles.PushButtonState.Hot;
            _thumbState = System.Windows.Forms.VisualStyles.TrackBarThumbState.Hot;
            
            // Only a left-button release over the button is a click that changes the check.
            bool click = e.Button == MouseButtons.Left && ClientRectangle.Contains(e.Location);
            switch (_buttonType)
            {
                case ButtonModeType.PushButton:
                    // This toggles unless a Click handler of this click set Checked. Then it
                    // forces the button checked.
                    if (click)
                        Checked = (_checked && _allowCheckChange) ? false : true;
                    break;
                case ButtonModeType.RadioButton:
                    if (click)
                        Checked = true;
                    break;
            }
            // Re-arms the flag for the next click in every mode.
            _allowCheckChange = true;
            // Needed because the state changes above do not repaint by themselves.
            Invalidate();
        }
        //---------------------------------------------------
        public void OnCheckChanged()
        {
            // Handlers receive only the sender and run on the calling thread before Checked's
            // setter returns.
            if (CheckChanged != null)
                CheckChanged(this);
        }
        //==============================================================
        #region Paint Methods
        
        void PaintParentBackground(PaintEventArgs e)
        {
            if (Parent != null)
            {
                // The button's bounds in parent coordinates. For a button at Left 30, Top 10, the
                // translation below maps parent point (30,10) to the button's (0,0).
                Rectangle clip = new Rectangle(Left, Top, Width, Height);
                e.Graphics.TranslateTransform(-clip.X, -clip.Y);
                try
                {
                    using (PaintEventArgs e2 = new PaintEventArgs(e.Graphics, clip))
                    {
                        // The clip is given in world coordinates, so after the translation it
                        // covers exactly the button's own area.
                        e2.Graphics.SetClip(clip);
                        // The parent's background and foreground are both painted, so the parent's
                        // own drawing shows behind the button.
                        InvokePaintBackground(Parent, e2);
                        InvokePaint(Parent, e2);
                    }
                }
                finally
                {
                    // Undoing the translation in finally keeps the button's own drawing in client
                    // coordinates even if the parent's paint throws.
                    e.Graphics.TranslateTransform(clip.X, clip.Y);
                }
            }
            else
            {
                // With no parent there is nothing to copy, so the client area is filled with
                // BackColor.
                using (SolidBrush brush = new SolidBrush(BackColor))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }
        //--------------------------------------------------------
        private void SetCheckedState()
        {
            // Only lifts the states to Pressed and never lowers them, so callers reset them first
            // when a lower state is wanted.
            if (((_buttonType == ButtonModeType.PushButton) || (_buttonType == ButtonModeType.RadioButton)) && (_checked))
            {
                _state = System.Windows.Forms.VisualStyles.PushButtonState.Pressed;
                _thumbState = System.Windows.Forms.VisualStyles.TrackBarThumbState.Pressed;
            }
        }
        //--------------------------------------------------------
        private void DrawImage(Bitmap image, Graphics gfx, int x, int y)
        {
            // If the graphics image is of a different resolution than the image, then memory and inmage quality can suffer.  To resolve this, the resolution of the image is changed to match the graphics resolution.  Image stored in a BMP, PNG, or JPG
            if (image == null) return;
            Bitmap newImage = null;
            
            // For example, a 72 DPI bitmap on 96 DPI graphics gets a copy re-tagged at 96 DPI. The
            // source image itself is left untouched.
            if ((image.HorizontalResolution != gfx.DpiX) || (image.VerticalResolution != gfx.DpiY))
            {
                newImage = new Bitmap(image);
                newImage.SetResolution(gfx.DpiX, gfx.DpiY);
                image = newImage;
            }

            // A disabled button draws a greyed version against BackColor at the same offset
            // position.
            if (Enabled)
                gfx.DrawImageUnscaled(image, x + ImageXOffset, y + ImageYOffset);
            else
                ControlPaint.DrawImageDisabled(gfx, image, x + ImageXOffset, y + ImageYOffset, BackColor);
            // The copy is this paint's own.
            if (newImage != null)
                newImage.Dispose();
        }

        #endregion
        //==============================================================
        #region Theming Methods
        
        // Required to support the IWelretecThemedControl interface
        //--------------------------------------------------------
        public void ThemeChanged()
        {
            // Both theme callbacks do the same thing and re-apply the whole current theme to this
            // control.
            Design.CurrentTheme.UpdateControlTheme(this);
        }
        //--------------------------------------------------------
        public void ThemePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Design.CurrentTheme.UpdateControlTheme(this);
        }

        #endregion
        //==============================================================
    }
}
