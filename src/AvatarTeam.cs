/// <summary>
/// Avatar teams; COUNT is one past the last team, so it equals three.
/// </summary>
public enum AvatarTeam
{
    None = 0,
    Player,
    Enemy,
    COUNT
}
