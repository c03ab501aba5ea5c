/*
 * Tests OpenGLGraphics and the OpenGL wrapper by drawing into an offscreen GLContext and reading
 * single pixels back. Each test opens its own small context, which becomes current in the
 * constructor before any drawing object is created. Most tests clear to a mid grey, draw, and
 * compare pixels through Ui.Near with a tolerance of 3. The tests cover clearing, rectangles,
 * triangles, stipple, textures and their padding, blend modes, offsets, cached lines, enumeration
 * values and scissoring.
 */
using System.Drawing;
using Elrorio.Windows.Tools.ObteLor.Objects;
using Xunit;

namespace Elrorio.Windows.Tools.ObteLor.Tests
{
    public class OpenGLGraphicsTests
    {
        /// <summary>
        /// No drawn colour matches this grey, so untouched pixels stand out; the blend test's
        /// expected values are worked out from its 100.
        /// </summary>
        private static readonly Color Background = Color.FromArgb(100, 100, 100);

        private static void AssertPixel(GLContext gl, int x, int y, Color expected)
        {
            Color actual = gl.Pixel(x, y);
            // The message names the position and both colours, so a failure shows where it went
            // wrong.
            Assert.True(Ui.Near(actual, expected, 3), string.Format("pixel {0},{1} is {2}, expected {3}", x, y, actual, expected));
        }

        [Fact]
        public void DrawClearFillsTheBuffer()
        {
            using (GLContext gl = new GLContext(32, 32))
            {
                new OpenGLGraphics().DrawClear(Color.Teal);
                // Checking opposite corners shows that the whole 32 by 32 buffer was cleared.
                AssertPixel(gl, 0, 0, Color.Teal);
                AssertPixel(gl, 31, 31, Color.Teal);
            }
        }

        [Fact]
        public void RectanglesAreFilledOrOutlined()
        {
            using (GLContext gl = new GLContext(32, 32))
            {
                OpenGLGraphics g = new OpenGLGraphics();
                g.DrawClear(Background);
                // The filled 8 by 8 rectangle at (2,2) covers pixels 2 to 9, so pixel 5 is red and
                // pixel 11, just outside, is grey.
                g.DrawRectangles(new[] { new Rectangle(2, 2, 8, 8) }, Color.Red, true);
                // The outline of the 10-wide rectangle at x 14 lights columns 14 and 23, while the
                // inside at column 18 stays grey.
                g.DrawRectangle(new Rectangle(14, 2, 10, 10), Color.Lime, false);
                // The point-array overload fills the quad with corners at (2,20) and (10,28).
                g.DrawRectangle(new[] { new Point(2, 20), new Point(10, 20), new Point(10, 28), new Point(2, 28) }, Color.Blue, true);

                AssertPixel(gl, 5, 5, Color.Red);
                AssertPixel(gl, 11, 5, Background);
                AssertPixel(gl, 14, 7, Color.Lime);
                AssertPixel(gl, 23, 7, Color.Lime);
                AssertPixel(gl, 18, 7, Background);
                AssertPixel(gl, 6, 24, Color.Blue);
            }
        }

        [Fact]
        public void StippledRectangleOutlinesWithAlternatingPixels()
        {
            using (GLContext gl = new GLContext(32, 32))
            {
                OpenGLGraphics g = new OpenGLGraphics();
                g.DrawClear(Background);
                // Alternating pixels light between a third and two thirds of the 24 top-edge
                // pixels; exactly half would be 12. The inside at (12,8) is left unfilled.
                g.DrawStippledRectangle(new Rectangle(2, 2, 24, 12), Color.White, 0);

                int lit = 0;
                for (int x = 2; x < 26; x++)
                    if (Ui.Near(gl.Pixel(x, 2), Color.White, 3))
                        lit++;
                Assert.InRange(lit, 8, 16);
                AssertPixel(gl, 12, 8, Background);
            }
        }

        [Fact]
        public void TexturesDrawTheirPicturesAndAreReplacedOrDeleted()
        {
            using (GLContext gl = new GLContext(32, 32))
            {
                OpenGLGraphics g = new OpenGLGraphics();
                g.DrawClear(Background);
                // The array is indexed [x, y], so the picture is 3 wide and 2 high: red, lime and
                // blue on top, then yellow, cyan and magenta below.
                int[,] picture = new int[3, 2];
                picture[0, 0] = Color.Red.ToArgb();
                picture[1, 0] = Color.Lime.ToArgb();
                picture[2, 0] = Color.Blue.ToArgb();
                picture[0, 1] = Color.Yellow.ToArgb();
                picture[1, 1] = Color.Cyan.ToArgb();
                picture[2, 1] = Color.Magenta.ToArgb();
                g.LoadTexture(1, picture);

                // Drawn at (4,6) with a white tint, the texels land one per pixel. Column 7 is
                // black, the padding that widens the picture from 3 to 4, and column 8 is
                // background.
                g.DrawTexture(1, 4, 6, Color.White);
                AssertPixel(gl, 4, 6, Color.Red);
                AssertPixel(gl, 5, 6, Color.Lime);
                AssertPixel(gl, 6, 6, Color.Blue);
                AssertPixel(gl, 4, 7, Color.Yellow);
                AssertPixel(gl, 6, 7, Color.Magenta);
                AssertPixel(gl, 7, 6, Color.Black);
                AssertPixel(gl, 8, 6, Background);

                // The source rectangle (1,0,2,2) takes the last two columns, so drawn at (4,12)
                // lime is top-left and magenta lands at (5,13), with nothing past two pixels.
                g.DrawTexture(1, new Point(4, 12), new Rectangle(1, 0, 2, 2), 0f, new SizeF(1f, 1f), Color.White);
                AssertPixel(gl, 4, 12, Color.Lime);
                AssertPixel(gl, 5, 13, Color.Magenta);
                AssertPixel(gl, 6, 12, Background);

                // A scale of 2 draws the same texel over 2 by 2 pixels.
                g.DrawTexture(1, new Point(20, 4), new Rectangle(1, 0, 1, 1), 0f, new SizeF(2f, 2f), Color.White);
                AssertPixel(gl, 20, 4, Color.Lime);
                AssertPixel(gl, 21, 5, Color.Lime);
                AssertPixel(gl, 22, 4, Background);

                // Loading id 1 again replaces its texture with a single white texel.
                g.LoadTexture(1, new[,] { { Color.White.ToArgb() } });
                g.DrawTexture(1, new Point(20, 20), Color.White);
                AssertPixel(gl, 20, 20, Color.White);
                AssertPixel(gl, 21, 20, Background);

                // After DeleteTextures, drawing id 1 leaves the buffer untouched.
                g.DeleteTextures();
                g.DrawTexture(1, 24, 24, Color.White);
                AssertPixel(gl, 24, 24, Background);
            }
        }

        [Fact]
        public void TexturesArePaddedToPowersOfTwo()
        {
            using (new GLContext(8, 8))
            {
                // The textures are made while the context is current. The stored size rounds each
                // side up to a power of two, so 3 by 5 becomes 4 by 8, while Size keeps the
                // picture's own size; 4 by 1 already fits.
                OpenGLTexture padded = new OpenGLTexture(new int[3, 5]);
                OpenGLTexture exact = new OpenGLTexture(new int[4, 1]);
                Assert.Equal(new Size(4, 8), padded.TextureSize);
                Assert.Equal(new Size(3, 5), padded.Size);
                Assert.Equal(new Size(4, 1), exact.TextureSize);
                padded.Dispose();
                exact.Dispose();
            }
        }

        [Fact]
        public void BlendModesCombineColoursEachTheirOwnWay()
        {
            using (GLContext gl = new GLContext(32, 32))
            {
                OpenGLGraphics g = new OpenGLGraphics();
                g.DrawClear(Background);
                // This is red at alpha 128, about half, drawn over the grey 100.
                Color translucentRed = Color.FromArgb(128, 255, 0, 0);

                g.BlendMode = OpenGLGraphics.BlendType.Solid;
                g.DrawRectangle(new Rectangle(0, 0, 5, 5), translucentRed, true);
                g.BlendMode = OpenGLGraphics.BlendType.Mask;
                g.DrawRectangle(new Rectangle(5, 0, 5, 5), Color.FromArgb(0, 0, 0, 255), true);
                g.DrawRectangle(new Rectangle(5, 5, 5, 5), translucentRed, true);
                g.BlendMode = OpenGLGraphics.BlendType.Alpha;
                g.DrawRectangle(new Rectangle(10, 0, 5, 5), translucentRed, true);
                g.BlendMode = OpenGLGraphics.BlendType.Lighten;
                g.DrawRectangle(new Rectangle(15, 0, 5, 5), Color.Red, true);
                g.BlendMode = OpenGLGraphics.BlendType.Darken;
                g.DrawRectangle(new Rectangle(20, 0, 5, 5), Color.FromArgb(255, 128, 0), true);
                g.BlendMode = OpenGLGraphics.BlendType.Invert;
                g.DrawRectangle(new Rectangle(25, 0, 5, 5), Color.Red, true);
                g.BlendMode = OpenGLGraphics.BlendType.Solid;
                g.DrawRectangle(new Rectangle(25, 5, 5, 5), Color.Red, true);

                // Solid ignores alpha and gives full red. Mask leaves grey for alpha 0 and full
                // red for alpha 128. Alpha mixes about half and half: 255 × 0.5 + 100 × 0.5 ≈ 178,
                // and 100 × 0.5 = 50. Lighten gives 255,100,100. Darken matches channel products:
                // 100 × 255/255 = 100 and 100 × 128/255 ≈ 50. Invert turns red into cyan. The last
                // Solid square shows that the mode switched back.
                AssertPixel(gl, 2, 2, Color.Red);
                AssertPixel(gl, 7, 2, Background);
                AssertPixel(gl, 7, 7, Color.Red);
                AssertPixel(gl, 12, 2, Color.FromArgb(178, 50, 50));
                AssertPixel(gl, 17, 2, Color.FromArgb(255, 100, 100));
                AssertPixel(gl, 22, 2, Color.FromArgb(100, 50, 0));
                AssertPixel(gl, 27, 2, Color.Cyan);
                AssertPixel(gl, 27, 7, Color.Red);
            }
        }

        [Fact]
        public void OffsetPansRectangles()
        {
            using (GLContext gl = new GLContext(32, 32))
            {
                OpenGLGraphics g = new OpenGLGraphics();
                g.DrawClear(Background);
                // The offset (10,5) is subtracted from positions, so the 6 by 6 rectangle at
                // (12,7) covers (2,2) to (7,7), and its unpanned spot (14,9) stays grey.
                g.Offset = new Point(10, 5);
                g.DrawRectangle(new Rectangle(12, 7, 6, 6), Color.Red, true);
                AssertPixel(gl, 4, 4, Color.Red);
                AssertPixel(gl, 14, 9, Background);
            }
        }

        [Fact]
        public void CachedLinesAreDrawnOnceByTheBatch()
        {
            using (GLContext gl = new GLContext(32, 32))
            {
                OpenGLGraphics g = new OpenGLGraphics();
                g.DrawClear(Background);
                // OffsetY 2 moves cached lines up 2 pixels. The line at y 12 shows at y 10, and
                // the vertical line from y 4 to 20 covers 2 to 18, which still includes (24,12).
                g.OffsetY = 2;
                g.DrawLineCache(2, 12, 20, 12, Color.Red);
                g.DrawLineCache(24, 4, 24, 20, Color.Lime);
                g.DrawLineBatch();
                AssertPixel(gl, 8, 10, Color.Red);
                AssertPixel(gl, 24, 12, Color.Lime);
                AssertPixel(gl, 8, 12, Background);

                // After a clear, a second DrawLineBatch draws nothing, so drawing the batch
                // empties the cache.
                g.DrawClear(Background);
                g.DrawLineBatch();
                AssertPixel(gl, 8, 10, Background);
            }
        }

        [Fact]
        public void TrianglesAreFilledOrOutlined()
        {
            using (GLContext gl = new GLContext(32, 32))
            {
                OpenGLGraphics g = new OpenGLGraphics();
                g.DrawClear(Background);
                // For triangles, false fills and true outlines. The inside point (4,4) of the
                // first triangle is red, while (13,13) beyond its long side is grey. On the
                // second, (22,2) on the top edge is lime and the inside point (19,5) stays grey.
                g.DrawTriangle(new[] { new Point(2, 2), new Point(14, 2), new Point(2, 14) }, Color.Red, false);
                g.DrawTriangle(new[] { new Point(16, 2), new Point(30, 2), new Point(16, 16) }, Color.Lime, true);
                AssertPixel(gl, 4, 4, Color.Red);
                AssertPixel(gl, 13, 13, Background);
                AssertPixel(gl, 22, 2, Color.Lime);
                AssertPixel(gl, 19, 5, Background);
            }
        }

        [Fact]
        public void EnumerationsHoldTheTokensOpenGLTakes()
        {
            using (GLContext gl = new GLContext(32, 32))
            {
                OpenGLGraphics g = new OpenGLGraphics();
                g.DrawClear(Background);
                // A lines-with-adjacency primitive of four points draws only the middle segment,
                // from (4,10) to (20,10), so (12,10) is red and (2,10) is grey. An Error of 0
                // shows that the enumeration value was accepted.
                OpenGL.glColor4(Color.Red);
                OpenGL.glBegin(GLPrimativeType.LinesAdjacency);
                OpenGL.glVertex2f(2, 10);
                OpenGL.glVertex2f(4, 10);
                OpenGL.glVertex2f(20, 10);
                OpenGL.glVertex2f(28, 10);
                OpenGL.glEnd();
                Assert.Equal(0, gl.Error());
                AssertPixel(gl, 12, 10, Color.Red);
                AssertPixel(gl, 2, 10, Background);

                // GLLines.Smooth cast to GLOptionType must hold the same value as LineSmooth,
                // which is checked through the context's own glIsEnabled.
                OpenGL.glEnable((GLOptionType)GLLines.Smooth);
                Assert.True(gl.IsEnabled((int)GLOptionType.LineSmooth));
                OpenGL.glDisable((GLOptionType)GLLines.Smooth);

                // Binding id 9 to the multisample target must raise no error, which checks that
                // enumeration value; the texture is deleted afterwards.
                OpenGL.glBindTexture(GLTextureType.Texture2DMultiSample, 9);
                Assert.Equal(0, gl.Error());
                OpenGL.glDeleteTexture(9);
            }
        }

        [Fact]
        public void ScissorClipsDrawing()
        {
            using (GLContext gl = new GLContext(32, 32))
            {
                OpenGLGraphics g = new OpenGLGraphics();
                g.DrawClear(Background);
                // The scissor keeps x 0 to 15, so a fill larger than the buffer reaches only that
                // part: (8,10) is red and (24,10) is grey.
                g.Scissor = new Rectangle(0, 0, 16, 32);
                g.DrawRectangle(new Rectangle(0, 0, 33, 33), Color.Red, true);
                AssertPixel(gl, 8, 10, Color.Red);
                AssertPixel(gl, 24, 10, Background);
            }
        }
    }
}
