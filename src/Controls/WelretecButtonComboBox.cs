using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    /// <summary>
    /// Represents a Button-ComboBox combination
    /// </summary>
    public class WelretecButtonComboBox : UserControl
    {
        /// <summary>
        /// Click event handler
        /// </summary>
        [Serializable]
        public delegate void ClickEventHandler();

        /// <summary>
        /// fired when the right button is clicked.
        /// </summary>
        [Description("When the right main button is clicked.")]
        public event ClickEventHandler ButtonClick;

        /// <summary>
        /// Gets/sets the theme to use for this control.
        /// </summary>
        public WelretecTheme Theme
        {
            get { return _theme; }
            set { _theme = value; }
        }
        /// <summary>
        /// Gets and sets the tooltip text
        /// </summary>
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolTipText
        {
            // Stored text is read back here. The shown tooltip is whatever was last passed to
            // SetToolTip.
            get { return _toolTipText; }
            set
            {
                _toolTipText = value;
                // The same text is set on the container, the combo box and the button, so the
                // tooltip appears whichever one the pointer is over.
                _toolTip.SetToolTip(this, value);
                _toolTip.SetToolTip(cboMain, value);
                _toolTip.SetToolTip(btnMain, value);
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
                // One WelretecToolTip serves all three controls, so this title applies to each of them.
                _toolTip.ToolTipTitle = value;
            }
        }
        /// <summary>
        /// Gets or sets the image that is displayed on a button control.
        /// </summary>
        public Image ButtonImage
        {
            get { return btnMain.Image; }
            set { btnMain.Image = value; }
        }
        /// <summary>
        /// Gets or sets the image's x offset.
        /// </summary>
        public int ButtonImageXOffset
        {
            get { return btnMain.ImageXOffset; }
            set { btnMain.ImageXOffset = value; }
        }
        /// <summary>
        /// Gets or sets the image's y offset.
        /// </summary>
        public int ButtonImageYOffset
        {
            get { return btnMain.ImageYOffset; }
            set { btnMain.ImageYOffset = value; }
        }
        /// <summary>
        /// Gets or sets the text associated with this control.
        /// </summary>		
        public string ButtonText
        {
            get { return btnMain.Text; }
            set { btnMain.Text = value; }
        }
        /// <summary>
        /// Gets or sets the text's x offset.
        /// </summary>
        public int ButtonTextXOffset
        {
            get { return btnMain.TextXOffset; }
            set { btnMain.TextXOffset = value; }
        }
        /// <summary>
        /// Gets or sets the text's y offset.
        /// </summary>
        public int ButtonTextYOffset
        {
            get { return btnMain.TextYOffset; }
            set { btnMain.TextYOffset = value; }
        }
        /// <summary>
        /// Gets/sets the width of the right button.
        /// </summary>
        public int ButtonWidth
        {
            get { return btnMain.Width; }
            set
            {
                btnMain.Width = value;
                // The combo box is 2 pixels wider than the space left, and the button starts 1
                // pixel before its right edge. For Width 139 and button 20: combo 121, button X
                // 120, which matches the designer layout.
                cboMain.Width = (Width - btnMain.Width) + 2;
                btnMain.Location = new System.Drawing.Point(cboMain.Width - 1, btnMain.Location.Y);
                Invalidate();
            }
        }
        /// <summary>
        /// Taken from CurrentTheme.Theme once, when the control is created. Later theme changes
        /// reach this field only through the Theme setter.
        /// </summary>
        private WelretecTheme _theme = CurrentTheme.Theme;									// The theme to use for this control.
        private WelretecToolTip _toolTip = new WelretecToolTip();									// The tooltip of the control.
        private string _toolTipText = string.Empty;										// The tooltip text
        private string _toolTipTitle = string.Empty;									// The tooltip title

        /// <summary>
        /// Inializes a new WelretecButtonComboBox and joins the button's click to ButtonClick.
        /// </summary>
        public WelretecButtonComboBox()
        {
            InitializeComponent();
            btnMain.Click += delegate { OnButtonClick(); };
        }
        /// <summary>
        /// Call this method to invoke the button click event.
        /// </summary>
        public void OnButtonClick()
        {
            // Does nothing when no handler is attached.
            if (ButtonClick != null)
                ButtonClick();
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            this.components.Add(this._toolTip);
            this.btnMain = new Elrorio.Windows.Tools.ObteLor.Controls.WelretecButton();
            this.cboMain = new Elrorio.Windows.Tools.ObteLor.Controls.WelretecComboBox();
            this.SuspendLayout();
            // 
            // btnMain
            // 
            this.btnMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMain.FlatStyled = true;
            this.btnMain.ImageXOffset = 0;
            this.btnMain.ImageYOffset = 0;
            this.btnMain.Location = new System.Drawing.Point(120, 0);
            this.btnMain.Name = "btnMain";
            this.btnMain.Size = new System.Drawing.Size(20, 22);
            this.btnMain.TabIndex = 1;
            this.btnMain.Text = "*";
            this.btnMain.TextXOffset = -1;
            this.btnMain.TextYOffset = 0;
            this.btnMain.ToolTipText = "";
            this.btnMain.ToolTipTitle = "";
            this.btnMain.UseVisualStyleBackColor = true;
            // 
            // cboMain
            // 
            this.cboMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboMain.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboMain.FormattingEnabled = true;
            this.cboMain.ItemHeight = 15;
            this.cboMain.Location = new System.Drawing.Point(0, 0);
            this.cboMain.Name = "cboMain";
            this.cboMain.Size = new System.Drawing.Size(121, 21);
            this.cboMain.TabIndex = 0;
            this.cboMain.ToolTipText = "";
            this.cboMain.ToolTipTitle = "";
            // 
            // WelretecButtonComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnMain);
            this.Controls.Add(this.cboMain);
            this.Name = "WelretecButtonComboBox";
            this.Size = new System.Drawing.Size(139, 21);
            this.ResumeLayout(false);

        }

        private WelretecComboBox cboMain;
        private WelretecButton btnMain;

        #endregion
    }
}
