using UnityEngine;
using DeterministicSimulation;

public class ActionAim : ActionTreeNode
{
    public ActionAim()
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
