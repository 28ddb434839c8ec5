using UnityEngine;

public sealed class LogicTreeNodeAnd : LogicTreeNode
{    
    public LogicTreeNodeAnd()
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
