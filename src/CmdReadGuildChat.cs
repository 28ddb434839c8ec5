/// <summary>
/// The entries of the guild's chat after lastSequence, for its members.
/// </summary>
public class CmdReadGuildChat : GuildCommand
{
    public int LastSequence;

    public CmdReadGuildChat(string playerId, int lastSequence) : base("CmdReadGuildChat")
    {
        PlayerId = playerId;
        LastSequence = lastSequence;
    }

    public override GameServerCommandResponse Execute(PlayerData player)
    {
        GuildData guild;
        if (Member(player, out guild) == null)
            return Answer(false, null);
        return Answer(true, DataCache.GetGuildChat(guild.Id).Entries.FindAll(entry => entry.Sequence > LastSequence));
    }
}
