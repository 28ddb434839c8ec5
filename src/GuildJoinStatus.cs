/// <summary>
/// Outcome of joining a guild: none, accepted, rejected, invalid mode, or guild destroyed.
/// </summary>
public enum GuildJoinStatus
{
    None,
    Accepted,
    Rejected,
    InvalidMode,
    GuildDestroyed
}
