/*
 * True once no avatar of the opposing team is left alive.
 */
using UnityEngine;

public class ConditionBattleFinished : ConditionTreeNode
{        
    public ConditionBattleFinished()
    {
    }

    protected override bool Evaluate()
    {
        return blackboard.EnemiesAlive == 0;
    }
}
