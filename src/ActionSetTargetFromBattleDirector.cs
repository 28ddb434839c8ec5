using UnityEngine;
using DeterministicSimulation;

public class ActionSetTargetFromBattleDirector : ActionTreeNode
{
    public ActionSetTargetFromBattleDirector()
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
