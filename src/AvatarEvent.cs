/*
 * An avatar event: its type, the enemy collided with, the attacker and the damage.
 */
using DeterministicSimulation;

public struct AvatarEvent
{
    public AvatarEventType type;
    public Avatar collisionWithEnemy;
    public WorldObject attacker;
    public DamageInfo damage;
}
