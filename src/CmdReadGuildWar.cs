/// <summary>
/// Answers with the war that War finds for the caller's guild, failing when there is none.
/// </summary>
public class CmdReadGuildWar : GuildWarCommand
{
    public CmdReadGuildWar() : base("CmdReadGuildWar")
    {
    }

    public override GameServerCommandResponse Execute(PlayerData player)
    {
        GuildData guild;
        GuildWarData war = War(player, out guild);
        return Answer(war != null, war);
    }
}
