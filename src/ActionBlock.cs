using UnityEngine;
using DeterministicSimulation;

public class ActionBlock : ActionTreeNode
{
    public ActionBlock()
    {
    }

    protected override void OnEnterBehavior()
    {
    }

    protected override void OnExitBehavior()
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
