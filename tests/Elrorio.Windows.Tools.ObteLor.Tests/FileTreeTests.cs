/*
 * Builds a throwaway folder tree in the temp directory and checks what RefreshTree shows. The root
 * becomes a single node named by its last path segment, with its files and subfolders as children
 * at every depth. A second refresh picks up a new file without duplicating nodes. A root that does
 * not exist fails only when refreshed.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls;
using Xunit;

namespace Elrorio.Windows.Tools.ObteLor.Tests
{
    public class FileTreeTests
    {
        [Fact]
        public void RefreshTreeShowsTheFolderItsSubfoldersAndFilesOnce()
        {
            // A random name keeps parallel runs from sharing a folder.
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "sub"));
            File.WriteAllText(Path.Combine(root, "a.txt"), "a");
            File.WriteAllText(Path.Combine(root, "sub", "b.txt"), "b");
            try
            {
                WelretecFileTree tree = new WelretecFileTree(root);
                tree.RefreshTree();

                TreeNode top = Assert.Single(tree.Nodes.Cast<TreeNode>());
                Assert.Equal(Path.GetFileName(root), top.Text);
                // Sorted first, because the tree's child order is not asserted.
                Assert.Equal(new[] { "a.txt", "sub" }, top.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
                TreeNode sub = top.Nodes.Cast<TreeNode>().Single(n => n.Text == "sub");
                Assert.Equal("b.txt", Assert.Single(sub.Nodes.Cast<TreeNode>()).Text);

                File.WriteAllText(Path.Combine(root, "c.txt"), "c");
                tree.RefreshTree();
                // The second refresh still gives one top node, so nodes are replaced rather than
                // appended.
                top = Assert.Single(tree.Nodes.Cast<TreeNode>());
                Assert.Equal(new[] { "a.txt", "c.txt", "sub" }, top.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
            }
            finally
            {
                // Recursive delete runs even when an assertion fails.
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void AMissingRootThrowsAsTheFileSystemDoes()
        {
            // The constructor accepts a missing path; the exception appears only at RefreshTree.
            WelretecFileTree tree = new WelretecFileTree(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            Assert.Throws<DirectoryNotFoundException>(() => tree.RefreshTree());
        }
    }
}
