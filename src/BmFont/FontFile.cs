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

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create the root object.
		/// </summary>
		public FontFile()
		{
		}
	
		[XmlElement("info")]
		public FontInfo Info { set {} }
	
		[XmlElement("common")]
		public FontCommon Common { set {} }
	
		/// <summary>
		/// Expects a pages wrapper element holding page items. XML element names are
		/// case-sensitive.
		/// </summary>
		[XmlArray("pages")]
		[XmlArrayItem("page")]
		public FontPage[] Pages { set {} }
	
		[XmlArray("chars")]
		[XmlArrayItem("char")]
		public FontChar[] Chars { set {} }
	
		[XmlArray("kernings")]
		[XmlArrayItem("kerning")]
		public FontKerning[] Kernings { set {} }
	}
}
