using UnityEngine;
using DeterministicSimulation;

public class DecoratorStopRunningOnDamageTakenPercent : DecoratorTreeNode
{
    fint maxDamageTakenPercent;
    fint startRunningHealth;
    
    bool running;

    public DecoratorStopRunningOnDamageTakenPercent(fint maxDamageTakenPercent)
    {
        this.maxDamageTakenPercent = maxDamageTakenPercent;        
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
