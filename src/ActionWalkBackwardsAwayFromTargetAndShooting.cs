using UnityEngine;
using DeterministicSimulation;

public class ActionWalkBackwardsAwayFromTargetAndShooting : ActionWalk
{    
    FVector2 lastTargetPosition;

    public ActionWalkBackwardsAwayFromTargetAndShooting()
        :base()
    {}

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
