/// <summary>
/// A player joins an open guild that has a place for it and whose minimum honor it has.
/// </summary>
public class CmdJoinGuild : GuildCommand
{
    public string GuildId;

    public CmdJoinGuild(string playerId, string guildId) : base("CmdJoinGuild")
    {
        PlayerId = playerId;
        GuildId = guildId;
    }

    public override GameServerCommandResponse Execute(PlayerData player)
    {
        JoinGuildResponse response = new JoinGuildResponse();
        response.guild = DataCache.GetGuildData(GuildId);
        response.joinStatus = JoinStatus(player, response.guild, GuildMode.Open);
        if (response.joinStatus == GuildJoinStatus.Accepted)
            Join(player, response.guild, GuildMemberType.Normal);
        return Answer(true, response);
    }
}
