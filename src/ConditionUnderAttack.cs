using UnityEngine;
using DeterministicSimulation;

public class ConditionUnderAttack : ConditionTreeNode
{    
    public ConditionUnderAttack()
    {
    }
}
