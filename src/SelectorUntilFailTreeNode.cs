using UnityEngine;
using DeterministicSimulation;

public class SelectorUntilFailTreeNode : SelectorTreeNode
{
    public SelectorUntilFailTreeNode()
    { }
}
