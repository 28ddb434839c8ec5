using UnityEngine;

public class ActionSelectNewTarget : ActionTreeNode
{
    bool onlyInRange;

    public ActionSelectNewTarget(bool onlyInRange)
    {
        this.onlyInRange = onlyInRange;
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
