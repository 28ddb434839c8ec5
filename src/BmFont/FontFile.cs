/*
 * Holds the parsed contents of an XML font description rooted at a font element: one info and one
 * common element, plus pages, chars and kernings lists. XmlSerializer fills the properties, which
 * is why a parameterless constructor is kept.
 */
using System;
using System.Xml.Serialization;

namespace BmFont
{
	[System.Serializable()]
	[XmlRoot("font")]
	public class FontFile
	{
		private FontInfo info;
		private FontCommon common;
		private FontPage[] pages;
		private FontChar[] chars;
		private FontKerning[] kernings;

		public FontFile()
		{
		}
	
		[XmlElement("info")]
		public FontInfo Info { get { return info; } set { info = value; } }
	
		[XmlElement("common")]
		public FontCommon Common { get { return common; } set { common = value; } }
	
		/// <summary>
		/// Each array maps to a wrapper element holding repeated items, such as pages wrapping page
		/// elements.
		/// </summary>
		[XmlArray("pages")]
		[XmlArrayItem("page")]
		public FontPage[] Pages { get { return pages; } set { pages = value; } }
	
		[XmlArray("chars")]
		[XmlArrayItem("char")]
		public FontChar[] Chars { get { return chars; } set { chars = value; } }
	
		[XmlArray("kernings")]
		[XmlArrayItem("kerning")]
		public FontKerning[] Kernings { get { return kernings; } set { kernings = value; } }
	}
}
