using UnityEngine;

public sealed class LogicTreeNodeAnd : LogicTreeNode
{    
    public LogicTreeNodeAnd()
    {
    }
}
