using System.Linq;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls;
using Xunit;

namespace Elrorio.Windows.Tools.ObteLor.Tests
{
    public class ComboBoxTests
    {
        [Fact]
        public void ClickingTheButtonRaisesButtonClick()
        {
            WelretecButtonComboBox combo = new WelretecButtonComboBox();
            Form form = Ui.Show(combo);
            int clicks = 0;
            combo.ButtonClick += delegate { clicks++; };
            try
            {
                WelretecButton button = combo.Controls.OfType<WelretecButton>().Single();
                button.PerformClick();
                Assert.Equal(1, clicks);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
