/// <summary>
/// When a server command registers debug info: never, before enqueue, or after handling.
/// </summary>
public enum GameServerCommandRegisterDebugInfoWhen
{
    Never,
    BeforeEnqueue,
    AfterHandle
}
