#region using...
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using Elrorio.Windows.Tools.ObteLor.Controls.Design;
using Elrorio.Windows.Tools.ObteLor.Objects;
#endregion

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
	#region WelretecCheckedTabbedGroupBox
	/// <summary>
	/// Checked and tabbed group box with optional status bar at bottom and theme support.
	/// </summary>
	public class WelretecCheckedTabbedGroupBox : GroupBox, IWelretecThemedControl
	{
		#region Event EventHandlers / Delegates

		public delegate void CheckedChangedHandler();

		#region CheckedChanged
		/// <summary>
		/// This event is raised when The Checked property changes.
		/// </summary>
		public event CheckedChangedHandler CheckedChanged;
		#endregion

		#endregion

		#region Public Properties
		#region StatusBarText
		/// <summary>
		/// Current text in the status bar (only when it is visible).
		/// </summary>
		[Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
		public String StatusBarText
		{
			get
			{
				return _statusBarText;
			}
			set
			{
				_statusBarText = value;
				ParseLines();
				Invalidate();
			}
		}
		private List<String> _statusBarLines = new List<String>();
		#endregion
		#region StatusBarHeight
		/// <summary>
		/// Status bar height.
		/// </summary>
		public Int32 StatusBarHeight
		{
			get
			{
				return _statusBarHeight;
			}
			set
			{
				// Heights under 8 are raised to 8, so 3 becomes 8.
				value = value < 8 ? 8 : value;
				_statusBarHeight = value;
				Invalidate();
			}
		}
        #endregion

		#region ShowStatusBar
		/// <summary>
		/// Display text at the bottom status bar of the tabbed group box (StatusText cannot be empty).
		/// </summary>
		public Boolean ShowStatusBar
		{
			get
			{
				return _showStatusBar;
			}
			set
			{
				_showStatusBar = value;
				Invalidate();
			}
		}
		#endregion

		#region Checked
		/// <summary>
		/// Is this grouping treated as checked or not.
		/// </summary>
		public Boolean Checked
		{
			get
			{
				return _checked;
			}
			set
			{
				_checked = value;

				// Checking or unchecking enables or disables every child, so the header acts as an
				// on/off switch for the contents.
				foreach (Control ctrl in Controls)
					ctrl.Enabled = _checked;

				_checkState = _checked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
				Invalidate();

				OnCheckedChanged();
			}
		}
		private CheckBoxState _checkState = CheckBoxState.CheckedNormal;
		#endregion

        #region CenterStatus
        public Boolean CenterStatus
		{
			get
			{
				return _centerStatus;
			}
			set
			{
				_centerStatus = value;
				Invalidate();
			}
		}
		#endregion
		#endregion

		#region Inherited Properties
		#region Text
		/// <summary>
		/// Truncate the text if by some chance it gets larger than the
		/// first header part then we don't have to be concerned about it.
		/// </summary>
		public override String Text
		{
			get
			{
				// The full text; only the displayed base.Text, which painting reads, is shortened.
				return _originalText;
			}
			set
			{
				_originalText = (String)value.Clone();
				// The header is measured with checkbox, corners and margins; if it is at least as
				// wide as the client area the text is shortened with an ellipsis, while the full
				// text is kept for later re-measuring.
				base.Text = GetTabWidth(value) >= ClientSize.Width ? GetResizedText(value) : _originalText;
			}
		}
		#endregion

		#region Font
		/// <summary>
		/// Get or sets the font of the text displayed by the control.
		/// </summary>
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
				// The new font changes the measured width, so the kept full text is truncated
				// again under the new font.
				Text = _originalText;
			}
		}
		#endregion
		#endregion

        #region Private Members

		private Timer _statusBarTimer = new Timer();
		private Timer _statusBarFaderTimer = new Timer();

		private String _statusBarText = "Status:";
		private String _originalText = "";

		private Int32 _statusBarLineIndex = 0;
		private Int32 _statusBarHeight = 16;
		private Int32 _checkBoxSize = 16;
		private Int32 _statusBarTextAlpha = 255;

		private Boolean _centerStatus = false;
		private Boolean _showStatusBar = false;
		private Boolean _checked = true;

		private SByte _alphaAmount = 5;
		private System.ComponentModel.IContainer components = null;
		#endregion

        #region Constructors / Destructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public WelretecCheckedTabbedGroupBox()
		{
			InitializeComponent();

			CurrentTheme.AddThemeEvenetHandlers(this);

			Padding = new Padding(10, 12, 10, 30);

			// setup control appearance
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.ContainerControl, true);

			BackColor = Color.Transparent;
			Width = 175;
			Height = 75;

			if (DesignMode)
				return;

			// setup timer
			_statusBarFaderTimer.Interval = 10;
			_statusBarTimer.Tick += statusBarTimer_Tick;
			_statusBarFaderTimer.Tick += statusBarFaderTimer_Tick;
		}

		/// <summary>
		/// Fancy fading for transitions.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">EventArgs.</param>
		private void statusBarTimer_Tick(Object sender, EventArgs e)
		{
			// The hold timer fires only once per phase and hands control back to the fader.
			_statusBarFaderTimer.Start();
			_statusBarTimer.Stop();
		}

		/// <summary>
		/// Fades the status bar text in and out and moves to the next line.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">EventArgs.</param>
		private void statusBarFaderTimer_Tick(Object sender, EventArgs e)
		{
			// The alpha moves 5 per 10 ms tick, so a fade in or out takes about 51 ticks, roughly
			// half a second.
			_statusBarTextAlpha += _alphaAmount;

			// Once fully visible, the line is held for 5 s before the fade-out starts; once fully
			// hidden, there is a 1 s pause before the next line fades in.
			if (_alphaAmount > 0 && _statusBarTextAlpha >= 255)
			{
				_statusBarTextAlpha = 255;
				_statusBarFaderTimer.Stop();
				_statusBarTimer.Interval = 5000;
				_statusBarTimer.Start( );
				_alphaAmount = -5;
			}
			else if (_alphaAmount < 0 && _statusBarTextAlpha <= 0)
			{
				_statusBarTextAlpha = 0;
				_statusBarFaderTimer.Stop( );
				_statusBarTimer.Interval = 1000;
				_statusBarTimer.Start( );
				_alphaAmount = 5;
                // Steps to the next status line after a full fade-out and wraps to 0 past the last
                // line; with one line the index stays 0.
                _statusBarLineIndex = _statusBarLineIndex + 1 <= _statusBarLines.Count - 1 ? _statusBarLineIndex + 1 : 0;
			}
			Invalidate();
		}

		/// <summary>
		/// Add additional controls.
		/// </summary>
		/// <param name="e">ControlEventArgs.</param>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			// A newly added child picks up the current checked state instead of keeping its own
			// Enabled value; the state itself does not change, so CheckedChanged is not raised.
			e.Control.Enabled = _checked;	// this gets the checked state right
		}
		/// <summary>
		/// Press and drawing the tab check appropriately.
		/// </summary>
		/// <param name="e">MouseEventArgs.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Only a left press inside the checkbox shows the pressed look; any other press resets
			// it to normal.
			if (e.Button == MouseButtons.Left && GetHitRectangle().Contains(e.Location))
				_checkState = _checked ? CheckBoxState.CheckedPressed : CheckBoxState.UncheckedPressed;
			else
				_checkState = _checked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;

			Invalidate(GetHitRectangle());
			base.OnMouseDown(e);
		}

		/// <summary>
		/// Hover and drawing the tab check appropriately.
		/// </summary>
		/// <param name="e">MouseEventArgs.</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (GetHitRectangle().Contains(e.Location))
				_checkState = _checked ? CheckBoxState.CheckedHot : CheckBoxState.UncheckedHot;
			else
				_checkState = _checked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;

			Invalidate(GetHitRectangle());
			base.OnMouseMove(e);
		}

		/// <summary>
		/// Press and drawing the tab check appropriately.
		/// </summary>
		/// <param name="e">MouseEventArgs.</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// The checked state toggles only when the left button is released inside the checkbox
			// area.
			if (e.Button == MouseButtons.Left && GetHitRectangle().Contains(e.Location))
			{
				Checked = !_checked;
			}

			_checkState = _checked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;

			Invalidate(GetHitRectangle());
			base.OnMouseUp(e);
		}
		/// <summary>
		/// OnPaint.
		/// </summary>
		/// <param name="e">PaintEventArgs.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = CurrentTheme.Theme.ControlSmoothing;
			DrawControlBase(e.Graphics);

			SizeF headerSize = CurrentTheme.Theme.GetTextSize(CurrentTheme.Theme.GroupBoxTextStyle, Font, e.Graphics, base.Text);
			Int32 cornerRadius = CurrentTheme.Theme.ControlCornerRadius;

			// Example: Margin.Top 3 and corner radius 4 give ceiling((3 + 13) / 2) = 8 as the
			// header's vertical center.
			Int32 centerY = (Int32)Math.Ceiling(((Decimal)Margin.Top + ((Decimal)cornerRadius * 2 + 5)) / 2);
			// The first branch can never be taken for a non-negative radius, so X is three radii,
			// 12 for radius 4.
			Single pointX = 0 > cornerRadius * 2 ? cornerRadius : cornerRadius * 2 + cornerRadius;
			Single pointY = (Single)Math.Ceiling(centerY - headerSize.Height / 2);

			if (Enabled)
			{
				CheckBoxRenderer.DrawCheckBox (e.Graphics, new Point ((Int32)pointX, (Int32)pointY), _checkState);
				CurrentTheme.Theme.DrawStyledText(e.Graphics, Font, base.Text, pointX + _checkBoxSize, pointY, CurrentTheme.Theme.GroupBoxTextStyle, CurrentTheme.Theme.GroupBoxTextForeColorEnabled, CurrentTheme.Theme.GroupBoxTextBackColorEnabled);
			}
			else
			{
				CheckBoxRenderer.DrawCheckBox (e.Graphics, new Point ((Int32)pointX, (Int32)pointY), _checked ? CheckBoxState.CheckedDisabled : CheckBoxState.UncheckedDisabled);
				CurrentTheme.Theme.DrawStyledText(e.Graphics, Font, base.Text, pointX + _checkBoxSize, pointY, CurrentTheme.Theme.GroupBoxTextStyle, CurrentTheme.Theme.GroupBoxTextForeColorDisabled, CurrentTheme.Theme.GroupBoxTextBackColorDisabled);
			}
		}

		#endregion

        #region Methods

		#region Drawing
		/// <summary>
		/// Drawing the base group.
		/// </summary>
		/// <param name="gfx">Graphics.</param>
		private void DrawControlBase(Graphics gfx)
		{
			SizeF headerSize = CurrentTheme.Theme.GetTextSize(CurrentTheme.Theme.GroupBoxTextStyle, Font, gfx, base.Text);
			Size textSize = new Size((Int32)headerSize.Width, (Int32)headerSize.Height);

			// A tab outline is drawn only when there is header text; empty text gives a plain
			// rounded box.
			GraphicsPath tabbedPath = base.Text == String.Empty ? GetStandardPath(0) : GetTabbedPath(0, textSize);
			GraphicsPath tabbedFill = base.Text == String.Empty ? GetStandardPath(0) : GetTabbedPath(0, textSize);
			// Offset 1 shifts the shadow path one pixel inward from the border path.
			GraphicsPath tabbedShadow = base.Text == String.Empty ? GetStandardPath(1) : GetTabbedPath(1, textSize);

			Pen outerBorderPen = new Pen(CurrentTheme.Theme.ControlBorderOuterColor);
			outerBorderPen.Width = CurrentTheme.Theme.ControlBorderOuterWidth;

			Pen borderPen = new Pen(Enabled ? CurrentTheme.Theme.ControlBorderColorEnabled : CurrentTheme.Theme.ControlBorderColorDisabled);
			borderPen.DashStyle = CurrentTheme.Theme.ControlBorderStyle;
			borderPen.Width = CurrentTheme.Theme.ControlBorderWidth;

			Pen innerBorderPen = new Pen(CurrentTheme.Theme.ControlBorderInnerColor);
			innerBorderPen.Width = CurrentTheme.Theme.ControlBorderInnerWidth;

			gfx.DrawPath(outerBorderPen, tabbedPath);

			LinearGradientBrush brFill;

			if (Enabled)
				brFill = new LinearGradientBrush(new Rectangle(0, 0, Width < 1 ? 1 : Width, Height < 1 ? 1 : Height),
					CurrentTheme.Theme.GroupBoxBackColorBeginEnabled,
					CurrentTheme.Theme.GroupBoxBackColorEndEnabled,
					CurrentTheme.Theme.GroupBoxBackColorAngle);
			else
				brFill = new LinearGradientBrush(new Rectangle(0, 0, Width < 1 ? 1 : Width, Height < 1 ? 1 : Height),
					CurrentTheme.Theme.GroupBoxBackColorBeginDisabled,
					CurrentTheme.Theme.GroupBoxBackColorEndDisabled,
					CurrentTheme.Theme.GroupBoxBackColorAngle);

			gfx.FillPath(brFill, tabbedFill);

			if (_showStatusBar)
			{
				GraphicsPath borderBottomPath = GetStatusBarPath(0, _statusBarHeight);
				GraphicsPath shadowBottomPath = GetStatusBarPath(1, _statusBarHeight);

				LinearGradientBrush brStatusFill = new LinearGradientBrush(new RectangleF(borderBottomPath.PathPoints[0].X, borderBottomPath.PathPoints[0].Y, Width, _statusBarHeight), Enabled ? CurrentTheme.Theme.GroupBoxStatusBackColorBeginEnabled : CurrentTheme.Theme.GroupBoxStatusBackColorBeginDisabled, Enabled ? CurrentTheme.Theme.GroupBoxStatusBackColorEndEnabled : CurrentTheme.Theme.GroupBoxStatusBackColorEndDisabled, CurrentTheme.Theme.GroupBoxStatusBackColorAngle);
				gfx.FillPath(brStatusFill, borderBottomPath);

				gfx.DrawPath(borderPen, borderBottomPath);
				gfx.DrawPath(innerBorderPen, shadowBottomPath);

				// When the control is disabled the status text is drawn fully transparent.
				Color statusTextForeColor = Color.FromArgb(Enabled ? _statusBarTextAlpha : 0, CurrentTheme.Theme.GroupBoxStatusTextForeColor);
				Color statusTextBackColor = Color.FromArgb(Enabled ? _statusBarTextAlpha : 0, CurrentTheme.Theme.GroupBoxStatusTextBackColor);

				if (_statusBarLines.Count > 0)
				{
					int offsetX = 0;
					Font textFont = CurrentTheme.Theme.GetStyledFont(CurrentTheme.Theme.GroupBoxStatusTextStyle, Font);
					// Vertically centers the line in the status bar; with height 16 and a 13-pixel
					// text line the offset is 7 - 6 = 1.
					int offsetY = (Int32)((Decimal)((_statusBarHeight - 2) / 2) - Math.Floor((Decimal)gfx.MeasureString(_statusBarLines[_statusBarLineIndex], textFont).Height) / 2);

					if (_centerStatus)
						offsetX = (Int32)((Int32)borderBottomPath.PathPoints[1].X / 2 - gfx.MeasureString(_statusBarLines[_statusBarLineIndex], textFont).Width / 2) - 8;

					CurrentTheme.Theme.DrawStyledText(gfx, Font, _statusBarLines[_statusBarLineIndex], borderBottomPath.PathPoints[0].X + 8 + offsetX, borderBottomPath.PathPoints[0].Y + offsetY, CurrentTheme.Theme.GroupBoxStatusTextStyle, statusTextForeColor, statusTextBackColor);
				}
				brStatusFill.Dispose();
				borderBottomPath.Dispose();
				shadowBottomPath.Dispose();
			}
			gfx.DrawPath(borderPen, tabbedPath);
			gfx.DrawPath(innerBorderPen, tabbedShadow);

			brFill.Dispose();
			outerBorderPen.Dispose();
			borderPen.Dispose();
			innerBorderPen.Dispose();

			tabbedPath.Dispose();
			tabbedFill.Dispose();
			tabbedShadow.Dispose();

			// The minimum width follows the header text on every paint, so the tab cannot be made
			// narrower than its text plus three corner radii.
			MinimumSize = new Size(textSize.Width + CurrentTheme.Theme.ControlCornerRadius * 3, 0);
		}
		/// <summary>
		/// Calculates the path if text is present.
		/// </summary>
		/// <param name="offset">Drawn outline thickness.</param>
		/// <param name="textSize">Size of the text drawn.</param>
		/// <returns>GraphicsPath.</returns>
		private GraphicsPath GetTabbedPath(Int32 offset, Size textSize)
		{
			List<Point> pts = new List<Point>();
			GraphicsPath gp = new GraphicsPath();
			Int32 cornerRadius = CurrentTheme.Theme.ControlCornerRadius;

			#region Corner Points
			pts.Add(new Point(0 > cornerRadius * 2 ? 0 : cornerRadius * 2, Margin.Top));
			// The tab's top edge spans the checkbox, the text and two corner radii, then slopes
			// down over one more radius to the box's top border.
			pts.Add(new Point(pts[0].X + cornerRadius * 2 + textSize.Width + _checkBoxSize, Margin.Top));
			pts.Add(new Point(pts[0].X + cornerRadius * 3 + textSize.Width + _checkBoxSize, Margin.Top + cornerRadius));
			pts.Add(new Point(Width - cornerRadius - Margin.Right, Margin.Top + cornerRadius * 2));

			pts.Add(new Point(Width - cornerRadius - Margin.Right, Height - cornerRadius - Margin.Bottom));

			pts.Add(new Point(Margin.Left, Height - cornerRadius - Margin.Bottom));

			pts.Add(new Point(Margin.Left, Margin.Top + cornerRadius * 2));
			pts.Add(new Point(0 > cornerRadius * 2 ? cornerRadius : cornerRadius, Margin.Top + cornerRadius));
			#endregion

			#region Path Creation
			gp.StartFigure();

            gp.AddArc(this.GetRectangle(pts[0], offset, offset), 180, 90);
            gp.AddArc(this.GetRectangle(pts[1], -offset, offset), 270, 90);
            // The negative sweep turns this arc the other way, giving the concave step from the
            // tab down to the box's top edge.
            gp.AddArc(this.GetRectangle(pts[2], -offset, offset), 180, -90);
            gp.AddArc(this.GetRectangle(pts[3], -offset, offset), 270, 90);

			gp.AddArc(this.GetRectangle(pts[4], -offset, -offset), 0, 90);

            gp.AddArc(this.GetRectangle(pts[5], offset, -offset), 90, 90);
            gp.AddArc(this.GetRectangle(pts[6], offset, offset), 180, 90);
            gp.AddArc(this.GetRectangle(pts[7], offset, offset), 90, -90);

			gp.CloseFigure();
			#endregion

			return gp;
		}
		/// <summary>
		/// Calculates the path if text is not present.
		/// </summary>
		/// <param name="offset">Drawn outline thickness.</param>
		/// <returns>GraphicsPath.</returns>
		private GraphicsPath GetStandardPath(Int32 offset)
		{
			List<Point> pts = new List<Point>();
			GraphicsPath gp = new GraphicsPath();

			Int32 cornerRadius = CurrentTheme.Theme.ControlCornerRadius;

			#region Corner Points
			pts.Add(new Point(Width - cornerRadius - Margin.Right, Margin.Top));
			pts.Add(new Point(Width - cornerRadius - Margin.Right, Height - cornerRadius - Margin.Bottom));
			pts.Add(new Point(Margin.Left, Height - cornerRadius - Margin.Bottom));
			pts.Add(new Point(Margin.Left, Margin.Top));
			#endregion

			#region Path Creation
			gp.StartFigure();

            gp.AddArc(this.GetRectangle(pts[0], -offset, offset), 270, 90);
            gp.AddArc(this.GetRectangle(pts[1], -offset, -offset), 0, 90);
            gp.AddArc(this.GetRectangle(pts[2], offset, -offset), 90, 90);
            gp.AddArc(this.GetRectangle(pts[3], offset, offset), 180, 90);

			gp.CloseFigure();
			#endregion

			return gp;
		}
		/// <summary>
		/// Calculates the bottom status bar if it has text.
		/// </summary>
		/// <param name="offset">Draw Offset for optional shadow.</param>
		/// <param name="height">Status bar height.</param>
		/// <returns>GraphicsPath.</returns>
		private GraphicsPath GetStatusBarPath(Int32 offset, Int32 height)
		{
			List<Point> pts = new List<Point>();
			GraphicsPath gp = new GraphicsPath();

			Int32 cornerRadius = CurrentTheme.Theme.ControlCornerRadius;

			#region Corner Points
			// The status bar's top edge sits height pixels above the control's bottom and reaches
			// across to the right margin.
			pts.Add(new Point(Margin.Left + offset, Height - height + offset));
			pts.Add(new Point(Width - cornerRadius - Margin.Right + cornerRadius + offset - 1, Height - height + offset));
			pts.Add(new Point(Width - cornerRadius - Margin.Right, Height - cornerRadius - Margin.Bottom));
			pts.Add(new Point(Margin.Left, Height - cornerRadius - Margin.Bottom));
			#endregion

			#region Path Creation
			gp.StartFigure();

			gp.AddLine(pts[0], pts[1]);

            gp.AddArc(this.GetRectangle(pts[2], -offset, -offset), 0, 90);
            gp.AddArc(this.GetRectangle(pts[3], offset, -offset), 90, 90);

			gp.CloseFigure();
			#endregion

			return gp;
		}
		#endregion

		#region Calculations
		/// <summary>
		/// Calculates the header's start point on grouping.
		/// </summary>
		/// <returns>Point.</returns>
		private Point GetHeaderPoint()
		{
			Point pt = new Point();
			Int32 cornerRadius = CurrentTheme.Theme.ControlCornerRadius;

			pt.X = 0 > cornerRadius * 2 ? cornerRadius : cornerRadius * 2 + cornerRadius;
			pt.Y = Margin.Top + cornerRadius / 4;

			return pt;
		}
		/// <summary>
		/// Header Point.
		/// </summary>
		/// <returns>PointF.</returns>
		private PointF GetHeaderPointF()
		{
			PointF pt = new PointF();
			Int32 cornerRadius = CurrentTheme.Theme.ControlCornerRadius;

			pt.X = 0 > cornerRadius * 2 ? cornerRadius : cornerRadius * 2 + cornerRadius;
			pt.Y = Margin.Top + cornerRadius / 4;

			return pt;
		}
		/// <summary>
		/// Returns the hit detection rectangle on the header.
		/// </summary>
		/// <returns>Rectangle.</returns>
		private Rectangle GetHitRectangle()
		{
			// The 14 by 14 hit area starts at the header point, whose Y differs from the drawing Y
			// in OnPaint, so clicks and drawing can be slightly apart.
			return new Rectangle(GetHeaderPoint(), new Size(14, 14));
		}

		private Rectangle GetRectangle(Point point, Int32 offsetX, Int32 offsetY)
		{
			point.X += offsetX;
			point.Y += offsetY;
			Int32 cornerRadius = CurrentTheme.Theme.ControlCornerRadius;
			// Every arc uses a radius-sized square at the corner point, so the rounding follows
			// the theme's corner radius.
			return (new Rectangle(point, new Size(cornerRadius, cornerRadius)));
		}
		#endregion

		#region Data Manipulation
		/// <summary>
		/// Parsing lines for the status bar.
		/// </summary>
		private void ParseLines()
		{
			// Any text change resets the cycle: first line, full alpha, both timers stopped.
			_statusBarLines.Clear();
			_statusBarLineIndex = 0;
			_statusBarFaderTimer.Stop();
			_statusBarTimer.Stop();
			_statusBarTextAlpha = 255;
			_alphaAmount = 5;

			StringReader textReader = new StringReader(_statusBarText);

			while (true)
			{
				String line = textReader.ReadLine();
				if (line != null)
					_statusBarLines.Add(line);
				else
					break;
			}

			// Cycling starts only for two or more lines and outside the designer; it starts at
			// alpha 0 so the first line fades in.
			if (_statusBarLines.Count > 1 && !DesignMode)
			{
				_statusBarFaderTimer.Start();
				_statusBarTextAlpha = 0;
			}
		}
		/// <summary>
		/// Event raising.
		/// </summary>
		public void OnCheckedChanged()
		{
			if (CheckedChanged != null)
				CheckedChanged();
		}

		private String GetResizedText(String text)
		{
			// Removes one character at a time from the end until the text plus "..." fits; if
			// nothing fits, the result is "..." alone.
			for (Int32 n = text.Length - 1; n > -1; n--)
			{
				text = text.Remove(n, 1);
				if (GetTabWidth(text + "...") < ClientSize.Width)
					break;
			}
			return text + "...";
		}
		/// <summary>
		/// Determines the header horizontal length of titles.
		/// </summary>
		/// <param name="text">The title.</param>
		/// <returns>Header width.</returns>
		private Single GetTabWidth(String text)
		{
			// Measuring needs a Graphics from the control, so this is called only once the window
			// handle can be created.
			Graphics gfx = CreateGraphics();
			SizeF headerSize = CurrentTheme.Theme.GetTextSize(CurrentTheme.Theme.GroupBoxTextStyle, Font, gfx, text);
			Int32 cornerRadius = CurrentTheme.Theme.ControlCornerRadius;

			gfx.Dispose();

			return headerSize.Width + cornerRadius * 6 + Margin.Left + Margin.Right + _checkBoxSize;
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
			components.Add(_statusBarTimer);
			components.Add(_statusBarFaderTimer);
		}
		#endregion
		#endregion
	}
	#endregion
}
