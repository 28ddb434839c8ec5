using UnityEngine;
using DeterministicSimulation;

public class ActionSelectWeapon : ActionTreeNode
{
    public ActionSelectWeapon()
    {

    }

    protected override bool OnValidate()
    {
        return false;
    }

    protected override BehaviorState OnUpdate()
    {
        return BehaviorState.Fail;
    }
}
