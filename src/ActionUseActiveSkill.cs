using UnityEngine;
using DeterministicSimulation;

public class ActionUseActiveSkill : ActionTreeNode
{
    public ActionUseActiveSkill()
    {
    } 
    
    protected override void OnEnterBehavior()
    {
    }

    protected override void OnExitBehavior()
    {
    }

    protected override bool OnValidate()
    {
        return false;
    }

    protected override BehaviorState OnUpdate()
    {
        return BehaviorState.Fail;
    }
}
