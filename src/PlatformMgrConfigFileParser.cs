/*
 * Builds nested dictionaries from ParserBase callbacks. Opening a group stores a new dictionary
 * under the group's name in the current one and descends into it, and closing returns to the
 * enclosing dictionary. Assignments store bool, string or float values in whichever dictionary is
 * current. Data is the root dictionary.
 */
using System.Collections.Generic;

public class PlatformMgrConfigFileParser : ParserBase
{
	private Dictionary<string, object> data;
	private Stack<Dictionary<string, object>> dataStack;
	private Dictionary<string, object> currentData;

    public PlatformMgrConfigFileParser()
    {
        data = new Dictionary<string, object>();
        dataStack = new Stack<Dictionary<string, object>>();
        currentData = data;
    }

    public Dictionary<string, object> Data
    {
        get { return data; }
    }

    protected override void OnOpenGroup(string group)
    {
        Dictionary<string, object> groupData = new Dictionary<string, object>();
        // A group name seen twice at the same level replaces the earlier dictionary.
        currentData[group] = groupData;
        dataStack.Push(currentData);
        currentData = groupData;
    }

    protected override void OnCloseGroup(string group)
    {
        // Pops one level whatever the name; more closes than opens throw, since the stack is then
        // empty.
        currentData = dataStack.Pop();
    }

    protected override void OnAssign(string varName, bool value)
    {
        currentData[varName] = value;
    }

    protected override void OnAssign(string varName, string value)
    {
        currentData[varName] = value;
    }

    protected override void OnAssign(string varName, float value)
    {
        currentData[varName] = value;
    }

    protected override void OnError(string error)
    {
        UnityEngine.Debug.LogError("PlatformMgrConfigFileParser: " + error);
    }
}
