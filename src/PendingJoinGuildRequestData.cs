/// <summary>
/// A player's request to join a guild, with their name, honor and expiry time.
/// </summary>
public class PendingJoinGuildRequestData
{
    public string guildId;
    public string playerId;
    public string playerName;
    public int playerHonorPoints;
    public int expirationTime;
}
