using UnityEngine;
using DeterministicSimulation;

public class ActionSidewalkRandom : ActionTreeNode
{
    public ActionSidewalkRandom()
    {        
    }

    protected override void OnEnterBehavior()
    {        
    }

    protected override void OnExitBehavior()
    {        
    }
}
