/// <summary>
/// Kinds of game server error, with None as zero.
/// </summary>
public enum GameServerErrorType
{
    None,
    Error,
    UserIdle,
    ConnectivityError,
}
