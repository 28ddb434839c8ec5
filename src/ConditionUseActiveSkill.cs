using UnityEngine;
using DeterministicSimulation;

public class ConditionUseActiveSkill : ConditionTreeNode
{
    public ConditionUseActiveSkill()
    {        
    }

    protected override bool Evaluate()
    {
        return false;
    }
}
