using System.Drawing;
using System.Windows.Forms;

namespace Elrorio.Windows.Tools.ObteLor.Controls.Design
{
    /// <summary>
    /// Colour table that takes its colours from the current theme. The theme's painters use it in
    /// place of the stock table while UserStyle is true.
    /// </summary>
    public class WelretecVisualStyle : ProfessionalColorTable
    {
        /// <summary>
        /// When true, the painters use this table instead of the stock ProfessionalColorTable.
        /// </summary>
        public static bool UserStyle { get; set; }

        /// <summary>
        /// The current theme's selection colour.
        /// </summary>
        public override Color MenuItemSelected
        {
            get { return CurrentTheme.Theme.ControlSelectionBackColor; }
        }
    }
}
