using UnityEngine;
using DeterministicSimulation;

public class ConditionPotentialTargetBetterThanTarget : ConditionTreeNode
{
    public ConditionPotentialTargetBetterThanTarget() 
    {        
    }
}
