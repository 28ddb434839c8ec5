/*
 * Holds a block against the target. Blocking starts on enter and stops on exit, whatever state
 * ends the node, and while it runs the avatar faces the target in the blocking pose.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionBlock : ActionTreeNode
{
    public ActionBlock()
    {
    }

    protected override void OnEnterBehavior()
    {
        blackboard.avatar.StartBlocking();
    }

    protected override void OnExitBehavior()
    {
        blackboard.avatar.StopBlocking();
    }

    protected override bool OnValidate()
    {
        WorldObject target = blackboard.target;
        return target != null && blackboard.avatar.CanAttack;
    }

    protected override BehaviorState OnUpdate()
    {
        Avatar avatar = blackboard.avatar;
        // Validation is repeated each tick, so losing the target or the ability to attack drops
        // the guard through Fail.
        if (blackboard.target == null || avatar.CanAttack == false)
            return BehaviorState.Fail;

        // The guard stays up until the weapon is ready to strike back.
        avatar.LookAt(blackboard.target.Position);
        blackboard.animationInfo.flags = AvatarAnimationFlags.Blocking;
        return avatar.ActiveWeapon.CanAttack ? BehaviorState.Ok : BehaviorState.Running;
    }
}
