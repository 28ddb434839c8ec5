using UnityEngine;
using DeterministicSimulation;

public abstract class ActionWalk : ActionTreeNode
{
    /// <summary>
    /// Shooting targets are searched at most once every 0.25 s while walking.
    /// </summary>
    private static readonly fint DELAY_BETWEEN_FIND_SHOOTING_TARGETS = 0.25f;

    private TargetInfo shootingTarget;
    private fint findShootingTargetDelay;

    private fint firstAttackDelay;
    private fint postAttackTime;
    private fint nextAttackTime;
    private bool waitingAttackDelay;
    private AttackInfo nextAttackInfo;
    private DamageInfo nextAttackDamage;
    private AvatarAnimationFlags nextAttackAnimationFlags;
    private fint nextAttackPostDelay;

    protected bool ignoreStamina;
    
    /// <summary>
    /// Hooks that subclasses override. Each one does nothing by default.
    /// </summary>
    protected virtual void OnTargetReached() { }
    protected virtual void OnTargetNotReached() { }

    protected virtual void OnWalking() { }

    /// <summary>
    /// Subclasses supply where to walk and whether the target is still valid.
    /// </summary>
    protected abstract bool IsTargetValid();
    protected abstract FVector2 GetTargetPosition();
    protected abstract SimulationEntity GetTargetEntity();


    protected override void OnEnterBehavior()
    {        
    }
        
    private void AttackClosestTarget()
    {            
    }

    protected override void OnExitBehavior()
    {        
    }

    protected override bool OnValidate()
    {
        return false;
    }

    protected override BehaviorState OnUpdate()
    {
        return BehaviorState.Fail;
    }
}
