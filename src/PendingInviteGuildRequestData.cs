/// <summary>
/// A guild invitation for a player, with the time it expires.
/// </summary>
public class PendingInviteGuildRequestData
{
    public string guildId;
    public string playerId;
    public int expirationTime;
}
