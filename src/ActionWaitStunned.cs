/*
 * Keeps a stunned avatar in the stunned pose, then for half a second more. Every stunned tick
 * renews recoverEndTime, so the half second counts from the last stunned tick.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionWaitStunned : ActionTreeNode
{
    static fint RECOVER_TIME = 0.5f;

    private fint recoverEndTime;

    protected override bool OnValidate()
    {
        return blackboard.avatar.IsStunned;
    }

    /// <summary>
    /// Running while the avatar is held, then for RECOVER_TIME more.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        if (blackboard.avatar.IsStunned)
        {
            blackboard.animationInfo.flags = AvatarAnimationFlags.Stunned;
            recoverEndTime = blackboard.Time + RECOVER_TIME;
            return BehaviorState.Running;
        }
        return (blackboard.Time < recoverEndTime) ? BehaviorState.Running : BehaviorState.Ok;
    }
}
