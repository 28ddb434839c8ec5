/// <summary>
/// The guild's name, description, logo, mode and minimum honor, changed by its owner or an admin.
/// </summary>
public class CmdUpdateGuild : CmdCreateGuild
{
    public CmdUpdateGuild(string playerId, string name, string description, string logo, GuildMode mode, int minimumHonorPoints) : base("CmdUpdateGuild", playerId, name, description, logo, mode, minimumHonorPoints)
    {
    }

    public override GameServerCommandResponse Execute(PlayerData player)
    {
        GuildData guild;
        GuildMemberData member = Member(player, out guild);
        if (member == null || member.MemberType == GuildMemberType.Normal)
            return Answer(false, null);
        SetInfo(guild);
        DataCache.SetGuildData(guild);
        return Answer(true, null);
    }
}
