/*
 * Declares entry points into the system OpenGL library, plus three small managed helpers. One
 * deletes a single texture through the array-taking delete call. The other two turn a
 * System.Drawing Color into the float or byte colour arguments OpenGL expects. No member keeps
 * state, so a context must be current before any call.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Elrorio.Windows.Tools.ObteLor.Objects
{
    /// <summary>
    /// The system OpenGL functions that OpenGLGraphics and OpenGLTexture call, typed with this
    /// library's GL enumerations. Each call acts on the OpenGL context the caller made current.
    /// Outside Windows the assembly's .dll.config maps opengl32.dll to libGL.so.1.
    /// </summary>
    public static class OpenGL
    {
        /// <summary>
        /// Every import below names this one library, so changing it retargets them all.
        /// </summary>
        private const string Library = "opengl32.dll";

        /// <summary>
        /// Writes n new texture names into the buffer, which must have room for n uints.
        /// </summary>
        [DllImport(Library)]
        public static extern unsafe void glGenTextures(int n, uint* textures);

        [DllImport(Library)]
        public static extern void glBindTexture(GLTextureType target, uint texture);

        [DllImport(Library)]
        public static extern void glTexParameteri(GLTextureType target, GLTexParamPNameType pname, GLTextureFilterType param);

        /// <summary>
        /// The pixel pointer must cover width times height pixels in the given format and type;
        /// IntPtr.Zero reserves storage without filling it.
        /// </summary>
        [DllImport(Library)]
        public static extern void glTexImage2D(GLTextureImageType target, int level, GLInternalFormatType internalFormat, int width, int height, int border, GLPixelFormatType format, GLDataType type, IntPtr pixels);

        [DllImport(Library)]
        private static extern unsafe void glDeleteTextures(int n, uint* textures);

        /// <summary>
        /// Deletes the one texture named.
        /// </summary>
        public static unsafe void glDeleteTexture(uint texture)
        {
            // A parameter is a local, so its address can be taken without fixed, and a count of 1
            // makes OpenGL read only that one name.
            glDeleteTextures(1, &texture);
        }

        [DllImport(Library)]
        public static extern void glEnable(GLOptionType cap);

        [DllImport(Library)]
        public static extern void glDisable(GLOptionType cap);

        /// <summary>
        /// OpenGL measures the scissor box from the lower-left corner of the window, not the
        /// upper-left that WinForms uses.
        /// </summary>
        [DllImport(Library)]
        public static extern void glScissor(int x, int y, int width, int height);

        /// <summary>
        /// The reference is compared on the 0 to 1 alpha scale, not 0 to 255.
        /// </summary>
        [DllImport(Library)]
        public static extern void glAlphaFunc(GLConditionFuncType func, float reference);

        [DllImport(Library)]
        public static extern void glBlendFunc(GLBlendModeType sfactor, GLBlendModeType dfactor);

        [DllImport(Library)]
        public static extern void glLogicOp(GLOpCodeType opcode);

        [DllImport(Library)]
        private static extern void glClearColor(float red, float green, float blue, float alpha);

        public static void glClearColor(Color color)
        {
            // Float division maps each 0–255 byte to 0–1; for example, R = 128 becomes about
            // 0.502, where integer division would give 0.
            glClearColor(color.R / 255f, color.G / 255f, color.B / 255f, color.A / 255f);
        }

        [DllImport(Library)]
        public static extern void glClear(GLBufferType mask);

        [DllImport(Library)]
        public static extern void glPolygonMode(GLPolygonFaceMode face, GLPolygonMode mode);

        /// <summary>
        /// Every glBegin needs a matching glEnd, with the vertices and texture coordinates sent in
        /// between.
        /// </summary>
        [DllImport(Library)]
        public static extern void glBegin(GLPrimativeType mode);

        [DllImport(Library)]
        public static extern void glEnd();

        /// <summary>
        /// Each bit of the 16-bit pattern is repeated factor times; the pattern takes effect only
        /// while line stippling is enabled.
        /// </summary>
        [DllImport(Library)]
        public static extern void glLineStipple(int factor, ushort pattern);

        [DllImport(Library)]
        private static extern void glColor4ub(byte red, byte green, byte blue, byte alpha);

        public static void glColor4(Color color)
        {
            // Bytes pass unchanged, and OpenGL maps 255 to full intensity.
            glColor4ub(color.R, color.G, color.B, color.A);
        }

        [DllImport(Library)]
        public static extern void glVertex2f(float x, float y);

        [DllImport(Library)]
        public static extern void glTexCoord2f(float s, float t);
    }
}
