using UnityEngine;
using DeterministicSimulation;

public class ConditionUseActiveSkill : ConditionTreeNode
{
    public ConditionUseActiveSkill()
    {        
    }

    
}
