/*
 * Sets the target to the other avatar of the battle director this avatar follows, and fails when
 * that slot is empty. Unlike the other target-selecting nodes, it does not update lastTarget.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionSetTargetFromBattleDirector : ActionTreeNode
{
    public ActionSetTargetFromBattleDirector()
    {

    }

    protected override bool OnValidate()
    {
        return blackboard.avatar.FollowingBattleDirector != null;
    }

    protected override BehaviorState OnUpdate()
    {
        Avatar avatar = blackboard.avatar;
        BattleDirector battleDirector = avatar.FollowingBattleDirector;
        // Any avatar that is not Avatar1 is treated as Avatar2.
        Avatar opponent = (battleDirector.Avatar1 == avatar) ? battleDirector.Avatar2 : battleDirector.Avatar1;
        if (opponent == null)
            return BehaviorState.Fail;

        blackboard.target = opponent;
        return BehaviorState.Ok;
    }
}
