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
    /// <summary>
    /// Only clears the static reference. fontDesc goes with the dropped instance.
    /// </summary>
    static public void Release()
    {
        instance = null;
    }
}
