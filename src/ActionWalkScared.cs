/*
 * Runs a scared avatar away from the scare source captured on enter, for as long as the avatar
 * stays scared. The flee point is recomputed on enter, on arrival and after a failed walk.
 * Otherwise it is recomputed when the source enters another cell, but never sooner than a quarter
 * second after the last recompute.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionWalkScared : ActionWalk
{    
    private static fint SCARE_RADIUS = 5;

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
        base.OnEnterBehavior();
        source = blackboard.avatar.ScareSource;
        // Zero lets the recompute on enter pass the time check.
        targetPositionMinTime = 0;
        UpdateTargetPosition(true);
    }
        
    /// <summary>
    /// Flees SCARE_RADIUS meters straight away from the source, kept inside the world. The flee
    /// position follows the source when it changes cell, at most every
    /// MIN_TIME_BETWEEN_TARGET_POSITION_RECALCULATION.
    /// </summary>
    private void UpdateTargetPosition(bool ignoreSourceCell)
    {
        Avatar avatar = blackboard.avatar;
        World world = avatar.Simulation.GetManager<World>();
        IntVector2 cell = world.GetCellPosition(source.Position);
        fint time = blackboard.Time;
        // A forced recompute skips the cell check but still obeys the time limit, so a forced
        // recompute within the quarter second keeps the old point.
        if ((ignoreSourceCell == false && cell == sourceCell) || time < targetPositionMinTime)
            return;
        sourceCell = cell;
        targetPositionMinTime = time + MIN_TIME_BETWEEN_TARGET_POSITION_RECALCULATION;

        targetPosition = avatar.Position + (avatar.Position - source.Position).normalized * SCARE_RADIUS;
        // A point outside the world has no cell, so it is replaced by the center of the cell given
        // by clamping its position into the world.
        if (world.GetCell(targetPosition) == null)
        {
            IntVector2 targetCell = world.GetCellPositionClamped(targetPosition);
            targetPosition = world.GetCellCenterPosition(targetCell.x, targetCell.y);
        }
    }
      
    protected override void OnTargetReached()
    {
        UpdateTargetPosition(true);
    }

    protected override void OnTargetNotReached()
    {
        UpdateTargetPosition(true);
    }

    protected override void OnExitBehavior()
    {
        // Drops the reference, so the source is not kept after the run.
        source = null;
        base.OnExitBehavior();
    }

    protected override bool IsTargetValid()
    {
        return blackboard.avatar.IsScared;
    }

    protected override FVector2 GetTargetPosition()
    {
        UpdateTargetPosition(false);
        return targetPosition;
    }

    protected override SimulationEntity GetTargetEntity()
    {
        return null;
    }
}
