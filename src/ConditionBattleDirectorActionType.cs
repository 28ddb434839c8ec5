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
        return false;
    }
}
