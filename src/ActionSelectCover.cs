using UnityEngine;

public class ActionSelectCover : ActionTreeNode
{
    int maxCoverDistance;

    public ActionSelectCover(int maxCoverDistance)
    {
        this.maxCoverDistance = maxCoverDistance;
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
