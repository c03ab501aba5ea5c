using System.Collections.Generic;
using System.Drawing;

namespace Elrorio.Windows.Tools.ObteLor.Objects
{
  /// <summary>
  /// A utility class that encapulates certain basic OpenGL-related functions and their side-effects
  /// </summary>
  public class OpenGLGraphics
  {
    /// <summary>
    /// Each value selects one fixed set of OpenGL blend, alpha-test and logic-op states, applied in
    /// SetBlendMode.
    /// </summary>
    public enum BlendType
    {
      Solid, Mask, Alpha, Lighten, Darken, Invert
    }

    Dictionary<int, OpenGLTexture> _textures = new Dictionary<int, OpenGLTexture>();
    List<Line> _lineCache = new List<Line>();

    /// <summary>
    /// This starting value is not sent to OpenGL, so the OpenGL state matches _blendMode only after
    /// BlendMode has been assigned once.
    /// </summary>
    BlendType _blendMode = BlendType.Alpha;
    Color _blendColor = Color.White;
    Rectangle _viewport = Rectangle.Empty;
    Rectangle _scissor = Rectangle.Empty;

    float _screenScale = 1f;
    int _offsetX = 0;
    int _offsetY = 0;

    /// <summary>
    /// Gets/sets the blend mode used when drawing; immediately sets the blend mode into OpenGL
    /// </summary>
    public BlendType BlendMode
    {
      get { return _blendMode; }
      set { _blendMode = value; SetBlendMode(value); }
    }

    /// <summary>
    /// Gets/sets the blend color affecting the color of every draw call.
    /// </summary>
    public Color BlendColor
    {
      get { return _blendColor; }
      set { _blendColor = value; }
    }

    /// <summary>
    /// Gets/sets the viewport affecting how OpenGL maps lines/polygons/textures onto the
    /// screen (does not affect the means of setting up a projection matrix beforehand).
    /// </summary>
    public Rectangle Viewport
    {
      get { return _viewport; }
      set { _viewport = value; }
    }

    /// <summary>
    /// Gets/sets the scissor box affecting what pixels OpenGL will touch when drawing. Only
    /// automatically enabled when setting it. Does not automatically disable the scissor test
    /// when the rectangle is set to empty (for the sake of performnace).
    /// </summary>
    public Rectangle Scissor
    {
      get { return _scissor; }
      // glScissor takes window coordinates with the origin at the lower-left corner, and the
      // camera offset is not applied to them.
      set { _scissor = value; OpenGL.glEnable(GLOptionType.ScissorTest); OpenGL.glScissor(_scissor.X, _scissor.Y, _scissor.Width, _scissor.Height); }
    }

    /// <summary>
    /// Gets/sets the screen global offset; used for panning the camera
    /// </summary>
    public Point Offset
    {
      get { return new Point(_offsetX, _offsetY); }
      set { _offsetX = value.X; _offsetY = value.Y; }
    }

    /// <summary>
    /// Gets/sets the scale between default 1:1 graphics and 2x scaled graphics
    /// </summary>
    public float ScreenScale
    {
      get { return _screenScale; }
      set { _screenScale = value; }
    }

    /// <summary>
    /// Gets/sets the horizontal global offset
    /// </summary>
    public int OffsetX
    {
      get { return _offsetX; }
      set { _offsetX = value; }
    }

    /// <summary>
    /// Gets/sets the vertical global offset
    /// </summary>
    public int OffsetY
    {
      get { return _offsetY; }
      set { _offsetY = value; }
    }


    /// <summary>
    /// Delete all textures when disposing
    /// </summary>
    public void Dispose()
    {
      DeleteTextures();
    }

    /// <summary>
    /// Set up the current blending factors
    /// </summary>
    /// <param name="type"></param>
    void SetBlendMode(BlendType type)
    {
      // Invert is the only mode that enables the logic op, so it is turned off first; otherwise
      // leaving Invert would keep inverting in every other mode.
      OpenGL.glDisable(GLOptionType.ColorLogicOp); 
      switch (type)
      {
        case BlendType.Solid:
          OpenGL.glDisable(GLOptionType.Blend);
          OpenGL.glDisable(GLOptionType.AlphaTest);
          break;

        // No blending; the alpha test throws away only fully transparent pixels, so every other
        // pixel is written as-is.
        case BlendType.Mask:
          OpenGL.glDisable(GLOptionType.Blend);
          OpenGL.glEnable(GLOptionType.AlphaTest);
          OpenGL.glAlphaFunc(GLConditionFuncType.Greater, 0f);
          break;

        // Standard alpha blending; the alpha test also skips fully transparent pixels, so they
        // never touch the buffer.
        case BlendType.Alpha:
          OpenGL.glEnable(GLOptionType.Blend);
          OpenGL.glEnable(GLOptionType.AlphaTest);
          OpenGL.glAlphaFunc(GLConditionFuncType.Greater, 0f);
          OpenGL.glBlendFunc(GLBlendModeType.SrcAlpha, GLBlendModeType.OneMinusSrcAlpha);
          break;

        // Additive: the source color, weighted by its alpha, is added to the destination, so the
        // result can only get brighter.
        case BlendType.Lighten:
          OpenGL.glEnable(GLOptionType.Blend);
          OpenGL.glBlendFunc(GLBlendModeType.SrcAlpha, GLBlendModeType.One);
          OpenGL.glDisable(GLOptionType.AlphaTest);
          break;

        // The result is source color times destination color, so white leaves the destination
        // unchanged and black clears it.
        case BlendType.Darken:
          OpenGL.glEnable(GLOptionType.Blend);
          OpenGL.glBlendFunc(GLBlendModeType.DestColor, GLBlendModeType.Zero);
          OpenGL.glDisable(GLOptionType.AlphaTest);
          break;

        // While the color logic op is enabled, OpenGL does not apply blending, so the inverted
        // source color is written directly.
        case BlendType.Invert:
          OpenGL.glEnable(GLOptionType.AlphaTest);
          OpenGL.glAlphaFunc(GLConditionFuncType.Greater, 0f);
          OpenGL.glEnable(GLOptionType.ColorLogicOp);
          OpenGL.glLogicOp(GLOpCodeType.CopyInverted);
          break;
      }
    }


    /// <summary>
    /// Clear the whole drawing buffer
    /// </summary>
    public void DrawClear(Color color)
    {
      OpenGL.glClearColor(color);

      OpenGL.glClear(GLBufferType.Color);
    }

    /// <summary>
    /// Add a line to the cache that the next DrawLineBatch draws
    /// </summary>
    public void DrawLineCache(int x1, int y1, int x2, int y2, Color color)
    {
      _lineCache.Add(new Line(new Point(x1, y1), new Point(x2, y2), color));
    }

    /// <summary>
    /// Draw every cached line in its colour, panned by the offset, and empty the cache
    /// </summary>
    public void DrawLineBatch()
    {
      OpenGL.glBindTexture(GLTextureType.Texture2D, 0);
      OpenGL.glDisable(GLOptionType.Texture2D);
      OpenGL.glPolygonMode(GLPolygonFaceMode.Back, GLPolygonMode.Line);
      OpenGL.glBegin(GLPrimativeType.Lines);
      foreach (Line line in _lineCache)
      {
        OpenGL.glColor4(line.Color);
        OpenGL.glVertex2f(line.Start.X - _offsetX, line.Start.Y - _offsetY);
        OpenGL.glVertex2f(line.End.X - _offsetX, line.End.Y - _offsetY);
      }
      OpenGL.glEnd();
      _lineCache.Clear();
    }

    /// <summary>
    /// Draw a list of rectangles
    /// </summary>
    /// <param name="rectangles">The list to draw</param>
    /// <param name="color">Line color or fill color depending on the state of fill</param>
    /// <param name="fill">Draw empty rectangles if false and filled rectangles if true</param>
    public void DrawRectangles(Rectangle[] rectangles, Color color, bool fill)
    {
      foreach (Rectangle rectangle in rectangles)
        DrawRectangle(rectangle, color, fill);
    }

    public void DrawStippledRectangle(Rectangle rectangle, Color color, int offset)
    {
      // Shifts bind looser than minus, so this rotates the 8-bit-period pattern 0x0F0F left by
      // offset, for example 2 gives 0x3C3C and 4 gives 0xF0F0. It is a rotation only for offsets 0
      // to 8.
      ushort stipple = (ushort)(0x0F0F << offset | 0x0F0F >> 8 - offset);

      OpenGL.glEnable(GLOptionType.LineStipple);
      // A repeat factor of 1 maps each pattern bit to one pixel.
      OpenGL.glLineStipple(1, stipple);
      // Line stipple applies to the outline only, so the rectangle is drawn unfilled.
      DrawRectangle(rectangle, color, false);
      OpenGL.glDisable(GLOptionType.LineStipple);
    }

    /// <summary>
    /// Draw a single rectangle
    /// </summary>
    /// <param name="rectangle">The rectangle to draw</param>
    /// <param name="color">Line color or fill color depending on the state of fill</param>
    /// <param name="fill">Draw empty rectangle if false and filled rectangle if true</param>
    public void DrawRectangle(Rectangle rectangle, Color color, bool fill)
    {
      // The camera offset is subtracted so that rectangles are given in world coordinates.
      float x1 = (rectangle.X - _offsetX);
      float y1 = (rectangle.Y - _offsetY);
      // The far corner is inclusive. For example, X 10 and Width 5 give x1 10 and x2 14.
      float x2 = (rectangle.Width + x1 - 1f);
      float y2 = (rectangle.Height + y1 - 1f);

      OpenGL.glBindTexture(GLTextureType.Texture2D, 0);
      OpenGL.glDisable(GLOptionType.Texture2D);
      // Both faces are set, so the winding order of the four vertices does not change the result.
      OpenGL.glPolygonMode(GLPolygonFaceMode.FrontAndBack, fill ? GLPolygonMode.Fill : GLPolygonMode.Line);
      OpenGL.glColor4(color);

      OpenGL.glBegin(GLPrimativeType.Quads);
      OpenGL.glVertex2f(x1, y1);
      OpenGL.glVertex2f(x2, y1);
      OpenGL.glVertex2f(x2, y2);
      OpenGL.glVertex2f(x1, y2);
      OpenGL.glEnd();
    }

    /// <summary>
    /// Draw a single rectangle
    /// </summary>
    /// <param name="points">Four points describing the rectangle (clockwise order) to draw</param>
    /// <param name="color">Line color or fill color depending on the state of fill</param>
    /// <param name="fill">Draw empty rectangle if false and filled rectangle if true</param>
    public void DrawRectangle(System.Drawing.Point[] points, Color color, bool fill)
    {
      // Fewer than four points draws nothing, and points past the fourth are ignored.
      if (points.Length < 4)
        return;

      OpenGL.glBindTexture(GLTextureType.Texture2D, 0);
      OpenGL.glDisable(GLOptionType.Texture2D);
      OpenGL.glPolygonMode(GLPolygonFaceMode.FrontAndBack, fill ? GLPolygonMode.Fill : GLPolygonMode.Line);
      OpenGL.glColor4(color);

      OpenGL.glBegin(GLPrimativeType.Quads);
      OpenGL.glVertex2f(points[0].X, points[0].Y);
      OpenGL.glVertex2f(points[1].X, points[1].Y);
      OpenGL.glVertex2f(points[2].X, points[2].Y);
      OpenGL.glVertex2f(points[3].X, points[3].Y);
      OpenGL.glEnd();
    }

    /// <summary>
    /// Draw a single triangle
    /// </summary>
    /// <param name="points">Three points describing the triangle (clockwise order) to draw</param>
    /// <param name="color">Line color or fill color depending on the state of fill</param>
    /// <param name="outline">Draw outline</param>
    public void DrawTriangle(System.Drawing.Point[] points, Color color, bool outline)
    {
      // Fewer than three points draws nothing, and points past the third are ignored.
      if (points.Length < 3)
        return;

      OpenGL.glBindTexture(GLTextureType.Texture2D, 0);
      OpenGL.glDisable(GLOptionType.Texture2D);
      OpenGL.glPolygonMode(GLPolygonFaceMode.FrontAndBack, outline ? GLPolygonMode.Line : GLPolygonMode.Fill);
      OpenGL.glColor4(color);

      OpenGL.glBegin(GLPrimativeType.Triangles);
      OpenGL.glVertex2f(points[0].X, points[0].Y);
      OpenGL.glVertex2f(points[1].X, points[1].Y);
      OpenGL.glVertex2f(points[2].X, points[2].Y);
      OpenGL.glEnd();
    }

    /// <summary>
    /// Draw a texture at a given position
    /// </summary>
    /// <param name="id">The ID of the texture to draw</param>
    /// <param name="position">A point describing where to draw the texture (origin is top-left corner)</param>
    /// <param name="color">An optional color to tint the texture with</param>
    public void DrawTexture(int id, Point position, Color color)
    {
      DrawTexture(id, position.X, position.Y, 0, 0, 0, 0, 0f, 1f, 1f, color);
    }

    /// <summary>
    /// Draw a texture at a given location
    /// </summary>
    /// <param name="id">The ID of the texture to draw</param>
    /// <param name="x">The horizontal offset to draw (origin is top-left corner)</param>
    /// <param name="y">The vertical offset to draw (origin is top-left corner)</param>
    /// <param name="color">An optional color to tint the texture with</param>
    public void DrawTexture(int id, int x, int y, Color color)
    {
      DrawTexture(id, x, y, 0, 0, 0, 0, 0f, 1f, 1f, color);
    }

    /// <summary>
    /// Draw a texture at a given position, rotation and scale
    /// </summary>
    /// <param name="id">The ID of the texture to draw</param>
    /// <param name="position">A point describing where to draw the texture (origin is top-left corner)</param>
    /// <param name="srcRect">The region of pixels to be drawn</param>
    /// <param name="angle">The rotation of the texture in radians</param>
    /// <param name="scale">The scale of the texture</param>
    /// <param name="color">An optional color to tint the texture with</param>
    public void DrawTexture(int id, Point position, Rectangle srcRect, float angle, SizeF scale, Color color)
    {
      DrawTexture(id, position.X, position.Y, srcRect.X, srcRect.Y, srcRect.Width, srcRect.Height, angle, scale.Width, scale.Height, color);
    }

    public void DrawTexture(int id, int x, int y, int srcX, int srcY, int srcWidth, int srcHeight, float angle, float scaleX, float scaleY, Color color)
    {
      // An id that was never loaded, or was deleted, silently draws nothing.
      if (!_textures.ContainsKey(id) || _textures[id] == null)
        return;

      // A zero width or height means the full padded texture size, not the original picture size.
      RectangleF rect = new RectangleF(srcX, srcY, srcWidth == 0 ? _textures[id].TextureWidth : srcWidth, srcHeight == 0 ? _textures[id].TextureHeight : srcHeight);
      Quad quad = new Quad(_textures[id], new PointF(x, y), rect, new PointF(scaleX, scaleY), angle, color);

      OpenGL.glEnable(GLOptionType.Texture2D);
      OpenGL.glPolygonMode(GLPolygonFaceMode.Back, GLPolygonMode.Fill);
      OpenGL.glBindTexture(GLTextureType.Texture2D, quad.TextureId);

      OpenGL.glBegin(GLPrimativeType.Quads);
      {
        OpenGL.glColor4(quad.Color);
        OpenGL.glTexCoord2f(quad.TextureCoordinates[0].X, quad.TextureCoordinates[0].Y);
        // Panning is applied to the vertices that Quad produces, after the quad has been built
        // from the world position.
        OpenGL.glVertex2f(quad.Vertices[0].X - _offsetX, quad.Vertices[0].Y - _offsetY);

        OpenGL.glTexCoord2f(quad.TextureCoordinates[1].X, quad.TextureCoordinates[1].Y);
        OpenGL.glVertex2f(quad.Vertices[1].X - _offsetX, quad.Vertices[1].Y - _offsetY);

        OpenGL.glTexCoord2f(quad.TextureCoordinates[2].X, quad.TextureCoordinates[2].Y);
        OpenGL.glVertex2f(quad.Vertices[2].X - _offsetX, quad.Vertices[2].Y - _offsetY);

        OpenGL.glTexCoord2f(quad.TextureCoordinates[3].X, quad.TextureCoordinates[3].Y);
        OpenGL.glVertex2f(quad.Vertices[3].X - _offsetX, quad.Vertices[3].Y - _offsetY);
      }
      OpenGL.glEnd();
    }

    /// <summary>
    /// Load a texture into the texture cache
    /// </summary>
    /// <param name="id">The ID under which to store the texture</param>
    /// <param name="pixels">The pixels of the texture</param>
    public void LoadTexture(int id, int[,] pixels)
    {
      // Reusing an id first frees the old OpenGL texture, so replacing a picture does not leak
      // memory on the graphics card.
      if (_textures.ContainsKey(id))
      {
        _textures[id].Dispose();
        _textures[id] = new OpenGLTexture(pixels);
      }
      else
        _textures.Add(id, new OpenGLTexture(pixels));
    }

    /// <summary>
    /// Unload all textures
    /// </summary>
    public void DeleteTextures()
    {
      foreach (OpenGLTexture texture in _textures.Values)
        texture.Dispose();
      // The cache is cleared after disposing, so ids of deleted textures no longer resolve and
      // DrawTexture skips them.
      _textures.Clear();
    }
  }
}
