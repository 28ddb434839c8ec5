public class GuildCommand : GameServerCommand
{
    public GuildCommand(string name) : base(name)
    {
    }
}
