using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    #region PxyButtonNumericUpDown Control
    /// <summary>
    /// Represents a Windows control that a combination of both, a <see cref="WelretecNumericUpDown"/> and <see cref="WelretecButton"/> control.
    /// </summary>
    public class PxyButtonNumericUpDown : UserControl
    {
        #region Fields

        private WelretecNumericUpDown nudMain;
        private WelretecButton btnMain;

        /// <summary>Required designer variable.</summary>
        private IContainer components = null;

        #endregion

        #region Constructor

        /// <summary>Initializes a new instance of the <see cref="PxyButtonNumericUpDown"/> class.</summary>
        public PxyButtonNumericUpDown()
        {
            InitializeComponent();
            // The anonymous handler drops sender and event args. ButtonClick subscribers receive
            // no arguments and cannot tell which instance raised it.
            btnMain.Click += delegate { OnButtonClick(); };
        }

        #endregion

        #region Events

        /// <summary>Occurs when the right main button is clicked.</summary>
        /// <filterpriority>1</filterpriority>
        [Description("When the right main button is clicked.")]
        public event ClickEventHandler ButtonClick;

        #endregion

        #region Text Methods

        /// <summary>
        /// Raises the <see cref="ButtonClick" /> event.
        /// </summary>
        private void OnButtonClick()
        {
            // With no subscribers nothing happens.
            if (null != ButtonClick)
                ButtonClick();
        }

        #endregion
        
        #region Windows Form Designer generated code

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl" /> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.components.Add(this._toolTip);
            this.nudMain = new WelretecNumericUpDown();
            this.btnMain = new WelretecButton();
            ((System.ComponentModel.ISupportInitialize)(this.nudMain)).BeginInit();
            this.SuspendLayout();
            // 
            // nudMain
            // 
            this.nudMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.nudMain.IgnoreHeight = true;
            this.nudMain.Location = new System.Drawing.Point(0, 0);
            this.nudMain.Name = "nudMain";
            this.nudMain.Size = new System.Drawing.Size(120, 20);
            this.nudMain.TabIndex = 0;
            this.nudMain.ToolTipText = "";
            this.nudMain.ToolTipTitle = "";
            // 
            // btnMain
            // 
            this.btnMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMain.FlatStyled = true;
            this.btnMain.ImageXOffset = 0;
            this.btnMain.ImageYOffset = 0;
            this.btnMain.Location = new System.Drawing.Point(119, 0);
            this.btnMain.Name = "btnMain";
            this.btnMain.Size = new System.Drawing.Size(16, 20);
            this.btnMain.TabIndex = 1;
            this.btnMain.TabStop = false;
            this.btnMain.Text = "*";
            this.btnMain.TextXOffset = -1;
            this.btnMain.TextYOffset = 1;
            this.btnMain.ToolTipText = "";
            this.btnMain.ToolTipTitle = "";
            this.btnMain.UseVisualStyleBackColor = true;
            // 
            // PxyButtonNumericUpDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nudMain);
            this.Controls.Add(this.btnMain);
            this.Name = "PxyButtonNumericUpDown";
            this.Size = new System.Drawing.Size(134, 19);
            ((System.ComponentModel.ISupportInitialize)(this.nudMain)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Represents the method that will handle specific events.
        /// </summary>
        [Serializable]
        public delegate void ClickEventHandler();

        #endregion

        #region Public Properties

        #region Theme Properties

        /// <summary>
        /// Allows Control to receive default theming options.
        /// </summary>
        public WelretecTheme Theme
        {
            get { return _theme; }
            set { _theme = value; }
        }
        /// <summary>
        /// Holds whatever CurrentTheme.Theme returned when this instance was created. Assigning a
        /// different current theme later does not change this field.
        /// </summary>
        private WelretecTheme _theme = CurrentTheme.Theme;

        #endregion

        #region Tooltip Properties and Methods

        private WelretecToolTip _toolTip = new WelretecToolTip();

        /// <summary>Gets or sets the text to display when the mouse is held over the control.</summary>
        /// <value>The tool tip text.</value>
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolTipText
        {
            get { return _toolTipText; }
            set
            {
                _toolTipText = value;
                // The text is set on each child as well, because a tooltip is tied to one control
                // at a time and the spinner and button cover this control's surface.
                _toolTip.SetToolTip(this, value);
                _toolTip.SetToolTip(nudMain, value);
                _toolTip.SetToolTip(btnMain, value);
            }
        }
        private string _toolTipText = string.Empty;

        /// <summary>Gets or sets the tool tip title.</summary>
        /// <value>The tool tip title.</value>
        public string ToolTipTitle
        {
            get { return _toolTipTitle; }
            set
            {
                _toolTipTitle = value;
                // One WelretecToolTip instance serves all three controls, so this title shows for all
                // of them.
                _toolTip.ToolTipTitle = value;
            }
        }
        private string _toolTipTitle = string.Empty;

        #endregion

        #region Numeric Up Down Properties

        /// <summary>
        /// Gets or sets the minimum value for the spin box.
        /// </summary>
        /// <returns>
        /// The minimum value for the spin box.
        /// </returns>
        public decimal Minimum
        {
            // Minimum, Maximum, Increment, DecimalPlaces and Value pass straight to the inner
            // spinner. Any validation or clamping is the spinner's own.
            get { return nudMain.Minimum; }
            set { 
                nudMain.Minimum = value; 
            }
        }

        /// <summary>
        /// Gets or sets the maximum value for the spin box.
        /// </summary>
        /// <returns>
        /// The maximum value for the spin box.
        /// </returns>
        public decimal Maximum
        {
            get { return nudMain.Maximum; }
            set { 
                nudMain.Maximum = value; 
            }
        }

        /// <summary>
        /// Gets or sets the value to increment or decrement the spin box (also known as an up-down control) when the up or down buttons are clicked.
        /// </summary>
        /// <returns>
        /// The value to increment or decrement the spin box when the up and down arrow buttons are clicked. The default is 1.
        /// </returns>
        public decimal Increment
        {
            get { return nudMain.Increment; }
            set { 
                nudMain.Increment = value; 
            }
        }

        /// <summary>
        /// Gets or sets the number of decimal places to display in the spin box (also known as an up-down control).
        /// </summary>
        /// <returns>
        /// The number of decimal places to display in the spin box.
        /// </returns>
        public int DecimalPlaces
        {
            get { return nudMain.DecimalPlaces; }
            set { 
                nudMain.DecimalPlaces = value; 
            }
        }

        /// <summary>
        /// Gets or sets the value assigned to the spin box.
        /// </summary>
        /// <returns>
        /// The numeric value of the spin box.
        /// </returns>
        public decimal Value
        {
            get { return nudMain.Value; }
            set { nudMain.Value = value; }
        }
        
        #endregion

        #region Mini Button Properties

        /// <summary>Gets or sets the image displayed on the button.</summary>
        /// <value>The image that is displayed on a button control.</value>
        public Image ButtonImage
        {
            get { return btnMain.Image; }
            set { btnMain.Image = value; }
        }

        /// <summary>Gets or sets the image's horizontal offset inside the button.</summary>
        /// <value>The image's horizontal offset.</value>
        public int ButtonImageXOffset
        {
            get { return btnMain.ImageXOffset; }
            set { btnMain.ImageXOffset = value; }
        }
        /// <summary>Gets or sets the image's vertical offset inside the button.</summary>
        /// <value>The image's vertical offset.</value>
        public int ButtonImageYOffset
        {
            get { return btnMain.ImageYOffset; }
            set { btnMain.ImageYOffset = value; }
        }

        /// <summary>Gets or sets the text for the button.</summary>
        /// <value>The button's text.</value>
        public string ButtonText
        {
            get { return btnMain.Text; }
            set { btnMain.Text = value; }
        }

        /// <summary>Gets or sets the text's horizontal offset.</summary>
        /// <value>The text's horizontal offset.</value>
        public int ButtonTextXOffset
        {
            get { return btnMain.TextXOffset; }
            set { btnMain.TextXOffset = value; }
        }
        /// <summary>Gets or sets the text's vertical offset.</summary>
        /// <value>The text's vertical offset.</value>
        public int ButtonTextYOffset
        {
            get { return btnMain.TextYOffset; }
            set { btnMain.TextYOffset = value; }
        }

        /// <summary>Gets or sets the button width.</summary>
        /// <value>The button's width.</value>
        public int ButtonWidth
        {
            get { return btnMain.Width; }
            set
            {
                // The button width must be set first, because the spinner width is computed from
                // it. Example: Width 134 and button width 16 give a spinner width of 134 - 16 + 2
                // = 120.
                btnMain.Width = value;
                nudMain.Width = Width - btnMain.Width + 2;
                // With the numbers above the button starts at x = 119, overlapping the spinner's
                // last pixel column and reaching x = 135, one pixel past the 134-pixel width.
                // These match the designer layout.
                btnMain.Location = new Point(nudMain.Width - 1, btnMain.Location.Y);
                Invalidate();
            }
        }

        #endregion

        #endregion
    }
    #endregion
}
