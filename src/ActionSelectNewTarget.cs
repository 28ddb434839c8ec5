using UnityEngine;

public class ActionSelectNewTarget : ActionTreeNode
{
    bool onlyInRange;

    public ActionSelectNewTarget(bool onlyInRange)
    {
        this.onlyInRange = onlyInRange;
    }
}
