using System;

/// <summary>
/// The guilds whose name holds the search text, whatever its case.
/// </summary>
public class CmdListGuilds : GuildCommand
{
    public string SearchText;

    public CmdListGuilds(string playerId, string searchText) : base("CmdListGuilds")
    {
        PlayerId = playerId;
        SearchText = searchText;
    }

    public override GameServerCommandResponse Execute(PlayerData player)
    {
        return Answer(true, DataCache.GetGuilds().FindAll(guild => guild.Name.IndexOf(SearchText ?? "", StringComparison.OrdinalIgnoreCase) >= 0));
    }
}
