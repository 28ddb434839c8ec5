/// <summary>
/// Game states. Values are explicit and do not follow declaration order; for example, LoadingGame
/// is 6 and Fortress is 2.
/// </summary>
public enum GameState
{
    None = 0,
    Splash = 1,
    LoadingGame = 6,
    ServerError = 7,
    Fortress = 2,
    LoadingLevel = 3,
    PreIntroduction = 10,
    IntroductionLevel = 8,
    PlayingLevel = 4,
    PlayingLevelEnd = 5,
    PostEndGame = 11,
    LoginFailed = 13,
}
