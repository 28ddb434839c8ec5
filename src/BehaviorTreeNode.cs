using UnityEngine;
using System.Collections.Generic;
using DeterministicSimulation;

public enum BehaviorState
{
    Fail,
    Running,
    Ok,
}

/// <summary>
/// Base node of the behavior tree. Subclasses implement validate, enter, update and exit.
/// </summary>
public abstract class BehaviorTreeNode
{    
    private bool running;

    public string debugName;
    public string debugFailReason;
    public BehaviorState lastState;

    public BehaviorTreeBlackboard blackboard;

    string typeName;

    /// <summary>
    /// After a reset the node reports Fail and is not running. Subclasses extend this through
    /// OnReset.
    /// </summary>
    public void ResetState()
    {
        running = false;
        lastState = BehaviorState.Fail;

        OnReset();
    }

    public virtual void ResetLastRunStateFlag()
    {
    }

    protected virtual void OnReset()
    {
    }

    protected abstract bool OnValidate();
    protected abstract void OnEnterBehavior();
    protected abstract BehaviorState OnUpdate();
    protected abstract void OnExitBehavior();
}

public abstract class BehaviorTreeNodeWithChild : BehaviorTreeNode
{
    public BehaviorTreeNode child;

    /// <summary>
    /// The flag reset is passed down the whole subtree. A null child is skipped.
    /// </summary>
    public override void ResetLastRunStateFlag()
    {
        if(child!=null)
            child.ResetLastRunStateFlag();
    }
}

public abstract class BehaviorTreeNodeWithChildren : BehaviorTreeNode
{
    public List<BehaviorTreeNode> children;

    public override void ResetLastRunStateFlag()
    {
        for(int i = 0; i < children.Count; i++)
        {
            children[i].ResetLastRunStateFlag();
        }
    }

    /// <summary>
    /// The children list is created on the first AddChild call.
    /// </summary>
    public void AddChild(BehaviorTreeNode child)
    {
        if (children == null)
            children = new List<BehaviorTreeNode>();

        children.Add(child);
    }
}
