using UnityEngine;
using DeterministicSimulation;

public class ActionWaitScared : ActionTreeNode
{
    public ActionWaitScared()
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
