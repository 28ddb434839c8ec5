using UnityEngine;

public class ConditionTargetSelected : ConditionTreeNode
{
    public ConditionTargetSelected()
    {
    }

    protected override bool Evaluate()
    {
        return false;
    }
}
