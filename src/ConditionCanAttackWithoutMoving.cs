using UnityEngine;
using DeterministicSimulation;

public class ConditionCanAttackWithoutMoving : ConditionTreeNode
{
    public ConditionCanAttackWithoutMoving()
    {
    }

    protected override bool Evaluate()
    {
        Avatar avatar = blackboard.avatar;
        WorldObject target = blackboard.target;
        return target != null && target.IsAlive && avatar.CanAttack &&
            (blackboard.IgnoreAttackValidation || avatar.ActiveWeapon.IsInRange(target));
    }
}
