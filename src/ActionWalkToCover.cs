/*
 * Walks the avatar to the cover point reserved in blackboard.cover. On arrival the point is marked
 * occupied. If it cannot be reached, it is set back to Idle and cleared from the blackboard.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionWalkToCover : ActionWalk
{
    public ActionWalkToCover()
        :base()
    {
    }
    
    protected override void OnTargetReached()
    {
        blackboard.cover.busyState = CoverPointBusyState.AvatarOnCover;
    }

    protected override void OnTargetNotReached()
    {
        blackboard.cover.busyState = CoverPointBusyState.Idle;
        blackboard.cover = null;
    }
    
    /// <summary>
    /// A cover not reached is given back.
    /// </summary>
    protected override void OnExitBehavior()
    {
        // Only a point still marked as being run to is released; a point already reached stays
        // occupied after exit.
        if (blackboard.cover != null && blackboard.cover.busyState == CoverPointBusyState.AvatarRunningToCover)
            OnTargetNotReached();
        base.OnExitBehavior();
    }

    protected override bool IsTargetValid()
    {
        return blackboard.cover != null;
    }

    protected override FVector2 GetTargetPosition()
    {
        return blackboard.cover.position;
    }

    protected override SimulationEntity GetTargetEntity()
    {
        return null;
    }
}
