using UnityEngine;

public class SelectorAllTreeNode : SelectorTreeNode
{
    public SelectorAllTreeNode()
    {
    }
}
