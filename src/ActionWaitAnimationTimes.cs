/*
 * Waits while an avatar that can attack holds a weapon not yet ready. It stays Running until the
 * weapon can attack again, or until the avatar can no longer attack, then returns Ok.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionWaitAnimationTimes : ActionTreeNode
{
    public ActionWaitAnimationTimes()
    {
    }

    protected override bool OnValidate()
    {
        Avatar avatar = blackboard.avatar;
        return avatar.CanAttack && avatar.ActiveWeapon.CanAttack == false;
    }

    protected override BehaviorState OnUpdate()
    {
        // The attack animation lasts until the weapon can attack again.
        Avatar avatar = blackboard.avatar;
        return (avatar.CanAttack && avatar.ActiveWeapon.CanAttack == false) ? BehaviorState.Running : BehaviorState.Ok;
    }
}
