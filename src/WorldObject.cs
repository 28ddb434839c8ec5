/*
 * A simulation component for anything with health. Init copies health, maximum, the damageable
 * flag and the parent from WorldObjectParameters, and the world transform is found among the
 * entity's components. Damage, Heal, Miss and Kill run a virtual hook and notify the one
 * registered listener; hits and misses also tell the damager. Position reads and writes the world
 * transform.
 */
using DeterministicSimulation;
using UnityEngine;

public class WorldObject : SimulationBehavior
{
    protected fint health;
    protected fint maxHealth;
    protected bool damageable;

    protected WorldObject parentWorldObject;
    protected WorldObjectListener worldObjectListener;

    protected WorldTransform worldTransform;

    public fint Health
    {
        get { return health; }
    }

    public fint MaxHealth
    {
        get { return maxHealth; }
    }

    public bool IsAlive
    {
        // Health at exactly 0 counts as dead; Damage clamps at 0 and Kill sets 0.
        get { return health > 0; }
    }

    public FVector2 Position
    {
        get { return worldTransform.position; }
        set { worldTransform.position = value; }
    }

    protected override void OnInitDependencies()
    {
        worldTransform = entity.FindComponent<WorldTransform>();
    }

    protected override void OnInit(object parameters)
    {
        WorldObjectParameters p = (WorldObjectParameters) parameters;
        health = p.health;
        maxHealth = p.maxHealth;
        damageable = p.damageable;
        parentWorldObject = p.parentWorldObject;
    }

    public void DamageDeflected(DamageInfo damage, WorldObject damager)
    {
        OnDamageDeflected(damage, damager);
    }

    protected virtual void OnDamageDeflected(DamageInfo damage, WorldObject damager)
    {
    }
    
    public void Heal(fint healAmount)
    {
        if (IsAlive == false) {
            return;
        }
        // Capped at maxHealth; for example, 80 of 100 healed by 30 gives 100, yet the hook and
        // listener still receive the full 30.
        health = fint.Min(health + healAmount, maxHealth);
        OnHeal(healAmount);
        if (worldObjectListener != null) {
            worldObjectListener.OnWorldObjectHeal(this, healAmount);
        }
    }

    protected virtual void OnHeal(fint healAmount)
    {
    }

    public void Miss(DamageInfo damage, FVector2 damageDirection, WorldObject damager)
    {
        // A miss changes no health; the hook, the listener and the damager are told, in that
        // order.
        OnMiss(damage, damager);
        if (worldObjectListener != null) {
            worldObjectListener.OnWorldObjectMiss(this, damage, damageDirection, damager);
        }
        if (damager != null) {
            damager.OnTargetMiss(damage, this);
        }
    }

    /// <summary>
    /// OnDamage may turn the damage away or change it; what is left comes off the health, the
    /// damager hears of the hit, and a hit that leaves no health kills.
    /// </summary>
    public void Damage(DamageInfo damage, FVector2 damageDirection, WorldObject damager)
    {
        // Non-damageable or dead objects ignore damage, so no listener or damager callback runs.
        if (damageable == false || IsAlive == false) {
            return;
        }
        // The damage is passed by ref, so OnDamage's changes to the amount or flags are what gets
        // applied and reported.
        if (OnDamage(ref damage, damageDirection, damager) == false) {
            return;
        }
        // Clamped at zero; for example, 30 health taking 50 ends at 0 and the kill follows.
        health = fint.Max(health - damage.amount, 0);
        if (worldObjectListener != null) {
            worldObjectListener.OnWorldObjectHit(this, damage, damageDirection, damager);
        }
        if (damager != null) {
            damager.OnTargetHit(damage, this);
        }
        // Kill runs after the hit callbacks, so listeners see the hit before the death.
        if (health <= 0) {
            Kill(damage, damager);
        }
    }

    protected virtual bool OnDamage(ref DamageInfo damage, FVector2 damageDirection, WorldObject damager)
    {
        return true;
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

    public void Kill(DamageInfo damage, WorldObject killer)
    {
        // Sets health to 0 whatever it was; there is no alive check here, so each call runs the
        // hook and the listener.
        health = 0;
        OnKilled(damage, killer);
        if (worldObjectListener != null) {
            worldObjectListener.OnWorldObjectKilled(this, killer);
        }
    }

    protected virtual void OnKilled(DamageInfo damage, WorldObject killer)
    {
    }

    protected override void OnDestroy()
    {
    }

    public void SetWorldObjectListener(WorldObjectListener worldObjectListener)
    {
        // Only one listener is held; a new one replaces the last, and null stops notifications.
        this.worldObjectListener = worldObjectListener;
    }
}
