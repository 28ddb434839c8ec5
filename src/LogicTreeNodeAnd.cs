/*
 * AND over its children: it is valid only if every child validates, and each update walks the
 * children from the first.
 */
using UnityEngine;

public sealed class LogicTreeNodeAnd : LogicTreeNode
{    
    public LogicTreeNodeAnd()
    {
    }

    protected override bool OnValidate()
    {
        for (int i = 0; i < children.Count; i++)
        {
            if (!children[i].Validate())
                return false;
        }
        return true;
    }

    /// <summary>
    /// Ok when every child is Ok; else the first other state.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        for (int i = 0; i < children.Count; i++)
        {
            // A Running child ends this update, and the next update starts again from child 0,
            // updating the earlier children again.
            BehaviorState state = children[i].Update();
            if (state != BehaviorState.Ok)
                return state;
        }
        return BehaviorState.Ok;
    }
}
