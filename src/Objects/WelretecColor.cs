using System;
using System.Drawing;

namespace Elrorio.Windows.Tools.ObteLor.Objects
{
    /// <summary>
    /// A colour held as hue, saturation and luminance (HSL), so its lightness can be changed and
    /// the colour rebuilt with the original alpha.
    /// </summary>
    public class WelretecColor
    {
        private int _alpha;
        private float _hue;
        private float _saturation;
        private float _luminance;

        public WelretecColor(Color color)
        {
            _alpha = color.A;
            _hue = color.GetHue();
            _saturation = color.GetSaturation();
            _luminance = color.GetBrightness();
        }

        /// <summary>
        /// Lightness on the HSL scale from 0 (black) to 1 (white); values outside are held at the
        /// nearer end.
        /// </summary>
        public float Luminance
        {
            get { return _luminance; }
            set { _luminance = Math.Min(1f, Math.Max(0f, value)); }
        }

        /// <summary>
        /// The colour built from hue, saturation and luminance, with the original alpha.
        /// </summary>
        public Color Color
        {
            get
            {
                float chroma = (1f - Math.Abs(2f * _luminance - 1f)) * _saturation;
                float sector = _hue / 60f;
                float x = chroma * (1f - Math.Abs(sector % 2f - 1f));
                float r = 0f, g = 0f, b = 0f;

                if (sector < 1f) { r = chroma; g = x; }
                else if (sector < 2f) { r = x; g = chroma; }
                else if (sector < 3f) { g = chroma; b = x; }
                else if (sector < 4f) { g = x; b = chroma; }
                else if (sector < 5f) { r = x; b = chroma; }
                else { r = chroma; b = x; }

                float m = _luminance - chroma / 2f;
                return Color.FromArgb(_alpha, ToByte(r + m), ToByte(g + m), ToByte(b + m));
            }
        }

        private static int ToByte(float value)
        {
            return (int)Math.Round(Math.Min(1f, Math.Max(0f, value)) * 255f);
        }
    }
}
