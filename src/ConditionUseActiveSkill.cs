using UnityEngine;
using DeterministicSimulation;

public class ConditionUseActiveSkill : ConditionTreeNode
{
    public ConditionUseActiveSkill()
    {        
    }

    /// <summary>
    /// True while the avatar's active skill is being cast.
    /// </summary>
    protected override bool Evaluate()
    {
        return blackboard.avatar.ActiveSkill != null && blackboard.avatar.ActiveSkill.IsCasting;
    }
}
