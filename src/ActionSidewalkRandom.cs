/*
 * On enter, hands the path walker a sideways walk around the target, and on exit stops it. Each
 * tick it shows the walking pose and stays Running while the walker reports sidewalking, then
 * returns Ok.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionSidewalkRandom : ActionTreeNode
{
    public ActionSidewalkRandom()
    {        
    }

    /// <summary>
    /// Circles the target at half the walk speed for a random one to two seconds.
    /// </summary>
    protected override void OnEnterBehavior()
    {
        Avatar avatar = blackboard.avatar;
        // Moves at half the walk speed, for a duration drawn from the blackboard's random between
        // 1 and 2.
        avatar.pathWalker.SideWalkAround(blackboard.target, avatar.Attributes.WalkSpeed / 2, blackboard.random.NextFint(1, 2));
    }

    protected override void OnExitBehavior()
    {
        blackboard.avatar.pathWalker.Stop();
    }

    protected override bool OnValidate()
    {
        return blackboard.target != null && blackboard.avatar.CanWalk;
    }

    protected override BehaviorState OnUpdate()
    {
        blackboard.animationInfo.flags = AvatarAnimationFlags.Walking;
        return blackboard.avatar.pathWalker.Sidewalking ? BehaviorState.Running : BehaviorState.Ok;
    }
}
