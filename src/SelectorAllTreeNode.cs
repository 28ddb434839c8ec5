using UnityEngine;

public class SelectorAllTreeNode : SelectorTreeNode
{
    public SelectorAllTreeNode()
    {
    }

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
