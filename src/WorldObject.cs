using DeterministicSimulation;
using UnityEngine;

/// <summary>
/// Simulation object with health that can be damaged, healed, missed or killed and reports these to
/// one listener.
/// </summary>
public class WorldObject : SimulationBehavior
{
    protected fint health;
    protected fint maxHealth;
    protected bool damageable;

    protected WorldObject parentWorldObject;
    protected WorldObjectListener worldObjectListener;

    protected WorldTransform worldTransform;

    protected override void OnInitDependencies()
    {
    }

    protected override void OnInit(object parameters)
    {
    }

    /// <summary>
    /// Public entry points such as this one are paired with protected virtual On hooks that
    /// subclasses override.
    /// </summary>
    public void DamageDeflected(DamageInfo damage, WorldObject damager)
    {
    }

    protected virtual void OnDamageDeflected(DamageInfo damage, WorldObject damager)
    {
    }
    
    /// <summary>
    /// Heal amount is fixed-point like health so the simulation stays deterministic.
    /// </summary>
    public void Heal(fint healAmount)
    {
    }

    protected virtual void OnHeal(fint healAmount)
    {
    }

    public void Miss(DamageInfo damage, FVector2 damageDirection, WorldObject damager)
    {
    }

    protected virtual void OnMiss(DamageInfo damage, WorldObject damager)
    {
    }

    protected virtual void OnTargetMiss(DamageInfo finalDamage, WorldObject receiver)
    {
    }

    protected virtual void OnTargetHit(DamageInfo finalDamage, WorldObject receiver)
    {
    }

    protected virtual void OnDodge(DamageInfo damage, WorldObject damager)
    {
    }

    /// <summary>
    /// Takes both the killing damage and the killer so both can be passed on to the handlers.
    /// </summary>
    public void Kill(DamageInfo damage, WorldObject killer)
    {
    }

    protected virtual void OnKilled(DamageInfo damage, WorldObject killer)
    {
    }

    protected override void OnDestroy()
    {
    }

    /// <summary>
    /// Only one listener is held; setting another replaces it.
    /// </summary>
    public void SetWorldObjectListener(WorldObjectListener worldObjectListener)
    {
    }
}
