/*
 * Holds a line segment, meaning two integer end points and a color, set once in the constructor
 * and only read back through getter-only properties.
 */
namespace Elrorio.Windows.Tools.ObteLor.Objects
{
	public class Line
	{
		public System.Drawing.Point Start {
			get { return _start; }
		}

		public System.Drawing.Point End {
			get { return _end; }
		}

		public System.Drawing.Color Color {
			get { return _color; }
		}

		private System.Drawing.Point _start = System.Drawing.Point.Empty;
		private System.Drawing.Point _end = System.Drawing.Point.Empty;
		/// <summary>
		/// The constructor always overwrites these defaults, so White is never seen by callers.
		/// </summary>
		private System.Drawing.Color _color = System.Drawing.Color.White;

		public Line(System.Drawing.Point start, System.Drawing.Point end, System.Drawing.Color color)
		{
			this._start = start;
			this._end = end;
			this._color = color;
		}
	}
}
