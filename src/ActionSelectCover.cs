using UnityEngine;

public class ActionSelectCover : ActionTreeNode
{
    int maxCoverDistance;

    public ActionSelectCover(int maxCoverDistance)
    {
        this.maxCoverDistance = maxCoverDistance;
    }
}
