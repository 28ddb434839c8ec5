/// <summary>
/// Which game server client protocol to use: Dummy or BlackLord.
/// </summary>
public enum GameServerClientProtocolType
{
    Dummy,
    BlackLord
}
