using UnityEngine;
using DeterministicSimulation;

public class ActionUsePotentialTarget : ActionTreeNode
{
    public ActionUsePotentialTarget()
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
