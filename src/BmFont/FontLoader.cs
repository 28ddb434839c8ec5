using System.IO;
using System.Xml.Serialization;

namespace BmFont
{
    /// <summary>
    /// Reads a font from the XML that BMFont writes.
    /// </summary>
    public class FontLoader
    {
        public static FontFile Load(string xml)
        {
            XmlSerializer deserializer = new XmlSerializer(typeof(FontFile));
            using (TextReader reader = new StringReader(xml))
            {
                return (FontFile)deserializer.Deserialize(reader);
            }
        }
    }
}
