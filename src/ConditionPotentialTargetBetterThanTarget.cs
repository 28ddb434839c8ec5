using UnityEngine;
using DeterministicSimulation;

public class ConditionPotentialTargetBetterThanTarget : ConditionTreeNode
{
    public ConditionPotentialTargetBetterThanTarget() 
    {        
    }

    protected override bool Evaluate()
    {
        return false;
    }
}
