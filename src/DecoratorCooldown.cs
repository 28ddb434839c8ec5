/*
 * Lets its child run, then blocks it for a random time between minTime and maxTime, counted from
 * when the run ends.
 */
using UnityEngine;
using DeterministicSimulation;

public class DecoratorCooldown : DecoratorTreeNode
{
    fint minTime;
    fint maxTime;
    
    /// <summary>
    /// Starts at zero, so the first validation passes at any time.
    /// </summary>
    fint nextTime;

    bool running;

    public DecoratorCooldown(fint minTime, fint maxTime)
    {
        this.minTime = minTime;
        this.maxTime = maxTime;
    }    

    protected override void OnExitBehavior()
    {
        if(running)
        {
            running = false;
            // An exit at time 10 with a range of 2 to 4 blocks the child until somewhere between
            // 12 and 14.
            nextTime = blackboard.avatar.Simulation.fixedTime + blackboard.random.NextFint(minTime, maxTime);
        }

        base.OnExitBehavior();
    }

    /// <summary>
    /// Not valid until the cooldown is over.
    /// </summary>
    protected override bool OnValidate()
    {
        return blackboard.avatar.Simulation.fixedTime >= nextTime && child.Validate();
    }

    protected override BehaviorState OnUpdate()
    {
        running = true;
        return child.Update();
    }
}
