/// <summary>
/// A request to join a guild by invitation, which waits in the guild (at most MAX_PENDING_REQUESTS)
/// until it is answered or expires; it replaces the player's request to another guild.
/// </summary>
public class CmdRequestJoinGuild : GuildCommand
{
    public string GuildId;

    public CmdRequestJoinGuild(string playerId, string guildId) : base("CmdRequestJoinGuild")
    {
        PlayerId = playerId;
        GuildId = guildId;
    }

    public override GameServerCommandResponse Execute(PlayerData player)
    {
        GuildData guild = DataCache.GetGuildData(GuildId);
        RequestJoinGuildResponse response = new RequestJoinGuildResponse();
        response.joinStatus = JoinStatus(player, guild, GuildMode.InvitationOnly);
        if (response.joinStatus == GuildJoinStatus.Accepted)
        {
            guild.RemoveExpiredRequests(Now);
            if (guild.PendingJoinGuildRequests.Count >= GuildData.MAX_PENDING_REQUESTS)
                response.joinStatus = GuildJoinStatus.Rejected;
        }
        if (response.joinStatus != GuildJoinStatus.Accepted)
            return Answer(true, response);
        CancelRequest(player);
        response.pendingRequest = new PendingJoinGuildRequestData { guildId = GuildId, playerId = player.PlayerId, playerName = player.Name ?? player.PlayerId, playerHonorPoints = player.HonorPoints, expirationTime = Now + GuildData.REQUEST_EXPIRATION_TIME };
        guild.PendingJoinGuildRequests.Add(response.pendingRequest);
        player.SetPendingJoinGuildRequest(response.pendingRequest);
        DataCache.SetGuildData(guild);
        DataCache.SetPlayerData(player);
        return Answer(true, response);
    }
}
