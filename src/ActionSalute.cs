/*
 * Shows the salute pose for SALUTE_TIME after a random delay. Time and delay are reset on enter,
 * so each run draws a new delay. No pose is set while the delay runs.
 */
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
        return blackboard.avatar.IsAlive;
    }

    /// <summary>
    /// Salutes for SALUTE_TIME after a random delay of up to MAX_DELAY, drawn on the first update.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        // time is zero only before the first tick adds DeltaTime, so the delay is drawn once per
        // run.
        if (time == 0)
            delay = blackboard.random.NextFint(0, MAX_DELAY);
        time += blackboard.DeltaTime;
        if (time < delay)
            return BehaviorState.Running;

        blackboard.animationInfo.flags = AvatarAnimationFlags.Saluting;
        // With a delay of 1.5 the node stays Running until time reaches 3.5, then returns Ok.
        return (time < delay + SALUTE_TIME) ? BehaviorState.Running : BehaviorState.Ok;
    }
}
