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
}
