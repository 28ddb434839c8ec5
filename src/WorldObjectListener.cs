/*
 * Observer of what happens to a world object: a miss, a hit, a kill or a heal. Miss and hit share
 * one signature carrying the final damage, a damage direction and the damaging object.
 */
using DeterministicSimulation;

public interface WorldObjectListener
{
	void OnWorldObjectMiss(WorldObject worldObject, DamageInfo finalDamage, FVector2 damageDirection, WorldObject damager);
	void OnWorldObjectHit(WorldObject worldObject, DamageInfo finalDamage, FVector2 damageDirection, WorldObject damager);
	/// <summary>
	/// The killed object and its killer come as two separate WorldObject arguments.
	/// </summary>
	void OnWorldObjectKilled(WorldObject worldObject, WorldObject killer);
	/// <summary>
	/// The heal amount is passed as a fint.
	/// </summary>
	void OnWorldObjectHeal(WorldObject worldObject, fint healAmount);
}
