/// <summary>
/// Who may join a guild; Count, three, is one past the last mode.
/// </summary>
public enum GuildMode
{
    Open = 0,
    InvitationOnly,
    Closed,
    Count
}
