using UnityEngine;
using DeterministicSimulation;

public class ConditionCanCover : ConditionTreeNode
{
    public ConditionCanCover()
    {
    }

    protected override bool Evaluate()
    {
        return false;
    }
}
