/*
 * True when a cover points manager exists and the active weapon is not a melee weapon.
 */
using UnityEngine;
using DeterministicSimulation;

public class ConditionCanCover : ConditionTreeNode
{
    public ConditionCanCover()
    {
    }

    protected override bool Evaluate()
    {
        Avatar avatar = blackboard.avatar;
        return avatar.coverPointsManager != null && avatar.ActiveWeapon.isMeleeWeapon == false;
    }
}
