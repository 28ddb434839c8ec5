/*
 * A parser for text style settings. ParserBase passes it groups, bool, string or float
 * assignments, and errors. SetValue sets int, float or string properties by name, and Write takes
 * a file name.
 */
using System.Collections.Generic;

public class GUI3DTextStyleParser : ParserBase
{
    /// <summary>
    /// Values are stored as object, so int, float and string properties share one table.
    /// </summary>
    private Dictionary<string, object> property;

    public GUI3DTextStyleParser()
    {
    }

    public void Write(string filename)
    {
    }

    public void SetValue(string varName, int value)
    {
    }

    public void SetValue(string varName, float value)
    {
    }

    public void SetValue(string varName, string value)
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

    protected override void OnOpenGroup(string group)
    {
    }

    protected override void OnCloseGroup(string group)
    {
    }

    protected override void OnError(string error)
    {
    }
}
