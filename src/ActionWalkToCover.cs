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
