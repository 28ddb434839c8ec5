/*
 * Keeps an avatar standing at its end position, with the end-position pose set on enter, until the
 * team has gathered. An avatar without view props never counts as arrived.
 */
using UnityEngine;
using System.Collections.Generic;
using DeterministicSimulation;

public class ActionEndPosition : ActionTreeNode
{
    bool allTeamMembersAtEndPosition;

    public ActionEndPosition()
    {
    }

    /// <summary>
    /// This list is shared by every instance and cleared before each fill, so it holds data only
    /// during a single OnUpdate call.
    /// </summary>
    private static List<Avatar> tmpAllies = new List<Avatar>();

    protected override void OnEnterBehavior()
    {
        allTeamMembersAtEndPosition = false;
        blackboard.animationInfo.flags = AvatarAnimationFlags.AtEndPosition;
    }

    private static bool IsAtEndPosition(Avatar avatar)
    {
        // Positions must be exactly equal: an avatar a fraction away from its end position has not
        // arrived.
        return avatar.AvatarWorldMapViewProps != null && avatar.Position == avatar.AvatarWorldMapViewProps.endPosition;
    }

    protected override bool OnValidate()
    {
        return IsAtEndPosition(blackboard.avatar);
    }

    /// <summary>
    /// Waits at the end position until every living ally stands at its own.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        Avatar avatar = blackboard.avatar;
        tmpAllies.Clear();
        avatar.avatarsManager.GetAllies(avatar, tmpAllies);
        allTeamMembersAtEndPosition = true;
        for (int i = 0; i < tmpAllies.Count; i++)
        {
            if (IsAtEndPosition(tmpAllies[i]) == false)
                allTeamMembersAtEndPosition = false;
        }
        return allTeamMembersAtEndPosition ? BehaviorState.Ok : BehaviorState.Running;
    }
}
