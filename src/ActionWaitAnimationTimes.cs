using UnityEngine;
using DeterministicSimulation;

public class ActionWaitAnimationTimes : ActionTreeNode
{
    public ActionWaitAnimationTimes()
    {
    }

    protected override bool OnValidate()
    {
        return false;
    }

    protected override BehaviorState OnUpdate()
    {
        return BehaviorState.Fail;
    }
}
