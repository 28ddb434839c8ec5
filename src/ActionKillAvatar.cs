/*
 * Kills a living avatar on enter, with empty damage and no source, and reports Ok on the same
 * tick.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionKillAvatar : ActionTreeNode
{
    public ActionKillAvatar()
    {
    }
    
    protected override void OnEnterBehavior()
    {
        blackboard.avatar.Kill(new DamageInfo(), null);
    }

    protected override bool OnValidate()
    {
        return blackboard.avatar.IsAlive;
    }

    protected override BehaviorState OnUpdate()
    {
        return BehaviorState.Ok;
    }
}
