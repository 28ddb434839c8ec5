/*
 * Keeps a knocked-down avatar in the knockdown pose, then stays Running for one more second. Every
 * knocked-down tick renews recoverEndTime, so that second counts from the last one.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionWaitKnockdown : ActionTreeNode
{    
    private static fint RECOVER_TIME = 1.0f;

    private fint recoverEndTime;

    protected override bool OnValidate()
    {
        return blackboard.avatar.IsKnockedDown;
    }

    /// <summary>
    /// Running while the avatar is held, then for RECOVER_TIME more.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        if (blackboard.avatar.IsKnockedDown)
        {
            blackboard.animationInfo.flags = AvatarAnimationFlags.KnockDown;
            recoverEndTime = blackboard.Time + RECOVER_TIME;
            return BehaviorState.Running;
        }
        return (blackboard.Time < recoverEndTime) ? BehaviorState.Running : BehaviorState.Ok;
    }
}
