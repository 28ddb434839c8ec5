/*
 * Callbacks for a projectile retarget and a projectile hit, the hit carrying speed, damage,
 * distance travelled and the object hit.
 */
using DeterministicSimulation;

public interface ProjectileListener
{
	void OnProjectileRetarget(bool miss);
	void OnProjectileHit(bool hit, fint speed, DamageInfo damage, fint distanceTravelled, WorldObject hitObject);
}
