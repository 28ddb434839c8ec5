using UnityEngine;

public class ConditionIsInSharedCover : ConditionTreeNode
{
    public ConditionIsInSharedCover()
    {
    }

    protected override bool Evaluate()
    {
        return false;
    }
}
