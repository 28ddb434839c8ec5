/*
 * True when the avatar follows a battle director whose current action for it is of the given type.
 * No director or no action gives false.
 */
using UnityEngine;

public class ConditionBattleDirectorActionType : ConditionTreeNode
{
    BattleDirectorActionType actionType;

    public ConditionBattleDirectorActionType(BattleDirectorActionType actionType)
    {
        this.actionType = actionType;        
    }

    protected override bool Evaluate()
    {
        BattleDirector battleDirector = blackboard.avatar.FollowingBattleDirector;
        if (battleDirector == null)
            return false;
        BattleDirectorAction action = battleDirector.GetAction(blackboard.avatar);
        return action != null && action.actionType == actionType;
    }
}
