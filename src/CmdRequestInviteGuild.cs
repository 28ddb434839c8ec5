/// <summary>
/// The owner or an admin invites a player without a guild; the invitation reaches it at login.
/// </summary>
public class CmdRequestInviteGuild : GuildCommand
{
    public string PlayerIdToInvite;

    public CmdRequestInviteGuild(string playerId, string playerIdToInvite) : base("CmdRequestInviteGuild")
    {
        PlayerId = playerId;
        PlayerIdToInvite = playerIdToInvite;
    }

    public override GameServerCommandResponse Execute(PlayerData player)
    {
        GuildData guild;
        GuildMemberData member = Member(player, out guild);
        PlayerData invited = DataCache.GetPlayerData(PlayerIdToInvite);
        // Refused for non-members and Normal members, for an unknown player, and for a player who
        // already has a guild id.
        if (member == null || member.MemberType == GuildMemberType.Normal || invited == null || invited.GuildId != null)
            return Answer(false, null);
        // Example: if Now were 5000 and REQUEST_EXPIRATION_TIME were 600, the invite would expire
        // at 5600.
        PendingInviteGuildRequestData invite = new PendingInviteGuildRequestData { guildId = guild.Id, playerId = PlayerIdToInvite, expirationTime = Now + GuildData.REQUEST_EXPIRATION_TIME };
        // An earlier invite for the same player is dropped first, so the guild keeps one invite
        // per player and a repeat renews the expiry.
        guild.PendingInviteGuildRequests.RemoveAll(request => request.playerId == PlayerIdToInvite);
        guild.PendingInviteGuildRequests.Add(invite);
        DataCache.SetGuildData(guild);
        return Answer(true, invite);
    }
}
