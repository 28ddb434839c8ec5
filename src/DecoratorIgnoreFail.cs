using UnityEngine;
using DeterministicSimulation;

public class DecoratorIgnoreFail : DecoratorTreeNode
{
    fint minTime;
    fint maxTime;
    fint waiting;

    public DecoratorIgnoreFail(fint minTime, fint maxTime)
    {
        this.minTime = minTime;
        this.maxTime = maxTime;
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
