using System.Xml.Serialization;

namespace BmFont
{
    /// <summary>
    /// Declares no members, so it holds no state and loads nothing by itself.
    /// </summary>
    public class FontLoader
    {

    }
}
