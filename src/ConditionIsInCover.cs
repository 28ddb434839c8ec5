using UnityEngine;
using DeterministicSimulation;

public class ConditionIsInCover : ConditionTreeNode
{
    public ConditionIsInCover()
    {
    }    
}
