/*
 * Switches the active weapon between its melee and default parameters according to target
 * distance. Weapons without melee parameters are left alone, and the node always reports Ok.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionSelectWeaponMode : ActionTreeNode
{    
    /// <summary>
    /// ActionWalkBackwardsAwayFromTargetAndShooting uses this both to decide when to back off and
    /// as the distance it backs away.
    /// </summary>
    public static fint MIN_RANGE = 4;
    public static fint MAX_RANGE = 12;

    protected override bool OnValidate()
    {
        return blackboard.target != null;
    }

    protected override BehaviorState OnUpdate()
    {
        // A weapon with a melee mode uses it on targets nearer than MIN_RANGE.
        Avatar avatar = blackboard.avatar;
        Weapon weapon = avatar.ActiveWeapon;
        if (weapon.MeleeParameters == null)
            return BehaviorState.Ok;

        // The test uses squared distances: a target 3 meters away gives 9 < 16, so it counts as
        // near.
        bool near = (blackboard.target.Position - avatar.Position).sqrMagnitude < MIN_RANGE * MIN_RANGE;
        WeaponEntry parameters = near ? weapon.MeleeParameters : weapon.DefaultParameters;
        if (parameters != weapon.ActiveParameters)
            avatar.SetActiveWeaponParameters(parameters);
        return BehaviorState.Ok;
    }
}
