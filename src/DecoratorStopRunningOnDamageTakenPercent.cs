/*
 * Runs its child, but returns Fail once the avatar loses too much health during the run. The
 * starting health is taken on the first update of each run.
 */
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
        running = false;

        base.OnExitBehavior();
    }

    protected override bool OnValidate()
    {
        return child.Validate();
    }

    /// <summary>
    /// Fails once the avatar has lost more than maxDamageTakenPercent of its max health since the
    /// child started running.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        Avatar avatar = blackboard.avatar;
        if (!running)
        {
            running = true;
            startRunningHealth = avatar.Health;
        }

        // Compares percentages without dividing: with max health 200 and a limit of 25, going from
        // 180 to 120 gives 6000 > 5000, so the node fails.
        if ((startRunningHealth - avatar.Health) * 100 > maxDamageTakenPercent * avatar.MaxHealth)
            return BehaviorState.Fail;
        return child.Update();
    }
}
