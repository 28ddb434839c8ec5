using UnityEngine;
using DeterministicSimulation;

public class ActionJumpIntoBattle : ActionTreeNode
{
    private static fint MIN_DISTANCE = FInt.one;

    public ActionJumpIntoBattle()
    {        
    }

    protected void UpdateAnimationFlags(JumpType jumpType)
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
