/*
 * Always valid and always Running in the idle pose, so it holds the avatar until a parent node
 * aborts it.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionWait : ActionTreeNode
{
    public ActionWait()
    {
    }

    protected override bool OnValidate()
    {
        return true;
    }

    protected override BehaviorState OnUpdate()
    {
        blackboard.animationInfo.flags = AvatarAnimationFlags.Idle;
        return BehaviorState.Running;
    }
}
