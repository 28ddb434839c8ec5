using UnityEngine;
using DeterministicSimulation;

public class ActionWalkToEndPosition : ActionWalk
{
    private AvatarEndPosition endPosition;
    private bool walkingToEndPosition;

    public ActionWalkToEndPosition()
        :base()
    {
    }
    
    protected override void OnTargetReached()
    {
        // Clears the walking flag once the end position is reached.
        walkingToEndPosition = false;
    }

    protected override void OnTargetNotReached()
    {        
    }

    protected override void OnExitBehavior()
    {
    }

    protected override void OnEnterBehavior()
    {
    }

    protected override void OnWalking()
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
