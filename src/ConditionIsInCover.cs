using UnityEngine;
using DeterministicSimulation;

public class ConditionIsInCover : ConditionTreeNode
{
    public ConditionIsInCover()
    {
    }

    protected override bool Evaluate()
    {
        return false;
    }
}
