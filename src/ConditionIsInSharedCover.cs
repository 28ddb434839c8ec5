using UnityEngine;

public class ConditionIsInSharedCover : ConditionTreeNode
{
    public ConditionIsInSharedCover()
    {
    }
}
