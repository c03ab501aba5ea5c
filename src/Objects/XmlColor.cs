using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace Elrorio.Windows.Tools.ObteLor.Objects
{
    /// <summary>
    /// The XML form of a Color. XmlSerializer writes only public read/write members, so the colour
    /// travels as the text of its element: a known or system colour by its name, any other colour
    /// as its "A, R, G, B" or "R, G, B" components, and Color.Empty as empty text.
    /// </summary>
    public class XmlColor
    {
        private Color _color = Color.Empty;

        public XmlColor()
        {
        }

        public XmlColor(Color color)
        {
            _color = color;
        }

        /// <summary>
        /// The colour as invariant text, read back by the same converter.
        /// </summary>
        [XmlText]
        public string Value
        {
            get { return TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(_color); }
            set { _color = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(value); }
        }

        public static implicit operator Color(XmlColor xmlColor)
        {
            return xmlColor._color;
        }

        public static implicit operator XmlColor(Color color)
        {
            return new XmlColor(color);
        }
    }
}
