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
    /// <summary>
    /// Set when the node updates; ResetLastRunStateFlag clears it before each run of the tree.
    /// </summary>
    public bool lastRun;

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
        lastRun = false;
    }

    /// <summary>
    /// A node that is not running is validated and entered first; it exits once its update
    /// returns Ok or Fail. A node that does not validate returns Fail.
    /// </summary>
    public BehaviorState Update()
    {
        lastRun = true;
        if (!running)
        {
            if (!OnValidate())
            {
                lastState = BehaviorState.Fail;
                return lastState;
            }
            OnEnterBehavior();
            running = true;
        }

        lastState = OnUpdate();
        if (lastState != BehaviorState.Running)
        {
            running = false;
            OnExitBehavior();
        }
        return lastState;
    }

    public bool Validate()
    {
        return OnValidate();
    }

    /// <summary>
    /// Exits the node if it is running.
    /// </summary>
    public void Abort()
    {
        if (running)
        {
            running = false;
            OnExitBehavior();
        }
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
        base.ResetLastRunStateFlag();
        if(child!=null)
            child.ResetLastRunStateFlag();
    }
}

public abstract class BehaviorTreeNodeWithChildren : BehaviorTreeNode
{
    public List<BehaviorTreeNode> children;

    public override void ResetLastRunStateFlag()
    {
        base.ResetLastRunStateFlag();
        if (children == null)
            return;
        for(int i = 0; i < children.Count; i++)
        {
            children[i].ResetLastRunStateFlag();
        }
    }

    /// <summary>
    /// Exits every running child but the one at keepIndex.
    /// </summary>
    protected void AbortChildren(int keepIndex)
    {
        if (children == null)
            return;
        for (int i = 0; i < children.Count; i++)
        {
            if (i != keepIndex)
                children[i].Abort();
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
