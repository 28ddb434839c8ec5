using UnityEngine;
using DeterministicSimulation;

public class ConditionCanAttackWithoutMoving : ConditionTreeNode
{
    public ConditionCanAttackWithoutMoving()
    {
    }
}
