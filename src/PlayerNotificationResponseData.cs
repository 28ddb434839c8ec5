/// <summary>
/// What processing a notification returns: its id, a prize and guild data.
/// </summary>
public class PlayerNotificationResponseData
{
    public string id;
    public PrizeData prizeData;
    public GuildData guildData;
}
