/*
 * True while the avatar is scared.
 */
using UnityEngine;
using DeterministicSimulation;

public class ConditionIsScared : ConditionTreeNode
{
    public ConditionIsScared()
    {
    }

    protected override bool Evaluate()
    {
        return blackboard.avatar.IsScared;
    }
}
