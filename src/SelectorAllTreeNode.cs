/*
 * A selector that updates every child in order whatever it returns, stopping only at a Running
 * child. It returns Ok once all have run.
 */
using UnityEngine;

public class SelectorAllTreeNode : SelectorTreeNode
{
    public SelectorAllTreeNode()
    {
    }

    protected override bool ShouldContinueOnChildState(BehaviorState childState)
    {
        return childState != BehaviorState.Running;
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
