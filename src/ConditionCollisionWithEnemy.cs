/*
 * True when a CollisionWithEnemy event is in the avatar's event queue.
 */
using UnityEngine;
using DeterministicSimulation;

public class ConditionCollisionWithEnemy : ConditionTreeNode
{
    public ConditionCollisionWithEnemy()
    {
    }

    protected override bool Evaluate()
    {
        return blackboard.HasEvent(AvatarEventType.CollisionWithEnemy);
    }
}
