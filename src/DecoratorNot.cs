/*
 * Inverts its child's result. It always validates, so a child that fails validation becomes Ok.
 */
using UnityEngine;
using DeterministicSimulation;

public class DecoratorNot : DecoratorTreeNode
{
    public DecoratorNot()
    {

    }

    protected override bool OnValidate()
    {
        return true;
    }

    /// <summary>
    /// Ok and Fail swap; Running stays.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        BehaviorState state = child.Update();
        if (state == BehaviorState.Running)
            return state;
        return (state == BehaviorState.Ok) ? BehaviorState.Fail : BehaviorState.Ok;
    }
}
