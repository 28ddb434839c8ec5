/// <summary>
/// Kinds of game session: each play mode, alongside its replay modes.
/// </summary>
public enum GameMode
{
    None,
    SinglePlayer,
    Multiplayer,
    ReplaySinglePlayer,
    ReplayMultiplayer,
    ReplayMultiplayerCheat,
    QuestArena,
    ReplayQuestArena,
    Guild,
    ReplayGuild,
}
