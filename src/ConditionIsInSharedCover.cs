/*
 * True when the reserved cover point's state is SharedCover.
 */
using UnityEngine;

public class ConditionIsInSharedCover : ConditionTreeNode
{
    public ConditionIsInSharedCover()
    {
    }

    protected override bool Evaluate()
    {
        return blackboard.cover != null && blackboard.cover.busyState == CoverPointBusyState.SharedCover;
    }
}
