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
        waiting = 0;

        base.OnExitBehavior();
    }

    protected override bool OnValidate()
    {
        return true;
    }

    /// <summary>
    /// A failing child is reported as Running, and tried again, until a random min..max time from
    /// its first failure has passed; then Fail.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        BehaviorState state = child.Update();
        if (state != BehaviorState.Fail)
        {
            waiting = 0;
            return state;
        }

        fint time = blackboard.avatar.Simulation.fixedTime;
        if (waiting == 0)
            waiting = time + blackboard.random.NextFint(minTime, maxTime);
        return (time < waiting) ? BehaviorState.Running : BehaviorState.Fail;
    }
}
