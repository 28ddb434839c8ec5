/// <summary>
/// Withdraws the player's pending join request: refused when there is none; otherwise it runs
/// CancelRequest and saves the player through DataCache.
/// </summary>
public class CmdCancelRequestJoinGuild : GuildCommand
{
    public CmdCancelRequestJoinGuild(string playerId) : base("CmdCancelRequestJoinGuild")
    {
        PlayerId = playerId;
    }

    public override GameServerCommandResponse Execute(PlayerData player)
    {
        if (player.PendingJoinGuildRequest == null)
            return Answer(false, null);
        CancelRequest(player);
        DataCache.SetPlayerData(player);
        return Answer(true, null);
    }
}
