/*
 * Base for nodes that walk the avatar to a position. Subclasses supply the target check, the
 * position and the entity, and they get hooks for reaching the target, failing to reach it, and
 * each walking tick. Each tick sends the walk to the path walker again, and exit stops the walker.
 * While walking, a weapon allowed to shoot on the move fires at the nearest directly attackable
 * enemy, at most once per DELAY_BETWEEN_FIND_SHOOTING_TARGETS.
 */
using UnityEngine;
using DeterministicSimulation;

public abstract class ActionWalk : ActionTreeNode
{
    private static readonly fint DELAY_BETWEEN_FIND_SHOOTING_TARGETS = 0.25f;

    private TargetInfo shootingTarget;
    /// <summary>
    /// The simulation time before which AttackClosestTarget does nothing. It is zero on enter, so
    /// the first walking tick may fire.
    /// </summary>
    private fint findShootingTargetDelay;

    private fint firstAttackDelay;
    private fint postAttackTime;
    private fint nextAttackTime;
    private bool waitingAttackDelay;
    private AttackInfo nextAttackInfo;
    private DamageInfo nextAttackDamage;
    private AvatarAnimationFlags nextAttackAnimationFlags;
    private fint nextAttackPostDelay;

    /// <summary>
    /// Passed to WalkTo on every tick. ActionWalkToEndPosition sets it on enter.
    /// </summary>
    protected bool ignoreStamina;
    
    protected virtual void OnTargetReached() { }
    protected virtual void OnTargetNotReached() { }

    protected virtual void OnWalking() { }

    protected abstract bool IsTargetValid();
    protected abstract FVector2 GetTargetPosition();
    protected abstract SimulationEntity GetTargetEntity();


    protected override void OnEnterBehavior()
    {
        findShootingTargetDelay = 0;
    }
        
    /// <summary>
    /// A weapon that shoots while walking attacks the nearest enemy it can attack directly.
    /// </summary>
    private void AttackClosestTarget()
    {
        Avatar avatar = blackboard.avatar;
        Weapon weapon = avatar.ActiveWeapon;
        fint time = blackboard.Time;
        if (weapon.ActiveParameters.AllowShootAndWalk == false || time < findShootingTargetDelay)
            return;
        // The delay is set before the enemy search, so a search that finds no enemy also waits
        // 0.25 seconds before the next one.
        findShootingTargetDelay = time + DELAY_BETWEEN_FIND_SHOOTING_TARGETS;

        Avatar enemy = avatar.avatarsManager.GetNearestEnemy(avatar, avatar.Position, AvatarTargetQueryFlags.AttackDirectly, null);
        if (enemy == null)
            return;
        shootingTarget = new TargetInfo(enemy);
        weapon.GetAttack(enemy, out nextAttackInfo, out nextAttackDamage);
        weapon.Attack(nextAttackInfo, nextAttackDamage);
        blackboard.lastAttackTime = time;
        // This replaces the Walking flags that OnUpdate set just before, for this tick only.
        blackboard.animationInfo.flags = AvatarAnimationFlags.AttackingWalking;
        blackboard.animationInfo.walkingShootingToPosition = enemy.Position;
    }

    protected override void OnExitBehavior()
    {
        blackboard.avatar.pathWalker.Stop();
    }

    protected override bool OnValidate()
    {
        return blackboard.avatar.CanWalk && IsTargetValid();
    }

    /// <summary>
    /// Ok once the avatar stands on the target position or a subclass ended the walk in
    /// OnWalking; Fail when the target is no longer valid or no walk to it can start.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        if (IsTargetValid() == false)
            return BehaviorState.Fail;

        Avatar avatar = blackboard.avatar;
        FVector2 targetPosition = GetTargetPosition();
        // Positions must be exactly equal: the target counts as reached only when the avatar
        // stands exactly on it.
        if (avatar.Position == targetPosition)
        {
            OnTargetReached();
            return BehaviorState.Ok;
        }

        // WalkTo is called every tick with the current target position, so a moving target is
        // followed.
        avatar.pathWalker.WalkTo(targetPosition, GetTargetEntity(), ignoreStamina);
        // If Walking is false right after WalkTo, the walker did not start or continue the walk,
        // and the node fails.
        if (avatar.pathWalker.Walking == false)
        {
            OnTargetNotReached();
            return BehaviorState.Fail;
        }

        // OnWalking may stop the walker. The check that follows turns such a stop into reaching
        // the target.
        OnWalking();
        if (avatar.pathWalker.Walking == false)
        {
            OnTargetReached();
            return BehaviorState.Ok;
        }

        blackboard.animationInfo.flags = AvatarAnimationFlags.Walking;
        AttackClosestTarget();
        return BehaviorState.Running;
    }

    /// <summary>
    /// A position in a random direction, minDistance to maxDistance meters away.
    /// </summary>
    protected FVector2 GetRandomPosition(int minDistance, int maxDistance)
    {
        DeterministicRandom random = blackboard.random;
        FVector2 direction = new FVector2(random.Range(-100, 100), random.Range(-100, 100)).normalized;
        return blackboard.avatar.Position + direction * random.Range(minDistance, maxDistance);
    }
}
