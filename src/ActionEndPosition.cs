using UnityEngine;
using DeterministicSimulation;

public class ActionEndPosition : ActionTreeNode
{
    bool allTeamMembersAtEndPosition;

    public ActionEndPosition()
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
