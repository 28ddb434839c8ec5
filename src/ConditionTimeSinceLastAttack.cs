/*
 * True when the seconds since blackboard.lastAttackTime are between minValue and maxValue, both
 * included.
 */
using UnityEngine;
using DeterministicSimulation;

public class ConditionTimeSinceLastAttack : ConditionTreeNode
{    
    /// <summary>
    /// The constructor always replaces this initial value of 3.
    /// </summary>
    fint minValue = FInt.fromIntSlow(3);
    fint maxValue;
    
    public ConditionTimeSinceLastAttack(fint minValue, fint maxValue)
    {
        this.minValue = minValue;
        this.maxValue = maxValue;       
    }

    protected override bool Evaluate()
    {
        fint timeSinceLastAttack = blackboard.Time - blackboard.lastAttackTime;
        return timeSinceLastAttack >= minValue && timeSinceLastAttack <= maxValue;
    }
}
