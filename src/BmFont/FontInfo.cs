using System;

namespace BmFont
{
    [Serializable]
    public class FontInfo
    {
    }
}
