/// <summary>
/// Reads grouped "name = value" text and reports groups and assignments to the subclass.
/// </summary>
public abstract class ParserBase
{
	protected abstract void OnOpenGroup(string group);

	protected abstract void OnCloseGroup(string group);

	protected abstract void OnAssign(string varName, bool value);

	protected abstract void OnAssign(string varName, string value);

	protected abstract void OnAssign(string varName, float value);

	protected abstract void OnError(string error);
}
