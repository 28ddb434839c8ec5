using UnityEngine;
using DeterministicSimulation;

/// <summary>
/// A fallback: tries the children in order while they fail, returns the first Ok or Running, and
/// returns Fail when every child fails.
/// </summary>
public class SelectorUntilOkTreeNode : SelectorTreeNode
{
    public SelectorUntilOkTreeNode()
    { }

    protected override bool ShouldContinueOnChildState(BehaviorState childState)
    {
        return childState == BehaviorState.Fail;
    }

    protected override BehaviorState GetStateToReturn(int lastChildIndex, BehaviorState lastIndexState)
    {
        return lastIndexState;
    }

    protected override BehaviorState GetStateToReturnIterationFinished()
    {
        return BehaviorState.Fail;
    }
}
