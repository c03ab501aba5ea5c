#region

using System.ComponentModel;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls.Design;
using Elrorio.Windows.Tools.ObteLor.Objects;

#endregion

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
	/// <summary>
	/// Check box with more visual options
	/// </summary>
	public class WelretecCheckBox : CheckBox, IWelretecThemedControl
	{
		/// <summary>
		/// Container object
		/// </summary>
		private IContainer components = null;

		#region Local Objects

		/// <summary>
		/// Tool tip control
		/// </summary>
		private WelretecToolTip _toolTip = new WelretecToolTip();

		#region Tool Tip Text

		/// <summary>
		/// Tool tip text
		/// </summary>
		private string _toolTipText = string.Empty;

		/// <summary>
		/// Get or set control tool tip text
		/// </summary>
		[Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof (System.Drawing.Design.UITypeEditor))]
		[Category("Behavior")]
		[Browsable(true)]
		[Description("Get or set control tool tip text")]
		[DisplayName("Tool Tip Text")]
		public string ToolTipText
		{
			get { return _toolTipText; }
			set
			{
				_toolTipText = value;
				// Keeps the shared tool tip in step with the stored text; the stored field alone
				// would not change what is shown on hover.
				_toolTip.SetToolTip(this, value);
			}
		}

		#endregion //Tool Tip Text

		#region Tool Tip Title

		/// <summary>
		/// Tool tip title
		/// </summary>
		private string _toolTipTitle = string.Empty;

		/// <summary>
		/// Get or set control tool tip caption
		/// </summary>
		[Category("Behavior")]
		[Browsable(true)]
		[Description("Get or set control tool tip caption")]
		[DisplayName("Tool Tip Caption")]
		public string ToolTipCaption
		{
			get { return _toolTipTitle; }
			set
			{
				_toolTipTitle = value;
				// The title is set on the tool tip object itself, so it applies to every control
				// that uses this tool tip, not only to this check box.
				_toolTip.ToolTipTitle = value;
			}
		}

		#endregion //Tool Tip Title

		#endregion //Local Objects

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public WelretecCheckBox()
		{
			InitializeComponent();
			// Registers this instance with the shared theme so later theme changes reach
			// ThemeChanged and ThemePropertyChanged.
			CurrentTheme.AddThemeEvenetHandlers(this);
		}

		#endregion //Constructor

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
			// Any property change reapplies the whole theme, whichever property is named in the
			// event.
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
			if(disposing && (components != null))
			{
				// Unhooking from the shared theme here stops it from holding and updating a
				// disposed control. This runs only when disposing with a container present.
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
			components.Add(_toolTip);
		}

		#endregion //Windows Form Designer generated code
	}
}
