using UnityEngine;
using DeterministicSimulation;

public class DecoratorDelayActivation : DecoratorTreeNode
{
    fint minTime;
    fint maxTime;

    fint nextTime;

    public DecoratorDelayActivation(fint minTime, fint maxTime)
    {
        this.minTime = minTime;
        this.maxTime = maxTime;        
    }
    
    protected override void OnEnterBehavior()
    {
        // Each time the node is entered, a new random delay is drawn from min..max.
        nextTime = blackboard.avatar.Simulation.fixedTime + blackboard.random.NextFint(minTime, maxTime);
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
