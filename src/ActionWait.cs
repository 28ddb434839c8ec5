using UnityEngine;
using DeterministicSimulation;

public class ActionWait : ActionTreeNode
{
    public ActionWait()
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
