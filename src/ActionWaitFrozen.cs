/*
 * Keeps a frozen avatar in the frozen pose and then through a short recovery. Every frozen tick
 * pushes the end of the recovery forward, so the recovery counts from the last frozen tick.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionWaitFrozen : ActionTreeNode
{
    static fint RECOVER_TIME = 0.5f;

    private fint recoverEndTime;

    protected override bool OnValidate()
    {
        return blackboard.avatar.IsFrozen;
    }

    /// <summary>
    /// Running while the avatar is held, then for RECOVER_TIME more.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        if (blackboard.avatar.IsFrozen)
        {
            blackboard.animationInfo.flags = AvatarAnimationFlags.Frozen;
            // If the last frozen tick is at time 3.0, the node returns Ok from time 3.5 on.
            recoverEndTime = blackboard.Time + RECOVER_TIME;
            return BehaviorState.Running;
        }
        return (blackboard.Time < recoverEndTime) ? BehaviorState.Running : BehaviorState.Ok;
    }
}
