using UnityEngine;
using DeterministicSimulation;

/// <summary>
/// A sequence: updates the children in order while they return Ok, returns the first Running or
/// Fail, and returns Ok when all succeed.
/// </summary>
public class SelectorUntilFailTreeNode : SelectorTreeNode
{
    public SelectorUntilFailTreeNode()
    { }

    protected override bool ShouldContinueOnChildState(BehaviorState childState)
    {
        return childState == BehaviorState.Ok;
    }

    protected override BehaviorState GetStateToReturn(int lastChildIndex, BehaviorState lastIndexState)
    {
        return lastIndexState;
    }

    protected override BehaviorState GetStateToReturnIterationFinished()
    {
        return BehaviorState.Ok;
    }
}
