/// <summary>
/// Reads any guild by GuildId, not just the caller's, and succeeds exactly when DataCache holds it.
/// </summary>
public class CmdReadGuild : GuildCommand
{
    public string GuildId;

    public CmdReadGuild(string playerId, string guildId) : base("CmdReadGuild")
    {
        PlayerId = playerId;
        GuildId = guildId;
    }

    public override GameServerCommandResponse Execute(PlayerData player)
    {
        GuildData guild = DataCache.GetGuildData(GuildId);
        return Answer(guild != null, guild);
    }
}
