#region using...
using System.Windows.Forms;
#endregion

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
	/// <summary>
	/// A hosting environment for other controls if any one want to put groups in toolstrips.
	/// </summary>
	public class ObteLortripControlHost : ToolStripControlHost
	{
        #region Constructors / Destructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public ObteLortripControlHost()
			: base(new Control())
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="control">Control.</param>
		public ObteLortripControlHost(Control control)
			: base(control)
		{
		}

        #endregion
	}
}
