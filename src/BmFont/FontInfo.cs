/*
 * XML-serializable model of the font's info element, with Face and Size bound to the face and size
 * attributes through plain backing fields.
 */
using System;
using System.Xml.Serialization;

namespace BmFont
{
    /// <summary>
    /// The font's info element: its face and size.
    /// </summary>
    [Serializable]
    public class FontInfo
    {
        /// <summary>
        /// Stays null when the face attribute is absent; a missing size attribute leaves size at 0.
        /// </summary>
        private string face;
        private int size;

        [XmlAttribute("face")]
        public string Face
        {
            get
            {
                return face;
            }
            set
            {
                face = value;
            }
        }

        [XmlAttribute("size")]
        public int Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }
    }
}
