using System.Collections.Generic;

public class CmdStartGuildWar : GuildWarCommand
{
    public CmdStartGuildWar() : base("CmdStartGuildWar")
    {
    }

    /// <summary>
    /// The owner or an admin of a guild not at war starts one: against a guild whose war waits in its
    /// preparation, or a new war that waits for one.
    /// </summary>
    public override GameServerCommandResponse Execute(PlayerData player)
    {
        GuildData guild;
        GuildMemberData member = Member(player, out guild);
        GuildWarData war = War(player, out guild);
        if (member == null || member.MemberType == GuildMemberType.Normal || (war != null && war.State != GuildWarState.End))
            return Answer(false, null);
        war = DataCache.GetGuilds().ConvertAll(other => other.ActiveWarData).Find(other => other != null && other.Guild2Id == null && other.Guild1Id != guild.Id
            && other.State == GuildWarState.Preparation && other.StateEndTime > Now);
        if (war != null)
            Pair(war, guild);
        else
        {
            war = new GuildWarData { Id = System.Guid.NewGuid().ToString("N"), Guild1Id = guild.Id, CreationTime = Now, State = GuildWarState.Preparation,
                StateEndTime = Now + GuildWarData.PREPARATION_TIME, Guild1Members = Members(guild), Guild2Members = new List<GuildWarMemberData>() };
            guild.ActiveWarId = war.Id;
            guild.ActiveWarData = war;
        }
        Save(war);
        return Answer(true, war);
    }
}
