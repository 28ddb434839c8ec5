using UnityEngine;

public class ConditionBattleDirectorActionType : ConditionTreeNode
{
    BattleDirectorActionType actionType;

    public ConditionBattleDirectorActionType(BattleDirectorActionType actionType)
    {
        this.actionType = actionType;        
    }    
}
