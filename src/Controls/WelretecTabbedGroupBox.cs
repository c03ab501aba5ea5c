#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;
using Elrorio.Windows.Tools.ObteLor.Objects;
using Font = System.Drawing.Font;
using Math = System.Math;

#endregion

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
	/// <summary>
	/// Tabbed Group box control
	/// </summary>
	public class WelretecTabbedGroupBox : GroupBox, IWelretecThemedControl
	{
		#region Objects

		/// <summary>
		/// Container object
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Timer for status line changes
		/// </summary>
		private Timer _statusBarTimer = new Timer();

		/// <summary>
		/// Timer for status bar fade
		/// </summary>
		private Timer _statusBarFaderTimer = new Timer();

		/// <summary>
		/// List of status bation lines
		/// </summary>
		private List<string> _statusBarLines = new List<string>();

		#region Status Bar Text

		/// <summary>
		/// Left status bar text
		/// </summary>
		private string _statusBarText = "Status:";

		/// <summary>
		/// Get or set the text to be displayed in the status bar
		/// </summary>
		[Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof (UITypeEditor))]
		[Category("Appearance")]
		[Browsable(true)]
		[Description("Get or set the text to be displayed in the status bar")]
		[DisplayName("Status Bar Text")]
		public string StatusBarText
		{
			get { return _statusBarText; }
			set
			{
				_statusBarText = value;
				// Every assignment splits the text into lines again and restarts the fade cycle
				// from the first line.
				ParseLines();
				Invalidate();
			}
		}

		#endregion //Status Bar Text

		#region Status Bar Height

		/// <summary>
		/// Status bar height
		/// </summary>
		private int _statusBarHeight = 24;

		/// <summary>
		/// Gets or sets the height of the status bar
		/// </summary>
		[Category("Appearance")]
		[Browsable(true)]
		[Description("Gets or sets the height of the status bar")]
		[DefaultValue(24)]
		[DisplayName("Status Bar Height")]
		public int StatusBarHeight
		{
			get { return _statusBarHeight; }
			set
			{
				// Heights below 8 are raised to 8. For example, a value of 3 is stored as 8.
				value = value < 8
						? 8
						: value;
				_statusBarHeight = value;
				Invalidate();
			}
		}

		#endregion //Status Bar Height

		#region Active Object

		#region Show Status Bar

		/// <summary>
		/// Show/hide status bar
		/// </summary>
		private bool _showStatusBar = false;

		/// <summary>
		/// Gets or sets whether to show the status bar at the bottom of the control
		/// </summary>
		[Category("Appearance")]
		[Browsable(true)]
		[Description("Gets or sets whether to show the status bar at the bottom of the control")]
		[DefaultValue(false)]
		[DisplayName("Show Status Bar")]
		public bool ShowStatusBar
		{
			get { return _showStatusBar; }
			set
			{
				_showStatusBar = value;
				Invalidate();
			}
		}

		#endregion //Show Status Bar

		#region Center Status

		/// <summary>
		/// Center status text
		/// </summary>
		private bool _centerStatus = false;

		/// <summary>
		/// Gets or sets whether to center the status bar text
		/// </summary>
		[Category("Appearance")]
		[Browsable(true)]
		[Description("Gets or sets whether to center the status bar text")]
		[DefaultValue(false)]
		[DisplayName("Center Status")]
		public bool CenterStatus
		{
			get { return _centerStatus; }
			set
			{
				_centerStatus = value;
				Invalidate();
			}
		}

		#endregion //Center Status

		#endregion //Active Object

		#region Original Object

		/// <summary>
		/// Original display text
		/// </summary>
		private string _originalText = "";

		/// <summary>
		/// Gets or sets the display text
		/// </summary>
		[Category("Appearance")]
		public override string Text
		{
			get { return _originalText; }
			set
			{
				// Keeps the full caption, which Text returns, so a later font change can fit it
				// again. Only the displayed base.Text, which painting reads, is shortened.
				_originalText = (string) value.Clone();
				// If the tab would be as wide as the client area or wider, the caption is cut down
				// and ends in "...".
				base.Text = GetTabWidth(value) >= ClientSize.Width
							? GetResizedText(value)
							: _originalText;
			}
		}

		/// <summary>
		/// Gets or sets the display font
		/// </summary>
		[Category("Appearance")]
		[Browsable(true)]
		[Description("Gets or sets the display font")]
		[DefaultValue(typeof (Font), "Microsoft Sans Serif, 8.25pt")]
		[DisplayName("Font")]
		public override Font Font
		{
			get { return base.Font; }
			set
			{
				base.Font = value;
				// Setting Text again re-runs the fit check, because the new font changes how wide
				// the caption measures.
				Text = _originalText;
			}
		}

		#endregion //Original Object

		#region Status Bar Data

		/// <summary>
		/// Status bar current display line index
		/// </summary>
		private int _statusBarLineIndex = 0;

		#region Status Bar Alpha Value

		/// <summary>
		/// Status bar current fade alpha value
		/// </summary>
		private int _statusBarTextAlpha = 255;

		#endregion //Status Bar Alpha Value

		#region Alpha Amount

		/// <summary>
		/// Active alpha step value
		/// </summary>
		private sbyte _alphaAmount = 5;

		#endregion //Alpha Amount

		#endregion //Status Bar Data

		#endregion //Controls

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public WelretecTabbedGroupBox()
		{
			InitializeComponent();
			CurrentTheme.AddThemeEvenetHandlers(this);

			//Set controls padding
			Padding = new Padding(10, 12, 10, 30);

			//Override auto sizing option
			AutoSize = false;

			//Adjust control drawing styles
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.ContainerControl, true);
			BackColor = Color.Transparent;

			//Set default width and height
			Width = 175;
			Height = 75;

			//Check if a designer is active
			if(DesignMode)
				return;

			#region Timer Events

			//Set interval for status bar fader
			_statusBarFaderTimer.Interval = 10;

			//Add text fade management
			_statusBarTimer.Tick += statusBarTimer_Tick;
			_statusBarFaderTimer.Tick += statusBarFaderTimer_Tick;

			#endregion //Timer Events
		}

		#endregion //Constructor

		#region Event Handlers

		#region Status Bar Line Wait Timer

		/// <summary>
		/// Event occurs when status bar timer is called
		/// </summary>
		private void statusBarTimer_Tick(object sender, EventArgs e)
		{
			// The wait period is over, so the fade starts. The wait timer stops so it fires only
			// once per pause.
			_statusBarFaderTimer.Start();
			_statusBarTimer.Stop();
		}

		#endregion Status Bar Line Wait Timer

		#region Status Bar Line Fade Timer

		/// <summary>
		/// Event occurs when status bar fade timer is called
		/// </summary>
		private void statusBarFaderTimer_Tick(object sender, EventArgs e)
		{
			//Step alpha value
			_statusBarTextAlpha += _alphaAmount;

			//Fully faded in, wait before fading out
			if(_alphaAmount > 0 && _statusBarTextAlpha >= 255)
			{
				//Set alpha
				_statusBarTextAlpha = 255;

				//Stop fade timer
				_statusBarFaderTimer.Stop();

				//Start and configure status line wait timer
				_statusBarTimer.Interval = 5000;
				// A fully visible line stays on screen for 5 seconds before it starts to fade out.
				_statusBarTimer.Start();

				//Flip alpha amount
				_alphaAmount = -5;
			}

			//Fully faded out, move to the next status line
			if(_alphaAmount < 0 && _statusBarTextAlpha <= 0)
			{
				//Set alpha
				_statusBarTextAlpha = 0;

				//Stop fade timer
				_statusBarFaderTimer.Stop();

				//Start and configure status line wait timer
				_statusBarTimer.Interval = 1000;
				// After a line has faded out, there is a 1 second blank pause before the next line
				// fades in.
				_statusBarTimer.Start();

				//Flip alpha amount
				_alphaAmount = 5;

				//Set next status line index
				_statusBarLineIndex = (_statusBarLineIndex + 1) <= _statusBarLines.Count - 1
									 ? _statusBarLineIndex + 1
									 : 0;
			}
			//Update display
			Invalidate();
		}

		#endregion Status Bar Line Fade Timer

		#endregion Event Handlers

		#region Protected Overrides

		/// <summary>
		/// Override default on paint method
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			//Set smoothing mode
			e.Graphics.SmoothingMode = CurrentTheme.Theme.ControlSmoothing;

			//Create and draw tabbed path
			DrawControlBase(e.Graphics);

			//Calculate text size
			var textSize = CurrentTheme.Theme.GetTextSize(CurrentTheme.Theme.GroupBoxTextStyle, Font, e.Graphics, base.Text);

			//Calculate spacing
			var cornerRadius = CurrentTheme.Theme.ControlCornerRadius;
			// Vertical centre of the tab band. For example, Margin.Top 3 and corner radius 4 give
			// ceil((3 + 13) / 2) = 8.
			var mid = (int) Math.Ceiling(((decimal) Margin.Top + ((decimal) cornerRadius*2 + 5))/2);
			// The condition 0 > radius*2 is false for any radius of zero or more, so x is 3 *
			// radius in practice. For example, radius 4 gives x = 12.
			float x = 0 > (cornerRadius*2)
					  ? cornerRadius
					  : (cornerRadius*2 + cornerRadius);
			// Centres the caption on the tab band by taking half the text height off the midpoint.
			float y = mid - (textSize.Height/2);

			//Draw text
			if(Enabled)
				CurrentTheme.Theme.DrawStyledText(e.Graphics, Font, base.Text, x, y,
												  CurrentTheme.Theme.GroupBoxTextStyle, CurrentTheme.Theme.GroupBoxTextForeColorEnabled,
												  CurrentTheme.Theme.GroupBoxTextBackColorEnabled);
			else
				CurrentTheme.Theme.DrawStyledText(e.Graphics, Font, base.Text, x, y,
												  CurrentTheme.Theme.GroupBoxTextStyle, CurrentTheme.Theme.GroupBoxTextForeColorDisabled,
												  CurrentTheme.Theme.GroupBoxTextBackColorDisabled);
		}

		#region Drawing Methods

		/// <summary>
		/// Draws and fills control base
		/// </summary>
		/// <param name="gfx"> </param>
		private void DrawControlBase(Graphics gfx)
		{
			//Measure tab text
			var textSize = CurrentTheme.Theme.GetTextSize(CurrentTheme.Theme.GroupBoxTextStyle, Font, gfx, base.Text);
			// The measured size is cut down to whole pixels for the path geometry and the minimum
			// size.
			var size = new Size((int) textSize.Width, (int) textSize.Height);

			//Create paths
			GraphicsPath outerPath = base.Text == string.Empty
									 ? GetStandardPath(0)
									 : GetTabbedPath(0, size);
			// The fill uses its own copy of the outer path, while innerPath is inset by one pixel
			// for the inner border. A caption of exactly empty uses the plain rounded box with no
			// tab.
			GraphicsPath innerFillPath = base.Text == string.Empty
										 ? GetStandardPath(0)
										 : GetTabbedPath(0, size);
			GraphicsPath innerPath = base.Text == string.Empty
									 ? GetStandardPath(1)
									 : GetTabbedPath(1, size);

			//Create pens
			var outerPen = new Pen(CurrentTheme.Theme.ControlBorderOuterColor);
			outerPen.Width = CurrentTheme.Theme.ControlBorderOuterWidth;
			var middlePen = new Pen(Enabled
									? CurrentTheme.Theme.ControlBorderColorEnabled
									: CurrentTheme.Theme.ControlBorderColorDisabled);
			middlePen.DashStyle = CurrentTheme.Theme.ControlBorderStyle;
			middlePen.Width = CurrentTheme.Theme.ControlBorderWidth;
			var innerPen = new Pen(CurrentTheme.Theme.ControlBorderInnerColor);
			innerPen.Width = CurrentTheme.Theme.ControlBorderInnerWidth;

			//Draw main outline
			gfx.DrawPath(outerPen, outerPath);

			//Fill control
			var fillBrush = Enabled
							? new LinearGradientBrush(new Rectangle(0, 0, Width < 1
																		  ? 1
																		  : Width, Height < 1
																				   ? 1
																				   : Height), CurrentTheme.Theme.GroupBoxBackColorBeginEnabled,
													  CurrentTheme.Theme.GroupBoxBackColorEndEnabled,
													  CurrentTheme.Theme.GroupBoxBackColorAngle)
							: new LinearGradientBrush(new Rectangle(0, 0, Width < 1
																		  ? 1
																		  : Width, Height < 1
																				   ? 1
																				   : Height), CurrentTheme.Theme.GroupBoxBackColorBeginDisabled,
													  CurrentTheme.Theme.GroupBoxBackColorEndDisabled,
													  CurrentTheme.Theme.GroupBoxBackColorAngle);
			gfx.FillPath(fillBrush, innerFillPath);

			//Draw status bar (if available)
			if(_showStatusBar)
			{
				// The status bar is drawn after the body fill and before the main borders, so the
				// outer border lines end up on top of it.
				GraphicsPath statusOuterPath = GetStatusBarPath(0, _statusBarHeight);
				GraphicsPath statusInnerPath = GetStatusBarPath(1, _statusBarHeight);

				//Draw and fill status bar
				var statusFillBrush = new LinearGradientBrush(new RectangleF(statusOuterPath.PathPoints[0].X, statusOuterPath.PathPoints[0].Y,
																			 Width, _statusBarHeight), Enabled
																									? CurrentTheme.Theme.
																										  GroupBoxStatusBackColorBeginEnabled
																									: CurrentTheme.Theme.
																										  GroupBoxStatusBackColorBeginDisabled,
																	  Enabled
																	  ? CurrentTheme.Theme.GroupBoxStatusBackColorEndEnabled
																	  : CurrentTheme.Theme.GroupBoxStatusBackColorEndDisabled,
																	  CurrentTheme.Theme.GroupBoxStatusBackColorAngle);
				gfx.FillPath(statusFillBrush, statusOuterPath);
				gfx.DrawPath(middlePen, statusOuterPath);
				gfx.DrawPath(innerPen, statusInnerPath);

				//Draw status text
				var statusTextForeColor = Color.FromArgb(Enabled
														 ? _statusBarTextAlpha
														 : 0,
														 CurrentTheme.Theme.GroupBoxStatusTextForeColor);
				var statusTextBackColor = Color.FromArgb(Enabled
														 ? _statusBarTextAlpha
														 : 0,
														 CurrentTheme.Theme.GroupBoxStatusTextBackColor);
				// An empty line list means there is nothing to index, so the text is not drawn.
				if(_statusBarLines.Count > 0)
				{
					int adjust = 0;
					var statusFont = CurrentTheme.Theme.GetStyledFont(CurrentTheme.Theme.GroupBoxStatusTextStyle, Font);
					// Centres the text vertically within the bar, leaving out 2 pixels for the
					// border. For example, a height of 24 and text 13 px tall gives 11 - 6 = 5.
					var fontYOffset =
						(int) (((_statusBarHeight - 2)/2) - Math.Floor((decimal) gfx.MeasureString(_statusBarLines[_statusBarLineIndex],
																								   statusFont).Height)/2);
					if(_centerStatus)
						adjust = (int) ((int) statusOuterPath.PathPoints[1].X/2 -
										gfx.MeasureString(_statusBarLines[_statusBarLineIndex], statusFont).Width/2) - 8;

					CurrentTheme.Theme.DrawStyledText(gfx, Font, _statusBarLines[_statusBarLineIndex], (int) statusOuterPath.PathPoints[0].X + 8 +
																									  adjust, (int) statusOuterPath.PathPoints[0].Y +
																											  fontYOffset,
													  CurrentTheme.Theme.GroupBoxStatusTextStyle, statusTextForeColor, statusTextBackColor);
				}

				statusFillBrush.Dispose();
				statusOuterPath.Dispose();
				statusInnerPath.Dispose();
			}

			//Draw remaining borders and cleanup
			gfx.DrawPath(middlePen, outerPath);
			gfx.DrawPath(innerPen, innerPath);

			#region Cleanup
			fillBrush.Dispose();
			outerPen.Dispose();
			middlePen.Dispose();
			innerPen.Dispose();
			outerPath.Dispose();
			innerFillPath.Dispose();
			innerPath.Dispose();
			#endregion Dispose Objects

			//Set the minimum possible size
			MinimumSize = new Size(size.Width +
												   (CurrentTheme.Theme.ControlCornerRadius*3),
								   0);
		}

		/// <summary>
		/// Gets a graphics path for a tabbed group box
		/// </summary>
		/// <param name="offset">Path offset</param>
		/// <param name="textSize">Size of the tab text</param>
		/// <returns> </returns>
		private GraphicsPath GetTabbedPath(int offset, Size textSize)
		{
			var pathPoints = new List<Point>();
			var path = new GraphicsPath();

			//Set the points needed
			int cornerRadius = CurrentTheme.Theme.ControlCornerRadius;
			// The condition 0 > radius*2 is never true for a radius of zero or more, so the tab
			// starts at x = 2 * radius.
			pathPoints.Add(new Point(0 > (cornerRadius*2)
									 ? 0
									 : (cornerRadius*2), Margin.Top));
			// The tab's top edge is as long as the text plus two radii. The slope of the tab runs
			// down one radius past it.
			pathPoints.Add(new Point(pathPoints[0].X + (cornerRadius*2) + textSize.Width, Margin.Top));
			pathPoints.Add(new Point(pathPoints[0].X + (cornerRadius*3) + textSize.Width, Margin.Top + cornerRadius));
			pathPoints.Add(new Point(Width - cornerRadius - Margin.Right, Margin.Top + (cornerRadius*2)));
			pathPoints.Add(new Point(Width - cornerRadius - Margin.Right, Height - cornerRadius - Margin.Bottom));
			pathPoints.Add(new Point(Margin.Left, Height - cornerRadius - Margin.Bottom));
			pathPoints.Add(new Point(Margin.Left, Margin.Top + (cornerRadius*2)));
			pathPoints.Add(new Point(0 > (cornerRadius*2)
									 ? cornerRadius
									 : cornerRadius, Margin.Top + cornerRadius));

			//Draw control
			path.StartFigure();

			// Each corner rectangle is moved by the offset towards the inside of the shape. An
			// offset of 1 gives the inset inner border.
			path.AddArc(GetRectangle(pathPoints[0], offset, offset), 180, 90); //Arc from line start to first point
			path.AddArc(GetRectangle(pathPoints[1], -offset, offset), 270, 90); //Line to top right corner
			path.AddArc(GetRectangle(pathPoints[2], -offset, offset), 180, -90); //Line to top right of tab
			path.AddArc(GetRectangle(pathPoints[3], -offset, offset), 270, 90); //Line to right
			path.AddArc(GetRectangle(pathPoints[4], -offset, -offset), 0, 90); //Line to bottom right
			path.AddArc(GetRectangle(pathPoints[5], offset, -offset), 90, 90); //Line to bottom left
			path.AddArc(GetRectangle(pathPoints[6], offset, offset), 180, 90); //Line to left
			path.AddArc(GetRectangle(pathPoints[7], offset, offset), 90, -90); //Line to tab base

			path.CloseFigure();

			return path;
		}

		/// <summary>
		/// Get a standard rounded corner box
		/// </summary>
		/// <param name="offset">Stroke offset</param>
		/// <returns> </returns>
		private GraphicsPath GetStandardPath(int offset)
		{
			var pathPoints = new List<Point>();
			var path = new GraphicsPath();

			//Set the points needed
			int cornerRadius = CurrentTheme.Theme.ControlCornerRadius;
			pathPoints.Add(new Point(Width - cornerRadius - Margin.Right, Margin.Top));
			pathPoints.Add(new Point(Width - cornerRadius - Margin.Right, Height - cornerRadius - Margin.Bottom));
			pathPoints.Add(new Point(Margin.Left, Height - cornerRadius - Margin.Bottom));
			pathPoints.Add(new Point(Margin.Left, Margin.Top));

			//Draw control
			path.StartFigure();

			path.AddArc(GetRectangle(pathPoints[0], -offset, offset), 270, 90); //Line to top right corner
			path.AddArc(GetRectangle(pathPoints[1], -offset, -offset), 0, 90); //Line to bottom right
			path.AddArc(GetRectangle(pathPoints[2], offset, -offset), 90, 90); //Line to bottom left
			path.AddArc(GetRectangle(pathPoints[3], offset, offset), 180, 90); //Line to left

			path.CloseFigure();

			return path;
		}

		/// <summary>
		/// Create the bottom status bar path
		/// </summary>
		/// <param name="offset">Point offset</param>
		/// <param name="height">Status bar height</param>
		/// <returns> </returns>
		private GraphicsPath GetStatusBarPath(int offset, int height)
		{
			var pathPoints = new List<Point>();
			var path = new GraphicsPath();

			//Create point list
			int cornerRadius = CurrentTheme.Theme.ControlCornerRadius;
			pathPoints.Add(new Point(Margin.Left + offset, Height - height + offset));
			// The right end works out to Width - Margin.Right + offset - 1, which reaches the
			// outer edge past the corner arc.
			pathPoints.Add(new Point(Width - cornerRadius - Margin.Right + cornerRadius + offset - 1, Height - height + offset));
			pathPoints.Add(new Point(Width - cornerRadius - Margin.Right, Height - cornerRadius - Margin.Bottom));
			pathPoints.Add(new Point(Margin.Left, Height - cornerRadius - Margin.Bottom));

			//Create path
			path.StartFigure();
			path.AddLine(pathPoints[0], pathPoints[1]);
			path.AddArc(GetRectangle(pathPoints[2], -offset, -offset), 0, 90); //Bottom right
			path.AddArc(GetRectangle(pathPoints[3], offset, -offset), 90, 90); //Bottom left
			path.CloseFigure();

			return path;
		}

		/// <summary>
		/// Offsets a point
		/// </summary>
		/// <param name="point">Original point</param>
		/// <param name="offsetX"> </param>
		/// <param name="offsetY"> </param>
		/// <returns> </returns>
		private Rectangle GetRectangle(Point point, int offsetX, int offsetY)
		{
			//Offset point positions
			point.X += offsetX;
			point.Y += offsetY;

			//Get standard radius
			int cornerRadius = CurrentTheme.Theme.ControlCornerRadius;

			//Return a new point
			return new Rectangle(point, new Size(cornerRadius, cornerRadius));
		}

		#endregion //Private Drawing Methods

		#region Support Methods

		/// <summary>
		/// Parses lines to be displayed by the status bar
		/// </summary>
		private void ParseLines()
		{
			//Stop and reset timers
			_statusBarLines.Clear();
			_statusBarLineIndex = 0;
			_statusBarFaderTimer.Stop();
			_statusBarTimer.Stop();
			// Resetting the alpha and step here means a new text never starts in the middle of a
			// fade-out.
			_statusBarTextAlpha = 255;
			_alphaAmount = 5;

			//Add lines
			using(var lines = new StringReader(_statusBarText))
				while(true)
				{
					string line = lines.ReadLine();
					// ReadLine returns null only at the end of the text. An empty text gives no
					// lines, and text ending in a newline gives no trailing empty line.
					if(line != null)
						_statusBarLines.Add(line);
					else
						break;
				}

			//Check for multi-count lines, start timer
			if(_statusBarLines.Count <= 1 || DesignMode) return;

			_statusBarFaderTimer.Start();
			_statusBarTextAlpha = 0;
		}

		/// <summary>
		/// Formats the original text to fit within a control
		/// </summary>
		/// <param name="text">Text to format</param>
		/// <returns> </returns>
		private string GetResizedText(string text)
		{
			//Trim off characters until text fits
			for(int i = text.Length - 1; i > -1; i--)
			{
				// Removes one character at a time from the end until the text plus "..." fits. If
				// nothing fits, only "..." is left.
				text = text.Remove(i, 1);
				// The width is checked with the ellipsis included, so the final returned string is
				// the one that was measured.
				if(GetTabWidth(text + "...") < ClientSize.Width)
					break;
			}

			//Return new text
			return text + "...";
		}

		/// <summary>
		/// Returns the width of a tabbed text
		/// </summary>
		/// <param name="text">Text to measure</param>
		/// <returns> </returns>
		private float GetTabWidth(string text)
		{
			//Create a temporary graphics object
			Graphics gfx = CreateGraphics();

			//Measure text
			var textSize = CurrentTheme.Theme.GetTextSize(CurrentTheme.Theme.GroupBoxTextStyle, Font, gfx, text);
			int cornerRadius = CurrentTheme.Theme.ControlCornerRadius;
			gfx.Dispose();

			//return measurement
			return textSize.Width + (cornerRadius*6) + Margin.Left + Margin.Right;
		}

		#endregion //Support Methods

		#endregion //Protected Overrides

		#region Theme Event Handlers

		/// <summary>
		/// Updates the theme objects for current instance
		/// </summary>
		public void ThemeChanged()
		{
			CurrentTheme.UpdateControlTheme(this);
		}

		/// <summary>
		/// Updates theme objects for current instance, base on selected property
		/// </summary>
		public void ThemePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			CurrentTheme.UpdateControlTheme(this);
		}

		#endregion //Theme Event Handlers

		#region Private Overrides

		/// <summary>
		/// Override to turn off theme observers when not required
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Theme handlers are removed only when the component container exists. The container
			// is created in InitializeComponent.
			if(disposing && (components != null))
			{
				CurrentTheme.RemoveThemeEvenetHandlers(this);
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion //Privae Overrides

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			components.Add(_statusBarTimer);
			components.Add(_statusBarFaderTimer);
			SuspendLayout();
			
			BackColor = Color.Transparent;
			Font = new Font("Microsoft Sans Serif", 8.25F);

			ResumeLayout(false);
		}

		#endregion //Windows Form Designer generated code
	}
}
