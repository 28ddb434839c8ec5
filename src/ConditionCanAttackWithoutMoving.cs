/*
 * Passes the blackboard's CanAttackTarget through unchanged as a condition.
 */
using UnityEngine;
using DeterministicSimulation;

public class ConditionCanAttackWithoutMoving : ConditionTreeNode
{
    public ConditionCanAttackWithoutMoving()
    {
    }

    protected override bool Evaluate()
    {
        return blackboard.CanAttackTarget;
    }
}
