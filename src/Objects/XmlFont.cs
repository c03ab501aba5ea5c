using System.Drawing;
using System.Xml.Serialization;

namespace Elrorio.Windows.Tools.ObteLor.Objects
{
    /// <summary>
    /// Holds a Font and gives XmlSerializer its family, size, style and unit as public read/write
    /// members, because Font has no parameterless constructor. Each setter builds the held Font
    /// anew from the other three values.
    /// </summary>
    public class XmlFont
    {
        private Font _font = SystemFonts.DefaultFont;

        public XmlFont()
        {
        }

        public XmlFont(Font font)
        {
            _font = font;
        }

        [XmlIgnore]
        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        public string FontFamily
        {
            get { return _font.FontFamily.Name; }
            set { _font = new Font(value, _font.Size, _font.Style, _font.Unit); }
        }

        public float Size
        {
            get { return _font.Size; }
            set { _font = new Font(_font.FontFamily, value, _font.Style, _font.Unit); }
        }

        public FontStyle Style
        {
            get { return _font.Style; }
            set { _font = new Font(_font.FontFamily, _font.Size, value, _font.Unit); }
        }

        public GraphicsUnit Unit
        {
            get { return _font.Unit; }
            set { _font = new Font(_font.FontFamily, _font.Size, _font.Style, value); }
        }

        public static explicit operator XmlFont(Font font)
        {
            return new XmlFont(font);
        }
    }
}
