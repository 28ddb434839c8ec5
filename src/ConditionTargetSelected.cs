using UnityEngine;

public class ConditionTargetSelected : ConditionTreeNode
{
    public ConditionTargetSelected()
    {
    }
}
