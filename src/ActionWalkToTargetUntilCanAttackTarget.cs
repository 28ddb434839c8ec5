using UnityEngine;
using DeterministicSimulation;

public class ActionWalkToTargetUntilCanAttackTarget : ActionWalk
{    
    private WorldObject cacheTarget;
    private FVector2 cachePosition;
    private IntVector2 cacheTargetCellPosition;

    public ActionWalkToTargetUntilCanAttackTarget()
        :base()
    {
    }

    void UpdateCachePosition()
    {        
    }

    protected override void OnWalking()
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
