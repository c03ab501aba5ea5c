using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    /// <summary>
    /// A control that has a numeric up/down control accompanied with a button and a track bar.
    /// </summary>
    public class WelretecButtonTrackNumericUpDown : UserControl
    {
        #region Fields (9) 

        /// <summary>
        /// The theme is read once, when the control is created.
        /// </summary>
        private Elrorio.Windows.Tools.ObteLor.Controls.Design.WelretecTheme _theme = CurrentTheme.Theme;

        private System.ComponentModel.IContainer components = null;

        private WelretecToolTip _toolTip = new WelretecToolTip();
        private string _toolTipText = String.Empty;
        private string _toolTipTitle = String.Empty;

        private int _barWidth = 0;

        private WelretecOptimizedPanel pnlBar;
        private WelretecNumericUpDown nudMain;
        private WelretecButton btnMain;

        #endregion Fields 

        #region Properties (9) 

        /// <summary>
        /// The theme currently being used by the different controls.
        /// </summary>
        public Elrorio.Windows.Tools.ObteLor.Controls.Design.WelretecTheme Theme
        {
            get { return _theme; }
            set { _theme = value; }
        }

        /// <summary>
        /// Gets or sets the associated Tooltip.
        /// </summary>
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolTipText
        {
            get { return _toolTipText; }
            set 
            {
                _toolTipText = value;
                // The text is set on the container and on both child controls, so the tip shows
                // whichever of them the pointer is over.
                _toolTip.SetToolTip(this, value);
                _toolTip.SetToolTip(nudMain, value);
                _toolTip.SetToolTip(btnMain, value);
            }
        }

        /// <summary>
        /// Gets or sets the title of Tooltip.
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
        /// Gets or sets the numeric up/down control's minimum value.
        /// </summary>
        public decimal Minimum
        {
            get { return nudMain.Minimum; }
            set { nudMain.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets the numeric up/down control's maximum value.
        /// </summary>
        public decimal Maximum
        {
            get { return nudMain.Maximum; }
            set { nudMain.Maximum = value; }
        }

        /// <summary>
        /// Gets or sets the numeric up/down control's increment.
        /// </summary>
        public decimal Increment
        {
            get { return nudMain.Increment; }
            set { nudMain.Increment = value; }
        }

        /// <summary>
        /// Gets or sets the numeric up/down control's decimal amount.
        /// </summary>
        public int DecimalPlaces
        {
            get { return nudMain.DecimalPlaces; }
            set { nudMain.DecimalPlaces = value; }
        }

        /// <summary>
        /// Gets or sets the numeric up/down control's value.
        /// </summary>
        public decimal Value
        {
            get { return nudMain.Value; }
            set 
            {
                // Assigning nudMain.Value raises ValueChanged through nudMain_ValueChanged
                // whenever the value differs.
                nudMain.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the button's image.
        /// </summary>
        public Image ButtonImage
        {
            get { return btnMain.Image; }
            set { btnMain.Image = value; }
        }

        /// <summary>
        /// Gets or sets the button's image X offset.
        /// </summary>
        public int ButtonImageXOffset
        {
            get { return btnMain.ImageXOffset; }
            set { btnMain.ImageXOffset = value; }
        }

        /// <summary>
        /// Gets or sets the button's image Y offset.
        /// </summary>
        public int ButtonImageYOffset
        {
            get { return btnMain.ImageYOffset; }
            set { btnMain.ImageYOffset = value; }
        }

        /// <summary>
        /// Gets or sets the button's text.
        /// </summary>
        public string ButtonText
        {
            get { return btnMain.Text; }
            set { btnMain.Text = value; }
        }

        /// <summary>
        /// Gets or sets the button's text X offset.
        /// </summary>
        public int ButtonTextXOffset
        {
            get { return btnMain.TextXOffset; }
            set { btnMain.TextXOffset = value; }
        }

        /// <summary>
        /// Gets or sets the button's text Y offset.
        /// </summary>
        public int ButtonTextYOffset
        {
            get { return btnMain.TextYOffset; }
            set { btnMain.TextYOffset = value; }
        }

        #endregion Properties 

        #region Events (2) 

        /// <summary>
        /// Event: Delegate that defines the signature of the Click event handler method for a control button in this WelretecButtonTrackNumericUpDown control.
        /// </summary>
        public delegate void ClickEventHandler();

        /// <summary>
        /// When the right main button is clicked.
        /// </summary>
        [Description("When the right main button is clicked.")]
        public event ClickEventHandler ButtonClick;

        /// <summary>
        /// Event: Delegate that defines the signature of the Value Change event handler method for a numeric up/down control in this WelretecButtonTrackNumericUpDown control.
        /// </summary>
        public delegate void ValueChangedHandler();

        /// <summary>
        /// When the value has changed.
        /// </summary>
        [Description("When the value has changed.")]
        public event ValueChangedHandler ValueChanged;

        #endregion Events 

        #region Methods (14) 

        // Constructors (1) 

        /// <summary>
        /// Creates an instance of the WelretecButtonTrackNumericUpDown.
        /// </summary>
        public WelretecButtonTrackNumericUpDown()
        {
            InitializeComponent();
            // Sizes the bar to the initial value. The ValueChanged event raised here reaches no
            // handler, since none can be attached yet.
            nudMain_ValueChanged(this, EventArgs.Empty);

            // Double buffering avoids flicker, because the bar is repainted on every drag step.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }
        // Protected Methods (1) 

        /// <summary>
        /// Disposes the WelretecButtonTrackNumericUpDown control.
        /// </summary>
        /// <param name="disposing">True to dispose the control.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        // Private Methods (7) 

        /// <summary>
        /// Handler for the 'MouseUp' event.  Occurs when the mouse was released from the button.
        /// </summary>
        /// <param name="sender">Control sending the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void btnMain_MouseUp(object sender, MouseEventArgs e)
        {
            // The click is raised only when the left button is released over the button.
            if (e.Button == MouseButtons.Left && btnMain.ClientRectangle.Contains(e.Location))
                OnButtonClick();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            components.Add(_toolTip);
            nudMain = new WelretecNumericUpDown();
            pnlBar = new WelretecOptimizedPanel();
            btnMain = new WelretecButton();
            ((System.ComponentModel.ISupportInitialize)(nudMain)).BeginInit();
            this.SuspendLayout();
            // 
            // nudMain
            // 
            nudMain.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            nudMain.IgnoreHeight = true;
            nudMain.Location = new System.Drawing.Point(0, 0);
            nudMain.Name = "nudMain";
            nudMain.Size = new System.Drawing.Size(120, 20);
            nudMain.TabIndex = 4;
            nudMain.ToolTipText = "";
            nudMain.ToolTipTitle = "";
            nudMain.ValueChanged += new EventHandler(nudMain_ValueChanged);
            // 
            // pnlBar
            // 
            pnlBar.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            pnlBar.BackColor = System.Drawing.Color.White;
            pnlBar.Location = new System.Drawing.Point(0, 18);
            pnlBar.Name = "pnlBar";
            pnlBar.Size = new System.Drawing.Size(134, 8);
            pnlBar.TabIndex = 3;
            pnlBar.Paint += new PaintEventHandler(pnlBar_Paint);
            pnlBar.MouseDown += new MouseEventHandler(pnlBar_MouseDown);
            pnlBar.MouseMove += new MouseEventHandler(pnlBar_MouseMove);
            // 
            // btnMain
            // 
            btnMain.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnMain.FlatStyled = true;
            btnMain.ImageXOffset = 0;
            btnMain.ImageYOffset = 0;
            btnMain.Location = new System.Drawing.Point(119, 0);
            btnMain.Name = "btnMain";
            btnMain.Size = new System.Drawing.Size(16, 20);
            btnMain.TabIndex = 6;
            btnMain.TabStop = false;
            btnMain.Text = "*";
            btnMain.TextXOffset = -1;
            btnMain.TextYOffset = 1;
            btnMain.ToolTipText = "";
            btnMain.ToolTipTitle = "";
            btnMain.UseVisualStyleBackColor = true;
            btnMain.MouseUp += new MouseEventHandler(btnMain_MouseUp);
            // 
            // WelretecButtonTrackNumericUpDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(pnlBar);
            this.Controls.Add(btnMain);
            this.Controls.Add(nudMain);
            this.Name = "WelretecButtonTrackNumericUpDown";
            this.Size = new System.Drawing.Size(134, 27);
            ((System.ComponentModel.ISupportInitialize)(nudMain)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Handler for the 'ValueChanged' event.  Occurs when the value of the numeric up/down control has changed.
        /// </summary>
        /// <param name="sender">Control sending the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void nudMain_ValueChanged(object sender, EventArgs e)
        {
            // Maps the value to pixels, using decimal arithmetic truncated to int. Width 134,
            // Maximum 100, Value 50 gives 67. Maximum must be non-zero, because decimal division
            // by zero throws.
            _barWidth = (int)(pnlBar.Width / nudMain.Maximum * nudMain.Value);
            pnlBar.Invalidate();

            OnValueChanged();
        }

        /// <summary>
        /// Handler for the 'MouseDown' event.  Occurs when the mouse is pressed on the track bar.
        /// </summary>
        /// <param name="sender">Control sending the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void pnlBar_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicking the bar moves keyboard focus to this control.
            Focus();
            if (e.Button == MouseButtons.Left)
                UpdateBar(e.X);
        }

        /// <summary>
        /// Handler for the 'MouseMove' event.  Occurs when the mouse is moved on the track bar while the mouse is down.
        /// </summary>
        /// <param name="sender">Control sending the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void pnlBar_MouseMove(object sender, MouseEventArgs e)
        {
            // The bar only follows a left-button drag. A move that lands exactly on the current
            // bar end is skipped.
            if (e.Button == MouseButtons.Left && _barWidth != e.X)
                UpdateBar(e.X);
        }

        /// <summary>
        /// Handler for the 'Paint' event.  Draws the values in a custom way.
        /// </summary>
        /// <param name="sender">Control sending the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void pnlBar_Paint(object sender, PaintEventArgs e)
        {
            // Only the filled part, 0 to _barWidth, gets the gradient. The rest keeps the panel's
            // white back colour.
            using (LinearGradientBrush brush = new LinearGradientBrush(
                    Point.Empty,
                    new Point(0, pnlBar.Height),
                    (Enabled) ? CurrentTheme.Theme.TrackBarBarBackColorStartEnabled : CurrentTheme.Theme.TrackBarBarBackColorStartDisabled,
                    (Enabled) ? CurrentTheme.Theme.TrackBarBarBackColorEndEnabled : CurrentTheme.Theme.TrackBarBarBackColorEndDisabled))
                e.Graphics.FillRectangle(brush, new Rectangle(0, 0, _barWidth, pnlBar.Height));

            // A 3-pixel highlight runs along the top edge of the filled part.
            using (Pen highlight = new Pen((Enabled) ? Design.CurrentTheme.Theme.TrackBarBarHighlightColorEnabled : Design.CurrentTheme.Theme.TrackBarBarHighlightColorDisabled, 3.0f))
                e.Graphics.DrawLine(highlight, new Point(0, 0), new Point(_barWidth, 0));

            Pen p = new Pen(VisualStyleInformation.TextControlBorder);
            // The size is reduced by one because DrawRectangle also paints the right and bottom
            // edge pixels; otherwise those edges would fall outside the panel.
            Rectangle r = new Rectangle(Point.Empty, new Size(
                pnlBar.Width - 1,
                pnlBar.Height - 1));
            e.Graphics.DrawRectangle(p, r);
            p.Dispose();
        }

        /// <summary>
        /// Calls all the attached ButtonClick handlers.
        /// </summary>
        public void OnButtonClick()
        {
            if (ButtonClick != null)
                ButtonClick();
        }

        /// <summary>
        /// Calls all the attached ValueChanged handlers.
        /// </summary>
        public void OnValueChanged()
        {
            if (ValueChanged != null)
                ValueChanged();
        }

        /// <summary>
        /// Updates the position of the bar and the value.
        /// </summary>
        /// <param name="x">The x value of the mouse.</param>
        private void UpdateBar(int x)
        {
            // While the button is held, the panel keeps receiving moves from outside its bounds,
            // so x can be negative or past the width. It is clamped to 0..Width.
            if (x > pnlBar.Width)
                _barWidth = pnlBar.Width;
            else if (x < 0)
                _barWidth = 0;
            else
                _barWidth = x;

            // The bar maps 0..Width to 0..Maximum. A value below Minimum snaps to Minimum; any
            // other is cut to DecimalPlaces digits.
            decimal value = _barWidth / ((decimal)pnlBar.Width / nudMain.Maximum);
            decimal places = (decimal)Math.Pow(10, nudMain.DecimalPlaces);
            if(value < nudMain.Minimum)
                nudMain.Value = nudMain.Minimum;
            else
                nudMain.Value = decimal.Truncate(value * places) / places;
            
            pnlBar.Invalidate();
        }

        #endregion Methods 
    }
}
