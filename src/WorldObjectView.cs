using DeterministicSimulation;
using UnityEngine;

/// <summary>
/// Receives hit, miss, kill and heal callbacks for a world object; every handler does nothing
/// unless a subclass overrides it.
/// </summary>
public class WorldObjectView : WorldEntityView, WorldObjectListener
{
    protected WorldObject worldObject;

    protected override void OnInit()
    {
    }

    public virtual void OnWorldObjectHit(WorldObject worldObject, DamageInfo finalDamage, FVector2 damageDirection, WorldObject damager)
    {
    }

    public virtual void OnWorldObjectMiss(WorldObject worldObject, DamageInfo finalDamage, FVector2 damageDirection, WorldObject damager)
    {
    }

    public virtual void OnWorldObjectKilled(WorldObject worldObject, WorldObject killer)
    {
    }

    public virtual void OnWorldObjectHeal(WorldObject worldObject, fint repairAmount)
    {
    }
}
