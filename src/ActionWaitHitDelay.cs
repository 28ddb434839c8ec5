/*
 * Shows the animation flags given at construction until simulation time reaches the avatar's
 * HitDelayTime, then returns Ok. It only starts while that time is still ahead.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionWaitHitDelay : ActionTreeNode
{
    private AvatarAnimationFlags animationFlagsToSet;

    public ActionWaitHitDelay(AvatarAnimationFlags animationFlagsToSet)
    {
        this.animationFlagsToSet = animationFlagsToSet;
    }

    protected override bool OnValidate()
    {
        return blackboard.Time < blackboard.avatar.HitDelayTime;
    }

    protected override BehaviorState OnUpdate()
    {
        if (blackboard.Time >= blackboard.avatar.HitDelayTime)
            return BehaviorState.Ok;

        blackboard.animationInfo.flags = animationFlagsToSet;
        return BehaviorState.Running;
    }
}
