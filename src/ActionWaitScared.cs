/*
 * Keeps a scared avatar idle in place: Running while it stays scared, and Ok once it no longer is.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionWaitScared : ActionTreeNode
{
    public ActionWaitScared()
    {
    }

    protected override bool OnValidate()
    {
        return blackboard.avatar.IsScared;
    }

    protected override BehaviorState OnUpdate()
    {
        blackboard.animationInfo.flags = AvatarAnimationFlags.Idle;
        return blackboard.avatar.IsScared ? BehaviorState.Running : BehaviorState.Ok;
    }
}
