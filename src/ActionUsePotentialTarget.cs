/*
 * Promotes blackboard.potentialTarget to be the target, keeps the old target in lastTarget, and
 * clears the potential target so it is used only once.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionUsePotentialTarget : ActionTreeNode
{
    public ActionUsePotentialTarget()
    {
    }

    protected override bool OnValidate()
    {
        return blackboard.potentialTarget != null;
    }

    protected override BehaviorState OnUpdate()
    {
        blackboard.lastTarget = blackboard.target;
        blackboard.target = blackboard.potentialTarget;
        blackboard.potentialTarget = null;
        return BehaviorState.Ok;
    }
}
