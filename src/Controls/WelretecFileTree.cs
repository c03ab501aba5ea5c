using System.ComponentModel;
using System.Windows.Forms;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    /// <summary>
    /// Tree view for the folder passed to the constructor; UpdateTree and RefreshTree have no body
    /// yet.
    /// </summary>
    public class WelretecFileTree : TreeView
    {
        IContainer components = null;

        string _root = string.Empty;

        public WelretecFileTree(string root)
        {
            InitializeComponent();
            // The root is stored exactly as given, with no check for null or empty.
            _root = root;
        }

        private void UpdateTree()
        {

        }

        public void RefreshTree()
        {

        }

        protected override void Dispose(bool disposing)
        {
            // The container is only created in InitializeComponent, so it is disposed only on an
            // explicit Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
