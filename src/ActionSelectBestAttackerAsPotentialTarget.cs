using UnityEngine;
using System.Collections.Generic;
using DeterministicSimulation;

public class ActionSelectBestAttackerAsPotentialTarget : ActionTreeNode
{
    List<AvatarEvent> attackedEvents;
    public static fint MIN_SWITCH_DISTANCE = 2;

    protected override bool OnValidate()
    {
        return false;
    }

    protected override BehaviorState OnUpdate()
    {
        return BehaviorState.Fail;
    }
}
