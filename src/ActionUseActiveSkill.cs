/*
 * Keeps the avatar in the skill pose while its active skill is casting. Enter records the time in
 * lastSkillActivationTime and stops path walking, so the avatar stands still while casting.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionUseActiveSkill : ActionTreeNode
{
    public ActionUseActiveSkill()
    {
    } 
    
    protected override void OnEnterBehavior()
    {
        blackboard.lastSkillActivationTime = blackboard.Time;
        blackboard.avatar.pathWalker.Stop();
    }

    protected override void OnExitBehavior()
    {
    }

    protected override bool OnValidate()
    {
        return blackboard.avatar.ActiveSkill != null && blackboard.avatar.ActiveSkill.IsCasting;
    }

    /// <summary>
    /// The avatar stands casting until the cast is over.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        blackboard.animationInfo.flags = AvatarAnimationFlags.Skill;
        return blackboard.avatar.ActiveSkill.IsCasting ? BehaviorState.Running : BehaviorState.Ok;
    }
}
