/// <summary>
/// Status of a game server command response: ok, error, or server error.
/// </summary>
public enum GameServerCommandResponseStatus
{
    Ok,
    Error,
    ServerError
}
