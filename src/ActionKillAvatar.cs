using UnityEngine;
using DeterministicSimulation;

public class ActionKillAvatar : ActionTreeNode
{
    public ActionKillAvatar()
    {
    }
    
    protected override void OnEnterBehavior()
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
