/// <summary>
/// Runs War for the caller's guild and reports only whether a war exists, with no payload.
/// </summary>
public class CmdUpdateGuildWarState : GuildWarCommand
{
    public CmdUpdateGuildWarState() : base("CmdUpdateGuildWarState")
    {
    }

    public override GameServerCommandResponse Execute(PlayerData player)
    {
        GuildData guild;
        return Answer(War(player, out guild) != null, null);
    }
}
