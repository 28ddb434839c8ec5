using UnityEngine;
using DeterministicSimulation;

public class DecoratorCooldown : DecoratorTreeNode
{
    fint minTime;
    fint maxTime;
    
    fint nextTime;

    bool running;

    public DecoratorCooldown(fint minTime, fint maxTime)
    {
        this.minTime = minTime;
        this.maxTime = maxTime;
    }    

    protected override void OnExitBehavior()
    {
        // The cooldown starts only when a run actually happened, and it waits a random min..max
        // time after exit.
        if(running)
        {
            running = false;
            nextTime = blackboard.avatar.Simulation.fixedTime + blackboard.random.NextFint(minTime, maxTime);
        }

        base.OnExitBehavior();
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
