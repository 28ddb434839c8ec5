/*
 * Looks at the avatars that attacked this avatar since its last tick and picks the nearest one
 * that is an enemy and still a valid target. The pick goes into blackboard.potentialTarget. When
 * none qualifies, the potential target is set to null and the node fails.
 */
using UnityEngine;
using System.Collections.Generic;
using DeterministicSimulation;

public class ActionSelectBestAttackerAsPotentialTarget : ActionTreeNode
{
    List<AvatarEvent> attackedEvents;
    /// <summary>
    /// ConditionPotentialTargetBetterThanTarget uses this as the margin, in meters, by which a new
    /// target must be nearer.
    /// </summary>
    public static fint MIN_SWITCH_DISTANCE = 2;

    protected override bool OnValidate()
    {
        return blackboard.HasEvent(AvatarEventType.Attacked);
    }

    protected override BehaviorState OnUpdate()
    {
        Avatar avatar = blackboard.avatar;
        AvatarEventsQueue events = avatar.events;
        Avatar best = null;
        fint bestSqrDistance = 0;
        for (int i = 0; i < events.Count; i++)
        {
            Avatar attacker = events[i].attacker as Avatar;
            // Skips other event types, attackers that are not avatars, teammates, and attackers
            // that are no longer valid targets.
            if (events[i].type != AvatarEventType.Attacked || attacker == null || attacker.Team == avatar.Team || attacker.IsValidTarget == false)
                continue;
            fint sqrDistance = (attacker.Position - avatar.Position).sqrMagnitude;
            // Squared distances order the same way as distances. On a tie, the earlier event wins.
            if (best == null || sqrDistance < bestSqrDistance)
            {
                best = attacker;
                bestSqrDistance = sqrDistance;
            }
        }

        blackboard.potentialTarget = best;
        return (best != null) ? BehaviorState.Ok : BehaviorState.Fail;
    }
}
