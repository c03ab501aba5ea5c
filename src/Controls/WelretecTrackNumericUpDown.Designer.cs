namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    public partial class WelretecTrackNumericUpDown
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Design.CurrentTheme.RemoveThemeEvenetHandlers(this);
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            components.Add(_toolTip);
            pnlBar = new WelretecOptimizedPanel();
            nudMain = new WelretecNumericUpDown();
            ((System.ComponentModel.ISupportInitialize)nudMain).BeginInit();
            SuspendLayout();
            // 
            // pnlBar
            // 
            pnlBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlBar.BackColor = System.Drawing.Color.White;
            pnlBar.CheckerColor = System.Drawing.Color.Silver;
            pnlBar.CheckerSize = new System.Drawing.Size(16, 16);
            pnlBar.Location = new System.Drawing.Point(0, 18);
            pnlBar.Name = "pnlBar";
            pnlBar.Size = new System.Drawing.Size(72, 8);
            pnlBar.TabIndex = 1;
            pnlBar.Title = "";
            pnlBar.ToolTipText = "";
            pnlBar.ToolTipTitle = "";
            pnlBar.Transparent = false;
            pnlBar.UseCheckerBoard = false;
            pnlBar.Paint += pnlBar_Paint;
            pnlBar.MouseDown += pnlBar_MouseDown;
            pnlBar.MouseMove += pnlBar_MouseMove;
            // 
            // nudMain
            // 
            nudMain.Dock = System.Windows.Forms.DockStyle.Top;
            nudMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            nudMain.IgnoreHeight = true;
            nudMain.Location = new System.Drawing.Point(0, 0);
            nudMain.Name = "nudMain";
            nudMain.Size = new System.Drawing.Size(72, 20);
            nudMain.TabIndex = 0;
            nudMain.ToolTipText = "";
            nudMain.ToolTipTitle = "";
            nudMain.Value = new decimal(new int[] { 50, 0, 0, 0 });
            nudMain.ValueChanged += nudMain_ValueChanged;
            // 
            // WelretecTrackNumericUpDown
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(pnlBar);
            Controls.Add(nudMain);
            Name = "WelretecTrackNumericUpDown";
            Size = new System.Drawing.Size(72, 26);
            ((System.ComponentModel.ISupportInitialize)nudMain).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private WelretecNumericUpDown nudMain;
        private WelretecOptimizedPanel pnlBar;
    }
}
