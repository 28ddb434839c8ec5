/*
 * True while the blackboard holds a living target.
 */
using UnityEngine;

public class ConditionTargetSelected : ConditionTreeNode
{
    public ConditionTargetSelected()
    {
    }

    protected override bool Evaluate()
    {
        return blackboard.target != null && blackboard.target.IsAlive;
    }
}
