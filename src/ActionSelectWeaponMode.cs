using UnityEngine;
using DeterministicSimulation;

public class ActionSelectWeaponMode : ActionTreeNode
{    
    public static fint MIN_RANGE = 4;
    public static fint MAX_RANGE = 12;

    protected override bool OnValidate()
    {
        return false;
    }

    protected override BehaviorState OnUpdate()
    {
        return BehaviorState.Fail;
    }
}
