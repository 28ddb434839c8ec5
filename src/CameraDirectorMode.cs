/// <summary>
/// Camera director modes with explicit values; COUNT, eight, is one past the last mode.
/// </summary>
public enum CameraDirectorMode
{
    None = 0,
    Free = 1,
    Fixed = 2,
    FollowHero = 3,
    HeroShoulder = 4,
    Director = 5,
    EndGame = 6,
    TacticView = 7,
    COUNT = 8
}
