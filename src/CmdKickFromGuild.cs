/// <summary>
/// A member is kicked by one of a higher role.
/// </summary>
public class CmdKickFromGuild : GuildCommand
{
    public string PlayerIdToKick;

    public CmdKickFromGuild(string playerId, string playerIdToKick) : base("CmdKickFromGuild")
    {
        PlayerId = playerId;
        PlayerIdToKick = playerIdToKick;
    }

    public override GameServerCommandResponse Execute(PlayerData player)
    {
        GuildData guild;
        GuildMemberData member = Member(player, out guild);
        GuildMemberData kicked = FindMember(guild, PlayerIdToKick);
        // MemberType is compared by order, and the kicker's must be strictly higher, so members of
        // equal type cannot kick each other; an unknown target is refused.
        if (kicked == null || kicked.MemberType >= member.MemberType)
            return Answer(false, null);
        guild.RemoveMember(PlayerIdToKick);
        DataCache.SetGuildData(guild);
        // The kicked player's guild id and cached GuildData are both cleared, and the player is
        // saved separately from the guild.
        PlayerData kickedPlayer = DataCache.GetPlayerData(PlayerIdToKick);
        kickedPlayer.SetGuildId(null);
        kickedPlayer.GuildData = null;
        DataCache.SetPlayerData(kickedPlayer);
        return Answer(true, null);
    }
}
