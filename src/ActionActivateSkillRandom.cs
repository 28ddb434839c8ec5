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

    /// <summary>
    /// Once the scheduled time has come, while the active skill can be activated and an enemy lives.
    /// </summary>
    protected override bool OnValidate()
    {
        Avatar avatar = blackboard.avatar;
        return avatar.ActiveSkill != null && avatar.ActiveSkill.CanActivate && blackboard.Time >= nextActivationTime && blackboard.EnemiesAlive > 0;
    }

    /// <summary>
    /// Activates the skill on an even draw, and fails either way so the tree goes on.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        if (blackboard.random.NextFint(0, 100) < 50)
            blackboard.avatar.ActivateSkill();
        return BehaviorState.Fail;
    }
}
