/*
 * Chooses between the avatar's default weapon and melee weapon for the current target, and
 * switches only when the choice differs from the active weapon.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionSelectWeapon : ActionTreeNode
{
    public ActionSelectWeapon()
    {

    }

    protected override bool OnValidate()
    {
        return blackboard.target != null;
    }

    protected override BehaviorState OnUpdate()
    {
        // The melee weapon is taken whenever it reaches the target.
        Avatar avatar = blackboard.avatar;
        Weapon weapon = avatar.DefaultWeapon;
        // The melee weapon is also taken when there is no default weapon, even if the target is
        // out of its reach.
        if (avatar.MeleeWeapon != null && (weapon == null || avatar.MeleeWeapon.IsInRange(blackboard.target)))
            weapon = avatar.MeleeWeapon;
        if (weapon != avatar.ActiveWeapon)
            avatar.SetActiveWeapon(weapon);
        return BehaviorState.Ok;
    }
}
