using System.Windows.Forms;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    /// <summary>
    /// The tool tip each control of this library shows its ToolTipText and title with.
    /// </summary>
    public class WelretecToolTip : ToolTip
    {
    }
}
