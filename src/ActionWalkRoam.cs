using UnityEngine;
using DeterministicSimulation;

public class ActionWalkRoam : ActionWalk
{
    /// <summary>
    /// Roaming distance bounds: 2 minimum, 7 maximum.
    /// </summary>
    private const int ROAMING_DISTANCE_MIN = 2;
    private const int ROAMING_DISTANCE_MAX = 7;

    private FVector2 roamToPosition;

    public ActionWalkRoam()
        :base()
    {
    }

    protected override void OnEnterBehavior()
    {
    }
        
    protected override void OnTargetReached()
    {
    }

    protected override void OnTargetNotReached()
    {
        
    }

    protected override void OnExitBehavior()
    {        
    }

    protected override bool IsTargetValid()
    {
        return false;
    }

    protected override FVector2 GetTargetPosition()
    {
        return FVector2.zero;
    }

    protected override SimulationEntity GetTargetEntity()
    {
        return null;
    }
}
