/*
 * Checks that WelretecBalloonTip.Show reports nothing for a null control and, for a text box,
 * reports its handle, icon number, title and text. The report is read from standard error. The
 * test therefore redirects file descriptor 2 through libc, which also catches native writes that
 * Console.SetError would miss.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Controls;
using Xunit;

namespace Elrorio.Windows.Tools.ObteLor.Tests
{
    public class BalloonTipTests
    {
        [Fact]
        public void ShowSendsTheBalloonToTheEditControlAndNothingWithoutOne()
        {
            WelretecBalloonTip tip = new WelretecBalloonTip(WelretecBalloonTip.TooltipIcon.Warning, "Heads up", "Value → too large");
            TextBox textBox = new TextBox();
            Form form = Ui.Show(textBox);
            try
            {
                Assert.Equal("", CaptureStandardError(() => tip.Show(null)));

                string line = CaptureStandardError(() => tip.Show(textBox));
                // The handle must appear as lowercase hex with a 0x prefix.
                Assert.Contains(string.Format("hwnd=0x{0:x}", textBox.Handle.ToInt64()), line);
                // The Warning icon is reported as 2, and the non-ASCII arrow checks that the text
                // passes through unchanged.
                Assert.Contains("icon=2 title=\"Heads up\" text=\"Value → too large\"", line);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// Runs the action with the process's standard error (where the user32 stand-in reports)
        /// sent to a file, and returns what was written.
        /// </summary>
        private static string CaptureStandardError(Action action)
        {
            string path = Path.GetTempFileName();
            // Keeps a copy of the real standard error so it can be restored.
            int saved = dup(2);
            // Octal 600 (384) gives owner read and write; creat truncates the empty temp file.
            int file = creat(path, Convert.ToInt32("600", 8));
            // From here on, anything written to descriptor 2 goes to the file.
            dup2(file, 2);
            try
            {
                action();
            }
            finally
            {
                // Restored in finally, so a throwing action still gets standard error back.
                dup2(saved, 2);
                close(file);
                close(saved);
            }
            // Read only after close, so every write has reached the file.
            string text = File.ReadAllText(path);
            File.Delete(path);
            return text;
        }

        [DllImport("libc")] private static extern int dup(int fd);
        [DllImport("libc")] private static extern int dup2(int fd, int fd2);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern int creat(string path, int mode);
    }
}
