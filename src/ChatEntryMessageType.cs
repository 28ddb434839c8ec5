/// <summary>
/// A plain message, or a member's request for gold or a boost.
/// </summary>
public enum ChatEntryMessageType
{
    Default,
    RequestGold,
    RequestBoost
}
