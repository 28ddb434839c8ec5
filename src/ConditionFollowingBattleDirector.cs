/*
 * True while the avatar is assigned to a battle director.
 */
using UnityEngine;

public class ConditionFollowingBattleDirector : ConditionTreeNode
{
    public ConditionFollowingBattleDirector()
    {

    }

    protected override bool Evaluate()
    {
        return blackboard.avatar.FollowingBattleDirector != null;
    }
}
