/*
 * Data classes for a bitmap font description read with XmlSerializer. FontPage names one texture
 * page file. FontChar gives one glyph's rectangle on a page, its drawing offsets and its advance.
 * FontKerning gives the spacing change for one pair of characters. Each property maps to an XML
 * attribute of the same or a shortened name, and the public getters and setters let the serializer
 * fill them.
 */
using System;
using System.Xml.Serialization;

namespace BmFont
{
    [Serializable]
    public class FontPage
    {
        /// <summary>
        /// id is the page number that FontChar.Page refers to; file is that page's texture file.
        /// </summary>
        private int id;
        private string file;

        [XmlAttribute("id")]
        public int ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        [XmlAttribute("file")]
        public string File
        {
            get
            {
                return file;
            }
            set
            {
                file = value;
            }
        }
    }

    [Serializable]
    public class FontChar
    {
        private int id;
        /// <summary>
        /// x, y, width and height give the glyph's rectangle, in pixels, on its page texture.
        /// </summary>
        private int x;
        private int y;
        private int width;
        private int height;
        /// <summary>
        /// xOffset and yOffset shift the drawn glyph from the pen position, and xAdvance is how far
        /// the pen moves after the glyph.
        /// </summary>
        private int xOffset;
        private int yOffset;
        private int xAdvance;
        /// <summary>
        /// The id of the FontPage whose texture holds this glyph.
        /// </summary>
        private int page;
        /// <summary>
        /// Read from the "chnl" attribute: a bit mask of the texture channels that hold the glyph
        /// (1 blue, 2 green, 4 red, 8 alpha, 15 all).
        /// </summary>
        private int channel;

        /// <summary>
        /// The character code; GUI3DFontManager uses it as the index into its Chars array.
        /// </summary>
        [XmlAttribute("id")]
        public int ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        [XmlAttribute("x")]
        public int X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        [XmlAttribute("y")]
        public int Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }

        [XmlAttribute("width")]
        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        [XmlAttribute("height")]
        public int Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        [XmlAttribute("xoffset")]
        public int XOffset
        {
            get
            {
                return xOffset;
            }
            set
            {
                xOffset = value;
            }
        }

        [XmlAttribute("yoffset")]
        public int YOffset
        {
            get
            {
                return yOffset;
            }
            set
            {
                yOffset = value;
            }
        }

        [XmlAttribute("xadvance")]
        public int XAdvance
        {
            get
            {
                return xAdvance;
            }
            set
            {
                xAdvance = value;
            }
        }

        [XmlAttribute("page")]
        public int Page
        {
            get
            {
                return page;
            }
            set
            {
                page = value;
            }
        }

        [XmlAttribute("chnl")]
        public int Channel
        {
            get
            {
                return channel;
            }
            set
            {
                channel = value;
            }
        }
    }

    [Serializable]
    public class FontKerning
    {
        /// <summary>
        /// first and second are the character codes of the pair, and amount is the change to the
        /// advance when second follows first.
        /// </summary>
        private int first;
        private int second;
        private int amount;

        [XmlAttribute("first")]
        public int First
        {
            get
            {
                return first;
            }
            set
            {
                first = value;
            }
        }

        [XmlAttribute("second")]
        public int Second
        {
            get
            {
                return second;
            }
            set
            {
                second = value;
            }
        }

        [XmlAttribute("amount")]
        public int Amount
        {
            get
            {
                return amount;
            }
            set
            {
                amount = value;
            }
        }
    }
}
