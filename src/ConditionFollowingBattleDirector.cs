using UnityEngine;

public class ConditionFollowingBattleDirector : ConditionTreeNode
{
    public ConditionFollowingBattleDirector()
    {

    }
}
