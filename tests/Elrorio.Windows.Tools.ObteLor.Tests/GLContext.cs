/*
 * Makes an offscreen OpenGL target that tests can draw into and read back. It opens the default X
 * display, takes the first framebuffer config matching the attribute list, and makes a pbuffer of
 * the given size current with a new direct context. It then sets a one-unit-per-pixel orthographic
 * projection in which y grows downward. Pixel reads single pixels back using that top-left origin.
 * Dispose releases the thread's binding first, then destroys what the constructor made, in the
 * reverse order.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Elrorio.Windows.Tools.ObteLor.Tests
{
    /// <summary>
    /// The caller's part of OpenGL drawing: a current GLX pbuffer context on the X display (Mesa
    /// under Xvfb) with a top-left origin projection, and pixels read back after drawing.
    /// </summary>
    internal sealed class GLContext : IDisposable
    {
        private const string GL = "libGL.so.1";
        /// <summary>
        /// The display, pbuffer and context are kept for Dispose; the context stays current on the
        /// constructing thread until then.
        /// </summary>
        private readonly IntPtr _display;
        private readonly IntPtr _pbuffer;
        private readonly IntPtr _context;
        /// <summary>
        /// These are the pbuffer size in pixels; Pixel also uses Height to flip rows.
        /// </summary>
        public readonly int Width;
        public readonly int Height;

        public GLContext(int width, int height)
        {
            Width = width;
            Height = height;
            _display = XOpenDisplay(IntPtr.Zero);
            // A pbuffer-capable RGB config; asking for alpha gets one whose images Xvfb refuses.
            int[] attributes = { 0x8010, 0x4, 0x8011, 0x1, 8, 8, 9, 8, 10, 8, 0 };
            int count;
            // Both attribute arrays are key/value pairs ended by 0, and only the first returned
            // config is taken.
            IntPtr configs = glXChooseFBConfig(_display, XDefaultScreen(_display), attributes, out count);
            IntPtr config = Marshal.ReadIntPtr(configs);
            // The pbuffer and the context come from the same config, so they can be bound
            // together.
            _pbuffer = glXCreatePbuffer(_display, config, new[] { 0x8041, width, 0x8040, height, 0 });
            _context = glXCreateNewContext(_display, config, 0x8014, IntPtr.Zero, true);
            // The same pbuffer is bound for both drawing and reading, so glReadPixels in Pixel
            // sees what was drawn.
            if (!glXMakeContextCurrent(_display, _pbuffer, _pbuffer, _context))
                throw new InvalidOperationException("no OpenGL context");
            glViewport(0, 0, width, height);
            // Identity is loaded before glOrtho because glOrtho multiplies the current matrix.
            // Passing height as bottom and 0 as top makes y run downward, so in a 32 by 32 context
            // the point (0,0) is the top-left pixel.
            glMatrixMode(0x1701);
            glLoadIdentity();
            glOrtho(0, width, height, 0, -1, 1);
            glMatrixMode(0x1700);
            glLoadIdentity();
            // Puts integer coordinates on pixel centres, so lines land on the pixels named.
            glTranslatef(0.375f, 0.375f, 0f);
        }

        /// <summary>
        /// The colour at x, y counted from the top-left corner.
        /// </summary>
        public Color Pixel(int x, int y)
        {
            byte[] rgba = new byte[4];
            // glFinish blocks until every queued command has finished, so the read sees all
            // earlier drawing.
            glFinish();
            // OpenGL counts rows from the bottom, so y is flipped: with Height 32, y 0 reads row
            // 31 and y 31 reads row 0.
            glReadPixels(x, Height - 1 - y, 1, 1, 0x1908, 0x1401, rgba);
            // The bytes arrive as red, green, blue, alpha, but FromArgb takes alpha first.
            return Color.FromArgb(rgba[3], rgba[0], rgba[1], rgba[2]);
        }

        /// <summary>
        /// The first error OpenGL recorded since the last call, 0 when there was none.
        /// </summary>
        public int Error()
        {
            return glGetError();
        }

        public bool IsEnabled(int cap)
        {
            return glIsEnabled(cap);
        }

        public void Dispose()
        {
            // The context is unbound from the thread before being destroyed, and the display is
            // closed last because every other call needs it.
            glXMakeContextCurrent(_display, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            glXDestroyContext(_display, _context);
            glXDestroyPbuffer(_display, _pbuffer);
            XCloseDisplay(_display);
        }

        /// <summary>
        /// These are native entry points: X11 for the display, and libGL for GLX and the
        /// fixed-function GL calls.
        /// </summary>
        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XDefaultScreen(IntPtr display);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport(GL)] private static extern IntPtr glXChooseFBConfig(IntPtr display, int screen, int[] attributes, out int count);
        [DllImport(GL)] private static extern IntPtr glXCreatePbuffer(IntPtr display, IntPtr config, int[] attributes);
        [DllImport(GL)] private static extern void glXDestroyPbuffer(IntPtr display, IntPtr pbuffer);
        [DllImport(GL)] private static extern IntPtr glXCreateNewContext(IntPtr display, IntPtr config, int renderType, IntPtr share, bool direct);
        [DllImport(GL)] private static extern void glXDestroyContext(IntPtr display, IntPtr context);
        [DllImport(GL)] private static extern bool glXMakeContextCurrent(IntPtr display, IntPtr draw, IntPtr read, IntPtr context);
        [DllImport(GL)] private static extern void glViewport(int x, int y, int width, int height);
        [DllImport(GL)] private static extern void glMatrixMode(int mode);
        [DllImport(GL)] private static extern void glLoadIdentity();
        [DllImport(GL)] private static extern void glOrtho(double left, double right, double bottom, double top, double near, double far);
        [DllImport(GL)] private static extern void glTranslatef(float x, float y, float z);
        [DllImport(GL)] private static extern void glFinish();
        [DllImport(GL)] private static extern int glGetError();
        [DllImport(GL)] private static extern bool glIsEnabled(int cap);
        [DllImport(GL)] private static extern void glReadPixels(int x, int y, int width, int height, int format, int type, byte[] pixels);
    }
}
