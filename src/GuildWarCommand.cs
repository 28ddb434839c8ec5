public class GuildWarCommand : GameServerCommand
{
    public GuildWarCommand(string name) : base(name)
    {
    }
}
