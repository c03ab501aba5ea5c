namespace Elrorio.Windows.Tools.ObteLor.Objects
{
	public class Quad
	{
		public uint TextureId {
			get { return _textureId; }
		}

		public System.Drawing.PointF[] TextureCoordinates {
			get { return _textureCoordinates; }
		}

		public System.Drawing.PointF[] Vertices {
			get { return _vertices; }
		}

		public System.Drawing.Color Color {
			get { return _color; }
		}

		private uint _textureId = 0;
		private System.Drawing.PointF[] _textureCoordinates = new System.Drawing.PointF[4];
		private System.Drawing.PointF[] _vertices = new System.Drawing.PointF[4];
		private System.Drawing.Color _color = System.Drawing.Color.White;

		public Quad(OpenGLTexture texture, System.Drawing.PointF position, System.Drawing.RectangleF copyRect, System.Drawing.PointF scale, float angle, System.Drawing.Color color)
		{
			this._textureId = texture.TextureId;
			this._color = color;
			// Corners run position, right, far corner, down, so 0-1-2-3 traces the rectangle's
			// edge. The size is copyRect's times scale, so one texel maps to scale units.
			this._vertices[0] = new System.Drawing.PointF(position.X, position.Y);
			this._vertices[1] = new System.Drawing.PointF(copyRect.Width * scale.X + _vertices[0].X, position.Y);
			this._vertices[2] = new System.Drawing.PointF(copyRect.Width * scale.X + _vertices[0].X, copyRect.Height * scale.Y + _vertices[0].Y);
			this._vertices[3] = new System.Drawing.PointF(position.X, copyRect.Height * scale.Y + _vertices[0].Y);
			// Dividing by the uploaded (padded) texture size turns pixels into 0..1 coordinates.
			// Example: X=32, Width=32 on a 128-wide texture gives u from 0.25 to 0.5.
			float left = copyRect.X / texture.TextureWidth;
			float top = copyRect.Y / texture.TextureHeight;
			float right = copyRect.Right / texture.TextureWidth;
			float bottom = copyRect.Bottom / texture.TextureHeight;
			this._textureCoordinates[0] = new System.Drawing.PointF(left, top);
			// The sampled region is copyRect whatever the scale.
			this._textureCoordinates[1] = new System.Drawing.PointF(right, top);
			this._textureCoordinates[2] = new System.Drawing.PointF(right, bottom);
			this._textureCoordinates[3] = new System.Drawing.PointF(left, bottom);
		}
	}
}
