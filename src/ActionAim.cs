/*
 * Aims a ranged weapon at the target: each tick the avatar faces the target in the aiming pose,
 * Running until the weapon can attack, then Ok.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionAim : ActionTreeNode
{
    public ActionAim()
    {

    }

    protected override bool OnValidate()
    {
        WorldObject target = blackboard.target;
        // Melee weapons never aim, so this node fails validation for them.
        return target != null && target.IsAlive && blackboard.avatar.ActiveWeapon.isMeleeWeapon == false;
    }

    protected override BehaviorState OnUpdate()
    {
        Avatar avatar = blackboard.avatar;
        avatar.LookAt(blackboard.target.Position);
        blackboard.animationInfo.flags = AvatarAnimationFlags.Aiming;
        return avatar.ActiveWeapon.CanAttack ? BehaviorState.Ok : BehaviorState.Running;
    }
}
