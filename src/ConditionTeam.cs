/*
 * True when the avatar belongs to the team given at construction.
 */
using UnityEngine;

public class ConditionTeam : ConditionTreeNode
{
    AvatarTeam team;

    public ConditionTeam(AvatarTeam team)
    {
        this.team = team;
    }

    protected override bool Evaluate()
    {
        return blackboard.avatar.Team == team;
    }
}
