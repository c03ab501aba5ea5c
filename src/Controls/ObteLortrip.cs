/*
 * Draws a ToolStrip with a hidden grip and, optionally, an 8-pixel translucent shadow band beneath
 * it. OnCreateControl fixes the strip's height and item margins once, from the DrawDropShadow
 * value at that moment. OnPaint fills the background, paints the shadow and, for the Straight
 * style, the edge lines, then lets the base draw the items, and finally redraws the bottom pixel
 * row.
 */
namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    public class ObteLortrip : ToolStrip
    {
        private IContainer components = null;

        public ObteLortrip()
        {
            InitializeComponent();
            base.GripStyle = ToolStripGripStyle.Hidden;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Changing any appearance property only repaints; the height, padding and margins set in
        /// OnCreateControl stay as they were.
        /// </summary>
        private ToolStripStyle _style = ToolStripStyle.Rounded;
        public ToolStripStyle Style
        {
            get { return _style; }
            set
            {
                _style = value;
                base.Invalidate();
            }
        }

        private Color _toolstripColor = SystemColors.Control;
        public Color ToolstripColor
        {
            get { return _toolstripColor; }
            set
            { 
                _toolstripColor = value;
                base.Invalidate();
            }
        }

        private bool _drawDropShadow = true;
        public bool DrawDropShadow
        {
            get { return _drawDropShadow; }
            set 
            { 
                _drawDropShadow = value;
                base.Invalidate();
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // With no items, Items[0] below would throw, so the designed size and margins are then
            // kept.
            if (Items.Count == 0) return;

            if (!_drawDropShadow)
            {
                AutoSize = false;
                Height = 25;
                foreach (ToolStripItem item in Items)
                    item.Margin = new System.Windows.Forms.Padding(1, 1, 0, 2);
                // The first item gets an 8-pixel left margin, which indents the row from the
                // strip's left edge.
                Items[0].Margin = new System.Windows.Forms.Padding(8, 1, 0, 2);
            }
            else
            {
                AutoSize = false;
                Height = 35;
                // The bottom padding of 8 keeps items out of the band that OnPaint reserves for
                // the shadow, so at height 35 the bar itself is 27 tall.
                base.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
                foreach (ToolStripItem item in Items)
                    item.Margin = new System.Windows.Forms.Padding(1, 2, 0, 2);
                Items[0].Margin = new System.Windows.Forms.Padding(8, 2, 0, 2);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle tsArea = new Rectangle(0, 0, Bounds.Width, Bounds.Height);
            Point StartPoint = new Point(0, this.ClientSize.Height - 1);
            Point EndPoint = new Point(this.ClientSize.Width, this.ClientSize.Height - 1);

            using (SolidBrush back = new SolidBrush(BackColor))
                e.Graphics.FillRectangle(back, this.ClientRectangle);

            if (_drawDropShadow)
            {
                // The bar shrinks by the 8 reserved pixels and the shadow starts right under it.
                // At height 35 it covers rows 27 to 36, and the last two are clipped. It fades top
                // to bottom from translucent black to translucent white.
                tsArea = new Rectangle(0, 0, Bounds.Width, Bounds.Height - 8);
                Rectangle shadowArea = new Rectangle(0, tsArea.Height, Bounds.Width + 1, 10);
                LinearGradientBrush shadowBrush = new LinearGradientBrush(shadowArea, Color.FromArgb(60, Color.Black), Color.FromArgb(60, Color.White), 90f);
                e.Graphics.FillRectangle(shadowBrush, shadowArea);
                shadowBrush.Dispose();
            }

            switch (_style)
            {
                // Only Straight draws edges here: a white top line, and a bottom border in the
                // visual-style text-box border color. Rounded adds nothing in this method.
                case ToolStripStyle.Straight:
                    Point pStart = new Point(0, 0);
                    Point pEnd = new Point(tsArea.Width, 0);
                    e.Graphics.DrawLine(Pens.White, pStart, pEnd);

                    pStart = new Point(0, tsArea.Height - 1);
                    pEnd = new Point(tsArea.Width, tsArea.Height - 1);
                    using (Pen bottom = new Pen(VisualStyleInformation.TextControlBorder))
                        e.Graphics.DrawLine(bottom, pStart, pEnd);
                    break;
            }
            base.OnPaint(e);

            // These run after base.OnPaint, so they overwrite the last client pixel row the base
            // drew. The line uses ToolstripColor when there is no shadow, and BackColor when a
            // Straight strip has one.
            if (!_drawDropShadow) using (Pen last = new Pen(_toolstripColor)) e.Graphics.DrawLine(last, StartPoint, EndPoint);
            if (_drawDropShadow && _style == ToolStripStyle.Straight) using (Pen last = new Pen(BackColor)) e.Graphics.DrawLine(last, StartPoint, EndPoint);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // ObteLortrip
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.Size = new System.Drawing.Size(100, 27);
            this.ResumeLayout(false);

        }

        public enum ToolStripStyle
        {
            Rounded, 
            Straight
        }
    }
}
