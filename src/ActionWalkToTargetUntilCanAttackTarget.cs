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

    /// <summary>
    /// The walk follows the target's position only when it changes cell, so the path is not
    /// searched again at every step of the target.
    /// </summary>
    void UpdateCachePosition()
    {
        WorldObject target = blackboard.target;
        IntVector2 cell = blackboard.avatar.Simulation.GetManager<World>().GetCellPosition(target.Position);
        if (target != cacheTarget || cell != cacheTargetCellPosition)
        {
            cacheTarget = target;
            cachePosition = target.Position;
            cacheTargetCellPosition = cell;
        }
    }

    /// <summary>
    /// The walk ends as soon as the weapon reaches the target.
    /// </summary>
    protected override void OnWalking()
    {
        Avatar avatar = blackboard.avatar;
        if (avatar.ActiveWeapon.IsInRange(blackboard.target))
            avatar.pathWalker.Stop();
    }
    
    protected override void OnExitBehavior()
    {
        cacheTarget = null;
        base.OnExitBehavior();
    }

    protected override bool IsTargetValid()
    {
        return blackboard.target != null && blackboard.target.IsAlive;
    }

    protected override FVector2 GetTargetPosition()
    {
        UpdateCachePosition();
        return cachePosition;
    }

    protected override SimulationEntity GetTargetEntity()
    {
        return blackboard.target.Entity;
    }
}
