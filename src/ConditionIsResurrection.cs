/*
 * Passes the avatar's IsResurrection flag through unchanged as a condition.
 */
using UnityEngine;
using DeterministicSimulation;

public class ConditionIsResurrection : ConditionTreeNode
{        
    public ConditionIsResurrection()
    {        
    }

    protected override bool Evaluate()
    {
        return blackboard.avatar.IsResurrection;
    }
}
