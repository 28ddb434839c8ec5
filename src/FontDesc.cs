/*
 * Pairs a BMFont font file with an array of its characters.
 */
using BmFont;

public class FontDesc
{
    public FontFile fontFile = null;
    public FontChar[] Chars = null;
}
