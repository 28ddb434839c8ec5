using UnityEngine;
using DeterministicSimulation;

public class ConditionCanCover : ConditionTreeNode
{
    public ConditionCanCover()
    {
    }
}
