using UnityEngine;
using DeterministicSimulation;

public class ActionActivateSkillRandom : ActionTreeNode
{
    private fint nextActivationTime = 0;

    protected override void OnEnterBehavior()
    {
        // The next activation is scheduled 5 time units after the node is entered.
        nextActivationTime = blackboard.avatar.Simulation.fixedTime + 5;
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
