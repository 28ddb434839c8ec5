/// <summary>
/// Only one kind of chat message exists.
/// </summary>
public enum ChatEntryMessageType
{
    Default
}
