using UnityEngine;
using DeterministicSimulation;

public class ActionWalkScared : ActionWalk
{    
    private static fint SCARE_RADIUS = 5;

    /// <summary>
    /// Equals 1/4, so the flee position is recalculated at most once every 0.25 s.
    /// </summary>
    private static fint MIN_TIME_BETWEEN_TARGET_POSITION_RECALCULATION = FInt.one / 4;

    private WorldObject source;
    private IntVector2 sourceCell;
    private FVector2 targetPosition;
    private fint targetPositionMinTime;
    
    public ActionWalkScared()
        :base()
    {        
    }

    protected override void OnEnterBehavior()
    {        
    }
        
    private void UpdateTargetPosition(bool ignoreSourceCell)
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
