using UnityEngine;
using DeterministicSimulation;

public class DecoratorNot : DecoratorTreeNode
{
    public DecoratorNot()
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
