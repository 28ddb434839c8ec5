/*
 * Backs an avatar with a ranged weapon away from a target that came too near. The flee point lies
 * MIN_RANGE meters straight away from the target, measured from where the avatar stood, and is
 * recomputed whenever the target moves. Shooting while walking comes from ActionWalk.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionWalkBackwardsAwayFromTargetAndShooting : ActionWalk
{    
    FVector2 lastTargetPosition;

    public ActionWalkBackwardsAwayFromTargetAndShooting()
        :base()
    {}

    FVector2 awayPosition;

    /// <summary>
    /// A ranged weapon backs away from a target nearer than ActionSelectWeaponMode.MIN_RANGE.
    /// </summary>
    protected override bool IsTargetValid()
    {
        Avatar avatar = blackboard.avatar;
        WorldObject target = blackboard.target;
        fint minRange = ActionSelectWeaponMode.MIN_RANGE;
        return target != null && target.IsAlive && avatar.ActiveWeapon.isMeleeWeapon == false &&
            (target.Position - avatar.Position).sqrMagnitude < minRange * minRange;
    }

    protected override void OnEnterBehavior()
    {
        base.OnEnterBehavior();
        UpdateAwayPosition();
    }

    /// <summary>
    /// MIN_RANGE meters straight away from the target.
    /// </summary>
    void UpdateAwayPosition()
    {
        FVector2 position = blackboard.avatar.Position;
        lastTargetPosition = blackboard.target.Position;
        // With the avatar at (0,0), the target at (2,0) and MIN_RANGE 4, the away position is
        // (-4,0).
        awayPosition = position + (position - lastTargetPosition).normalized * ActionSelectWeaponMode.MIN_RANGE;
    }

    protected override FVector2 GetTargetPosition()
    {
        // Any change in the target's position, however small, moves the flee point, which is
        // measured again from the avatar's current position.
        if (blackboard.target.Position != lastTargetPosition)
            UpdateAwayPosition();
        return awayPosition;
    }

    protected override SimulationEntity GetTargetEntity()
    {
        return null;
    }
}
