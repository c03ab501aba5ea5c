using System;

namespace Elrorio.Windows.Tools.ObteLor.Objects
{
  public class OpenGLTexture : IDisposable
  {
    uint _textureId = 0;

    int _textureWidth = 0;
    int _textureHeight = 0;
    int _width = 0;
    int _height = 0;

    public uint TextureId { get { return _textureId; } }
    public int TextureWidth { get { return _textureWidth; } }
    public int TextureHeight { get { return _textureHeight; } }
    public int Width { get { return _width; } }
    public int Height { get { return _height; } }
    public System.Drawing.Size TextureSize { get { return new System.Drawing.Size(_textureWidth, _textureHeight); } }
    public System.Drawing.Size Size { get { return new System.Drawing.Size(_width, _height); } }


    public unsafe OpenGLTexture(int[,] pixels)
    {
      // Pixels are indexed [x, y], so dimension 0 is the width and dimension 1 is the height.
      _width = pixels.GetLength(0);
      _height = pixels.GetLength(1);
      // The OpenGL texture can be larger than the picture. Width and Height keep the picture size,
      // while TextureWidth and TextureHeight keep the uploaded size.
      _textureWidth = _width == MathExtensions.Pow(_width, 2) ? _width : MathExtensions.Pow(_width, 2);
      _textureHeight = _height == MathExtensions.Pow(_height, 2) ? _height : MathExtensions.Pow(_height, 2);

      byte[] texture = PadTexture(pixels, _textureWidth, _textureHeight);

      // glGenTextures writes the new name straight into the field. If it leaves 0, nothing is
      // uploaded and TextureId stays 0.
      fixed (uint* textureId = &_textureId) { OpenGL.glGenTextures(1, textureId); }
      if (_textureId != 0)
      {
        OpenGL.glBindTexture(GLTextureType.Texture2D, _textureId);
        IntPtr data = System.Runtime.InteropServices.Marshal.AllocHGlobal(texture.Length);
        System.Runtime.InteropServices.Marshal.Copy(texture, 0, data, texture.Length);

        // Nearest filtering keeps pixel edges sharp when the picture is scaled.
        OpenGL.glTexParameteri(GLTextureType.Texture2D, GLTexParamPNameType.TextureMinFilter, GLTextureFilterType.Nearest);
        OpenGL.glTexParameteri(GLTextureType.Texture2D, GLTexParamPNameType.TextureMagFilter, GLTextureFilterType.Nearest);
        OpenGL.glTexImage2D(GLTextureImageType.Texture2D, 0, GLInternalFormatType.RGBA8, _textureWidth, _textureHeight, 0, GLPixelFormatType.RGBA, GLDataType.UnsignedByte, data);

        // glTexImage2D has copied the data by the time it returns, so the unmanaged buffer can be
        // freed right away.
        System.Runtime.InteropServices.Marshal.FreeHGlobal(data);
      }
    }

    /// <summary>
    /// Create a new texture array big enough to hold an OpenGL texture and copy the source pixels into it
    /// </summary>
    /// <param name="src">The source pixels</param>
    /// <param name="destWidth">The width of the padded texture</param>
    /// <param name="destHeight">The height of the padded texture</param>
    /// <returns>OpenGL-compatible image array of RGBA values</returns>
    private byte[] PadTexture(int[,] src, int destWidth, int destHeight)
    {
      int srcWidth = src.GetLength(0);
      int srcHeight = src.GetLength(1);

      if (srcWidth == destWidth && srcHeight == destHeight)
        return ToOpenGLTextureData(src);
      else
      {
        // Cells outside the source stay opaque black, because Color.Black has full alpha.
        int[,] dest = Fill(System.Drawing.Color.Black, destWidth, destHeight);

        // Only the overlap is copied, so a destination smaller than the source is cropped rather
        // than overrun.
        for (int x = 0; x < srcWidth; x++)
        {
          for (int y = 0; y < srcHeight; y++)
            if (x < dest.GetLength(0) && y < dest.GetLength(1))
              dest[x, y] = src[x, y];
        }


        return ToOpenGLTextureData(dest);
      }
    }

    private int[,] Fill(System.Drawing.Color color, int width, int height)
    {
      int[,] content = new int[width, height];
      for (int x = 0; x < width; x++)
      {
        for (int y = 0; y < height; y++)
          content[x, y] = color.ToArgb();
      }

      return content;
    }

    /// <summary>
    /// Converts a .NET-compatible array of pixels to an OpenGL-compatible array of pixels
    /// </summary>
    /// <param name="pixels">An array of pixels</param>
    private byte[] ToOpenGLTextureData(int[,] pixels)
    {
      int j = 0;
      byte[] texture = new byte[pixels.GetLength(0) * pixels.GetLength(1) * 4];
      // Rows are written one after another with y in the outer loop, giving the row-major layout
      // that glTexImage2D reads.
      for (int y = 0; y < pixels.GetLength(1); y++)
      {
        for (int x = 0; x < pixels.GetLength(0); x++)
        {
          // Each int is ARGB (Color.ToArgb); glTexImage2D reads the bytes as R, G, B, A.
          texture[j] = (byte)((pixels[x, y] >> 16) & 0xFF);
          texture[j + 1] = (byte)((pixels[x, y] >> 8) & 0xFF);
          texture[j + 2] = (byte)(pixels[x, y] & 0xFF);
          texture[j + 3] = (byte)((pixels[x, y] >> 24) & 0xFF);
          j += 4;
        }
      }

      return texture;
    }

    public void Dispose()
    {
      OpenGL.glDeleteTexture(_textureId);
    }
  }
}
