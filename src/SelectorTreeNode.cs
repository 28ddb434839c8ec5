using UnityEngine;

/// <summary>
/// The order of children is driven by the abstract hooks. Enter and exit are sealed so subclasses
/// cannot change them.
/// </summary>
public abstract class SelectorTreeNode : BehaviorTreeNodeWithChildren
{
    /// <summary>
    /// When this is set, a run resumes from the child that was last running instead of starting
    /// from the first child.
    /// </summary>
    public bool resumeFromLastRunningNode;
    private int lastRunningChildrenIndex;

    protected abstract bool ShouldContinueOnChildState(BehaviorState childState);

    protected abstract BehaviorState GetStateToReturn(int lastChildIndex, BehaviorState lastIndexState);

    protected abstract BehaviorState GetStateToReturnIterationFinished();

    protected SelectorTreeNode()
    { }

    protected sealed override void OnEnterBehavior()
    {        
    }
    protected sealed override void OnExitBehavior()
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
