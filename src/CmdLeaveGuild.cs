/// <summary>
/// The player leaves its guild; a guild left without members is gone.
/// </summary>
public class CmdLeaveGuild : GuildCommand
{
    public CmdLeaveGuild(string playerId) : base("CmdLeaveGuild")
    {
        PlayerId = playerId;
    }

    public override GameServerCommandResponse Execute(PlayerData player)
    {
        // Found by the player's own GuildId; a null id gives no guild and a refusal.
        GuildData guild = DataCache.GetGuildData(player.GuildId);
        if (guild == null)
            return Answer(false, null);
        guild.RemoveMember(player.PlayerId);
        // The last member leaving deletes the guild and its save instead of storing an empty
        // guild.
        if (guild.Members.Count == 0)
            DataCache.RemoveGuildData(guild.Id);
        else
            DataCache.SetGuildData(guild);
        player.SetGuildId(null);
        player.GuildData = null;
        DataCache.SetPlayerData(player);
        return Answer(true, null);
    }
}
