using UnityEngine;
using DeterministicSimulation;

public class SelectorUntilOkTreeNode : SelectorTreeNode
{
    public SelectorUntilOkTreeNode()
    { }
}
