using UnityEngine;
using DeterministicSimulation;

public class ConditionIsResurrection : ConditionTreeNode
{        
    public ConditionIsResurrection()
    {        
    }
}
