/*
 * Makes the first valid enemy found in this tick's collision events the target, and keeps the old
 * target in lastTarget.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionSelectCollidingEnemyAsTarget : ActionTreeNode
{
    public ActionSelectCollidingEnemyAsTarget()
    {                
    }

    protected override bool OnValidate()
    {
        return blackboard.HasEvent(AvatarEventType.CollisionWithEnemy);
    }

    protected override BehaviorState OnUpdate()
    {
        AvatarEventsQueue events = blackboard.avatar.events;
        for (int i = 0; i < events.Count; i++)
        {
            Avatar enemy = events[i].collisionWithEnemy;
            if (events[i].type == AvatarEventType.CollisionWithEnemy && enemy.IsValidTarget)
            {
                blackboard.lastTarget = blackboard.target;
                blackboard.target = enemy;
                return BehaviorState.Ok;
            }
        }
        // Validation requires at least one collision event, so Fail here means none of the
        // colliding enemies was a valid target.
        return BehaviorState.Fail;
    }
}
