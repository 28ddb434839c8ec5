using UnityEngine;
using DeterministicSimulation;

public class SelectorUntilFailTreeNode : SelectorTreeNode
{
    public SelectorUntilFailTreeNode()
    { }

    protected override bool ShouldContinueOnChildState(BehaviorState childState)
    {
        return false;
    }

    protected override BehaviorState GetStateToReturn(int lastChildIndex, BehaviorState lastIndexState)
    {
        return BehaviorState.Fail;
    }

    protected override BehaviorState GetStateToReturnIterationFinished()
    {
        return BehaviorState.Fail;
    }
}
