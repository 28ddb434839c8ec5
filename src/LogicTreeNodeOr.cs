using UnityEngine;

public sealed class LogicTreeNodeOr : LogicTreeNode
{
    public LogicTreeNodeOr()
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
