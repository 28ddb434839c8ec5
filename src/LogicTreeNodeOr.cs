using UnityEngine;

public sealed class LogicTreeNodeOr : LogicTreeNode
{
    public LogicTreeNodeOr()
    {        
    }    
}
