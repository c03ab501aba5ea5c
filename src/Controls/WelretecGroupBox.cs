using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;
using Elrorio.Windows.Tools.ObteLor.Objects;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
	/// <summary>
	/// Represents a Windows control that displays a frame around a group of controls with an optional caption.
	/// </summary>
	/// <seealso cref="IWelretecThemedControl" />
	public class WelretecGroupBox : GroupBox, IWelretecThemedControl
	{
		#region Constructors

		/// <summary>Initializes a new instance of the <see cref="WelretecGroupBox" /> class.</summary>
		public WelretecGroupBox()
		{
			InitializeComponent();

			// Registers this control for theme notifications. Dispose undoes this with
			// RemoveThemeEvenetHandlers, so the two calls must stay paired.
			CurrentTheme.AddThemeEvenetHandlers(this);

			Padding = new Padding(10, 12, 10, 0);

			// ResizeRedraw is needed because every path and gradient below is computed from Width
			// and Height. Without it, a resize repaints only the newly exposed area and the old
			// border stays on screen.
			SetStyle(ControlStyles.ResizeRedraw, true);
			// Double buffering with AllPaintingInWmPaint keeps the fills and borders, which are
			// drawn one over another, from flickering.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			// This style must be on before BackColor is set to Color.Transparent below. Windows
			// Forms throws when a transparent back color is given to a control without it.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.ContainerControl, true);

			// Defaults
			BackColor = Color.Transparent;
			Width = 175;
			Height = 75;
		}

		#endregion

		#region Fields

		/// <summary>Backing field for the TextBarHeight property.</summary>
		private int _textBarHeight = 24;

		/// <summary>Required designer variable.</summary>
		private IContainer components = null;

		#endregion

		#region Properties

		/// <summary>Gets or sets the height, in pixels, of the text bar.</summary>
		/// <value>The height, in pixels, of the text bar.</value>
		public int TextBarHeight
		{
			get => _textBarHeight;
			set
			{
				// There is no range check. This value sizes the caption bar path and its gradient
				// brush, and a height of zero gives LinearGradientBrush an empty rectangle, which
				// it rejects.
				_textBarHeight = value;
				Invalidate();
			}
		}

		#endregion

		#region Event Overrides

		/// <summary>Raises the <see cref="E:Paint" /> event.</summary>
		/// <param name="e">A <see cref="PaintEventArgs" /> that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = CurrentTheme.Theme.ControlSmoothing;

			DrawControlBase(e.Graphics);

			SizeF size = CurrentTheme.Theme.GetTextSize(CurrentTheme.Theme.GroupBoxHeaderTextStyle, Font, e.Graphics, Text);
			var radius = CurrentTheme.Theme.ControlCornerRadius;

			PointF loc = new Point();

			// Example for a top bar with Margin.Top 3, bar height 24 and text height 13: (3 + 24)
			// / 2 is integer division giving 13, minus 6.5 gives 6.5, and the cast yields 6. A
			// bottom bar with Height 75 starts the text at 51 plus a third of the corner radius.
			loc.Y = CurrentTheme.Theme.GroupBoxHeaderPosition == PositionType.Top
				? (int)((Margin.Top + _textBarHeight) / 2 - size.Height / 2) : Height - _textBarHeight + radius / 3;

			switch (CurrentTheme.Theme.GroupBoxHeaderTextAlignment)
			{
				case AlignmentType.Center:
					// Centres the text, then shifts it left by half the corner radius.
					loc.X = Width / 2 - size.Width / 2 - radius / 2;
					break;
				case AlignmentType.Right:
					loc.X = Width - size.Width - radius - Margin.Right;
					break;
				default:
					// Left alignment starts at the corner radius and ignores Margin.Left.
					loc.X = radius;
					break;
			}

			if (Enabled)
				CurrentTheme.Theme.DrawStyledText(e.Graphics, Font, Text, loc.X, loc.Y,
					CurrentTheme.Theme.GroupBoxHeaderTextStyle, CurrentTheme.Theme.GroupBoxHeaderTextForeColorEnabled,
					CurrentTheme.Theme.GroupBoxHeaderTextBackColorEnabled);
			else
				CurrentTheme.Theme.DrawStyledText(e.Graphics, Font, Text, loc.X, loc.Y,
					CurrentTheme.Theme.GroupBoxHeaderTextStyle, CurrentTheme.Theme.GroupBoxHeaderTextForeColorDisabled,
					CurrentTheme.Theme.GroupBoxHeaderTextBackColorDisabled);
		}

		#endregion

		#region Methods

		/// <summary>Draws the control's base including border, background, header, etc.</summary>
		/// <param name="gfx">The <see cref="Graphics" /> object to draw with.</param>
		private void DrawControlBase(Graphics gfx)
		{
			// outerPath and borderPath are the same outline at offset 0. innerPath is inset one pixel
			// for the inner border line.
			var outerPath = GetPath(0);
			var borderPath = GetPath(0);
			var innerPath = GetPath(1);
			var textBarPath = GetTextBarPath(1, _textBarHeight);

			var outerBorder = new Pen(CurrentTheme.Theme.ControlBorderOuterColor);
			outerBorder.Width = CurrentTheme.Theme.ControlBorderOuterWidth;

			var drawPen = new Pen(Enabled
				? CurrentTheme.Theme.ControlBorderColorEnabled
				: CurrentTheme.Theme.ControlBorderColorDisabled);
			drawPen.DashStyle = CurrentTheme.Theme.ControlBorderStyle;
			drawPen.Width = CurrentTheme.Theme.ControlBorderWidth;

			var innerBorder = new Pen(CurrentTheme.Theme.ControlBorderInnerColor);
			innerBorder.Width = CurrentTheme.Theme.ControlBorderInnerWidth;

			// Paint order matters: outer border, background, caption bar, main border, inner
			// border. Each later layer covers the earlier ones, so the borders stay visible over
			// the fills.
			gfx.DrawPath(outerBorder, outerPath);

			LinearGradientBrush drawBrush;
			if (Enabled)
				drawBrush = new LinearGradientBrush(
					new Rectangle(0, 0, Width < 1 ? 1 : Width, Height < 1 ? 1 : Height),
					CurrentTheme.Theme.GroupBoxBackColorBeginEnabled,
					CurrentTheme.Theme.GroupBoxBackColorEndEnabled, CurrentTheme.Theme.GroupBoxBackColorAngle);
			else
				drawBrush = new LinearGradientBrush(
					new Rectangle(0, 0, Width < 1 ? 1 : Width, Height < 1 ? 1 : Height),
					CurrentTheme.Theme.GroupBoxBackColorBeginDisabled,
					CurrentTheme.Theme.GroupBoxBackColorEndDisabled, CurrentTheme.Theme.GroupBoxBackColorAngle);

			gfx.FillPath(drawBrush, borderPath);

			var beginColor = Enabled
				? CurrentTheme.Theme.GroupBoxHeaderBackColorBeginEnabled
				: CurrentTheme.Theme.GroupBoxHeaderBackColorBeginDisabled;

			var endColor = Enabled
				? CurrentTheme.Theme.GroupBoxHeaderBackColorEndEnabled
				: CurrentTheme.Theme.GroupBoxHeaderBackColorEndDisabled;

			// The gradient starts at the first point of the bar path and spans the full width and
			// bar height, so it follows the bar whether it sits at the top or the bottom.
			var topBrush = new LinearGradientBrush(
				new RectangleF(textBarPath.PathPoints[0].X, textBarPath.PathPoints[0].Y, Width, _textBarHeight),
				beginColor,
				endColor, CurrentTheme.Theme.GroupBoxHeaderBackColorAngle);

			gfx.FillPath(topBrush, textBarPath);
			gfx.DrawPath(drawPen, borderPath);
			gfx.DrawPath(innerBorder, innerPath);

			drawBrush.Dispose();
			topBrush.Dispose();
			outerBorder.Dispose();
			drawPen.Dispose();
			innerBorder.Dispose();
			outerPath.Dispose();
			borderPath.Dispose();
			innerPath.Dispose();
			textBarPath.Dispose();
		}

		/// <summary>Gets the path.</summary>
		/// <param name="offset">The offset.</param>
		/// <returns>GraphicsPath.</returns>
		private GraphicsPath GetPath(int offset)
		{
			List<Point> points = new List<Point>();
			GraphicsPath path = new GraphicsPath();
			var radius = CurrentTheme.Theme.ControlCornerRadius;

			// Each point is the top-left corner of a radius-by-radius arc rectangle. Example:
			// Width 175, Height 75, margin 3 and radius 10 put the top-right arc rectangle at
			// (162, 3), so the outline spans 3 to 172 across and 3 to 72 down.
			points.Add(new Point(Width - radius - Margin.Right, Margin.Top));
			points.Add(new Point(Width - radius - Margin.Right, Height - radius - Margin.Bottom));
			points.Add(new Point(Margin.Left, Height - radius - Margin.Bottom));
			points.Add(new Point(Margin.Left, Margin.Top));

			path.StartFigure();
			// Arcs run clockwise from the top-right corner, and CloseFigure supplies the straight
			// edges between them. A positive offset moves every arc rectangle toward the centre,
			// so offset 1 gives an outline one pixel inside offset 0.
			path.AddArc(GetRectangle(points[0], -offset, offset), 270, 90);
			path.AddArc(GetRectangle(points[1], -offset, -offset), 0, 90);
			path.AddArc(GetRectangle(points[2], offset, -offset), 90, 90);
			path.AddArc(GetRectangle(points[3], offset, offset), 180, 90);
			path.CloseFigure();

			return path;
		}

		/// <summary>Gets the text bar path.</summary>
		/// <param name="offset">The offset.</param>
		/// <param name="height">The height.</param>
		/// <returns>GraphicsPath.</returns>
		private GraphicsPath GetTextBarPath(int offset, int height)
		{
			List<Point> points = new List<Point>();
			GraphicsPath path = new GraphicsPath();
			var radius = CurrentTheme.Theme.ControlCornerRadius;

			if (CurrentTheme.Theme.GroupBoxHeaderPosition == PositionType.Top)
			{
				points.Add(new Point(Width - radius - Margin.Right, Margin.Top));
				// The bar's lower edge sits at y = height measured from the control's top, not
				// from Margin.Top.
				points.Add(new Point(Width - Margin.Right, height));
				points.Add(new Point(Margin.Left, height));
				points.Add(new Point(Margin.Left, Margin.Top));

				path.StartFigure();
				path.AddArc(GetRectangle(points[0], -offset, offset), 270, 90);
				path.AddLine(points[1], points[2]);
				path.AddArc(GetRectangle(points[3], offset, offset), 180, 90);
				path.CloseFigure();
			}
			else
			{
				points.Add(new Point(Margin.Left + offset, Height - height + offset));
				// The radius cancels out here, so the right end is Width - Margin.Right + offset.
				points.Add(new Point(Width - radius - Margin.Right + radius + offset, Height - height + offset));
				points.Add(new Point(Width - radius - Margin.Right, Height - radius - Margin.Bottom));
				points.Add(new Point(Margin.Left, Height - radius - Margin.Bottom));

				path.StartFigure();
				// Bottom bar: a straight top edge, then the two bottom corner arcs shared with the
				// main outline.
				path.AddLine(points[0], points[1]);
				path.AddArc(GetRectangle(points[2], -offset, -offset), 0, 90);
				path.AddArc(GetRectangle(points[3], offset, -offset), 90, 90);
				path.CloseFigure();
			}

			return path;
		}

		/// <summary>Gets the rectangle.</summary>
		/// <param name="point">The point.</param>
		/// <param name="offsetX">The offset x.</param>
		/// <param name="offsetY">The offset y.</param>
		/// <returns>Rectangle.</returns>
		private Rectangle GetRectangle(Point point, int offsetX, int offsetY)
		{
			// Point is a struct, so these changes affect only the local copy and not the caller's
			// list entry.
			point.X += offsetX;
			point.Y += offsetY;
			int radius = CurrentTheme.Theme.ControlCornerRadius;

			return new Rectangle(point, new Size(radius, radius));
		}

		#endregion

		#region IWelretecThemedControl Implemented Members

		/// <summary>Called when the theme is changed.</summary>
		public void ThemeChanged()
		{
			// This and ThemePropertyChanged both lead to the same full refresh.
			CurrentTheme.UpdateControlTheme(this);
		}

		/// <summary>Called when a theme setting/property is changed.</summary>
		/// <param name="sender">The object that triggered the event.</param>
		/// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
		public void ThemePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			CurrentTheme.UpdateControlTheme(this);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>Clean up any resources being used.</summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Undoes the theme registration made in the constructor.
				CurrentTheme.RemoveThemeEvenetHandlers(this);
				if (components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>Required method for Designer support - do not modify the contents of this method with the code
		/// editor.</summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			// 
			// WelretecGroupBox
			// 
			Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			ResumeLayout(false);
		}

		#endregion
	}
}
