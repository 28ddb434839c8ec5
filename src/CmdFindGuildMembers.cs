using System;

/// <summary>
/// Saved players without a guild whose name holds the search text, whatever its case, with their
/// deployed heroes.
/// </summary>
public class CmdFindGuildMembers : GuildCommand
{
    public string SearchText;

    public CmdFindGuildMembers(string playerId, string searchText) : base("CmdFindGuildMembers")
    {
        PlayerId = playerId;
        SearchText = searchText;
    }

    public override GameServerCommandResponse Execute(PlayerData player)
    {
        return Answer(true, DataCache.GetPlayers().FindAll(p => p.GuildId == null && (p.Name ?? p.PlayerId).IndexOf(SearchText ?? "", StringComparison.OrdinalIgnoreCase) >= 0)
            .ConvertAll(p => new GuildInviteMemberData { PlayerId = p.PlayerId, Name = p.Name ?? p.PlayerId, HonorPoints = p.HonorPoints, Heroes = p.Squad.Heroes.FindAll(hero => p.Squad.DeployHeroesIds.Contains(hero.Id)).ToArray() }));
    }
}
