/*
 * Reserves a cover point through its busyState. Idle points are free. The nearest one within range
 * is set to AvatarRunningToCover, so later searches skip it. ActionWalkToCover then marks it as
 * occupied on arrival or sets it back to Idle.
 */
using UnityEngine;
using System.Collections.Generic;
using DeterministicSimulation;

public class ActionSelectCover : ActionTreeNode
{
    int maxCoverDistance;

    public ActionSelectCover(int maxCoverDistance)
    {
        this.maxCoverDistance = maxCoverDistance;
    }

    protected override bool OnValidate()
    {
        return blackboard.avatar.coverPointsManager != null;
    }

    /// <summary>
    /// Takes the nearest free cover point within maxCoverDistance, giving back the one held.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        Avatar avatar = blackboard.avatar;
        List<CoverPoint> coverPoints = avatar.coverPointsManager.coverPoints;
        CoverPoint best = null;
        // Starting from the squared radius caps the search. With maxCoverDistance 5, a point
        // exactly 5 meters away still qualifies (25 <= 25), and when distances are equal the later
        // point wins.
        fint bestSqrDistance = maxCoverDistance * maxCoverDistance;
        for (int i = 0; i < coverPoints.Count; i++)
        {
            fint sqrDistance = (coverPoints[i].position - avatar.Position).sqrMagnitude;
            if (coverPoints[i].busyState == CoverPointBusyState.Idle && sqrDistance <= bestSqrDistance)
            {
                best = coverPoints[i];
                bestSqrDistance = sqrDistance;
            }
        }
        if (best == null)
            return BehaviorState.Fail;

        // The old point is released only after a new one is found, so a failed search keeps the
        // current reservation.
        if (blackboard.cover != null)
            blackboard.cover.busyState = CoverPointBusyState.Idle;
        best.busyState = CoverPointBusyState.AvatarRunningToCover;
        blackboard.cover = best;
        return BehaviorState.Ok;
    }
}
