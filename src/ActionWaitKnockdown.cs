using UnityEngine;
using DeterministicSimulation;

public class ActionWaitKnockdown : ActionTreeNode
{    
    private static fint RECOVER_TIME = 1.0f;

    protected override bool OnValidate()
    {
        return false;
    }

    protected override BehaviorState OnUpdate()
    {
        return BehaviorState.Fail;
    }
}
