/*
 * A singleton, created on first access, that loads bitmap fonts from Resources the first time each
 * is requested and caches them by name. Each font comes with a per-character lookup by code.
 * Release drops the instance, so the next Instance access starts with an empty cache.
 */
using System.Collections.Generic;
using UnityEngine;

using BmFont;

public class GUI3DFontManager
{
    /// <summary>
    /// 配置信息表
    /// </summary>
    Dictionary<string, FontDesc> fontDesc;

    static private GUI3DFontManager instance = null;

    private const string FONTS_DIR = "GUI/Fonts/";

    static public GUI3DFontManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GUI3DFontManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// Loads the font from Resources FONTS_DIR + fontName on first use. Chars is indexed by character code.
    /// </summary>
    public FontDesc GetFont(string fontName)
    {
        if (fontDesc == null)
        {
            fontDesc = new Dictionary<string, FontDesc>();
        }
        FontDesc desc;
        if (!fontDesc.TryGetValue(fontName, out desc))
        {
            desc = new FontDesc();
            // If the font asset is missing, this line throws, and nothing is cached for that name.
            desc.fontFile = FontLoader.Load(((TextAsset)Resources.Load(FONTS_DIR + fontName)).text);
            int maxId = 0;
            foreach (FontChar c in desc.fontFile.Chars)
            {
                maxId = Mathf.Max(maxId, c.ID);
            }
            // Sized to the largest ID plus one; for example, IDs 32 and 65 give 66 slots. Codes
            // with no glyph stay null, so callers must check for null.
            desc.Chars = new FontChar[maxId + 1];
            foreach (FontChar c in desc.fontFile.Chars)
            {
                desc.Chars[c.ID] = c;
            }
            fontDesc[fontName] = desc;
        }
        return desc;
    }
    static public void Release()
    {
        instance = null;
    }
}
