/*
 * Base for selectors that walk their children in order. Three hooks let subclasses decide which
 * child state stops the walk, what to return then, and what to return when the walk completes.
 * With resumeFromLastRunningNode, the walk starts at the child left running by the previous update
 * rather than at the first.
 */
using UnityEngine;

public abstract class SelectorTreeNode : BehaviorTreeNodeWithChildren
{
    public bool resumeFromLastRunningNode;
    private int lastRunningChildrenIndex;

    protected abstract bool ShouldContinueOnChildState(BehaviorState childState);

    protected abstract BehaviorState GetStateToReturn(int lastChildIndex, BehaviorState lastIndexState);

    protected abstract BehaviorState GetStateToReturnIterationFinished();

    protected SelectorTreeNode()
    { }

    protected sealed override void OnEnterBehavior()
    {        
        if (!resumeFromLastRunningNode)
            lastRunningChildrenIndex = 0;
    }
    protected sealed override void OnExitBehavior()
    {        
        AbortChildren(-1);
    }

    protected override bool OnValidate()
    {
        return true;
    }

    /// <summary>
    /// Updates the children in order until the hooks stop on a child's state; a child left
    /// running earlier and not kept running now is exited.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        // The finish value is the default, and it is kept when no child stops the walk.
        BehaviorState state = GetStateToReturnIterationFinished();
        int runningIndex = -1;
        int count = (children == null) ? 0 : children.Count;

        for (int i = resumeFromLastRunningNode ? lastRunningChildrenIndex : 0; i < count; i++)
        {
            BehaviorState childState = children[i].Update();
            if (childState == BehaviorState.Running)
                runningIndex = i;
            if (!ShouldContinueOnChildState(childState))
            {
                state = GetStateToReturn(i, childState);
                break;
            }
        }

        // With no running child this falls back to 0, so a resumed walk starts from the first
        // child.
        lastRunningChildrenIndex = System.Math.Max(runningIndex, 0);
        // With runningIndex -1 every running child is exited.
        AbortChildren(runningIndex);
        return state;
    }
}
