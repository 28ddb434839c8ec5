using UnityEngine;

public class ConditionBattleFinished : ConditionTreeNode
{        
    public ConditionBattleFinished()
    {
    }


}
