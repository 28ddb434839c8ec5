using UnityEngine;
using DeterministicSimulation;

public class ActionWaitStunned : ActionTreeNode
{
    static fint RECOVER_TIME = 0.5f;

    protected override bool OnValidate()
    {
        return false;
    }

    protected override BehaviorState OnUpdate()
    {
        return BehaviorState.Fail;
    }
}
