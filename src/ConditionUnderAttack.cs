/*
 * True when an Attacked event is in the avatar's event queue.
 */
using UnityEngine;
using DeterministicSimulation;

public class ConditionUnderAttack : ConditionTreeNode
{    
    public ConditionUnderAttack()
    {
    }

    protected override bool Evaluate()
    {
        return blackboard.HasEvent(AvatarEventType.Attacked);
    }
}
