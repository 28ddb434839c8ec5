/// <summary>
/// Where an avatar starts: the player or enemy side, a spawn, or a boss spawn.
/// </summary>
public enum AvatarStartPositionType
{
    Player,
    Enemy,
    Spawn,
    SpawnBoss
}
