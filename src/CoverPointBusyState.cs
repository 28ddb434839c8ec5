/// <summary>
/// How busy a cover point is, from idle up to shared with an enemy.
/// </summary>
public enum CoverPointBusyState
{
    Idle,
    AvatarOnCover,
    AvatarRunningToCover,
    SharedCover,
    SharedCoverEnemy
}
