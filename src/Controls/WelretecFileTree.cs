using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    /// <summary>
    /// Tree view for the folder passed to the constructor: a node for that folder and, under each
    /// folder node, a node per subfolder and per file. RefreshTree fills it.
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
            AddFolder(Nodes, new DirectoryInfo(_root));
        }

        private void AddFolder(TreeNodeCollection nodes, DirectoryInfo folder)
        {
            TreeNode node = nodes.Add(folder.Name);
            foreach (DirectoryInfo subfolder in folder.GetDirectories())
                AddFolder(node.Nodes, subfolder);
            foreach (FileInfo file in folder.GetFiles())
                node.Nodes.Add(file.Name);
        }

        public void RefreshTree()
        {
            Nodes.Clear();
            UpdateTree();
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
