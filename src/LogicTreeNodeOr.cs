/*
 * OR over its children: it is valid if any child validates, and each update tries the children
 * from the first.
 */
using UnityEngine;

public sealed class LogicTreeNodeOr : LogicTreeNode
{
    public LogicTreeNodeOr()
    {        
    }

    protected override bool OnValidate()
    {
        for (int i = 0; i < children.Count; i++)
        {
            if (children[i].Validate())
                return true;
        }
        return false;
    }

    /// <summary>
    /// Fail when every child fails; else the first other state.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        for (int i = 0; i < children.Count; i++)
        {
            // A child that fails validation counts as Fail here, and the next child is tried.
            BehaviorState state = children[i].Update();
            if (state != BehaviorState.Fail)
                return state;
        }
        return BehaviorState.Fail;
    }
}
