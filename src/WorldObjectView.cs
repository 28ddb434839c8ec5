using DeterministicSimulation;
using UnityEngine;

/// <summary>
/// Follows a world object and receives its hit, miss, kill and heal callbacks; every handler does
/// nothing unless a subclass overrides it.
/// </summary>
public class WorldObjectView : WorldEntityViewSimple, WorldObjectListener
{
    protected WorldObject worldObject;

    protected override void OnInit()
    {
        base.OnInit();
        worldObject = simulationEntity.FindComponent<WorldObject>();
        worldObject.SetWorldObjectListener(this);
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
