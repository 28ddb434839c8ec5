using UnityEngine;
using DeterministicSimulation;

public class ActionSelectCollidingEnemyAsTarget : ActionTreeNode
{
    public ActionSelectCollidingEnemyAsTarget()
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
