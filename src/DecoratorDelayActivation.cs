/*
 * Waits a random time between minTime and maxTime, drawn on each enter, before running its child.
 * Validation only asks the child, so the wait starts even if the child fails later.
 */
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
        nextTime = blackboard.avatar.Simulation.fixedTime + blackboard.random.NextFint(minTime, maxTime);
    }

    protected override bool OnValidate()
    {
        return child.Validate();
    }

    /// <summary>
    /// Running until the delay drawn on enter has passed, then the child's state.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        // An enter at time 5 with a range of 1 to 2 keeps the node Running until somewhere between
        // 6 and 7.
        if (blackboard.avatar.Simulation.fixedTime < nextTime)
            return BehaviorState.Running;
        return child.Update();
    }
}
