using UnityEngine;
using DeterministicSimulation;

public class ActionSalute : ActionTreeNode
{    
    private static fint SALUTE_TIME = 2;
    private static fint MAX_DELAY = 4;

    private fint time;
    private fint delay;

    public ActionSalute()
    {
    }

    protected override void OnEnterBehavior()
    {
        time = 0;
        delay = 0;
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
