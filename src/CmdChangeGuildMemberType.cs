/// <summary>
/// A member's role is changed by one of a higher role, to a role below its own.
/// </summary>
public class CmdChangeGuildMemberType : GuildCommand
{
    public string MemberPlayerId;
    public GuildMemberType MemberType;

    public CmdChangeGuildMemberType(string playerId, string memberPlayerId, GuildMemberType memberType) : base("CmdChangeGuildMemberType")
    {
        PlayerId = playerId;
        MemberPlayerId = memberPlayerId;
        MemberType = memberType;
    }

    public override GameServerCommandResponse Execute(PlayerData player)
    {
        GuildData guild;
        GuildMemberData member = Member(player, out guild);
        GuildMemberData changed = FindMember(guild, MemberPlayerId);
        if (changed == null || changed.MemberType >= member.MemberType || MemberType >= member.MemberType)
            return Answer(false, null);
        changed.MemberType = MemberType;
        DataCache.SetGuildData(guild);
        return Answer(true, changed);
    }
}
