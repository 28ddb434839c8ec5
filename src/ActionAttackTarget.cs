/*
 * Attacks the blackboard target with the active weapon on each tick the weapon is ready, and
 * counts the attacks against a cap set at construction. The count is reset on enter, so the cap
 * applies to each run. Exit clears the weapon's attacking flag. Each attack stamps
 * blackboard.lastAttackTime and sets either the attack pose or the critical-attack pose.
 */
using UnityEngine;
using System.Collections.Generic;
using DeterministicSimulation;

public class ActionAttackTarget : ActionTreeNode
{
    private fint firstAttackDelay;
    private fint postAttackTime;
    private fint nextAttackTime;

    private AttackInfo nextAttackInfo;
    private DamageInfo nextAttackDamage;
    private AvatarAnimationFlags nextAttackAnimationFlags;
    private fint nextAttackPostDelay;

    private bool waitingAttackDelay;

    private int maxAttacks;
    private int attacks;
    private int attackRepetitions = 0;

    private bool waitingForComboStart;

    int currentComboStep;

    /// <summary>
    /// The default of int.MaxValue leaves the attack count effectively uncapped.
    /// </summary>
    public ActionAttackTarget(int maxAttacks = int.MaxValue)
    {
        this.maxAttacks = maxAttacks;
    }

    private static List<Avatar> tmpMultishotTargets = null;    

    protected override void OnEnterBehavior()
    {
        attacks = 0;
    }

    protected override void OnExitBehavior()
    {
        blackboard.avatar.ActiveWeapon.SetAttacking(false);
    }

    protected override bool OnValidate()
    {
        return blackboard.CanAttackTarget;
    }

    /// <summary>
    /// Attacks each time the weapon is ready; Ok once the target is dead or maxAttacks attacks
    /// were made, Fail when the target can no longer be attacked from here.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        Avatar avatar = blackboard.avatar;
        WorldObject target = blackboard.target;
        // This is checked before CanAttackTarget so that a dead target or a reached cap ends the
        // node as Ok rather than Fail.
        if (target == null || target.IsAlive == false || attacks >= maxAttacks)
            return BehaviorState.Ok;
        if (blackboard.CanAttackTarget == false)
            return BehaviorState.Fail;

        avatar.LookAt(target.Position);
        Weapon weapon = avatar.ActiveWeapon;
        if (weapon.CanAttack)
        {
            AttackInfo attackInfo;
            DamageInfo damage;
            // GetAttack fills in the attack and the damage, including whether it is critical, and
            // Attack then performs it.
            weapon.GetAttack(target, out attackInfo, out damage);
            weapon.Attack(attackInfo, damage);
            attacks++;
            blackboard.lastAttackTime = blackboard.Time;
            blackboard.animationInfo.flags = damage.critical ? AvatarAnimationFlags.AttackingCritical : AvatarAnimationFlags.Attacking;
        }
        // This is checked again after attacking, so the killing blow or the last allowed attack
        // ends the node on the same tick.
        return (target.IsAlive && attacks < maxAttacks) ? BehaviorState.Running : BehaviorState.Ok;
    }
}
