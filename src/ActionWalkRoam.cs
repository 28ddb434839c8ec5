/*
 * Wanders the avatar between random points 2 to 7 meters away. A new point is drawn on enter, on
 * arrival, and when a point cannot be reached. The target is always valid, so roaming goes on
 * until the avatar cannot walk or a parent aborts the node.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionWalkRoam : ActionWalk
{
    private const int ROAMING_DISTANCE_MIN = 2;
    private const int ROAMING_DISTANCE_MAX = 7;

    private FVector2 roamToPosition;

    public ActionWalkRoam()
        :base()
    {
    }

    protected override void OnEnterBehavior()
    {
        base.OnEnterBehavior();
        roamToPosition = GetRandomPosition(ROAMING_DISTANCE_MIN, ROAMING_DISTANCE_MAX);
    }
        
    protected override void OnTargetReached()
    {
        roamToPosition = GetRandomPosition(ROAMING_DISTANCE_MIN, ROAMING_DISTANCE_MAX);
    }

    protected override void OnTargetNotReached()
    {
        roamToPosition = GetRandomPosition(ROAMING_DISTANCE_MIN, ROAMING_DISTANCE_MAX);
    }

    protected override void OnExitBehavior()
    {
        base.OnExitBehavior();
    }

    protected override bool IsTargetValid()
    {
        return true;
    }

    protected override FVector2 GetTargetPosition()
    {
        return roamToPosition;
    }

    protected override SimulationEntity GetTargetEntity()
    {
        return null;
    }
}
