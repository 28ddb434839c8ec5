using System;
using System.Xml.Serialization;

namespace BmFont
{
    /// <summary>
    /// Describes one font page. The XmlAttribute strings, not the property names, are what binds to
    /// the file's attributes, so they must keep the file's spelling.
    /// </summary>
    [Serializable]
    public class FontPage
    {
        private int id;
        private string file;

        [XmlAttribute("id")]
        public int ID
        {
            set
            {
            }
        }

        [XmlAttribute("file")]
        public string File
        {
            set
            {
            }
        }
    }

    /// <summary>
    /// One glyph entry. Each XmlAttribute string is the file's lowercase attribute name ("xoffset",
    /// "xadvance"), which differs in case from the property it binds to.
    /// </summary>
    [Serializable]
    public class FontChar
    {
        private int id;
        private int x;
        private int y;
        private int width;
        private int height;
        private int xOffset;
        private int yOffset;
        private int xAdvance;
        private int page;
        private int channel;

        [XmlAttribute("id")]
        public int ID
        {
            set
            {
            }
        }

        [XmlAttribute("x")]
        public int X
        {
            set
            {
            }
        }

        [XmlAttribute("y")]
        public int Y
        {
            set
            {
            }
        }

        [XmlAttribute("width")]
        public int Width
        {
            set
            {
            }
        }

        [XmlAttribute("height")]
        public int Height
        {
            set
            {
            }
        }

        [XmlAttribute("xoffset")]
        public int XOffset
        {
            set
            {
            }
        }

        [XmlAttribute("yoffset")]
        public int YOffset
        {
            set
            {
            }
        }

        [XmlAttribute("xadvance")]
        public int XAdvance
        {
            set
            {
            }
        }

        [XmlAttribute("page")]
        public int Page
        {
            set
            {
            }
        }

        /// <summary>
        /// The file's attribute is "chnl". Renaming the property is harmless, but changing this
        /// string breaks the binding.
        /// </summary>
        [XmlAttribute("chnl")]
        public int Channel
        {
            set
            {
            }
        }
    }

    /// <summary>
    /// A kerning entry with First, Second and Amount, bound by the same attribute-name rule as
    /// FontChar.
    /// </summary>
    [Serializable]
    public class FontKerning
    {
        private int first;
        private int second;
        private int amount;

        [XmlAttribute("first")]
        public int First
        {
            set
            {
            }
        }

        [XmlAttribute("second")]
        public int Second
        {
            set
            {
            }
        }

        [XmlAttribute("amount")]
        public int Amount
        {
            set
            {
            }
        }
    }
}
