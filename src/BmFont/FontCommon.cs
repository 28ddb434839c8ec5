/*
 * XML-serializable model of the font's common element. Each property reads and writes a private
 * backing field and is bound to the attribute named in its XmlAttribute. XmlSerializer fills an
 * instance through the implicit parameterless constructor and the public setters.
 */
using System;
using System.Xml.Serialization;

namespace BmFont
{
    /// <summary>
    /// The font's common element: line height, baseline and the size of its page textures.
    /// </summary>
    [Serializable]
    public class FontCommon
    {
        /// <summary>
        /// An attribute missing from the XML leaves its field at 0, because XmlSerializer sets only
        /// the attributes it finds.
        /// </summary>
        private int lineHeight;
        private int baseLine;
        private int scaleW;
        private int scaleH;

        [XmlAttribute("lineHeight")]
        public int LineHeight
        {
            get
            {
                return lineHeight;
            }
            set
            {
                lineHeight = value;
            }
        }

        /// <summary>
        /// Bound to the attribute "base"; the backing field is named baseLine because base is a C#
        /// keyword.
        /// </summary>
        [XmlAttribute("base")]
        public int Base
        {
            get
            {
                return baseLine;
            }
            set
            {
                baseLine = value;
            }
        }

        [XmlAttribute("scaleW")]
        public int ScaleW
        {
            get
            {
                return scaleW;
            }
            set
            {
                scaleW = value;
            }
        }

        [XmlAttribute("scaleH")]
        public int ScaleH
        {
            get
            {
                return scaleH;
            }
            set
            {
                scaleH = value;
            }
        }
    }
}
