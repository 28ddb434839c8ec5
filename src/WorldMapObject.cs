/*
 * Map entity that also receives WorldObject miss, hit, killed and heal events through virtual
 * methods that subclasses such as WorldMapBarricade override. It keeps its WorldObject in a
 * protected field.
 */
using DeterministicSimulation;

public class WorldMapObject : WorldMapEntity, WorldObjectListener
{
	protected WorldObject worldObject;
	protected override void OnInit()
	{
	}
	public virtual void OnWorldObjectMiss(WorldObject worldObject, DamageInfo finalDamage, FVector2 damageDirection, WorldObject damager)
	{
	}
	public virtual void OnWorldObjectHit(WorldObject worldObject, DamageInfo finalDamage, FVector2 damageDirection, WorldObject damager)
	{
	}
	public virtual void OnWorldObjectKilled(WorldObject worldObject, WorldObject killer)
	{
	}
	public virtual void OnWorldObjectHeal(WorldObject worldObject, fint repairAmount)
	{
	}
}
