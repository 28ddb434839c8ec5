/*
 * A parser subclass that receives ParserBase's group, assignment and error callbacks, holding
 * per-group flag tables and the group being read.
 */
using System.Collections.Generic;

public class GUI3DPlatformParser : ParserBase
{
    /// <summary>
    /// The outer key is a group name and the inner key a variable name that maps to a bool.
    /// </summary>
    private Dictionary<string, Dictionary<string, bool>> guiPerPlatform;

    private string currentGroup;

    public GUI3DPlatformParser()
    {
    }

    protected override void OnOpenGroup(string group)
    {
    }

    protected override void OnCloseGroup(string group)
    {
    }

    protected override void OnAssign(string varName, bool value)
    {
    }

    protected override void OnAssign(string varName, string value)
    {
    }

    protected override void OnAssign(string varName, float value)
    {
    }

    protected override void OnError(string error)
    {
    }
}
