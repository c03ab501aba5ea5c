#region using...
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Elrorio.Windows.Tools.ObteLor.Controls.Design;
using Elrorio.Windows.Tools.ObteLor.Objects;
#endregion

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
	#region WelretecOptimizedPanel
	/// <summary>
	/// Optimized Panel which supports transparency.
	/// </summary>
	public class WelretecOptimizedPanel : WelretecPanel, IWelretecThemedControl
	{
		#region Transparent
		/// <summary>
		/// Use transparency.
		/// </summary>
		public Boolean Transparent
		{
			get
			{
				return _transparent;
			}
			set
			{
				_transparent = value;
				Invalidate();
			}
		}
		private Boolean _transparent = true;
		#endregion

		#region Constructors / Destructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public WelretecOptimizedPanel()
		{
			InitializeComponent();

			CurrentTheme.AddThemeEvenetHandlers(this);

			SetStyle(ControlStyles.UserPaint, true);
			// Opaque skips the default background erase; OnPaint must then cover every pixel,
			// either with the parent's image or with the gradient.
			SetStyle(ControlStyles.Opaque, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		}
		#endregion

		#region Methods

		#region Overridden
		/// <summary>
		/// Default Paint method.
		/// </summary>
		/// <param name="e">PaintEventArgs.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (_transparent)
				PaintParentBackground(e);
			else
			{
				LinearGradientBrush grad;

				// The brush rectangle is held at least 1 by 1 because a gradient brush cannot be
				// built on a zero-sized rectangle, which a collapsed panel would otherwise give.
				if (Enabled)
					grad = new LinearGradientBrush(new Rectangle(0, 0, Width < 1 ? 1 : Width, Height < 1 ? 1 : Height),
						CurrentTheme.Theme.PanelBackColorBeginEnabled,
						CurrentTheme.Theme.PanelBackColorEndEnabled,
						CurrentTheme.Theme.PanelBackColorAngle);
				else
					grad = new LinearGradientBrush(new Rectangle(0, 0, Width < 1 ? 1 : Width, Height < 1 ? 1 : Height),
						CurrentTheme.Theme.PanelBackColorBeginDisabled,
						CurrentTheme.Theme.PanelBackColorEndDisabled,
						CurrentTheme.Theme.PanelBackColorAngle);
				e.Graphics.FillRectangle(grad, ClientRectangle);
				grad.Dispose();
			}
			base.OnPaint(e);
		}
		/// <summary>
		/// Paint parent's backcolor.
		/// </summary>
		/// <param name="e">PaintEventArgs.</param>
        private void PaintParentBackground(PaintEventArgs e)
        {
            if ( Parent != null )
            {
                var bounds = new Rectangle (Left, Top, Width, Height);

                // Shifting the origin by the panel's own position makes the parent paint in its
                // own coordinates, so its pixels under this panel land at our 0,0.
                e.Graphics.TranslateTransform(-bounds.X, -bounds.Y);
                try
                {
                    // need a new paint args because we are manually changing the graphics object for parent offsetting
                    using (var args = new PaintEventArgs (e.Graphics, bounds))
                    {
                        // The clip keeps the parent's painting inside the area this panel covers,
                        // in parent coordinates.
                        args.Graphics.SetClip(bounds);
                        // Background goes first, then foreground, the same order the parent
                        // follows when it paints itself.
                        InvokePaintBackground(Parent, args);
                        InvokePaint(Parent, args);
                    }
                }
                finally
                {
                     // Undoing the shift in finally means base.OnPaint and any child painting
                     // still see panel coordinates even if the parent's painting throws.
                     e.Graphics.TranslateTransform(bounds.X, bounds.Y);
                }
            }
            else
            {
                // Without a parent there is nothing to show through, so the panel falls back to
                // its own BackColor.
                using (var brush = new SolidBrush(BackColor))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }
		#endregion

		#region Custom
		/// <summary>
		/// Standard theme changes.
		/// </summary>
		public void ThemeChanged()
		{
			CurrentTheme.UpdateControlTheme(this);
		}

		/// <summary>
		/// Standard theme changes.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">PropertyChangedEventArgs.</param>
		public void ThemePropertyChanged(Object sender, PropertyChangedEventArgs e)
		{
			CurrentTheme.UpdateControlTheme(this);
		}
		#endregion

		/// <summary>
		/// Disposes of all component resources.
		/// </summary>
		/// <param name="disposing">If true we are already disposing.</param>
		protected override void Dispose(Boolean disposing)
		{
			// Theme handlers are removed only when components exists, which InitializeComponent
			// always sets, so any control built by the constructor detaches here.
			if (disposing && (components != null))
			{
				CurrentTheme.RemoveThemeEvenetHandlers(this);
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#endregion

		#region Generated Code
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		#endregion
	}
	#endregion
}
