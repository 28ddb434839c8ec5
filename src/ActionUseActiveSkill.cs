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
}
