/// <summary>
/// What happened to an avatar: attacked, dodged, or collided with an enemy.
/// </summary>
public enum AvatarEventType
{
    Attacked,
    Dodged,
    CollisionWithEnemy
}
